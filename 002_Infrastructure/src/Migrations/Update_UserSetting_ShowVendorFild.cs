/*
 * Entity Framework Core migration: Up adds a non-null int column ShowVendorFild to UserSetting and
 * rewrites three columns of one seeded AspNetUsers row, while Down drops the column and writes
 * that row's earlier values back.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251208013825_Update_UserSetting_ShowVendorFild")]
    public partial class Update_UserSetting_ShowVendorFild : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows already in UserSetting get 0, since a non-nullable column needs a value for
            // existing rows.
            migrationBuilder.AddColumn<int>(
                name: "ShowVendorFild",
                table: "UserSetting",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Only the row whose Id equals keyValue changes; ConcurrencyStamp and SecurityStamp
            // get new values and PasswordHash is written as given.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "275e4ed3-2aa1-41b7-acc5-2393bdaa9ae2", "PASSWORD_HASH_PLACEHOLDER", "2f7bba3b-4899-4b36-ab4e-05161e6310ad" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any values stored in it since Up ran.
            migrationBuilder.DropColumn(
                name: "ShowVendorFild",
                table: "UserSetting");

            // Writes back the values Up replaced for the same row, so running Up then Down leaves
            // its three columns as before.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "a6cb31bf-c054-47ac-9a79-0bc7cf341c53", "PASSWORD_HASH_PLACEHOLDER", "cf1d23d9-1172-4e05-8bb2-77d9fa0d102d" });
        }
    }
}
