/*
 * Adds a ManufacturingStockTransaction table that links each row to an item, a warehouse and a
 * manufacturing invoice, and also rewrites the stamp and password-hash columns of one AspNetUsers
 * row. Up creates the table, then its indexes, then updates the user row. Down drops the table and
 * writes a different set of values into that same row. The Item, Warehouse and
 * manufacturingInvoices tables must already exist, because the new foreign keys point at their ID
 * columns.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    public partial class Add_ManufacturingStockTransaction : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Stock that a manufacturing invoice takes in and gives out, per item and warehouse.
            migrationBuilder.CreateTable(name: "ManufacturingStockTransaction", columns: table => new
            {
                ID = table.Column<Guid>(), ManufacturingInvoiceID = table.Column<Guid>(), ItemID = table.Column<Guid>(), WarehouseID = table.Column<Guid>(),
                InputQuantity = table.Column<decimal>(precision: 18, scale: 5), OutputQuantity = table.Column<decimal>(precision: 18, scale: 5), Price = table.Column<decimal>(precision: 18, scale: 5),
                TotalAmount = table.Column<decimal>(),
                Count = table.Column<decimal>(nullable: true), IsDeleted = table.Column<bool>(), DeleteTime = table.Column<DateTime>(), CreatedAt = table.Column<DateTime>(nullable: true)
            }, constraints: table =>
            {
                // ID is the primary key, and ItemID must match an existing Item.ID.
                table.PrimaryKey("PK_ManufacturingStockTransaction", x => x.ID); table.ForeignKey("FK_ManufacturingStockTransaction_Item_ItemID", x => x.ItemID, "Item", "ID");
                table.ForeignKey("FK_ManufacturingStockTransaction_Warehouse_WarehouseID", x => x.WarehouseID, "Warehouse", "ID");
                // The referenced table name is lower camel case ("manufacturingInvoices"), so it
                // must match that table's exact name.
                table.ForeignKey("FK_ManufacturingStockTransaction_manufacturingInvoices_ManufacturingInvoiceID", x => x.ManufacturingInvoiceID, "manufacturingInvoices", "ID");
            });
            // Each foreign-key column gets its own index, which speeds up joins and lookups by
            // item, invoice or warehouse; the table must be created before these calls.
            migrationBuilder.CreateIndex("IX_ManufacturingStockTransaction_ItemID", "ManufacturingStockTransaction", "ItemID");
            migrationBuilder.CreateIndex("IX_ManufacturingStockTransaction_ManufacturingInvoiceID", "ManufacturingStockTransaction", "ManufacturingInvoiceID");
            migrationBuilder.CreateIndex("IX_ManufacturingStockTransaction_WarehouseID", "ManufacturingStockTransaction", "WarehouseID");

            // Only the single AspNetUsers row whose Id equals keyValue is changed, and only these
            // three columns.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "a6cb31bf-c054-47ac-9a79-0bc7cf341c53", "PASSWORD_HASH_PLACEHOLDER", "cf1d23d9-1172-4e05-8bb2-77d9fa0d102d" });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its key, foreign keys and indexes, so they need no
            // separate drop calls.
            migrationBuilder.DropTable(
                name: "ManufacturingStockTransaction");

            // Writes a second set of values into the same three columns of that user row.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "f3661854-ad7e-466e-a156-1f9628f519af", "<PASSWORD_HASH_PLACEHOLDER>", "5c18ab2f-acf7-4c32-ab07-d50ff9bbd307" });
        }
    }
}
