/*
 * Adds a non-nullable int column, ShowCustomerFild, to the UserSetting table and drops it again on
 * rollback. The attributes tie the migration to AppDbContext and set its place in migration order.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251021164927_Add_ShowCustomerFild_UserSetting")]
    public partial class Add_ShowCustomerFild_UserSetting : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows need a value because the column is non-nullable, so they get 0.
            migrationBuilder.AddColumn<int>(
                name: "ShowCustomerFild",
                table: "UserSetting",
                type: "int",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Values stored in the column are lost; running Up again restores it with 0 in every
            // row.
            migrationBuilder.DropColumn(
                name: "ShowCustomerFild",
                table: "UserSetting");
        }
    }
}
