using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    public partial class Init_Accounting_Module : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Foreign keys go first: a column or index cannot be dropped while a constraint still
            // refers to it, so the CurrencyID and AccountId drops further down depend on these two
            // running before them.
            migrationBuilder.DropForeignKey(
                name: "FK_ExitNotes_Currency_CurrencyID",
                table: "ExitNotes");

            migrationBuilder.DropForeignKey(
                name: "FK_Vendor_Accounts_AccountId",
                table: "Vendor");

            // The accounting tables are dropped children before parents. Reconciliations, checks
            // and journal entry lines go before JournalEntries and Accounts, so no remaining table
            // still holds a key pointing into a table being removed.
            migrationBuilder.DropTable(
                name: "AccountReconciliations");

            migrationBuilder.DropTable(
                name: "Checks");

            migrationBuilder.DropTable(
                name: "JournalEntryLines");

            migrationBuilder.DropTable(
                name: "JournalEntries");

            // Accounts is dropped only after every table that refers to it, including Vendor,
            // whose foreign key was removed above.
            migrationBuilder.DropTable(
                name: "Accounts");

            // Both indexes must go before their columns: SQL Server refuses to drop a column that
            // an index still covers.
            migrationBuilder.DropIndex(
                name: "IX_Vendor_AccountId",
                table: "Vendor");

            migrationBuilder.DropIndex(
                name: "IX_ExitNotes_CurrencyID",
                table: "ExitNotes");

            // Data in dropped columns is lost for good. Running Up again brings the columns back,
            // but not their old values.
            migrationBuilder.DropColumn(
                name: "AccountId",
                table: "Vendor");

            migrationBuilder.DropColumn(
                name: "CostPrice",
                table: "TransparentInvoiceLinesSparePart");

            migrationBuilder.DropColumn(
                name: "CostTotal",
                table: "TransparentInvoiceLinesSparePart");

            // The Setting columns hold account ids for each module, but they have no foreign keys
            // in this method, so they can be dropped in any order.
            migrationBuilder.DropColumn(
                name: "DefaultChecksPayableAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "DefaultChecksReceivableAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "DefaultChecksUnderCollectionAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultCOGSAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultCashAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultConsumptionAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultDiscountAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultInventoryAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultPurchaseAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultSalesAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultTaxAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultTransferAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultVisaAccountId",
                table: "Setting");

            // The inventory system choice for each module is removed along with the default
            // accounts; rolling back loses the stored setting.
            migrationBuilder.DropColumn(
                name: "SP_InventorySystem",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultCOGSAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultCashAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultConsumptionAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultDiscountAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultInventoryAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultPurchaseAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultSalesAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultTaxAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultTransferAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultVisaAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_InventorySystem",
                table: "Setting");

            // Discount, tax, net and payment columns on spare-part sales invoices are removed. Any
            // totals worked out from them remain only in the columns that stay.
            migrationBuilder.DropColumn(
                name: "DiscountAmount",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropColumn(
                name: "DiscountPercent",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropColumn(
                name: "DiscountTotal",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropColumn(
                name: "NetAfterTax",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropColumn(
                name: "NetAmount",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropColumn(
                name: "PaymentMethod",
                table: "SalesInvoiceSparePart");

            migrationBuilder.DropColumn(
                name: "TaxPercent",
                table: "SalesInvoiceSparePart");

            // The table name's casing follows the model mapping exactly; a different name would
            // point the drop at another table or fail.
            migrationBuilder.DropColumn(
                name: "CostPrice",
                table: "salesInvoiceLineSparePart");

            migrationBuilder.DropColumn(
                name: "CostTotal",
                table: "salesInvoiceLineSparePart");

            migrationBuilder.DropColumn(
                name: "CostPrice",
                table: "MainInvoiceLine_OutPuts");

            migrationBuilder.DropColumn(
                name: "CostTotal",
                table: "MainInvoiceLine_OutPuts");

            migrationBuilder.DropColumn(
                name: "CostPrice",
                table: "MainInvoiceLine_InPuts");

            migrationBuilder.DropColumn(
                name: "CostTotal",
                table: "MainInvoiceLine_InPuts");

            migrationBuilder.DropColumn(
                name: "PaymentMethod",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropColumn(
                name: "PaymentMethod",
                table: "MainInvoice_InPuts");

            // CurrencyEqual and ExchangeRate have no constraint, unlike CurrencyID, so they can be
            // dropped after the foreign key and index are gone.
            migrationBuilder.DropColumn(
                name: "CurrencyEqual",
                table: "ExitNotes");

            migrationBuilder.DropColumn(
                name: "CurrencyID",
                table: "ExitNotes");

            migrationBuilder.DropColumn(
                name: "ExchangeRate",
                table: "ExitNotes");

            migrationBuilder.DropColumn(
                name: "CostPrice",
                table: "ExitNoteLines");

            migrationBuilder.DropColumn(
                name: "CostTotal",
                table: "ExitNoteLines");

            migrationBuilder.DropColumn(
                name: "CostPrice",
                table: "EntryNoteLines");

            migrationBuilder.DropColumn(
                name: "CostTotal",
                table: "EntryNoteLines");

            // This puts the seeded admin user's stamps back to the values stored before this
            // migration. It must match the seed data of the earlier model snapshot, or the next
            // model diff will show a spurious change. Changing the security stamp invalidates any
            // cookies or tokens issued against the old one.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "e53d3629-c4ca-4814-bbbc-e9a094710c0b", "<PASSWORD_HASH>", "bd78c803-b294-40a2-a8ba-bd775f40f835" });
        }
    }
}
