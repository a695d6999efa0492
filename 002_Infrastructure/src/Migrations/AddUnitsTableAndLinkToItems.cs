using Microsoft.EntityFrameworkCore.Infrastructure;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260210000000_AddUnitsTableAndLinkToItems")]
    public partial class AddUnitsTableAndLinkToItems : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(name: "Units", columns: table => new
            {
                ID = table.Column<Guid>(), Name = table.Column<string>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Units", x => x.ID);
            });
            migrationBuilder.AddColumn<Guid>(name: "UnitID", table: "Item", nullable: true);
            migrationBuilder.CreateIndex("IX_Item_UnitID", "Item", "UnitID");
            migrationBuilder.AddForeignKey(name: "FK_Item_Units_UnitID", table: "Item", column: "UnitID", principalTable: "Units", principalColumn: "ID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(name: "FK_Item_Units_UnitID", table: "Item");
            migrationBuilder.DropIndex(name: "IX_Item_UnitID", table: "Item");
            migrationBuilder.DropColumn(name: "UnitID", table: "Item");
            migrationBuilder.DropTable("Units");
        }
    }
}
