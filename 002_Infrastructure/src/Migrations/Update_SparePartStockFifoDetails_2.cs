using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Infrastructure.Utilities;
#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250912000000_Update_SparePartStockFifoDetails_2")]
    public partial class Update_SparePartStockFifoDetails_2 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A detail now records how much of a FIFO batch one exit-note line took, and is soft-deleted
            // like every other entity.
            migrationBuilder.DropColumn(name: "MrvItemID", table: "SparePartStockFifoDetails");
            migrationBuilder.DropColumn(name: "IsUsed", table: "SparePartStockFifoDetails");
            migrationBuilder.DropColumn(name: "UpdatedAt", table: "SparePartStockFifoDetails");
            migrationBuilder.AlterColumn<DateTime>(name: "CreatedAt", table: "SparePartStockFifoDetails", nullable: true, oldClrType: typeof(DateTime));
            migrationBuilder.AddColumn<Guid>(name: "ExitNoteLineID", table: "SparePartStockFifoDetails", nullable: true);
            migrationBuilder.AddColumn<decimal>(name: "Qty", table: "SparePartStockFifoDetails", nullable: false, defaultValue: 0m);
            migrationBuilder.AddColumn<DateTime>(name: "DeleteTime", table: "SparePartStockFifoDetails", nullable: false, defaultValue: new DateTime(1, 1, 1));
            migrationBuilder.AddColumn<bool>(name: "IsDeleted", table: "SparePartStockFifoDetails", nullable: false, defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            foreach (var column in new[] { "ExitNoteLineID", "Qty", "DeleteTime", "IsDeleted" })
                migrationBuilder.DropColumn(name: column, table: "SparePartStockFifoDetails");
            migrationBuilder.AlterColumn<DateTime>(name: "CreatedAt", table: "SparePartStockFifoDetails", nullable: false, defaultValue: new DateTime(1, 1, 1), oldClrType: typeof(DateTime), oldNullable: true);
            migrationBuilder.AddColumn<Guid>(name: "MrvItemID", table: "SparePartStockFifoDetails", nullable: true);
            migrationBuilder.AddColumn<bool>(name: "IsUsed", table: "SparePartStockFifoDetails", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<DateTime>(name: "UpdatedAt", table: "SparePartStockFifoDetails", nullable: true);
        }
    }
}
