/*
 * Adds four optional account references (CashAccountID, DiscountAccountID, InventoryAccountID and
 * MainAccountID) to each of five document tables: SalesInvoiceSparePart, MainInvoice_OutPuts,
 * MainInvoice_InPuts, ExitNotes and EntryNotes. Each new column gets an index and a foreign key to
 * Accounts.ID. Up works in three passes (twenty columns, then twenty indexes, then twenty
 * constraints) because an index or constraint can only be built on a column that already exists.
 * Down undoes all sixty operations in reverse dependency order: constraints, then indexes, then
 * columns. Both methods find each object by its literal name, so a name changed in one must be
 * changed in the other.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

#nullable disable

namespace Infrastructure.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20260129231937_AddAcountsToInvoices")]
    /// <inheritdoc />
    public partial class AddAcountsToInvoices : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every new column is nullable, so the change succeeds on a table that already holds
            // rows. Existing rows get NULL instead of needing a default, and NULL also passes the
            // foreign keys added later. For example, an invoice row saved before this migration
            // keeps all four account IDs NULL until application code writes them, because nothing
            // here backfills values.
            migrationBuilder.AddColumn<Guid>(
                name: "CashAccountID",
                table: "SalesInvoiceSparePart",
                type: "uniqueidentifier",
                nullable: true);

            // The uniqueidentifier store type matches the Guid CLR type. It must also be
            // compatible with the type of Accounts.ID, or the foreign key created on this column
            // further down fails.
            migrationBuilder.AddColumn<Guid>(
                name: "DiscountAccountID",
                table: "SalesInvoiceSparePart",
                type: "uniqueidentifier",
                nullable: true);

            // Same shape as the two columns above. Nothing in the schema makes the four account
            // columns of one row differ, so a single account may fill several of them.
            migrationBuilder.AddColumn<Guid>(
                name: "InventoryAccountID",
                table: "SalesInvoiceSparePart",
                type: "uniqueidentifier",
                nullable: true);

            // MainAccountID completes the set of four for SalesInvoiceSparePart. The other four
            // tables receive the same four names in the same order.
            migrationBuilder.AddColumn<Guid>(
                name: "MainAccountID",
                table: "SalesInvoiceSparePart",
                type: "uniqueidentifier",
                nullable: true);

            // MainInvoice_OutPuts gets the identical four-column set. Because the column names are
            // the same across tables, the index and key names below follow one pattern:
            // IX_{table}_{column} and FK_{table}_Accounts_{column}.
            migrationBuilder.AddColumn<Guid>(
                name: "CashAccountID",
                table: "MainInvoice_OutPuts",
                type: "uniqueidentifier",
                nullable: true);

            // Nullable like the rest, so existing MainInvoice_OutPuts rows are left with NULL
            // here.
            migrationBuilder.AddColumn<Guid>(
                name: "DiscountAccountID",
                table: "MainInvoice_OutPuts",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "InventoryAccountID",
                table: "MainInvoice_OutPuts",
                type: "uniqueidentifier",
                nullable: true);

            // Last of the four MainInvoice_OutPuts columns; its index and key are created further
            // down.
            migrationBuilder.AddColumn<Guid>(
                name: "MainAccountID",
                table: "MainInvoice_OutPuts",
                type: "uniqueidentifier",
                nullable: true);

            // MainInvoice_InPuts gets the same four nullable Guid columns, with the same names and
            // order as the outputs table.
            migrationBuilder.AddColumn<Guid>(
                name: "CashAccountID",
                table: "MainInvoice_InPuts",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "DiscountAccountID",
                table: "MainInvoice_InPuts",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "InventoryAccountID",
                table: "MainInvoice_InPuts",
                type: "uniqueidentifier",
                nullable: true);

            // Completes MainInvoice_InPuts. Three of the five tables now carry the account
            // columns.
            migrationBuilder.AddColumn<Guid>(
                name: "MainAccountID",
                table: "MainInvoice_InPuts",
                type: "uniqueidentifier",
                nullable: true);

            // ExitNotes receives the same set of four nullable columns.
            migrationBuilder.AddColumn<Guid>(
                name: "CashAccountID",
                table: "ExitNotes",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "DiscountAccountID",
                table: "ExitNotes",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "InventoryAccountID",
                table: "ExitNotes",
                type: "uniqueidentifier",
                nullable: true);

            // Last ExitNotes column. Its index is IX_ExitNotes_MainAccountID and its key is
            // FK_ExitNotes_Accounts_MainAccountID.
            migrationBuilder.AddColumn<Guid>(
                name: "MainAccountID",
                table: "ExitNotes",
                type: "uniqueidentifier",
                nullable: true);

            // EntryNotes is the fifth and final table to get the four columns.
            migrationBuilder.AddColumn<Guid>(
                name: "CashAccountID",
                table: "EntryNotes",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "DiscountAccountID",
                table: "EntryNotes",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "InventoryAccountID",
                table: "EntryNotes",
                type: "uniqueidentifier",
                nullable: true);

            // This is the last column added. From here on every statement refers to columns
            // created above, so moving an index or key call ahead of its AddColumn would make Up
            // fail on a missing column.
            migrationBuilder.AddColumn<Guid>(
                name: "MainAccountID",
                table: "EntryNotes",
                type: "uniqueidentifier",
                nullable: true);

            // Each foreign key column gets its own single-column index. The index is not unique
            // (no unique flag is passed), so many documents may share one account and any number
            // of rows may hold NULL. It supports lookups of documents by account and the reference
            // check the database makes when an account row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_SalesInvoiceSparePart_CashAccountID",
                table: "SalesInvoiceSparePart",
                column: "CashAccountID");

            // The index name is repeated verbatim in Down; a mismatch there would make the
            // rollback fail to find the index.
            migrationBuilder.CreateIndex(
                name: "IX_SalesInvoiceSparePart_DiscountAccountID",
                table: "SalesInvoiceSparePart",
                column: "DiscountAccountID");

            migrationBuilder.CreateIndex(
                name: "IX_SalesInvoiceSparePart_InventoryAccountID",
                table: "SalesInvoiceSparePart",
                column: "InventoryAccountID");

            // Four indexes now cover SalesInvoiceSparePart, one per account column.
            migrationBuilder.CreateIndex(
                name: "IX_SalesInvoiceSparePart_MainAccountID",
                table: "SalesInvoiceSparePart",
                column: "MainAccountID");

            // MainInvoice_OutPuts indexes follow the same IX_{table}_{column} naming.
            migrationBuilder.CreateIndex(
                name: "IX_MainInvoice_OutPuts_CashAccountID",
                table: "MainInvoice_OutPuts",
                column: "CashAccountID");

            migrationBuilder.CreateIndex(
                name: "IX_MainInvoice_OutPuts_DiscountAccountID",
                table: "MainInvoice_OutPuts",
                column: "DiscountAccountID");

            migrationBuilder.CreateIndex(
                name: "IX_MainInvoice_OutPuts_InventoryAccountID",
                table: "MainInvoice_OutPuts",
                column: "InventoryAccountID");

            // Completes the four MainInvoice_OutPuts indexes.
            migrationBuilder.CreateIndex(
                name: "IX_MainInvoice_OutPuts_MainAccountID",
                table: "MainInvoice_OutPuts",
                column: "MainAccountID");

            // MainInvoice_InPuts indexes, one per new column.
            migrationBuilder.CreateIndex(
                name: "IX_MainInvoice_InPuts_CashAccountID",
                table: "MainInvoice_InPuts",
                column: "CashAccountID");

            migrationBuilder.CreateIndex(
                name: "IX_MainInvoice_InPuts_DiscountAccountID",
                table: "MainInvoice_InPuts",
                column: "DiscountAccountID");

            migrationBuilder.CreateIndex(
                name: "IX_MainInvoice_InPuts_InventoryAccountID",
                table: "MainInvoice_InPuts",
                column: "InventoryAccountID");

            // Completes the four MainInvoice_InPuts indexes.
            migrationBuilder.CreateIndex(
                name: "IX_MainInvoice_InPuts_MainAccountID",
                table: "MainInvoice_InPuts",
                column: "MainAccountID");

            // ExitNotes indexes, built the same way.
            migrationBuilder.CreateIndex(
                name: "IX_ExitNotes_CashAccountID",
                table: "ExitNotes",
                column: "CashAccountID");

            migrationBuilder.CreateIndex(
                name: "IX_ExitNotes_DiscountAccountID",
                table: "ExitNotes",
                column: "DiscountAccountID");

            migrationBuilder.CreateIndex(
                name: "IX_ExitNotes_InventoryAccountID",
                table: "ExitNotes",
                column: "InventoryAccountID");

            migrationBuilder.CreateIndex(
                name: "IX_ExitNotes_MainAccountID",
                table: "ExitNotes",
                column: "MainAccountID");

            // EntryNotes indexes, the last group of five.
            migrationBuilder.CreateIndex(
                name: "IX_EntryNotes_CashAccountID",
                table: "EntryNotes",
                column: "CashAccountID");

            migrationBuilder.CreateIndex(
                name: "IX_EntryNotes_DiscountAccountID",
                table: "EntryNotes",
                column: "DiscountAccountID");

            migrationBuilder.CreateIndex(
                name: "IX_EntryNotes_InventoryAccountID",
                table: "EntryNotes",
                column: "InventoryAccountID");

            // Twentieth and final index. Every new column is now indexed before any foreign key is
            // added.
            migrationBuilder.CreateIndex(
                name: "IX_EntryNotes_MainAccountID",
                table: "EntryNotes",
                column: "MainAccountID");

            // Each key points at Accounts.ID, so that table and its key column must exist before
            // this migration runs. ReferentialAction.Restrict means the database refuses to delete
            // an account row that any of these twenty columns still references, rather than
            // cascading or nulling. An account must be cleared from every document before it can
            // be removed. Creating the key also checks existing rows, which pass because every new
            // column holds only NULL at this point.
            migrationBuilder.AddForeignKey(
                name: "FK_EntryNotes_Accounts_CashAccountID",
                table: "EntryNotes",
                column: "CashAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // The discount account link on EntryNotes carries the same delete rule as the cash
            // link.
            migrationBuilder.AddForeignKey(
                name: "FK_EntryNotes_Accounts_DiscountAccountID",
                table: "EntryNotes",
                column: "DiscountAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_EntryNotes_Accounts_InventoryAccountID",
                table: "EntryNotes",
                column: "InventoryAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // The fourth EntryNotes key. Each EntryNotes row can now reference up to four
            // accounts.
            migrationBuilder.AddForeignKey(
                name: "FK_EntryNotes_Accounts_MainAccountID",
                table: "EntryNotes",
                column: "MainAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // ExitNotes keys follow the same FK_{table}_Accounts_{column} naming and Restrict
            // rule.
            migrationBuilder.AddForeignKey(
                name: "FK_ExitNotes_Accounts_CashAccountID",
                table: "ExitNotes",
                column: "CashAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_ExitNotes_Accounts_DiscountAccountID",
                table: "ExitNotes",
                column: "DiscountAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_ExitNotes_Accounts_InventoryAccountID",
                table: "ExitNotes",
                column: "InventoryAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // Completes the ExitNotes keys.
            migrationBuilder.AddForeignKey(
                name: "FK_ExitNotes_Accounts_MainAccountID",
                table: "ExitNotes",
                column: "MainAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // MainInvoice_InPuts keys. The underscore in the table name is kept as is in the
            // constraint name.
            migrationBuilder.AddForeignKey(
                name: "FK_MainInvoice_InPuts_Accounts_CashAccountID",
                table: "MainInvoice_InPuts",
                column: "CashAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_MainInvoice_InPuts_Accounts_DiscountAccountID",
                table: "MainInvoice_InPuts",
                column: "DiscountAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_MainInvoice_InPuts_Accounts_InventoryAccountID",
                table: "MainInvoice_InPuts",
                column: "InventoryAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // Completes the MainInvoice_InPuts keys.
            migrationBuilder.AddForeignKey(
                name: "FK_MainInvoice_InPuts_Accounts_MainAccountID",
                table: "MainInvoice_InPuts",
                column: "MainAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // MainInvoice_OutPuts keys, built the same way.
            migrationBuilder.AddForeignKey(
                name: "FK_MainInvoice_OutPuts_Accounts_CashAccountID",
                table: "MainInvoice_OutPuts",
                column: "CashAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_MainInvoice_OutPuts_Accounts_DiscountAccountID",
                table: "MainInvoice_OutPuts",
                column: "DiscountAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_MainInvoice_OutPuts_Accounts_InventoryAccountID",
                table: "MainInvoice_OutPuts",
                column: "InventoryAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // Completes the MainInvoice_OutPuts keys.
            migrationBuilder.AddForeignKey(
                name: "FK_MainInvoice_OutPuts_Accounts_MainAccountID",
                table: "MainInvoice_OutPuts",
                column: "MainAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // SalesInvoiceSparePart keys come last. Keys are created table by table in a different
            // order from the columns, which makes no difference because all columns and indexes
            // already exist.
            migrationBuilder.AddForeignKey(
                name: "FK_SalesInvoiceSparePart_Accounts_CashAccountID",
                table: "SalesInvoiceSparePart",
                column: "CashAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_SalesInvoiceSparePart_Accounts_DiscountAccountID",
                table: "SalesInvoiceSparePart",
                column: "DiscountAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_SalesInvoiceSparePart_Accounts_InventoryAccountID",
                table: "SalesInvoiceSparePart",
                column: "InventoryAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // This is the twentieth key. After it, an account referenced from any of the five
            // tables is protected from deletion.
            migrationBuilder.AddForeignKey(
                name: "FK_SalesInvoiceSparePart_Accounts_MainAccountID",
                table: "SalesInvoiceSparePart",
                column: "MainAccountID",
                principalTable: "Accounts",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down starts with the constraints because the database will not drop an index or
            // column that a foreign key still depends on. Reversing this order would make the
            // rollback fail on the first DropIndex or DropColumn. Each name must match the one
            // given in Up exactly.
            migrationBuilder.DropForeignKey(
                name: "FK_EntryNotes_Accounts_CashAccountID",
                table: "EntryNotes");

            migrationBuilder.DropForeignKey(
                name: "FK_EntryNotes_Accounts_DiscountAccountID",
                table: "EntryNotes");

            migrationBuilder.DropForeignKey(
                name: "FK_EntryNotes_Accounts_InventoryAccountID",
                table: "EntryNotes");

            migrationBuilder.DropForeignKey(
                name: "FK_EntryNotes_Accounts_MainAccountID",
                table: "EntryNotes");

            // ExitNotes constraints are removed next, in the same order Up created them.
            migrationBuilder.DropForeignKey(
                name: "FK_ExitNotes_Accounts_CashAccountID",
                table: "ExitNotes");

            migrationBuilder.DropForeignKey(
                name: "FK_ExitNotes_Accounts_DiscountAccountID",
                table: "ExitNotes");

            migrationBuilder.DropForeignKey(
                name: "FK_ExitNotes_Accounts_InventoryAccountID",
                table: "ExitNotes");

            migrationBuilder.DropForeignKey(
                name: "FK_ExitNotes_Accounts_MainAccountID",
                table: "ExitNotes");

            // MainInvoice_InPuts constraints.
            migrationBuilder.DropForeignKey(
                name: "FK_MainInvoice_InPuts_Accounts_CashAccountID",
                table: "MainInvoice_InPuts");

            migrationBuilder.DropForeignKey(
                name: "FK_MainInvoice_InPuts_Accounts_DiscountAccountID",
                table: "MainInvoice_InPuts");

            migrationBuilder.DropForeignKey(
                name: "FK_MainInvoice_InPuts_Accounts_InventoryAccountID",
                table: "MainInvoice_InPuts");

            migrationBuilder.DropForeignKey(
                name: "FK_MainInvoice_InPuts_Accounts_MainAccountID",
                table: "MainInvoice_InPuts");

            // MainInvoice_OutPuts constraints.
            migrationBuilder.DropForeignKey(
                name: "FK_MainInvoice_OutPuts_Accounts_CashAccountID",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropForeignKey(
                name: "FK_MainInvoice_OutPuts_Accounts_DiscountAccountID",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropForeignKey(
                name: "FK_MainInvoice_OutPuts_Accounts_InventoryAccountID",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropForeignKey(
                name: "FK_MainInvoice_OutPuts_Accounts_MainAccountID",
                table: "MainInvoice_OutPuts");

            // SalesInvoiceSparePart constraints.
            migrationBuilder.DropForeignKey(
                name: "FK_SalesInvoiceSparePart_Accounts_CashAccountID",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropForeignKey(
                name: "FK_SalesInvoiceSparePart_Accounts_DiscountAccountID",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropForeignKey(
                name: "FK_SalesInvoiceSparePart_Accounts_InventoryAccountID",
                table: "SalesInvoiceSparePart");

            // Once this last key is gone, deleting an account is no longer blocked by any of the
            // five tables.
            migrationBuilder.DropForeignKey(
                name: "FK_SalesInvoiceSparePart_Accounts_MainAccountID",
                table: "SalesInvoiceSparePart");

            // Indexes are dropped only after every constraint is gone, because a column that an
            // index still covers cannot be dropped on SQL Server.
            migrationBuilder.DropIndex(
                name: "IX_SalesInvoiceSparePart_CashAccountID",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropIndex(
                name: "IX_SalesInvoiceSparePart_DiscountAccountID",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropIndex(
                name: "IX_SalesInvoiceSparePart_InventoryAccountID",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropIndex(
                name: "IX_SalesInvoiceSparePart_MainAccountID",
                table: "SalesInvoiceSparePart");

            // MainInvoice_OutPuts indexes, named exactly as in Up.
            migrationBuilder.DropIndex(
                name: "IX_MainInvoice_OutPuts_CashAccountID",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropIndex(
                name: "IX_MainInvoice_OutPuts_DiscountAccountID",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropIndex(
                name: "IX_MainInvoice_OutPuts_InventoryAccountID",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropIndex(
                name: "IX_MainInvoice_OutPuts_MainAccountID",
                table: "MainInvoice_OutPuts");

            // MainInvoice_InPuts indexes.
            migrationBuilder.DropIndex(
                name: "IX_MainInvoice_InPuts_CashAccountID",
                table: "MainInvoice_InPuts");

            migrationBuilder.DropIndex(
                name: "IX_MainInvoice_InPuts_DiscountAccountID",
                table: "MainInvoice_InPuts");

            migrationBuilder.DropIndex(
                name: "IX_MainInvoice_InPuts_InventoryAccountID",
                table: "MainInvoice_InPuts");

            migrationBuilder.DropIndex(
                name: "IX_MainInvoice_InPuts_MainAccountID",
                table: "MainInvoice_InPuts");

            // ExitNotes indexes.
            migrationBuilder.DropIndex(
                name: "IX_ExitNotes_CashAccountID",
                table: "ExitNotes");

            migrationBuilder.DropIndex(
                name: "IX_ExitNotes_DiscountAccountID",
                table: "ExitNotes");

            migrationBuilder.DropIndex(
                name: "IX_ExitNotes_InventoryAccountID",
                table: "ExitNotes");

            migrationBuilder.DropIndex(
                name: "IX_ExitNotes_MainAccountID",
                table: "ExitNotes");

            // EntryNotes indexes.
            migrationBuilder.DropIndex(
                name: "IX_EntryNotes_CashAccountID",
                table: "EntryNotes");

            migrationBuilder.DropIndex(
                name: "IX_EntryNotes_DiscountAccountID",
                table: "EntryNotes");

            migrationBuilder.DropIndex(
                name: "IX_EntryNotes_InventoryAccountID",
                table: "EntryNotes");

            // This is the last index. Nothing now depends on the twenty account columns.
            migrationBuilder.DropIndex(
                name: "IX_EntryNotes_MainAccountID",
                table: "EntryNotes");

            // Columns go last. Dropping them discards every account ID written since Up ran, so a
            // rollback loses those links for good, and running Up again brings the columns back
            // empty.
            migrationBuilder.DropColumn(
                name: "CashAccountID",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropColumn(
                name: "DiscountAccountID",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropColumn(
                name: "InventoryAccountID",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropColumn(
                name: "MainAccountID",
                table: "SalesInvoiceSparePart");

            // MainInvoice_OutPuts columns are removed together with any account IDs they hold.
            migrationBuilder.DropColumn(
                name: "CashAccountID",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropColumn(
                name: "DiscountAccountID",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropColumn(
                name: "InventoryAccountID",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropColumn(
                name: "MainAccountID",
                table: "MainInvoice_OutPuts");

            // MainInvoice_InPuts columns.
            migrationBuilder.DropColumn(
                name: "CashAccountID",
                table: "MainInvoice_InPuts");

            migrationBuilder.DropColumn(
                name: "DiscountAccountID",
                table: "MainInvoice_InPuts");

            migrationBuilder.DropColumn(
                name: "InventoryAccountID",
                table: "MainInvoice_InPuts");

            migrationBuilder.DropColumn(
                name: "MainAccountID",
                table: "MainInvoice_InPuts");

            // ExitNotes columns.
            migrationBuilder.DropColumn(
                name: "CashAccountID",
                table: "ExitNotes");

            migrationBuilder.DropColumn(
                name: "DiscountAccountID",
                table: "ExitNotes");

            migrationBuilder.DropColumn(
                name: "InventoryAccountID",
                table: "ExitNotes");

            migrationBuilder.DropColumn(
                name: "MainAccountID",
                table: "ExitNotes");

            // EntryNotes columns.
            migrationBuilder.DropColumn(
                name: "CashAccountID",
                table: "EntryNotes");

            migrationBuilder.DropColumn(
                name: "DiscountAccountID",
                table: "EntryNotes");

            migrationBuilder.DropColumn(
                name: "InventoryAccountID",
                table: "EntryNotes");

            // After this final drop, the five tables have the same columns they had before Up.
            migrationBuilder.DropColumn(
                name: "MainAccountID",
                table: "EntryNotes");
        }
    }
}
