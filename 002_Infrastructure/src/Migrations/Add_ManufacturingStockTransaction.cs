using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    public partial class Add_ManufacturingStockTransaction : Migration
    {
        /// <summary>
        /// Reverts this migration by dropping the stock movement table and putting back the stamps
        /// and password hash the seeded user had before it, so a rollback leaves that seeded row as
        /// it was.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "ManufacturingStockTransaction");

            // Changes only the seeded row whose Id matches this key, and sets these three columns
            // back to their earlier seeded values.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "f3661854-ad7e-466e-a156-1f9628f519af", "<PASSWORD_HASH_PLACEHOLDER>", "5c18ab2f-acf7-4c32-ab07-d50ff9bbd307" });
        }
    }
}
