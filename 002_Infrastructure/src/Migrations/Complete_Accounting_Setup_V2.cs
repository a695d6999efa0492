/*
 * Extends the Checks table so a check can record when it was endorsed and to which account, and
 * seeds four fixed rows into Accounts. Up adds the two nullable columns and inserts the accounts.
 * It then indexes the new account column and links it to Accounts with a foreign key. Down undoes
 * these steps in reverse order, so no column is dropped while a constraint still depends on it.
 */
using System;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260119004927_Complete_Accounting_Setup_V2")]
    public partial class Complete_Accounting_Setup_V2 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This column is nullable, so existing check rows need no default and hold null until
            // a date is set.
            migrationBuilder.AddColumn<DateTime>(
                name: "EndorsedDate",
                table: "Checks",
                type: "datetime2",
                nullable: true);

            // A null here means the check is not endorsed to any account. The foreign key added
            // below only checks non-null values.
            migrationBuilder.AddColumn<Guid>(
                name: "EndorsedToAccountId",
                table: "Checks",
                type: "uniqueidentifier",
                nullable: true);

            // Each row's first GUID group repeats its No, for example 2206. ParentAccountId uses
            // the No with its last two digits removed, so 30208 points to 302. DeleteTime is
            // DateTime.MinValue while IsDeleted is false.
            migrationBuilder.InsertData(
                table: "Accounts",
                columns: new[] { "ID", "CreatedAt", "CurrencyId", "CurrentBalance", "DeleteTime", "FinalAccountType", "IsDeleted", "IsFinal", "IsSub", "Level", "Name", "No", "ParentAccountId", "RelatedId", "SubAccountType", "Type", "UseJustCurrency" },
                columnTypes: new[] { "uniqueidentifier", "datetime2", "uniqueidentifier", "decimal(18,2)", "datetime2", "int", "bit", "bit", "bit", "int", "nvarchar(max)", "bigint",
                    "uniqueidentifier", "uniqueidentifier", "int", "int", "bit" },
                values: new object[,]
                {
                    { new Guid("00002206-0000-0000-0000-000000002206"), new DateTime(2026, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 0m, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 3, false, false, true, 3, "ضريبة القيمة المضافة", 2206L, new Guid("00000022-0000-0000-0000-000000000022"), null, 1, 2, false },
                    { new Guid("00030208-0000-0000-0000-000000030208"), new DateTime(2026, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 0m, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 1, false, false, true, 3, "خصم مسموح به", 30208L, new Guid("00000302-0000-0000-0000-000000000302"), null, 1, 5, false },
                    { new Guid("00040103-0000-0000-0000-000000040103"), new DateTime(2026, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 0m, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 1, false, false, true, 3, "خصم مكتسب", 40103L, new Guid("00000401-0000-0000-0000-000000000401"), null, 1, 4, false },
                    { new Guid("00120909-0000-0000-0000-001209090000"), new DateTime(2026, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, 0m, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), 3, false, false, true, 4, "مخزن الهالك", 120909L, new Guid("00001209-0000-0000-0000-000000001209"), null, 1, 1, false }
                });

            // This index lets lookups of checks by endorsed account, and the foreign key's checks
            // when an account is deleted, avoid a full scan of Checks.
            migrationBuilder.CreateIndex(
                name: "IX_Checks_EndorsedToAccountId",
                table: "Checks",
                column: "EndorsedToAccountId");

            // With no onDelete argument, EF Core uses NoAction. An account cannot then be deleted
            // while a check is still endorsed to it.
            migrationBuilder.AddForeignKey(
                name: "FK_Checks_Accounts_EndorsedToAccountId",
                table: "Checks",
                column: "EndorsedToAccountId",
                principalTable: "Accounts",
                principalColumn: "ID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped first because the column it constrains is dropped later in
            // this method.
            migrationBuilder.DropForeignKey(
                name: "FK_Checks_Accounts_EndorsedToAccountId",
                table: "Checks");

            migrationBuilder.DropIndex(
                name: "IX_Checks_EndorsedToAccountId",
                table: "Checks");

            // Each seeded account is removed by the same fixed ID that Up inserted, with one call
            // per row.
            migrationBuilder.DeleteData(
                table: "Accounts",
                keyColumn: "ID",
                keyValue: new Guid("00002206-0000-0000-0000-000000002206"));

            migrationBuilder.DeleteData(
                table: "Accounts",
                keyColumn: "ID",
                keyValue: new Guid("00030208-0000-0000-0000-000000030208"));

            migrationBuilder.DeleteData(
                table: "Accounts",
                keyColumn: "ID",
                keyValue: new Guid("00040103-0000-0000-0000-000000040103"));

            migrationBuilder.DeleteData(
                table: "Accounts",
                keyColumn: "ID",
                keyValue: new Guid("00120909-0000-0000-0000-001209090000"));

            // The columns are dropped last, after no constraint or index remains on them. Any
            // endorsement data stored in them is lost.
            migrationBuilder.DropColumn(
                name: "EndorsedDate",
                table: "Checks");

            migrationBuilder.DropColumn(
                name: "EndorsedToAccountId",
                table: "Checks");
        }
    }
}
