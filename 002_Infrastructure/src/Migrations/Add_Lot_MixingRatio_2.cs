/*
 * Changes the delete rule of the two foreign keys on Lot_MixingRatio, one to ItemCategory.ID and
 * one to Lot.ID, from restrict to cascade, and Down changes them back. Each key is dropped and
 * added again under the same name, because a migration has no step that alters a foreign key in
 * place. Both methods run their drops before their adds, since adding a constraint whose name
 * still exists would fail.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251101231805_Add_Lot_MixingRatio_2")]
    public partial class Add_Lot_MixingRatio_2 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Lot_MixingRatio_ItemCategory_ItemCategoryID",
                table: "Lot_MixingRatio");

            migrationBuilder.DropForeignKey(
                name: "FK_Lot_MixingRatio_Lot_HeaderID",
                table: "Lot_MixingRatio");

            // With Cascade, deleting an ItemCategory row also deletes every Lot_MixingRatio row
            // whose ItemCategoryID points to it.
            migrationBuilder.AddForeignKey(
                name: "FK_Lot_MixingRatio_ItemCategory_ItemCategoryID",
                table: "Lot_MixingRatio",
                column: "ItemCategoryID",
                principalTable: "ItemCategory",
                principalColumn: "ID",
                onDelete: ReferentialAction.Cascade);

            // Deleting a Lot row now also removes the mixing-ratio rows whose HeaderID matches it,
            // instead of being refused.
            migrationBuilder.AddForeignKey(
                name: "FK_Lot_MixingRatio_Lot_HeaderID",
                table: "Lot_MixingRatio",
                column: "HeaderID",
                principalTable: "Lot",
                principalColumn: "ID",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Lot_MixingRatio_ItemCategory_ItemCategoryID",
                table: "Lot_MixingRatio");

            migrationBuilder.DropForeignKey(
                name: "FK_Lot_MixingRatio_Lot_HeaderID",
                table: "Lot_MixingRatio");

            // Restrict makes the database reject deleting an ItemCategory row that mixing-ratio
            // rows still reference.
            migrationBuilder.AddForeignKey(
                name: "FK_Lot_MixingRatio_ItemCategory_ItemCategoryID",
                table: "Lot_MixingRatio",
                column: "ItemCategoryID",
                principalTable: "ItemCategory",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // In the same way, a Lot row cannot be deleted while mixing-ratio rows still point to
            // it.
            migrationBuilder.AddForeignKey(
                name: "FK_Lot_MixingRatio_Lot_HeaderID",
                table: "Lot_MixingRatio",
                column: "HeaderID",
                principalTable: "Lot",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
