using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Infrastructure.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251015144333_Add_Count_Column")]
    public partial class Add_Count_Column : Migration
    {
        private static readonly string[] CountTables = { "MainInvoiceLine_InPuts", "MainInvoiceLine_OutPuts", "manufacturingInvoiceLines", "Transparent_InvoiceLines",
            "PershiedSettlement_RawMaterials", "PershiedSettlement_PershiedMaterials", "Lot" };

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Lines, lots and settlements record a count (bags, reels) beside the quantity; existing rows
            // get 0.
            foreach (var table in CountTables)
                migrationBuilder.AddColumn<decimal>(name: "Count", table: table, precision: 18, scale: 5, nullable: false, defaultValue: 0m);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            foreach (var table in CountTables)
                migrationBuilder.DropColumn(name: "Count", table: table);
        }
    }
}
