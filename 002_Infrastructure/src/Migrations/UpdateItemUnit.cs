using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260212013257_UpdateItemUnit")]
    public partial class UpdateItemUnit : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Items now link a unit (UnitID), so the unit text is no longer required.
            migrationBuilder.AlterColumn<string>(name: "Unit", table: "Item", maxLength: 50, nullable: true, oldClrType: typeof(string), oldMaxLength: 50);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<string>(name: "Unit", table: "Item", maxLength: 50, nullable: false, defaultValue: "", oldClrType: typeof(string), oldMaxLength: 50, oldNullable: true);
        }
    }
}
