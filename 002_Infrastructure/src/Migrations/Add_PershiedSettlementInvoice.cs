/*
 * Adds a settlement invoice schema: a header table tied to a lot and two warehouses, plus two line
 * tables of items with quantities, prices and totals that point back to their header. Up creates
 * the header before the line tables so their foreign keys have a target, indexes every foreign key
 * column, then rewrites one seeded user row. Down drops the line tables before the header and
 * restores that row's earlier values.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Infrastructure.Utilities;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250801000000_Add_PershiedSettlementInvoice")]
    public partial class Add_PershiedSettlementInvoice : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The "date" column type holds a calendar day with no time of day. Note and CreatedAt
            // may be null, while DeleteTime and IsDeleted are required on every row.
            migrationBuilder.CreateTable(name: "PershiedSettlementInvoice", columns: table => new
            {
                ID = table.Column<Guid>(), LotID = table.Column<Guid>(), PershiedWarehouseID = table.Column<Guid>(), RawWarehouseID = table.Column<Guid>(),
                CreatedAt = table.Column<DateTime>(nullable: true), Date = table.Column<DateTime>(type: "date"), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(),
                No = table.Column<long>(), Note = table.Column<string>(maxLength: 200, nullable: true)
            }, constraints: table =>
            {
                // No onDelete is given for the lot and warehouse keys, so they use the builder's
                // default of no action, and a lot or warehouse row still referenced by an invoice
                // cannot be deleted.
                table.PrimaryKey("PK_PershiedSettlementInvoice", x => x.ID); table.ForeignKey("FK_PershiedSettlementInvoice_Lot_LotID", x => x.LotID, "Lot", "ID");
                // Two separate keys point into the same Warehouse table, so each invoice
                // references two warehouse rows, which may be the same row.
                table.ForeignKey("FK_PershiedSettlementInvoice_Warehouse_PershiedWarehouseID", x => x.PershiedWarehouseID, "Warehouse", "ID");
                table.ForeignKey("FK_PershiedSettlementInvoice_Warehouse_RawWarehouseID", x => x.RawWarehouseID, "Warehouse", "ID");
            });
            // Quantity has precision 18 and scale 5, so a value such as 1234.56789 fits exactly.
            // Price and TotalAmount are nullable and use the provider's default decimal precision.
            migrationBuilder.CreateTable(name: "PershiedSettlement_PershiedMaterials", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), ItemID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Notes = table.Column<string>(maxLength: 200, nullable: true),
                Price = table.Column<decimal>(nullable: true), Quantity = table.Column<decimal>(precision: 18, scale: 5), TotalAmount = table.Column<decimal>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_PershiedSettlement_PershiedMaterials", x => x.ID);
                table.ForeignKey("FK_PershiedSettlement_PershiedMaterials_Item_ItemID", x => x.ItemID, "Item", "ID");
                // Cascade here means deleting an invoice header also deletes its lines in this
                // table, unlike the item key, which blocks deleting an item still in use.
                table.ForeignKey("FK_PershiedSettlement_PershiedMaterials_PershiedSettlementInvoice_HeaderID", x => x.HeaderID, "PershiedSettlementInvoice", "ID", onDelete: ReferentialAction.Cascade);
            });
            // Same shape and cascade as the previous line table, so one invoice can have lines in
            // both tables.
            migrationBuilder.CreateTable(name: "PershiedSettlement_RawMaterials", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), ItemID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Notes = table.Column<string>(maxLength: 200, nullable: true),
                Price = table.Column<decimal>(nullable: true), Quantity = table.Column<decimal>(precision: 18, scale: 5), TotalAmount = table.Column<decimal>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_PershiedSettlement_RawMaterials", x => x.ID); table.ForeignKey("FK_PershiedSettlement_RawMaterials_Item_ItemID", x => x.ItemID, "Item", "ID");
                table.ForeignKey("FK_PershiedSettlement_RawMaterials_PershiedSettlementInvoice_HeaderID", x => x.HeaderID, "PershiedSettlementInvoice", "ID", onDelete: ReferentialAction.Cascade);
            });
            // Each foreign key column gets its own non-unique index, which speeds up finding an
            // invoice's lines or the rows that use a given item, lot or warehouse.
            migrationBuilder.CreateIndex("IX_PershiedSettlement_PershiedMaterials_HeaderID", "PershiedSettlement_PershiedMaterials", "HeaderID");
            migrationBuilder.CreateIndex("IX_PershiedSettlement_PershiedMaterials_ItemID", "PershiedSettlement_PershiedMaterials", "ItemID");
            migrationBuilder.CreateIndex("IX_PershiedSettlement_RawMaterials_HeaderID", "PershiedSettlement_RawMaterials", "HeaderID");
            migrationBuilder.CreateIndex("IX_PershiedSettlement_RawMaterials_ItemID", "PershiedSettlement_RawMaterials", "ItemID");
            migrationBuilder.CreateIndex("IX_PershiedSettlementInvoice_LotID", "PershiedSettlementInvoice", "LotID");
            migrationBuilder.CreateIndex("IX_PershiedSettlementInvoice_PershiedWarehouseID", "PershiedSettlementInvoice", "PershiedWarehouseID");
            migrationBuilder.CreateIndex("IX_PershiedSettlementInvoice_RawWarehouseID", "PershiedSettlementInvoice", "RawWarehouseID");

            // Rewrites the concurrency stamp, password hash and security stamp of one seeded user,
            // matched by its fixed Id.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "a107ad45-3a91-425b-8ffa-94dfaf7fe422", "AQAAFXFILNboNQVLKDSjpaLnhrcLJWtyHF92EO9tEgtoCwtRWfrEpJFEcbDzepNpOrb6FtjTCbAPhJbNvP==", "22c325fa-909a-4ca5-8afe-b455ebe988f2" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Line tables go first because their HeaderID keys reference the header table, which
            // cannot be dropped while those keys exist.
            migrationBuilder.DropTable(
                name: "PershiedSettlement_PershiedMaterials");

            migrationBuilder.DropTable(
                name: "PershiedSettlement_RawMaterials");

            migrationBuilder.DropTable(
                name: "PershiedSettlementInvoice");

            // Writes back the values this user row had before Up ran, so rolling back leaves the
            // seeded account as it was.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "8e8ee846-ce19-4bda-9270-a41e2f6618fb", "PASSWORD_HASH_PLACEHOLDER", "251f060e-77ca-4868-8e65-5d2ade73aded" });
        }
    }
}
