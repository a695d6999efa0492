using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250806234611_Add_IsTemporal_To_ItemStock")]
    public partial class Add_IsTemporal_To_ItemStock : Migration
    {
    }
}
