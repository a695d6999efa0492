using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251216012415_Change_AuditLog_TableName")]
    public partial class Change_AuditLog_TableName : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The audit log replaces the old UserTransactions table under the name UserTransaction
            // (Remove_AuditLogs then makes it UserTransactions).
            migrationBuilder.DropTable("UserTransactions");
            migrationBuilder.RenameTable(name: "AuditLog", newName: "UserTransaction");
            migrationBuilder.AddPrimaryKey(name: "PK_UserTransaction", table: "UserTransaction", column: "ID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropPrimaryKey(name: "PK_UserTransaction", table: "UserTransaction");
            migrationBuilder.RenameTable(name: "UserTransaction", newName: "AuditLog");
            migrationBuilder.CreateTable(name: "UserTransactions", columns: table => new
            {
                ID = table.Column<Guid>(), Action = table.Column<string>(nullable: true), CreatedAt = table.Column<DateTime>(nullable: true), Date = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), DocID = table.Column<Guid>(nullable: true), EntityName = table.Column<int>(nullable: true), IsDeleted = table.Column<bool>(),
                NoOrName = table.Column<string>(nullable: true), Time = table.Column<TimeSpan>(nullable: true), UserId = table.Column<string>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_UserTransactions", x => x.ID);
            });
        }
    }
}
