/*
 * Builds accounting reports from journal entry lines read through the shared AppDbContext: a
 * detailed account statement with invoice item rows under their journal rows, a trial balance, an
 * income statement, a balance sheet and a cash flow statement. The detailed statement takes the
 * rows GetAccountStatement returns and adds item lines fetched in one batch per screen type. The
 * trial balance collects per-account figures into a dictionary keyed by account ID.
 * AggregateToParents then adds each child's figures into its parent, and SortHierarchically or
 * WithFlatChildren orders the rows as a tree. The balance sheet calls GetIncomeStatement for
 * year-to-date net income, and the cash flow statement calls it for its own period.
 */
using DomainServices.Dto.Accounting;
using DomainServices.Interface.Accounting;
using DomainServices.Entities.Accounting;
using DomainServices.Entities.General; // For ScreenType
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CashFlowItemDto = DomainServices.Dto.Accounting.CashFlowLineDto;

namespace Infrastructure.Implementation.Accounting
{
    public partial class FinalAccountingReportRepository : IFinalAccountingReportRepository
    {
        /// <summary>
        /// Every method here uses this one context. A DbContext does not allow overlapping
        /// operations, so each query in this class is awaited before the next one starts.
        /// </summary>
        private readonly AppDbContext _context;

        public FinalAccountingReportRepository(AppDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns a flat list where each journal row is followed directly by its invoice item
        /// rows. It first gets the plain statement rows and keys their journal entry IDs by screen
        /// type. It then fetches the item lines for all those entries in one batch and interleaves
        /// them in the order the header rows arrived.
        /// </summary>
        public async Task<IEnumerable<AccountStatementDetailedDto>> GetDetailedAccountStatement(AccountStatementDetailedFilterDto filter)
        {
            // 1. Fetch Journal Entries (Headers)
            var headerFilter = new AccountStatementFilterDto
            {
                AccountId = filter.AccountId,
                From = filter.From,
                To = filter.To,
                CurrencyId = filter.CurrencyId,
                HideOpeningBalance = filter.HideOpeningBalance,
                FromLastMatch = filter.FromLastMatch
            };

            // The header rows keep the order and the Balance values that GetAccountStatement
            // produced; nothing here recomputes them.
            var headers = await GetAccountStatement(headerFilter);
            var result = new List<AccountStatementDetailedDto>();

            // An empty statement returns at once, so no invoice-line lookup is made.
            if (!headers.Any()) return result;

            // 2. Identify JournalEntries linked to Invoices
            var invoiceGroups = headers
                .Where(h => h.JournalEntryId != Guid.Empty && 
                            h.ScreenType != ScreenType.None && 
                            h.ScreenType != ScreenType.AuditLog)
                .GroupBy(h => h.ScreenType)
                .ToDictionary(g => g.Key, g => g.Select(h => h.JournalEntryId).ToList());

            // 3. Batch Fetch Invoice Lines
            // Group by ScreenType to determine where to look for lines
            var allInvoiceLines = await GetInvoiceLinesCacheAsync(invoiceGroups);

            // 4. Flatten into Result
            foreach (var header in headers)
            {
                // Add Header Row
                var headerRow = new AccountStatementDetailedDto
                {
                    Date = header.Date,
                    Description = header.Description,
                    ReferenceNumber = header.ReferenceNumber,
                    Debit = header.Debit,
                    Credit = header.Credit,
                    Balance = header.Balance,
                    CurrencyName = header.CurrencyName,
                    DocumentTypeName = header.DocumentTypeName,
                    DocumentNo = header.DocumentNo,
                    OppositeAccountName = header.OppositeAccountName,
                    JournalEntryId = header.JournalEntryId,
                    ScreenType = header.ScreenType,
                    IsDetailRow = false
                };
                // The header row is added before its lines, so a detail row always follows the
                // journal entry it belongs to.
                result.Add(headerRow);

                // Add Child Rows (Invoice Lines)
                if (header.JournalEntryId != Guid.Empty && allInvoiceLines.TryGetValue(header.JournalEntryId, out var lines))
                {
                    // A header whose journal entry ID has no key in the line lookup gets no detail
                    // rows. Detail rows leave Debit, Credit and Balance at their defaults, so only
                    // header rows carry amounts.
                    foreach (var line in lines)
                    {
                        // The description is the item name indented with spaces and a dash: an
                        // item named "Pen" shows as "   - Pen" under its journal row.
                        result.Add(new AccountStatementDetailedDto
                        {
                            // Detail Row Properties
                            IsDetailRow = true,
                            ItemName = line.ItemName,
                            Unit = line.Unit,
                            Quantity = line.Quantity,
                            Price = line.Price,
                            Total = line.Total,
                            Notes = line.Notes,
                            // Copy context from header
                            JournalEntryId = header.JournalEntryId,
                            Description = "   - " + line.ItemName 
                        });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a lookup from a parent foreign-key value to its mapped item lines. It runs once
        /// for each of three invoice line entity types. Each run reads the IDs listed for its
        /// screen type and filters the line table on the named foreign-key property through
        /// EF.Property, because TDetail is generic. It eagerly loads ItemUnit.Item and groups the
        /// rows by that key. A screen type with no IDs is skipped.
        /// </summary>
        private async Task<Dictionary<Guid, List<AccountStatementDetailLineDto>>> FetchAllInvoiceLines(Dictionary<ScreenType, List<Guid>> invoiceGroups)
        {
            // Shared by the three local runs. The key is the foreign-key value, which is matched
            // against the journal entry IDs passed in.
            var result = new Dictionary<Guid, List<AccountStatementDetailLineDto>>();

            // Define a generic helper to fetch lines for a specific type
            async Task FetchLinesForType<TDetail>(ScreenType type, string parentFkProperty) where TDetail : class
            {
                // Safety check
                if (!invoiceGroups.TryGetValue(type, out var ids) || !ids.Any())
                    return;

                // Query
                var lines = await _context.Set<TDetail>()
                    .AsNoTracking()
                    .Where(x => EF.Property<Guid>(x, parentFkProperty) != Guid.Empty && 
                                ids.Contains(EF.Property<Guid>(x, parentFkProperty)))
                    .Include("ItemUnit.Item") // Eager load ItemUnit and its Item
                    .ToListAsync();

                // Map to DTO
                var grouped = lines.GroupBy(x => _context.Entry(x).Property<Guid>(parentFkProperty).CurrentValue);

                // The grouping key is read through the entity's EF entry by property name, because
                // the generic TDetail exposes no typed foreign key.
                foreach (var group in grouped)
                {
                    // Properties are read by name through the EF entry. Each line type must have
                    // Qty, Price, Discount, notes and ItemId under exactly those names, or EF
                    // throws when the property is looked up.
                    var dtos = group.Select(line => 
                    {
                        var entry = _context.Entry(line);

                        // 1. Extract Base Properties
                        double qty = entry.Property<double>("Qty").CurrentValue;
                        // Qty is stored as double and Price as decimal, so qty is cast to decimal
                        // before multiplying.
                        decimal price = entry.Property<decimal>("Price").CurrentValue;
                        // The line total is quantity times price minus the discount. For example,
                        // Qty 2.5, Price 10 and Discount 5 gives 25 - 5 = 20.
                        decimal total = ((decimal)qty * price) - entry.Property<decimal>("Discount").CurrentValue;
                        // The property name is lowercase "notes" and must match the entity's
                        // property name exactly.
                        string notes = entry.Property<string>("notes").CurrentValue;

                        // 2. Extract Navigation Properties
                        var itemUnit = entry.Reference<DomainServices.Entities.Inventory.ItemUnit>("ItemUnit").CurrentValue;
                        // The name starts as "Unknown" and is replaced when an item is loaded.
                        // Unit is never filled in this code, so it stays an empty string.
                        string itemName = "Unknown";
                        string unit = "";

                        // ItemUnit comes from the Include above. It can be null when the line has
                        // no unit, and then the default name stays.
                        if (itemUnit != null)
                        {
                            // Try to get Arabic name, fallback to English
                            if (itemUnit.Item != null)
                            {
                                // NameA is used when it is non-empty, otherwise NameE. If both are
                                // empty, the fallback below builds "Item #" followed by the ItemId
                                // value.
                                itemName = !string.IsNullOrEmpty(itemUnit.Item.NameA) ? itemUnit.Item.NameA : itemUnit.Item.NameE;
                            }
                            
                            // Note: ItemUnit doesn't have a direct string property for unit name in this context 
                            // unless we load the Unit entity.
                        }

                        // Fallback for Name if still empty
                        if (string.IsNullOrEmpty(itemName)) itemName = "Item #" + entry.Property("ItemId").CurrentValue;

                        // Quantity is converted from double to decimal so the DTO carries one
                        // numeric type for all amounts.
                        return new AccountStatementDetailLineDto
                        {
                            ItemName = itemName,
                            Unit = unit, // Often not needed in Statement view, or can be empty
                            Quantity = (decimal)qty,
                            Price = price,
                            Total = total,
                            Notes = notes
                        };
                    }).ToList();

                    // Assignment rather than Add: if a later line type produces the same key, its
                    // list replaces the earlier one instead of throwing.
                    result[group.Key] = dtos;
                }
            }

            // Execute for relevant types
            // 1. Sales: Debtor Invoice
            // 2. Purchases: Creditor Invoice
            // 3. Capital: Capital Invoice

            await FetchLinesForType<DomainServices.Entities.Sales.DebtorInvoiceLine>(ScreenType.DebtorInvoice, "DebtorInvoiceId");
            // The three fetches run one after another. Each awaits its query before the next
            // starts on the same context.
            await FetchLinesForType<DomainServices.Entities.Sales.CreditorInvoiceLine>(ScreenType.CreditorInvoice, "CreditorInvoiceId");
            await FetchLinesForType<DomainServices.Entities.Capital.CapitalInvoiceLine>(ScreenType.CapitalInvoice, "CapitalInvoiceId");

            return result;
        }
        /// <summary>
        /// Builds trial balance rows. It widens the dates to whole days and can expand a category
        /// into its descendants through a stored procedure. It picks the accounts in scope,
        /// computes opening balances and period movement per account, and merges them into a
        /// dictionary. It then rolls children up into parents, fills in names and paths, and orders
        /// the rows as a tree. The filter object passed in is changed: DateFrom, DateTo and
        /// sometimes ParentIds are overwritten. ReportType 3 returns ungrouped line rows early and
        /// skips the later steps.
        /// </summary>
        public async Task<IEnumerable<TrialBalanceDto>> GetTrialBalance(TrialBalanceFilterDto filter)
        {
            // DateFrom is cut to midnight and DateTo is pushed to the last tick of its day. A
            // DateTo at 14:30 becomes 23:59:59.9999999 of the same day, so every entry on that day
            // is included.
            filter.DateFrom = filter.DateFrom.Date;
            filter.DateTo = filter.DateTo.Date.AddDays(1).AddTicks(-1);

            // This is the opening cutoff, midnight of the day before DateFrom. Opening balances
            // use headers dated on or before this value.
            DateTime previousDateTo = filter.DateFrom.AddDays(-1);

            // ────────────────────────────────────────────────
            // 1. تحميل الـ Hierarchy إذا طُلب
            // ────────────────────────────────────────────────
            if (filter.IncludeChildrenSummary == true && filter.CategoryId != null && filter.CategoryId.Value != Guid.Empty)
            {
                // The category ID is passed as a parameter through the {0} placeholder rather than
                // joined into the SQL text. The rows map onto AccountHierarchyDto by column name.
                var hierarchy = await _context.Database.SqlQueryRaw<AccountHierarchyDto>(
                    "EXEC getAccountHierarchy @parentId = {0}",
                    filter.CategoryId.Value
                ).ToListAsync();

                // ParentIds is overwritten only when the procedure returns rows, and duplicates
                // are removed. Otherwise any ParentIds the caller sent stays as it was.
                if (hierarchy != null && hierarchy.Count > 0)
                {
                    filter.ParentIds = hierarchy
                        .Select(a => a.Id)
                        .Distinct()
                        .ToList();
                }
            }

            // ────────────────────────────────────────────────
            // 2. تحديد النطاق (Scope)
            // ────────────────────────────────────────────────
            List<Guid> targetAccountIds = null;

            // Scope precedence: ParentIds (only for ReportType 1 with IncludeChildrenSummary),
            // then explicit AccountIds, then the category's direct children. A null result means
            // no account filter is applied later.
            if (filter.IncludeChildrenSummary == true && filter.ParentIds != null && filter.ParentIds.Any() && filter.ReportType == 1)
            {
                targetAccountIds = filter.ParentIds.ToList();
            }
            else if (filter.AccountIds != null && filter.AccountIds.Any())
            {
                targetAccountIds = filter.AccountIds.ToList();
            }
            else if (filter.CategoryId != null && filter.CategoryId.Value != Guid.Empty)
            {
                // Only direct children of the category are taken, those whose ParentId equals it,
                // not deeper descendants.
                targetAccountIds = await _context.Accounts
                    .AsNoTracking()
                    .Where(a => a.ParentId == filter.CategoryId.Value)
                    .Select(a => a.ID)
                    .ToListAsync();
            }

            // ────────────────────────────────────────────────
            // 3. الرصيد الافتتاحي
            // ────────────────────────────────────────────────
            var previousSummary = new List<TrialBalanceDto>();

            // Opening balances are computed only for ReportType 1, and previousSummary stays empty
            // for other report types.
            if (filter.ReportType == 1)
            {
                // For each account, this is the sum of debits minus the sum of credits on all
                // lines dated up to the cutoff, stored as a net figure in OpeningDebit. Debits 500
                // and credits 200 give 300, and more credit than debit gives a negative value.
                var openingQuery = from l in _context.Set<JournalEntryLine>().AsNoTracking()
                                   join h in _context.Set<JournalEntryHeader>().AsNoTracking() on l.HeaderId equals h.ID
                                   where h.Date <= previousDateTo
                                   group l by l.AccountId into g
                                   select new TrialBalanceDto
                                   {
                                       ID = g.Key,
                                       OpeningDebit = g.Sum(x => x.Debit) - g.Sum(x => x.Credit)
                                   };

                if (filter.CurrencyId != null && filter.CurrencyId.Value != Guid.Empty)
                {
                    openingQuery = openingQuery.Where(x => x.CurrencyId == filter.CurrencyId.Value);
                }

                if (filter.CostCenterId != null && filter.CostCenterId.Value != Guid.Empty)
                {
                    openingQuery = openingQuery.Where(x => x.CostCenterId == filter.CostCenterId.Value);
                }

                // When a scope was chosen above, only those account IDs are kept. A null or empty
                // scope keeps every account.
                if (targetAccountIds != null && targetAccountIds.Any())
                {
                    openingQuery = openingQuery.Where(x => targetAccountIds.Contains(x.ID));
                }

                var openingData = await openingQuery.ToListAsync();
                // Each opening row is passed through AppDtoMapping.OpeningMap before it is stored.
                previousSummary = openingData.Select(AppDtoMapping.OpeningMap).ToList();
            }

            // ────────────────────────────────────────────────
            // 4. تحليل مفصل (غير مجمع)
            // ────────────────────────────────────────────────
            if (filter.ReportType == 3)
            {
                // ReportType 3 returns one row per journal line in the period, without grouping,
                // roll-up or sorting. The currency and cost center conditions apply only when
                // those filter values are non-null. Id holds the account's ParentId.
                // DocDescription takes the header Reference when it is non-empty, otherwise the
                // header Description. CostTransactionDebit divides the debit by the line's
                // exchange price, so a debit of 150 at 3.75 gives 40.
                var targetLe = from le in _context.Set<JournalEntryLine>()
                               join h in _context.Set<JournalEntryHeader>() on le.HeaderId equals h.ID
                               where h.Date >= filter.DateFrom && h.Date <= filter.DateTo
                               && (filter.CurrencyId == null || le.CurrencyId == filter.CurrencyId.Value)
                               && (filter.CostCenterId == null || le.CostCenterId == filter.CostCenterId.Value)
                               select new TrialBalanceDto
                               {
                                   AccountNo = le.Account.No,
                                   AccountNameA = le.Account.NameA,
                                   AccountNameE = le.Account.NameE,
                                   Id = le.Account.ParentId,
                                   Path = le.Account.Path,
                                   ParentId = le.Account.ParentId,
                                   AccountType = le.Account.Type,
                                   CurrencyId = le.CurrencyId,
                                   DateDebit = h.Date,
                                   DateCredit = h.Date,
                                   JournalEntryId = h.ID,
                                   DocNumber = h.Code,
                                   DocDescription = string.IsNullOrEmpty(h.Reference) ? h.Description : h.Reference,
                                   AccountDescription = le.Description,
                                   ScreenType = h.ScreenType,
                                   TransactionCredit = le.Credit,
                                   TransactionDebit = le.Debit,
                                   CostTransactionDebit = le.Debit / le.ExchangePrice
                               };

                if (filter.AccountIds != null && filter.AccountIds.Any())
                {
                    targetLe = targetLe.Where(x => filter.AccountIds.Contains(x.ID));
                }

                var detailedData = await targetLe.ToListAsync();
                return detailedData;
            }

            // ────────────────────────────────────────────────
            // 5. الحركة (ReportType != 3)
            // ────────────────────────────────────────────────
            var transactionQuery = from l in _context.Set<JournalEntryLine>().AsNoTracking()
                                   join h in _context.Set<JournalEntryHeader>().AsNoTracking() on l.HeaderId equals h.ID
                                   where h.Date >= filter.DateFrom && h.Date <= filter.DateTo
                                   group l by l.AccountId into g
                                   select new TrialBalanceDto
                                   {
                                       // For each account, this totals debits and credits in the
                                       // period. Currency takes the CurrencyId of the first line
                                       // in the group.
                                       ID = g.Key,
                                       TransactionDebit = g.Sum(x => x.Debit),
                                       TransactionCredit = g.Sum(x => x.Credit),
                                       Currency = g.FirstOrDefault().CurrencyId
                                   };

            if (filter.CurrencyId != null && filter.CurrencyId.Value != Guid.Empty)
            {
                transactionQuery = transactionQuery.Where(x => x.Currency == filter.CurrencyId.Value);
            }

            if (filter.CostCenterId != null && filter.CostCenterId.Value != Guid.Empty)
            {
                transactionQuery = transactionQuery.Where(x => x.CostCenterId == filter.CostCenterId.Value);
            }

            // The same account scope as the opening query is applied to the movement rows.
            if (targetAccountIds != null && targetAccountIds.Any())
            {
                transactionQuery = transactionQuery.Where(x => targetAccountIds.Contains(x.ID));
            }

            var transactionList = await transactionQuery.ToListAsync();

            // ────────────────────────────────────────────────
            // 6. دمج الافتتاحي مع الحركة (ReportType == 2)
            // ────────────────────────────────────────────────
            var allDtos = new Dictionary<Guid, TrialBalanceDto>();

            // Opening rows seed the dictionary only for ReportType 2, so that period movement is
            // added onto them rather than listed separately.
            if (filter.ReportType == 2)
            {
                foreach (var item in previousSummary)
                {
                    allDtos[item.ID] = item;
                }
            }

            foreach (var item in transactionList)
            {
                if (allDtos.ContainsKey(item.ID))
                {
                    // Null amounts count as zero when merging. An existing TransactionDebit of 100
                    // plus a movement of 40 becomes 140.
                    allDtos[item.ID].TransactionDebit = (allDtos[item.ID].TransactionDebit ?? 0) + (item.TransactionDebit ?? 0);
                    allDtos[item.ID].TransactionCredit = (allDtos[item.ID].TransactionCredit ?? 0) + (item.TransactionCredit ?? 0);
                }
                else
                {
                    // An account that has movement but no seeded row enters the dictionary as the
                    // movement row itself.
                    allDtos[item.ID] = item;
                }
            }

            // ────────────────────────────────────────────────
            // 7. التجميع
            // ────────────────────────────────────────────────
            AggregateToParents(allDtos);

            // ────────────────────────────────────────────────
            // 8. تجهيز الأسماء والمسار
            // ────────────────────────────────────────────────
            var allIds = allDtos.Keys.ToList();

            // Account details are loaded only for IDs already in the dictionary. A parent account
            // with no rows of its own is therefore not added here.
            var accountsData = await _context.Accounts
                .AsNoTracking()
                .Where(a => allIds.Contains(a.ID))
                .Select(a => new
                {
                    a.ID,
                    a.No,
                    a.NameA,
                    a.NameE,
                    a.Path,
                    a.ParentId,
                    a.Type,
                    a.CurrencyID
                })
                .ToListAsync();

            foreach (var acc in accountsData)
            {
                // Id and ParentId both receive the account's parent, and AccountName takes NameA.
                // Currency is replaced by the account's own CurrencyID, overwriting the value
                // taken from the first line.
                if (allDtos.TryGetValue(acc.ID, out var item))
                {
                    item.AccountNo = acc.No;
                    item.AccountName = acc.NameA;
                    item.AccountNameE = acc.NameE;
                    item.Path = acc.Path;
                    item.ParentId = acc.ParentId;
                    item.Id = acc.ParentId;
                    item.Currency = acc.CurrencyID;
                }
            }

            List<TrialBalanceDto> resultList;

            // For ReportType 1 without CategoryOfOwnPath, the roots (rows whose parent is not in
            // the dictionary) go through OrderByAccountNo and then WithFlatChildren with the full
            // dictionary. All other cases use SortHierarchically.
            if (filter.ReportType == 1 && string.IsNullOrWhiteSpace(filter.CategoryOfOwnPath))
            {
                // A HashSet makes the "is the parent present" check constant time for each row.
                var idsInList = allDtos.Keys.ToHashSet();
                resultList = allDtos.Values
                    .Where(x => x.ParentId == null || !idsInList.Contains((Guid)x.ParentId))
                    .OrderByAccountNo()
                    .WithFlatChildren(allDtos)
                    .ToList();
            }
            else
            {
                resultList = SortHierarchically(allDtos.Values.ToList(), allDtos);
            }

            return resultList;
        }

        /// <summary>
        /// Adds each account's figures into its ancestors within the dictionary, changing the rows
        /// in place, so it must run only once per dictionary. A second call would add the
        /// children's amounts again. Children are linked only when their parent is also present.
        /// Roots are rows whose parent is missing or null, and the recursion starts from each root.
        /// </summary>
        private void AggregateToParents(Dictionary<Guid, TrialBalanceDto> allDtos)
        {
            var childrenMap = new Dictionary<Guid, List<TrialBalanceDto>>();

            // The parent-to-children map lets each parent find its children without rescanning all
            // rows.
            foreach (var node in allDtos.Values)
            {
                if (node.ParentId.HasValue && allDtos.ContainsKey(node.ParentId.Value))
                {
                    if (!childrenMap.ContainsKey(node.ParentId.Value))
                        childrenMap[node.ParentId.Value] = new List<TrialBalanceDto>();
                    childrenMap[node.ParentId.Value].Add(node);
                }
            }

            // Rows caught in a ParentId cycle never qualify as roots and cannot be reached from a
            // root, so they are not aggregated and cannot cause endless recursion.
            var rootNodes = allDtos.Values
                .Where(x => !x.ParentId.HasValue || !allDtos.ContainsKey(x.ParentId.Value))
                .ToList();

            foreach (var parent in rootNodes)
            {
                // Each root's subtree is handled separately, and each row belongs to at most one
                // subtree because it has a single ParentId.
                AggregateRecursive(parent, childrenMap, allDtos);
            }
        }

        /// <summary>
        /// Works bottom-up: every child is finished before its totals are added, so deeper figures
        /// reach the top through each level. With A over B over C and transaction debits of 10, 20
        /// and 50, C stays 50, B becomes 70 and A becomes 80.
        /// </summary>
        private void AggregateRecursive(
            TrialBalanceDto parent,
            Dictionary<Guid, List<TrialBalanceDto>> childrenMap,
            Dictionary<Guid, TrialBalanceDto> allDtos)
        {
            // A leaf returns unchanged, so its null amounts stay null. Parents end with non-null
            // values.
            if (!childrenMap.TryGetValue(parent.ID, out var children) || !children.Any())
                return;

            foreach (var child in children)
            {
                AggregateRecursive(child, childrenMap, allDtos);
            }

            // Null child amounts count as zero in every sum.
            decimal sumOpeningDebit = children.Sum(c => c.OpeningDebit ?? 0);
            decimal sumOpeningCredit = children.Sum(c => c.OpeningCredit ?? 0);
            decimal sumTransactionDebit = children.Sum(c => c.TransactionDebit ?? 0);
            decimal sumTransactionCredit = children.Sum(c => c.TransactionCredit ?? 0);

            // The children's totals are added to the parent's own amount instead of replacing it,
            // so a parent that has lines of its own keeps them.
            parent.OpeningDebit = (parent.OpeningDebit ?? 0) + sumOpeningDebit;
            parent.OpeningCredit = (parent.OpeningCredit ?? 0) + sumOpeningCredit;
            parent.TransactionDebit = (parent.TransactionDebit ?? 0) + sumTransactionDebit;
            parent.TransactionCredit = (parent.TransactionCredit ?? 0) + sumTransactionCredit;
        }

        /// <summary>
        /// Returns the rows in depth-first order: each root is sorted by AccountNo, then its
        /// descendants follow, with siblings sorted by AccountNo. A row whose parent is absent from
        /// the list is treated as a root.
        /// </summary>
        private List<TrialBalanceDto> SortHierarchically(List<TrialBalanceDto> items, Dictionary<Guid, TrialBalanceDto> allDtos)
        {
            var result = new List<TrialBalanceDto>();
            var itemSet = new HashSet<Guid>(items.Select(x => x.ID));
            var childrenMap = new Dictionary<Guid, List<TrialBalanceDto>>();

            // Only parents that are themselves in the list get children entries, which matches the
            // root rule below.
            foreach (var item in items)
            {
                if (item.ParentId.HasValue && itemSet.Contains(item.ParentId.Value))
                {
                    if (!childrenMap.ContainsKey(item.ParentId.Value))
                        childrenMap[item.ParentId.Value] = new List<TrialBalanceDto>();
                    childrenMap[item.ParentId.Value].Add(item);
                }
            }

            var rootNodes = items
                .Where(x => (x.ParentId == null || !itemSet.Contains(x.ParentId.Value)))
                .OrderBy(x => x.AccountNo);

            foreach (var root in rootNodes)
            {
                AddWithChildren(root, childrenMap, result);
            }

            return result;
        }

        /// <summary>
        /// The parent is added before its children, so each subtree appears as one contiguous block
        /// that starts with its parent.
        /// </summary>
        private void AddWithChildren(TrialBalanceDto parent, Dictionary<Guid, List<TrialBalanceDto>> childrenMap, List<TrialBalanceDto> result)
        {
            result.Add(parent);
            if (childrenMap.TryGetValue(parent.ID, out var children))
            {
                foreach (var child in children.OrderBy(c => c.AccountNo))
                {
                    AddWithChildren(child, childrenMap, result);
                }
            }
        }

        private decimal? GetNumberNullable(decimal? value)
        {
            // Positive values are rounded to two places, and zero, negative or null values become
            // null. Math.Round on a decimal rounds halves to even, so 12.345 becomes 12.34 and
            // 12.355 becomes 12.36.
            return (value.HasValue && value.Value > 0) ? Math.Round(value.Value, 2) : null;
        }

        /// <summary>
        /// Computes per-account balances from all journal lines in the range and sorts them into
        /// revenue and expense lists by FinalAccountType and AccountType. It then derives sales,
        /// cost of sales, operating expenses and net income. Accounts whose FinalAccountType is
        /// neither Income nor Expense are left out of every list and total.
        /// </summary>
        public async Task<IncomeStatementDto> GetIncomeStatement(DateTime from, DateTime to, Guid? currencyId = null)
        {
            var result = new IncomeStatementDto
            {
                FromDate = from,
                ToDate = to,
                RevenueAccounts = new List<AccountLineDto>(),
                ExpenseAccounts = new List<AccountLineDto>()
            };

            // All lines in the range are loaded into memory with their accounts. From and to are
            // compared as given, both inclusive, without the whole-day widening GetTrialBalance
            // applies.
            var data = await _context.JournalEntryLines
                .AsNoTracking()
                .Include(l => l.Account)
                .Where(l => l.Header.Date >= from && l.Header.Date <= to)
                .ToListAsync();

            // The key includes AccountId, so there is one group per account. The other fields are
            // carried along for display and classification.
            var grouped = data
                .GroupBy(l => new { l.AccountId, l.Account.No, l.Account.Name, l.Account.Type, l.Account.FinalAccountType })
                .AsEnumerable();

            decimal revenueFirstLevel = 0;
            decimal cogs = 0;
            decimal revenueSecondLevel = 0;
            decimal operatingExpenses = 0;

            foreach (var g in grouped)
            {
                decimal debit = g.Sum(x => x.Debit);
                decimal credit = g.Sum(x => x.Credit);
                decimal balance = 0;

                // Revenue = Credit - Debit
                // Expense = Debit - Credit
                if (g.Key.Type == AccountType.Revenue)
                {
                    // Revenue balances are credit minus debit, so a normal revenue balance comes
                    // out positive.
                    balance = credit - debit;
                }
                else if (g.Key.Type == AccountType.Expenses)
                {
                    balance = debit - credit;
                }
                else
                {
                    // Types other than Revenue and Expenses are signed like expenses, debit minus
                    // credit.
                    balance = debit - credit; 
                }

                // Accounts that net to zero produce no line and add nothing to the totals.
                if (balance != 0)
                {
                    // The displayed Amount is absolute, while the totals use the signed balance. A
                    // revenue account with credit 100 and debit 300 has a balance of -200: it
                    // shows 200 but reduces Sales by 200.
                    var line = new AccountLineDto
                    {
                        AccountNo = g.Key.No,
                        AccountName = g.Key.Name,
                        Amount = Math.Abs(balance), // Usually display absolute
                        Type = g.Key.Type
                    };

                    // Classification based on ENUM:
                    // Income + Revenue -> Sales (First Level)
                    // Income + Other -> Cost of Sales (First Level)
                    // Expense + Revenue -> Second Level Revenues (Second Level)
                    // Expense + Other -> Operating Expenses (Second Level)

                    if (g.Key.FinalAccountType == FinalAccountType.Income)
                    {
                        // Income accounts split by type: Revenue adds to sales, and any other type
                        // counts as cost of sales.
                        if (g.Key.Type == AccountType.Revenue)
                        {
                            // Sales
                            revenueFirstLevel += balance; // Keep sign for total
                            result.RevenueAccounts.Add(line);
                        }
                        else
                        {
                            // Cost of Sales
                            cogs += balance;
                            result.ExpenseAccounts.Add(line);
                        }
                    }
                    else if (g.Key.FinalAccountType == FinalAccountType.Expense)
                    {
                        // Expense accounts split the same way: Revenue goes into second-level
                        // revenue, and any other type into operating expenses.
                        if (g.Key.Type == AccountType.Revenue)
                        {
                            // Second Level Revenues
                             revenueSecondLevel += balance;
                             result.RevenueAccounts.Add(line);
                        }
                        else
                        {
                            // Operating Expenses
                            operatingExpenses += balance;
                            result.ExpenseAccounts.Add(line);
                        }
                    }
                }
            }

            // Second-level revenue has no field of its own and reaches the result only through
            // NetIncome.
            result.Sales = revenueFirstLevel;
            result.COGS = cogs;
            result.TotalOperatingExpenses = operatingExpenses;
            // Net income is sales minus cost of sales, plus second-level revenue, minus operating
            // expenses. Sales 1000, cost 600, second-level 50 and expenses 200 give 250.
            result.NetIncome = (revenueFirstLevel - cogs) + revenueSecondLevel - operatingExpenses;

            return result;
        }

        /// <summary>
        /// Builds a cumulative balance sheet from every line dated up to asOfDate. Only accounts
        /// with FinalAccountType Main are placed into the assets, liabilities and equity lists. Net
        /// income from January 1 of asOfDate's year through asOfDate is appended as an extra equity
        /// line before the totals are taken.
        /// </summary>
        public async Task<BalanceSheetDto> GetBalanceSheet(DateTime asOfDate, Guid? currencyId = null)
        {
            // 1. Calculate Accumulated Data up to asOfDate
            var allData = await _context.JournalEntryLines
                .AsNoTracking()
                .Include(l => l.Account)
                .Where(l => l.Header.Date <= asOfDate)
                .ToListAsync();

            // The lists start empty so the totals below sum to zero rather than failing when
            // nothing qualifies.
            var result = new BalanceSheetDto
            {
                AsOfDate = asOfDate,
                Assets = new List<AccountLineDto>(),
                Liabilities = new List<AccountLineDto>(),
                Equity = new List<AccountLineDto>()
            };

            // Group by Account to calculate final balance
            var grouped = allData
                .GroupBy(l => new { l.Account.No, l.Account.Name, l.Account.Type, l.Account.FinalAccountType });

            foreach (var g in grouped)
            {
                decimal debit = g.Sum(x => x.Debit);
                decimal credit = g.Sum(x => x.Credit);
                decimal balance = 0;

                // Assets, cash and bank have Debit Balance
                var isAsset = g.Key.Type == AccountType.Assets || g.Key.Type == AccountType.Cash || g.Key.Type == AccountType.Bank;
                // Assets, cash and bank are debit minus credit, and every other type is credit
                // minus debit.
                if (isAsset)
                {
                    balance = debit - credit;
                }
                else
                {
                    // Liabilities, Equity, Revenue have Credit Balance
                    balance = credit - debit;
                }

                // Zero balances are skipped. Unlike the income statement, Amount keeps its sign
                // here, so a credit balance on an asset account appears as a negative asset.
                if (balance != 0)
                {
                    var line = new AccountLineDto
                    {
                        AccountNo = g.Key.No,
                        AccountName = g.Key.Name,
                        Amount = balance,
                        Type = g.Key.Type
                    };

                    // Main accounts whose type matches none of the branches below are dropped from
                    // every list.
                    if (g.Key.FinalAccountType == FinalAccountType.Main)
                    {
                        // Liabiltiy and ChangesInFairValue are placed with Assets, but their
                        // balance is computed as credit minus debit because only assets, cash
                        // and bank use debit minus credit.
                        if (isAsset || g.Key.Type == AccountType.Liabiltiy || g.Key.Type == AccountType.ChangesInFairValue)
                        {
                            result.Assets.Add(line);
                        }
                        else if (g.Key.Type == AccountType.Liabilities)
                        {
                            result.Liabilities.Add(line);
                        }
                        else if (g.Key.Type == AccountType.Capital)
                        {
                            result.Equity.Add(line);
                        }
                    }
                }
            }
            // The net income window starts on January 1 of asOfDate's year, so only the current
            // year's result is added on top of the cumulative balances.
            var firstDayOfYear = new DateTime(asOfDate.Year, 1, 1);
            // 2. Integrate Net Income of the current year
            var incomeStatement = await GetIncomeStatement(firstDayOfYear, asOfDate, currencyId);
            // Add as Equity line
            result.Equity.Add(new AccountLineDto
            {
                AccountNo = 39999, // Special ID for Net Income calculated on fly
                AccountName = "صافي ربح / خسارة الفترة",
                Amount = incomeStatement.NetIncome,
                Type = AccountType.Capital
            });

            // 3. Calculate Totals
            result.TotalAssets = result.Assets.Sum(a => a.Amount);
            // TotalEquity includes the net income line added above, so TotalLiabilitiesAndEquity
            // includes the year's result.
            result.TotalLiabilities = result.Liabilities.Sum(a => a.Amount);
            result.TotalEquity = result.Equity.Sum(a => a.Amount);
            result.TotalLiabilitiesAndEquity = result.TotalLiabilities + result.TotalEquity;

            return result;
        }

        /// <summary>
        /// Starts from net income for the same period and builds three activity lists from it. The
        /// operating list gets a single net income line, and the investing and financing lists are
        /// left empty.
        /// </summary>
        public async Task<CashFlowStatementDto> GetCashFlowStatement(DateTime from, DateTime to, Guid? currencyId = null)
        {
            // 1. Calculate Net Income
            var incomeStatement = await GetIncomeStatement(from, to);
            
            // NetIncome is copied from the income statement computed for the same from and to
            // range.
            var result = new CashFlowStatementDto
            {
                FromDate = from,
                ToDate = to,
                NetIncome = incomeStatement.NetIncome,
                OperatingActivities = new List<CashFlowItemDto>(),
                InvestingActivities = new List<CashFlowItemDto>(),
                FinancingActivities = new List<CashFlowItemDto>()
            };

            // Add Operating Activities header
            result.OperatingActivities.Add(new CashFlowItemDto
            {
                 Description = "Net Income",
                 Amount = incomeStatement.NetIncome
            });

            // The increase in cash is the sum of all three lists. With only the net income line
            // present, it equals NetIncome.
            result.NetIncreaseInCash = result.OperatingActivities.Sum(x => x.Amount) + 
                                       result.InvestingActivities.Sum(x => x.Amount) + 
                                       result.FinancingActivities.Sum(x => x.Amount);

            return result;
        }
    }
}
