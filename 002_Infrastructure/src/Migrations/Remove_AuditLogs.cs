/*
 * Renames the UserTransaction table to UserTransactions and renames its primary key on ID to
 * match, with Down restoring both old names in reverse order.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251216013916_Remove_AuditLogs")]
    public partial class Remove_AuditLogs : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The key is dropped first so it can be recreated under a name matching the new table
            // name.
            migrationBuilder.DropPrimaryKey(
                name: "PK_UserTransaction",
                table: "UserTransaction");

            migrationBuilder.RenameTable(
                name: "UserTransaction",
                newName: "UserTransactions");

            // Same ID column as before; only the constraint name changes.
            migrationBuilder.AddPrimaryKey(
                name: "PK_UserTransactions",
                table: "UserTransactions",
                column: "ID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Mirrors Up: drop, rename back, then re-add the key under its old name.
            migrationBuilder.DropPrimaryKey(
                name: "PK_UserTransactions",
                table: "UserTransactions");

            migrationBuilder.RenameTable(
                name: "UserTransactions",
                newName: "UserTransaction");

            migrationBuilder.AddPrimaryKey(
                name: "PK_UserTransaction",
                table: "UserTransaction",
                column: "ID");
        }
    }
}
