using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(Infrastructure.Utilities.AppDbContext))]
    [Migration("20260128121024_Add_Accounting_Visibility_Settings")]
    public partial class Add_Accounting_Visibility_Settings : Migration
    {
    }
}
