/*
 * Extends the Setting table with three decimal quantity columns, one decimal capacity column and
 * three optional links to ItemCategory, and rewrites the stamps and password hash of one fixed
 * AspNetUsers row. Up adds the columns first, then indexes them, then adds the foreign keys,
 * because each later step refers to the earlier columns. Down undoes this in reverse order and
 * writes a different fixed set of user values.
 */
#nullable disable

using System;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251101153114_Update_Setting_Add_LotSetting")]
    public partial class Update_Setting_Add_LotSetting : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Non-nullable with a default of 0, so Setting rows that already exist get 0 instead
            // of making the column add fail; decimal(18,5) keeps 13 digits before the point and 5
            // after, e.g. 12.34567.
            migrationBuilder.AddColumn<decimal>(
                name: "BagWeight",
                table: "Setting",
                type: "decimal(18,5)",
                precision: 18,
                scale: 5,
                nullable: false,
                defaultValue: 0m);

            // Nullable, so existing Setting rows get NULL here, and the foreign key added later
            // accepts them without a matching ItemCategory row.
            migrationBuilder.AddColumn<Guid>(
                name: "MainCategoryBagsID",
                table: "Setting",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "MainCategoryReelsID",
                table: "Setting",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "MainCategorySacksID",
                table: "Setting",
                type: "uniqueidentifier",
                nullable: true);

            // Same 0 default and five-decimal scale as BagWeight.
            migrationBuilder.AddColumn<decimal>(
                name: "ReelWeight",
                table: "Setting",
                type: "decimal(18,5)",
                precision: 18,
                scale: 5,
                nullable: false,
                defaultValue: 0m);

            // Only two decimals are kept here, e.g. 24.50, unlike the five used by the weight
            // columns.
            migrationBuilder.AddColumn<decimal>(
                name: "ReelsCountInSack",
                table: "Setting",
                type: "decimal(18,2)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "SackCapacity",
                table: "Setting",
                type: "decimal(18,2)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            // Writes fixed values into three columns of the AspNetUsers row whose Id matches, so
            // applying this migration changes that user's concurrency stamp, security stamp and
            // password hash.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "f324cf7a-65f6-4c5b-baa2-9c17e6bae6a9", "AQAAAAIAAYagAAAAEEoyO7qdwH3rPJyy9C/pcOMAU044iTDs3JmI+IXPemneOHRpO09uWG1ixiV6CVbE1w==", "1c8e2a12-c977-4a40-9d64-b7ca3eb740c6" });

            // Each category column gets its own non-unique index, so several Setting rows may
            // point at the same category.
            migrationBuilder.CreateIndex(
                name: "IX_Setting_MainCategoryBagsID",
                table: "Setting",
                column: "MainCategoryBagsID");

            migrationBuilder.CreateIndex(
                name: "IX_Setting_MainCategoryReelsID",
                table: "Setting",
                column: "MainCategoryReelsID");

            migrationBuilder.CreateIndex(
                name: "IX_Setting_MainCategorySacksID",
                table: "Setting",
                column: "MainCategorySacksID");

            // Restrict stops deletion of an ItemCategory row while any Setting row still refers to
            // it through this column. Setting rows with NULL here are not affected.
            migrationBuilder.AddForeignKey(
                name: "FK_Setting_ItemCategory_MainCategoryBagsID",
                table: "Setting",
                column: "MainCategoryBagsID",
                principalTable: "ItemCategory",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Setting_ItemCategory_MainCategoryReelsID",
                table: "Setting",
                column: "MainCategoryReelsID",
                principalTable: "ItemCategory",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Setting_ItemCategory_MainCategorySacksID",
                table: "Setting",
                column: "MainCategorySacksID",
                principalTable: "ItemCategory",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign keys are dropped before the indexes and columns, since a column cannot
            // be dropped while a constraint still depends on it.
            migrationBuilder.DropForeignKey(
                name: "FK_Setting_ItemCategory_MainCategoryBagsID",
                table: "Setting");

            migrationBuilder.DropForeignKey(
                name: "FK_Setting_ItemCategory_MainCategoryReelsID",
                table: "Setting");

            migrationBuilder.DropForeignKey(
                name: "FK_Setting_ItemCategory_MainCategorySacksID",
                table: "Setting");

            // The indexes are removed only after their foreign keys and before the columns they
            // cover.
            migrationBuilder.DropIndex(
                name: "IX_Setting_MainCategoryBagsID",
                table: "Setting");

            migrationBuilder.DropIndex(
                name: "IX_Setting_MainCategoryReelsID",
                table: "Setting");

            migrationBuilder.DropIndex(
                name: "IX_Setting_MainCategorySacksID",
                table: "Setting");

            // Dropping the columns discards any values stored in them. Running Up again brings
            // them back with 0 or NULL.
            migrationBuilder.DropColumn(
                name: "BagWeight",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "MainCategoryBagsID",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "MainCategoryReelsID",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "MainCategorySacksID",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "ReelWeight",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "ReelsCountInSack",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SackCapacity",
                table: "Setting");

            // Down puts a different fixed set of values on the same user row, so rolling back does
            // not leave the values written by Up in place.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "a0ce2e80-7bc1-4b16-a62c-b22fd10a0f33", "AQAAAAIAAYagAAAAECIdsWP8/YmMlLuftQsiAg8Ak6kVN0ToAsG5L7H7MtyolizjzhOwDJ8kkXpFvpgd2Q==", "913d9eec-d887-40de-9049-d695907c277e" });
        }
    }
}
