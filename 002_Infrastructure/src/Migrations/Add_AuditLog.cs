using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251212002104_Add_AuditLog")]
    public partial class Add_AuditLog : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The audit trail AuditSaveChangesInterceptor writes: one row per saved entity with its changes.
            migrationBuilder.CreateTable(name: "AuditLog", columns: table => new
            {
                ID = table.Column<Guid>(), EntryID = table.Column<Guid>(nullable: true), UserId = table.Column<Guid>(nullable: true), ActionType = table.Column<int>(),
                TableName = table.Column<string>(nullable: true), Type = table.Column<int>(nullable: true), Timestamp = table.Column<DateTime>(), No = table.Column<long>(nullable: true),
                Name = table.Column<string>(nullable: true), Changes = table.Column<string>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_AuditLog", x => x.ID);
            });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("AuditLog");
        }
    }
}
