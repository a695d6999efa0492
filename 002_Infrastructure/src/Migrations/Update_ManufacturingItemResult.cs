/*
 * Links each ManufacturingItemResults row to up to three Item rows by adding nullable GUID columns
 * BagsID, ReelsID and SacksID. Up adds the columns first, then an index on each, then a foreign
 * key from each to Item.ID, since an index or key can only be built on a column that already
 * exists. Down undoes this in reverse: keys first, then indexes, then columns. The names given to
 * each index and key in Up must match those in Down exactly, or the rollback cannot find them.
 */
using System;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251102004337_Update_ManufacturingItemResult")]
    public partial class Update_ManufacturingItemResult : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, rows already in the table can take it without a
            // default value and simply hold null, which the foreign key added below accepts as
            // referring to no item.
            migrationBuilder.AddColumn<Guid>(
                name: "BagsID",
                table: "ManufacturingItemResults",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "ReelsID",
                table: "ManufacturingItemResults",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "SacksID",
                table: "ManufacturingItemResults",
                type: "uniqueidentifier",
                nullable: true);

            // Each new reference column gets its own index, so lookups and joins from a result to
            // its bag, reel or sack item can use it.
            migrationBuilder.CreateIndex(
                name: "IX_ManufacturingItemResults_BagsID",
                table: "ManufacturingItemResults",
                column: "BagsID");

            migrationBuilder.CreateIndex(
                name: "IX_ManufacturingItemResults_ReelsID",
                table: "ManufacturingItemResults",
                column: "ReelsID");

            migrationBuilder.CreateIndex(
                name: "IX_ManufacturingItemResults_SacksID",
                table: "ManufacturingItemResults",
                column: "SacksID");

            // With Restrict, deleting an Item row fails while any result row still points to it
            // through this column, instead of clearing or deleting the result rows; the reel and
            // sack keys below follow the same rule.
            migrationBuilder.AddForeignKey(
                name: "FK_ManufacturingItemResults_Item_BagsID",
                table: "ManufacturingItemResults",
                column: "BagsID",
                principalTable: "Item",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_ManufacturingItemResults_Item_ReelsID",
                table: "ManufacturingItemResults",
                column: "ReelsID",
                principalTable: "Item",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_ManufacturingItemResults_Item_SacksID",
                table: "ManufacturingItemResults",
                column: "SacksID",
                principalTable: "Item",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The keys go first because a column cannot be dropped while a constraint still
            // depends on it.
            migrationBuilder.DropForeignKey(
                name: "FK_ManufacturingItemResults_Item_BagsID",
                table: "ManufacturingItemResults");

            migrationBuilder.DropForeignKey(
                name: "FK_ManufacturingItemResults_Item_ReelsID",
                table: "ManufacturingItemResults");

            migrationBuilder.DropForeignKey(
                name: "FK_ManufacturingItemResults_Item_SacksID",
                table: "ManufacturingItemResults");

            // Indexes are dropped before their columns for the same reason, since the database
            // will not drop an indexed column.
            migrationBuilder.DropIndex(
                name: "IX_ManufacturingItemResults_BagsID",
                table: "ManufacturingItemResults");

            migrationBuilder.DropIndex(
                name: "IX_ManufacturingItemResults_ReelsID",
                table: "ManufacturingItemResults");

            migrationBuilder.DropIndex(
                name: "IX_ManufacturingItemResults_SacksID",
                table: "ManufacturingItemResults");

            // Dropping the columns discards every stored bag, reel and sack reference, so running
            // Down loses that data.
            migrationBuilder.DropColumn(
                name: "BagsID",
                table: "ManufacturingItemResults");

            migrationBuilder.DropColumn(
                name: "ReelsID",
                table: "ManufacturingItemResults");

            migrationBuilder.DropColumn(
                name: "SacksID",
                table: "ManufacturingItemResults");
        }
    }
}
