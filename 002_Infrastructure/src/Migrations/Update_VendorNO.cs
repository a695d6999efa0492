/*
 * Applies one database migration: Up renames the Vendor table's NO column to No and overwrites the
 * concurrency stamp, password hash and security stamp of one AspNetUsers row, while Down reverses
 * both steps by renaming the column back and writing a second set of values into that same row.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Infrastructure.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251214065331_Update_VendorNO")]
    public partial class Update_VendorNO : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only the letter case of the column name changes, and the data it holds stays as is.
            migrationBuilder.RenameColumn(
                name: "NO",
                table: "Vendor",
                newName: "No");

            // The row is found by its Id value, and each listed column takes the value at the same
            // position in the values array.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "24ca9853-4e50-45c3-9b94-32e6d6dadea1", "<PASSWORD_HASH>", "43c7cfbb-fc0b-4906-b239-3f469ac8d70e" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Undoes the rename from Up, restoring the all-capital column name.
            migrationBuilder.RenameColumn(
                name: "No",
                table: "Vendor",
                newName: "NO");

            // Writes back into the same user row a different pair of stamps and a hash from those
            // set in Up.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "a1534d23-2f3e-4edc-a3f4-198feda40e39", "<PASSWORD_HASH>", "adc21355-8d69-4c1c-934f-4c1b64cd1038" });
        }
    }
}
