/*
 * Schema migration that adds two non-nullable boolean flags to the UserSetting table, and whose
 * Down removes them again.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260128121024_Add_Accounting_Visibility_Settings")]
    public partial class Add_Accounting_Visibility_Settings : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default of true fills every row already in UserSetting, so existing users keep
            // the invoice accounts shown until they change the setting.
            migrationBuilder.AddColumn<bool>(
                name: "ShowAccountsInInvoices",
                table: "UserSetting",
                type: "bit",
                nullable: false,
                defaultValue: true);

            // Same pattern as the column above: existing rows get true for the journal entry
            // button.
            migrationBuilder.AddColumn<bool>(
                name: "ShowJournalEntryButton",
                table: "UserSetting",
                type: "bit",
                nullable: false,
                defaultValue: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards the saved choices, so running Up again resets every
            // user to true.
            migrationBuilder.DropColumn(
                name: "ShowAccountsInInvoices",
                table: "UserSetting");

            migrationBuilder.DropColumn(
                name: "ShowJournalEntryButton",
                table: "UserSetting");
        }
    }
}
