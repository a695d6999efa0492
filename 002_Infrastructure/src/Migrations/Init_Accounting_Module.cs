/*
 * Entity Framework Core migration that adds the accounting schema and wires existing tables into
 * it. Up creates Accounts, Checks, JournalEntries, JournalEntryLines and AccountReconciliations
 * with their keys and indexes, and inserts a fixed chart of accounts. It then adds new columns to
 * existing tables: an account link on Vendor, currency columns on ExitNotes, cost, discount and
 * payment columns on several invoice and note tables, and default-account and inventory-system
 * columns on Setting. The static arrays drive loops in Up, while Down spells out every drop one
 * call at a time. Steps are ordered by foreign keys in both directions, and both methods also
 * rewrite the stamps and password hash of one AspNetUsers row.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    public partial class Init_Accounting_Module : Migration
    {
        /// <summary>
        /// Line tables that each get the same pair of non-null decimal columns, CostPrice and
        /// CostTotal, from the loop in Up. Down does not read this array and drops each pair by
        /// hand, so a table added here also needs two DropColumn calls there.
        /// </summary>
        private static readonly string[] CostTables = { "EntryNoteLines", "ExitNoteLines", "MainInvoiceLine_InPuts", "MainInvoiceLine_OutPuts", "salesInvoiceLineSparePart",
            "TransparentInvoiceLinesSparePart" };

        /// <summary>
        /// Each name becomes one nullable Guid column on Setting through the loop in Up. No foreign
        /// key or index is added for them, so the database does not check that a value matches a
        /// row of Accounts. Down drops each column by hand rather than looping over this array.
        /// </summary>
        private static readonly string[] SettingAccounts = { "DefaultChecksPayableAccountId", "DefaultChecksReceivableAccountId", "DefaultChecksUnderCollectionAccountId",
            "SP_DefaultCOGSAccountId", "SP_DefaultCashAccountId", "SP_DefaultConsumptionAccountId", "SP_DefaultDiscountAccountId", "SP_DefaultInventoryAccountId",
            "SP_DefaultPurchaseAccountId", "SP_DefaultSalesAccountId", "SP_DefaultTaxAccountId", "SP_DefaultTransferAccountId", "SP_DefaultVisaAccountId",
            "Spinning_DefaultCOGSAccountId", "Spinning_DefaultCashAccountId", "Spinning_DefaultConsumptionAccountId", "Spinning_DefaultDiscountAccountId",
            "Spinning_DefaultInventoryAccountId", "Spinning_DefaultPurchaseAccountId", "Spinning_DefaultSalesAccountId", "Spinning_DefaultTaxAccountId",
            "Spinning_DefaultTransferAccountId", "Spinning_DefaultVisaAccountId" };

        // The chart of accounts of SeedData/AccountList.json (parents first), except the four
        // accounts Complete_Accounting_Setup_V2 adds.
        private static readonly object[][] SeedAccounts =
        {
            new object[] { new Guid("00000001-0000-0000-0000-000000000001"), 1L, "الأصول", null, 1, false, false, 1, 3, 1 },
            new object[] { new Guid("00000002-0000-0000-0000-000000000002"), 2L, "الخصوم", null, 1, false, false, 2, 3, 1 },
            new object[] { new Guid("00000003-0000-0000-0000-000000000003"), 3L, "المصروفات", null, 1, false, false, 5, 1, 1 },
            new object[] { new Guid("00000004-0000-0000-0000-000000000004"), 4L, "الإيرادات", null, 1, false, false, 4, 1, 1 },
            new object[] { new Guid("00000012-0000-0000-0000-000000000012"), 12L, "الأصول المتداولة", new Guid("00000001-0000-0000-0000-000000000001"), 2, false, false, 1, 3, 1 },
            new object[] { new Guid("00000022-0000-0000-0000-000000000022"), 22L, "الخصوم المتداولة", new Guid("00000002-0000-0000-0000-000000000002"), 2, false, false, 2, 3, 1 },
            new object[] { new Guid("00000302-0000-0000-0000-000000000302"), 302L, "المشتريات", new Guid("00000003-0000-0000-0000-000000000003"), 2, false, false, 5, 1, 1 },
            new object[] { new Guid("00000304-0000-0000-0000-000000000304"), 304L, "تكلفة المبيعات والاستهلاك", new Guid("00000003-0000-0000-0000-000000000003"), 2, false, false, 5, 1, 1 },
            new object[] { new Guid("00000401-0000-0000-0000-000000000401"), 401L, "المبيعات", new Guid("00000004-0000-0000-0000-000000000004"), 2, false, false, 4, 1, 1 },
            new object[] { new Guid("00001201-0000-0000-0000-000000001201"), 1201L, "النقدية والبنوك", new Guid("00000012-0000-0000-0000-000000000012"), 3, false, false, 1, 3, 1 },
            new object[] { new Guid("00001202-0000-0000-0000-000000001202"), 1202L, "العملاء", new Guid("00000012-0000-0000-0000-000000000012"), 3, false, false, 1, 3, 1 },
            new object[] { new Guid("00001203-0000-0000-0000-000000001203"), 1203L, "حسابات العملاء التفصيلية", new Guid("00000012-0000-0000-0000-000000000012"), 3, true, false, 1, 3, 1 },
            new object[] { new Guid("00001208-0000-0000-0000-000000001208"), 1208L, "شيكات تحت التحصيل", new Guid("00000012-0000-0000-0000-000000000012"), 3, true, false, 1, 3, 1 },
            new object[] { new Guid("00001209-0000-0000-0000-000000001209"), 1209L, "المخزون", new Guid("00000012-0000-0000-0000-000000000012"), 3, false, false, 1, 3, 1 },
            new object[] { new Guid("00001210-0000-0000-0000-000000001210"), 1210L, "شيكات لم يحن وقت تحصيلها", new Guid("00000012-0000-0000-0000-000000000012"), 3, true, false, 1, 3, 1 },
            new object[] { new Guid("00002203-0000-0000-0000-000000002203"), 2203L, "حسابات الموردين التفصيلية", new Guid("00000022-0000-0000-0000-000000000022"), 3, true, false, 2, 3, 1 },
            new object[] { new Guid("00002204-0000-0000-0000-000000002204"), 2204L, "شيكات تحت الدفع", new Guid("00000022-0000-0000-0000-000000000022"), 3, true, false, 2, 3, 1 },
            new object[] { new Guid("00030201-0000-0000-0000-000000030201"), 30201L, "مشتريات", new Guid("00000302-0000-0000-0000-000000000302"), 3, true, false, 5, 1, 1 },
            new object[] { new Guid("00030207-0000-0000-0000-000000030207"), 30207L, "مردود مشتريات", new Guid("00000302-0000-0000-0000-000000000302"), 3, true, false, 5, 1, 1 },
            new object[] { new Guid("00030401-0000-0000-0000-000000030401"), 30401L, "تكلفة بضاعة مباعة", new Guid("00000304-0000-0000-0000-000000000304"), 3, true, false, 5, 1, 1 },
            new object[] { new Guid("00030402-0000-0000-0000-000000030402"), 30402L, "استهلاك قطع غيار", new Guid("00000304-0000-0000-0000-000000000304"), 3, true, false, 5, 2, 1 },
            new object[] { new Guid("00040101-0000-0000-0000-000000040101"), 40101L, "مبيعات", new Guid("00000401-0000-0000-0000-000000000401"), 3, true, false, 4, 1, 1 },
            new object[] { new Guid("00040102-0000-0000-0000-000000040102"), 40102L, "مردود مبيعات", new Guid("00000401-0000-0000-0000-000000000401"), 3, true, false, 4, 1, 1 },
            new object[] { new Guid("00120101-0000-0000-0000-000000120101"), 120101L, "نقدية (الصندوق)", new Guid("00001201-0000-0000-0000-000000001201"), 4, true, false, 6, 3, 1 },
            new object[] { new Guid("00120103-0000-0000-0000-000000120103"), 120103L, "البنك", new Guid("00001201-0000-0000-0000-000000001201"), 4, true, false, 7, 3, 1 },
            new object[] { new Guid("00120201-0000-0000-0000-000000120201"), 120201L, "حساب العميل", new Guid("00001202-0000-0000-0000-000000001202"), 4, true, false, 1, 3, 1 },
            new object[] { new Guid("00120901-0000-0000-0000-000000120901"), 120901L, "المخزون قطع الغيار", new Guid("00001209-0000-0000-0000-000000001209"), 4, true, false, 1, 3, 1 },
            new object[] { new Guid("00120902-0000-0000-0000-000000120902"), 120902L, "المخزون تصنيع", new Guid("00001209-0000-0000-0000-000000001209"), 4, true, false, 1, 3, 1 }
        };

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Accounts is created first because every other new table, and the later Vendor link,
            // references it. ParentAccountId points back into Accounts to form the account tree,
            // and a null parent marks a root, as the four level-1 seed rows show. In the seed,
            // IsSub is true on exactly the rows that have no children. RowVersion is a SQL Server
            // rowversion that the server changes on every update.
            migrationBuilder.CreateTable(name: "Accounts", columns: table => new
            {
                ID = table.Column<Guid>(), No = table.Column<long>(), Name = table.Column<string>(), ParentAccountId = table.Column<Guid>(nullable: true),
                CurrencyId = table.Column<Guid>(nullable: true), IsSub = table.Column<bool>(), Level = table.Column<int>(), CurrentBalance = table.Column<decimal>(),
                IsFinal = table.Column<bool>(), UseJustCurrency = table.Column<bool>(), Type = table.Column<int>(), FinalAccountType = table.Column<int>(),
                SubAccountType = table.Column<int>(), RelatedId = table.Column<Guid>(nullable: true), RowVersion = table.Column<byte[]>(type: "rowversion", rowVersion: true),
                IsDeleted = table.Column<bool>(), DeleteTime = table.Column<DateTime>(), CreatedAt = table.Column<DateTime>(nullable: true)
            }, constraints: table =>
            {
                // Neither link sets onDelete, so both use EF's default of no action. An account
                // that still has children cannot be deleted, and neither can a currency that an
                // account still uses.
                table.PrimaryKey("PK_Accounts", x => x.ID); table.ForeignKey("FK_Accounts_Accounts_ParentAccountId", x => x.ParentAccountId, "Accounts", "ID");
                table.ForeignKey("FK_Accounts_Currency_CurrencyId", x => x.CurrencyId, "Currency", "ID");
            });
            // A check must have a currency, since CurrencyId is not nullable, while the bank and
            // target accounts are optional. Each check stores its own ExchangeRate next to Amount.
            migrationBuilder.CreateTable(name: "Checks", columns: table => new
            {
                ID = table.Column<Guid>(), CheckNumber = table.Column<string>(), Amount = table.Column<decimal>(), CurrencyId = table.Column<Guid>(),
                BankAccountId = table.Column<Guid>(nullable: true), DueDate = table.Column<DateTime>(), IssueDate = table.Column<DateTime>(),
                TargetAccountId = table.Column<Guid>(nullable: true), Status = table.Column<int>(), Description = table.Column<string>(nullable: true), Type = table.Column<int>(),
                ExchangeRate = table.Column<decimal>(), RowVersion = table.Column<byte[]>(type: "rowversion", rowVersion: true), IsDeleted = table.Column<bool>(),
                DeleteTime = table.Column<DateTime>(), CreatedAt = table.Column<DateTime>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Checks", x => x.ID); table.ForeignKey("FK_Checks_Accounts_BankAccountId", x => x.BankAccountId, "Accounts", "ID");
                table.ForeignKey("FK_Checks_Accounts_TargetAccountId", x => x.TargetAccountId, "Accounts", "ID");
                // This is the only cascading link on Checks: deleting a currency deletes its
                // checks. The bank and target account links use no action, so an account
                // referenced by a check cannot be deleted.
                table.ForeignKey("FK_Checks_Currency_CurrencyId", x => x.CurrencyId, "Currency", "ID", onDelete: ReferentialAction.Cascade);
            });
            // Header rows of journal entries. JournalEntryType and Status are stored as ints, and
            // each header has its own ExchangeRate next to an optional CurrencyId and
            // CashAccountId.
            migrationBuilder.CreateTable(name: "JournalEntries", columns: table => new
            {
                ID = table.Column<Guid>(), No = table.Column<long>(), Date = table.Column<DateTime>(), Description = table.Column<string>(),
                ReferenceNumber = table.Column<string>(nullable: true), JournalEntryType = table.Column<int>(), Status = table.Column<int>(),
                CurrencyId = table.Column<Guid>(nullable: true), ExchangeRate = table.Column<decimal>(), CashAccountId = table.Column<Guid>(nullable: true),
                RowVersion = table.Column<byte[]>(type: "rowversion", rowVersion: true), IsDeleted = table.Column<bool>(), DeleteTime = table.Column<DateTime>(),
                CreatedAt = table.Column<DateTime>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_JournalEntries", x => x.ID); table.ForeignKey("FK_JournalEntries_Accounts_CashAccountId", x => x.CashAccountId, "Accounts", "ID");
                table.ForeignKey("FK_JournalEntries_Currency_CurrencyId", x => x.CurrencyId, "Currency", "ID");
            });
            // Debit and Credit sit beside ForeignDebit and ForeignCredit and a per-line
            // ExchangeRate, all non-null decimals. LineIndex is a plain int, and unlike its header
            // this table has no rowversion column.
            migrationBuilder.CreateTable(name: "JournalEntryLines", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderId = table.Column<Guid>(), AccountId = table.Column<Guid>(), Debit = table.Column<decimal>(), Credit = table.Column<decimal>(),
                ForeignDebit = table.Column<decimal>(), ForeignCredit = table.Column<decimal>(), CurrencyId = table.Column<Guid>(nullable: true),
                ExchangeRate = table.Column<decimal>(), OppositeAccountId = table.Column<Guid>(nullable: true), Description = table.Column<string>(nullable: true),
                IsCleared = table.Column<bool>(), ReconciliationDate = table.Column<DateTime>(nullable: true), LineType = table.Column<int>(), LineIndex = table.Column<int>(),
                IsDeleted = table.Column<bool>(), DeleteTime = table.Column<DateTime>(), CreatedAt = table.Column<DateTime>(nullable: true)
            }, constraints: table =>
            {
                // AccountId is required and uses no action, so an account that any journal line
                // posts to cannot be deleted while that line remains.
                table.PrimaryKey("PK_JournalEntryLines", x => x.ID); table.ForeignKey("FK_JournalEntryLines_Accounts_AccountId", x => x.AccountId, "Accounts", "ID");
                table.ForeignKey("FK_JournalEntryLines_Currency_CurrencyId", x => x.CurrencyId, "Currency", "ID");
                // Deleting a header deletes all of its lines through this cascade.
                table.ForeignKey("FK_JournalEntryLines_JournalEntries_HeaderId", x => x.HeaderId, "JournalEntries", "ID", onDelete: ReferentialAction.Cascade);
            });
            // This table is created after JournalEntryLines because LastJournalEntryLineId
            // references it. Both that key and AccountId are required, and Note is non-nullable.
            migrationBuilder.CreateTable(name: "AccountReconciliations", columns: table => new
            {
                ID = table.Column<Guid>(), No = table.Column<long>(), ReconciliationDate = table.Column<DateTime>(), AccountId = table.Column<Guid>(),
                LastJournalEntryLineId = table.Column<Guid>(), BookBalance = table.Column<decimal>(), AgreedBalance = table.Column<decimal>(), IsLocked = table.Column<bool>(),
                Note = table.Column<string>(), IsDeleted = table.Column<bool>(), DeleteTime = table.Column<DateTime>(), CreatedAt = table.Column<DateTime>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_AccountReconciliations", x => x.ID);
                // Deleting an account cascades to its reconciliations. The link to the journal
                // line uses no action, so a line named as LastJournalEntryLineId cannot be deleted
                // while that reconciliation exists.
                table.ForeignKey("FK_AccountReconciliations_Accounts_AccountId", x => x.AccountId, "Accounts", "ID", onDelete: ReferentialAction.Cascade);
                table.ForeignKey("FK_AccountReconciliations_JournalEntryLines_LastJournalEntryLineId", x => x.LastJournalEntryLineId, "JournalEntryLines", "ID");
            });
            // The indexes come after all five CreateTable calls. Each foreign-key column of the
            // new tables gets a non-unique index, and Accounts.No and the JournalEntries pair
            // below are the only unique ones.
            migrationBuilder.CreateIndex("IX_AccountReconciliations_AccountId", "AccountReconciliations", "AccountId");
            migrationBuilder.CreateIndex("IX_AccountReconciliations_LastJournalEntryLineId", "AccountReconciliations", "LastJournalEntryLineId");
            migrationBuilder.CreateIndex("IX_Accounts_CurrencyId", "Accounts", "CurrencyId");
            // The index has no filter, so rows with IsDeleted set still count and no two accounts
            // may ever share a number. The seed rows below all have distinct numbers and must keep
            // that property.
            migrationBuilder.CreateIndex("IX_Accounts_No", "Accounts", "No", unique: true);
            migrationBuilder.CreateIndex("IX_Accounts_ParentAccountId", "Accounts", "ParentAccountId");
            migrationBuilder.CreateIndex("IX_Checks_BankAccountId", "Checks", "BankAccountId");
            migrationBuilder.CreateIndex("IX_Checks_CurrencyId", "Checks", "CurrencyId");
            migrationBuilder.CreateIndex("IX_Checks_TargetAccountId", "Checks", "TargetAccountId");
            migrationBuilder.CreateIndex("IX_JournalEntries_CashAccountId", "JournalEntries", "CashAccountId");
            migrationBuilder.CreateIndex("IX_JournalEntries_CurrencyId", "JournalEntries", "CurrencyId");
            migrationBuilder.CreateIndex("IX_JournalEntries_Date", "JournalEntries", "Date");
            // The index is unique on the pair, not on No alone. An entry of type 1 and an entry of
            // type 2 may both be No 5, but two entries of type 1 may not.
            migrationBuilder.CreateIndex(name: "IX_JournalEntries_JournalEntryType_No", table: "JournalEntries", columns: new[] { "JournalEntryType", "No" }, unique: true);
            migrationBuilder.CreateIndex("IX_JournalEntryLines_AccountId", "JournalEntryLines", "AccountId");
            migrationBuilder.CreateIndex("IX_JournalEntryLines_CurrencyId", "JournalEntryLines", "CurrencyId");
            migrationBuilder.CreateIndex("IX_JournalEntryLines_HeaderId", "JournalEntryLines", "HeaderId");
            // Rows are inserted one at a time in array order, which matters because of the
            // self-referencing key: a parent row must already exist when its child is inserted.
            // Each array supplies ID through SubAccountType, and Concat appends five values: a
            // zero CurrentBalance, UseJustCurrency false, a fixed CreatedAt, DateTime.MinValue for
            // the non-null DeleteTime, and IsDeleted false. That gives fifteen values for fifteen
            // columns and types. For example, row 1201 becomes parent 12, Level 3, IsSub false,
            // IsFinal false, Type 1, FinalAccountType 3, SubAccountType 1.
            foreach (var account in SeedAccounts)
                migrationBuilder.InsertData("Accounts",
                    new[] { "ID", "No", "Name", "ParentAccountId", "Level", "IsSub", "IsFinal", "Type", "FinalAccountType", "SubAccountType", "CurrentBalance", "UseJustCurrency", "CreatedAt", "DeleteTime", "IsDeleted" },
                    new[] { "uniqueidentifier", "bigint", "nvarchar(max)", "uniqueidentifier", "int", "bit", "bit", "int", "int", "int", "decimal(18,2)", "bit", "datetime2", "datetime2", "bit" },
                    account.Concat(new object[] { 0m, false, new DateTime(2026, 1, 1), new DateTime(1, 1, 1), false }).ToArray());

            // Vendors and customers get their own ledger account; spare-part exits get a currency.
            migrationBuilder.AddColumn<Guid>(name: "AccountId", table: "Vendor", nullable: true);
            // The new Vendor.AccountId is nullable, so existing vendors start with no account. Its
            // foreign key uses no action, so an account linked to a vendor cannot be deleted.
            migrationBuilder.CreateIndex("IX_Vendor_AccountId", "Vendor", "AccountId");
            migrationBuilder.AddForeignKey(name: "FK_Vendor_Accounts_AccountId", table: "Vendor", column: "AccountId", principalTable: "Accounts", principalColumn: "ID");
            // CurrencyID is nullable, so existing exit notes keep no currency. CurrencyEqual and
            // ExchangeRate are non-null, and existing rows get 0 through their default values.
            migrationBuilder.AddColumn<Guid>(name: "CurrencyID", table: "ExitNotes", nullable: true);
            migrationBuilder.AddColumn<decimal>(name: "CurrencyEqual", table: "ExitNotes", nullable: false, defaultValue: 0m);
            migrationBuilder.AddColumn<decimal>(name: "ExchangeRate", table: "ExitNotes", nullable: false, defaultValue: 0m);
            migrationBuilder.CreateIndex("IX_ExitNotes_CurrencyID", "ExitNotes", "CurrencyID");
            migrationBuilder.AddForeignKey(name: "FK_ExitNotes_Currency_CurrencyID", table: "ExitNotes", column: "CurrencyID", principalTable: "Currency", principalColumn: "ID");

            // Cost of each line, for the cost-of-goods entries.
            foreach (var table in CostTables)
            {
                // Both columns are non-null with a default of 0, so every row already in each of
                // these tables gets a cost of 0.
                migrationBuilder.AddColumn<decimal>(name: "CostPrice", table: table, nullable: false, defaultValue: 0m);
                migrationBuilder.AddColumn<decimal>(name: "CostTotal", table: table, nullable: false, defaultValue: 0m);
            }

            // Default accounts and inventory system of each module.
            foreach (var column in SettingAccounts)
                migrationBuilder.AddColumn<Guid>(name: column, table: "Setting", nullable: true);
            // Both inventory-system settings are nullable ints, so existing Setting rows leave
            // them unset.
            migrationBuilder.AddColumn<int>(name: "SP_InventorySystem", table: "Setting", nullable: true);
            migrationBuilder.AddColumn<int>(name: "Spinning_InventorySystem", table: "Setting", nullable: true);

            // Six non-null decimal columns are added to the spare-part sales invoice table, and
            // each is 0 on existing rows.
            foreach (var column in new[] { "DiscountAmount", "DiscountPercent", "DiscountTotal", "NetAfterTax", "NetAmount", "TaxPercent" })
                migrationBuilder.AddColumn<decimal>(name: column, table: "SalesInvoiceSparePart", nullable: false, defaultValue: 0m);
            // PaymentMethod is an int with a default of 0, so every existing invoice in the three
            // tables gets method 0.
            foreach (var table in new[] { "SalesInvoiceSparePart", "MainInvoice_InPuts", "MainInvoice_OutPuts" })
                migrationBuilder.AddColumn<int>(name: "PaymentMethod", table: table, nullable: false, defaultValue: 0);

            // Sets the concurrency stamp, password hash and security stamp of the single
            // AspNetUsers row with this Id, and Down writes a different set of values to the same
            // columns. ASP.NET Core Identity compares the security stamp when it validates a
            // sign-in, so changing it ends that user's existing sessions at their next validation.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "96d29559-2d34-4429-8666-e75facc41d2a", "AQAAKRGRJPjsUWQDMYuaiU2vetnvZ6+VBVtVxpjROTRXnFcQI/QbhTJmz9MecQXcHXarfk+FqhP5bE6uXk==", "c50687c8-ecc6-4207-b057-22c58e6be090" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Foreign keys from existing tables are dropped first. ExitNotes' currency link goes
            // so its column can be removed, and Vendor's link goes because Accounts cannot be
            // dropped while Vendor still references it.
            migrationBuilder.DropForeignKey(
                name: "FK_ExitNotes_Currency_CurrencyID",
                table: "ExitNotes");

            migrationBuilder.DropForeignKey(
                name: "FK_Vendor_Accounts_AccountId",
                table: "Vendor");

            // The new tables are dropped in reverse dependency order. Reconciliations reference
            // journal lines and accounts, checks and lines reference accounts, and lines reference
            // their headers, so Accounts goes last. Each table's indexes and foreign keys are
            // dropped with it.
            migrationBuilder.DropTable(
                name: "AccountReconciliations");

            migrationBuilder.DropTable(
                name: "Checks");

            migrationBuilder.DropTable(
                name: "JournalEntryLines");

            migrationBuilder.DropTable(
                name: "JournalEntries");

            // Dropping Accounts also removes the seed rows inserted in Up, so no DeleteData calls
            // are needed.
            migrationBuilder.DropTable(
                name: "Accounts");

            // The indexes on Vendor.AccountId and ExitNotes.CurrencyID must be dropped before the
            // columns they cover.
            migrationBuilder.DropIndex(
                name: "IX_Vendor_AccountId",
                table: "Vendor");

            migrationBuilder.DropIndex(
                name: "IX_ExitNotes_CurrencyID",
                table: "ExitNotes");

            migrationBuilder.DropColumn(
                name: "AccountId",
                table: "Vendor");

            // This is the first of the six CostPrice and CostTotal pairs from Up's loop. The other
            // five follow further down, table by table.
            migrationBuilder.DropColumn(
                name: "CostPrice",
                table: "TransparentInvoiceLinesSparePart");

            migrationBuilder.DropColumn(
                name: "CostTotal",
                table: "TransparentInvoiceLinesSparePart");

            // These are the Setting columns from the SettingAccounts loop. The two
            // inventory-system columns that Up added separately are dropped in between:
            // SP_InventorySystem after the SP_ group and Spinning_InventorySystem after the
            // Spinning_ group.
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

            // These are the six decimals from Up's loop on SalesInvoiceSparePart, with that
            // table's PaymentMethod dropped among them. The two main-invoice tables lose their
            // PaymentMethod further down.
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

            // These are the other two targets of Up's PaymentMethod loop.
            migrationBuilder.DropColumn(
                name: "PaymentMethod",
                table: "MainInvoice_OutPuts");

            migrationBuilder.DropColumn(
                name: "PaymentMethod",
                table: "MainInvoice_InPuts");

            // ExitNotes' three columns can go only now, after their foreign key and index were
            // dropped above.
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

            // EntryNoteLines is the last of the six cost tables, so after these two calls every
            // column Up added is gone.
            migrationBuilder.DropColumn(
                name: "CostPrice",
                table: "EntryNoteLines");

            migrationBuilder.DropColumn(
                name: "CostTotal",
                table: "EntryNoteLines");

            // Writes the other set of stamps and hash to the same AspNetUsers row, so rolling back
            // leaves that user with these values rather than the ones Up set.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "e53d3629-c4ca-4814-bbbc-e9a094710c0b", "<PASSWORD_HASH>", "bd78c803-b294-40a2-a8ba-bd775f40f835" });
        }
    }
}
