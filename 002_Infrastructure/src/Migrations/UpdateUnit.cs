#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(Infrastructure.Utilities.AppDbContext))]
    [Migration("20260315175125_UpdateUnit")]
    public partial class UpdateUnit : Migration
    {
    }
}
