using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Internal;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.Extensions.Configuration;
#nullable disable

namespace Infrastructure.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250909183156_Add_SparePartStockFifo")]
public partial class Add_SparePartStockFifo : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // One row per received batch, so spare-part exits can be costed first in, first out when
        // Setting.UseFifoInSparePart is on.
        migrationBuilder.AddColumn<bool>(name: "UseFifoInSparePart", table: "Setting", nullable: false, defaultValue: false);
        migrationBuilder.CreateTable(name: "SparePartStockFifo", columns: table => new
        {
            ID = table.Column<Guid>(), SparePartID = table.Column<Guid>(), WarehouseID = table.Column<Guid>(), ProductionDate = table.Column<DateTime>(nullable: true),
            InvoiceDate = table.Column<DateTime>(), Count = table.Column<decimal>(precision: 18, scale: 5), Price = table.Column<decimal>(precision: 18, scale: 5), Total = table.Column<decimal>(),
            CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>()
        }, constraints: table =>
        {
            table.PrimaryKey("PK_SparePartStockFifo", x => x.ID);
            table.ForeignKey("FK_SparePartStockFifo_SpareParts_SparePartID", x => x.SparePartID, "SpareParts", "ID", onDelete: ReferentialAction.Cascade);
            table.ForeignKey("FK_SparePartStockFifo_Warehouse_WarehouseID", x => x.WarehouseID, "Warehouse", "ID", onDelete: ReferentialAction.Cascade);
        });
        migrationBuilder.CreateIndex("IX_SparePartStockFifo_SparePartID", "SparePartStockFifo", "SparePartID");
        migrationBuilder.CreateIndex("IX_SparePartStockFifo_WarehouseID", "SparePartStockFifo", "WarehouseID");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable("SparePartStockFifo");
        migrationBuilder.DropColumn(name: "UseFifoInSparePart", table: "Setting");
    }
}
