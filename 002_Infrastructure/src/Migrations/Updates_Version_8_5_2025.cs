using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250508034450_Updates_Version_8_5_2025")]
    public partial class Updates_Version_8_5_2025 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The release table that SeedData.UpdateAppVersion writes the running version to.
            migrationBuilder.CreateTable(name: "Version", columns: table => new
            {
                ID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(),
                VersionNo = table.Column<string>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Version", x => x.ID);
            });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("Version");
        }
    }
}
