/*
 * Entity Framework Core migration that adds a required boolean AllowChangeInvoiceCurrency column
 * to the UserSetting table in Up and removes it in Down.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260227235319_Add_AllowChangeInvoiceCurrency_UserSetting")]
    public partial class Add_AllowChangeInvoiceCurrency_UserSetting : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, existing UserSetting rows need a value, so each
            // one is filled with the default of true.
            migrationBuilder.AddColumn<bool>(
                name: "AllowChangeInvoiceCurrency",
                table: "UserSetting",
                type: "bit",
                nullable: false,
                defaultValue: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any stored values; running Up again sets every row back
            // to true.
            migrationBuilder.DropColumn(
                name: "AllowChangeInvoiceCurrency",
                table: "UserSetting");
        }
    }
}
