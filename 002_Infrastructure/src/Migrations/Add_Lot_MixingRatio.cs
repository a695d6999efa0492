/*
 * Adds a Lot_MixingRatio table in which each row links one Lot row (through HeaderID) to one
 * ItemCategory row and stores a ratio, an active flag and timestamps. Up creates the table with
 * its key and both foreign keys, then indexes each foreign key column. Down drops the table, which
 * also removes its keys and indexes.
 */
using System;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251101174237_Add_Lot_MixingRatio")]
    public partial class Add_Lot_MixingRatio : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column is required except UpdatedAt, so a row can be saved with no update
            // time. Ratio keeps two decimal places and up to 16 digits before the point.
            migrationBuilder.CreateTable(
                name: "Lot_MixingRatio",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    HeaderID = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    ItemCategoryID = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Ratio = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                    Active = table.Column<bool>(type: "bit", nullable: false),
                    CreatedAt = table.Column<DateTime>(type: "datetime2", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "datetime2", nullable: true)
                },
                constraints: table =>
                {
                    // ID is the only key column, so nothing here stops two rows from having the
                    // same header and category pair.
                    table.PrimaryKey("PK_Lot_MixingRatio", x => x.ID);
                    // With Restrict, deleting an ItemCategory row that a mixing ratio still
                    // references fails instead of cascading.
                    table.ForeignKey(
                        name: "FK_Lot_MixingRatio_ItemCategory_ItemCategoryID",
                        column: x => x.ItemCategoryID,
                        principalTable: "ItemCategory",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Restrict);
                    // Deleting a Lot row is likewise refused while any of its mixing ratio rows
                    // remain.
                    table.ForeignKey(
                        name: "FK_Lot_MixingRatio_Lot_HeaderID",
                        column: x => x.HeaderID,
                        principalTable: "Lot",
                        principalColumn: "ID",
                        onDelete: ReferentialAction.Restrict);
                });

            // Speeds up loading all ratios for one lot.
            migrationBuilder.CreateIndex(
                name: "IX_Lot_MixingRatio_HeaderID",
                table: "Lot_MixingRatio",
                column: "HeaderID");

            migrationBuilder.CreateIndex(
                name: "IX_Lot_MixingRatio_ItemCategoryID",
                table: "Lot_MixingRatio",
                column: "ItemCategoryID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Only this table is dropped, so the Lot and ItemCategory tables and their data stay
            // in place.
            migrationBuilder.DropTable(
                name: "Lot_MixingRatio");
        }
    }
}
