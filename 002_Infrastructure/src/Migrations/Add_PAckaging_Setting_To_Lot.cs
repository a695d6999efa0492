using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260413122049_Add_PAckaging_Setting_To_Lot")]
    public partial class Add_PAckaging_Setting_To_Lot : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each lot keeps its own copy of the packaging settings (see Update_Setting_Add_LotSetting).
            foreach (var column in new[] { "BagWeight", "ReelWeight" })
                migrationBuilder.AddColumn<decimal>(name: column, table: "Lot", precision: 18, scale: 5, nullable: false, defaultValue: 0m);
            foreach (var column in new[] { "ReelsCountInSack", "SackCapacity" })
                migrationBuilder.AddColumn<decimal>(name: column, table: "Lot", nullable: false, defaultValue: 0m);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            foreach (var column in new[] { "BagWeight", "ReelWeight", "ReelsCountInSack", "SackCapacity" })
                migrationBuilder.DropColumn(name: column, table: "Lot");
        }
    }
}
