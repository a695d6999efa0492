/*
 * Adds a required integer MinimumOrder column to ItemCategory and overwrites the concurrency
 * stamp, password hash and security stamp of one AspNetUsers row; Down drops the column and writes
 * back that row's earlier values.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250821120400_Update_ItemCategory")]
    public partial class Update_ItemCategory : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows receive 0 because the column is non-nullable; without a default,
            // adding it to a table that already holds rows would fail.
            migrationBuilder.AddColumn<int>(
                name: "MinimumOrder",
                table: "ItemCategory",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Matches the row by its Id and overwrites only the three listed columns, each taking
            // the value at the same position in values.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "aa3e5fe9-b130-4af2-9d70-872459ed27d4", "<PASSWORD_HASH>", "d4256623-d490-4c61-961f-9e405bcb2ca3" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every MinimumOrder value stored since Up ran.
            migrationBuilder.DropColumn(
                name: "MinimumOrder",
                table: "ItemCategory");

            // Restores the three values that were in place before Up, matched by the same Id.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "a8b52a0b-6a65-4952-af64-e10c8d91f2dd", "<PREVIOUS_PASSWORD_HASH>", "744c57f2-92a9-48dd-bfc6-4adf5762af35" });
        }
    }
}
