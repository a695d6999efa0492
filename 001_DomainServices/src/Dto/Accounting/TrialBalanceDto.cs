/*
 * Holds one trial balance row and the filter that requests it. A row pairs an account's id,
 * parent, name and number with nullable opening, transaction, net and final amounts, a
 * debit-balance flag, a sub-account flag and a final account type. A second block of row members
 * serves the hierarchy and detail variants with names, path, currency, cost center, document and
 * last-transaction fields. The filter gives the date range, currency, account type and final
 * account type, zero hiding, and the options of those variants.
 */
using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting;

public class TrialBalanceDto
{
    public Guid ID { get; set; }
    public Guid? ParentId { get; set; }
    public string AccountName { get; set; } = string.Empty;
    public long AccountNo { get; set; }

    /// <summary>
    /// These amounts are nullable, so null and zero are distinct states; code that sums or compares
    /// them has to handle both.
    /// </summary>
    public decimal? OpeningDebit { get; set; }
    public decimal? OpeningCredit { get; set; }

    public decimal? TransactionDebit { get; set; }
    public decimal? TransactionCredit { get; set; }

    public decimal? NetDebit { get; set; }
    public decimal? NetCredit { get; set; }

    public decimal? FinalBalance { get; set; }

    public bool IsDebitBalance { get; set; }
    public bool IsSub { get; set; }

    public FinalAccountType FinalAccountType { get; set; }

    // Row members of the hierarchy and detail variants of the trial balance.
    public Guid? Id { get; set; }
    public string Name { get; set; }
    public string AccountNameA { get; set; }
    public string AccountNameE { get; set; }
    public string AccountDescription { get; set; }
    public string Path { get; set; }
    /// <summary>
    /// Holds a GenAccount object, not a key, alongside the ParentId key declared above.
    /// </summary>
    public GenAccount? Parent { get; set; }
    public AccountType AccountType { get; set; }
    public Guid? Currency { get; set; }
    /// <summary>
    /// Currency, CurrencyId and CurrencyID are three separate properties; setting one leaves the
    /// other two unchanged.
    /// </summary>
    public Guid? CurrencyId { get; set; }
    public Guid? CurrencyID { get; set; }
    public string CurrencyName { get; set; }
    public Guid? CostCenterId { get; set; }
    public DateTime? DateDebit { get; set; }
    public DateTime? DateCredit { get; set; }
    public Guid? JournalEntryId { get; set; }
    public string DocNumber { get; set; }
    public string DocDescription { get; set; }
    public DomainServices.Entities.General.ScreenType ScreenType { get; set; }
    public decimal? CostTransactionDebit { get; set; }
    public int FinalAccountTypeID { get; set; }
    public string FinalAccountTypeName { get; set; }
    public long LastTransactionNo { get; set; }
    public Guid LastTransactionID { get; set; }
    public DateTime LastTransactionDateTime { get; set; }
    public long OpeningOrder { get; set; }
    public string SortDirection { get; set; }
    public string SortField { get; set; }
}

public class TrialBalanceFilterDto
{
    public DateTime From { get; set; }
    public DateTime To { get; set; }

    public Guid? CurrencyId { get; set; }

    public int AccountTypeFilter { get; set; }

    public int? FinalAccountType { get; set; }

    public bool HideZero { get; set; }

    // Options of the hierarchy and detail variants of the trial balance.
    public DateTime DateFrom { get; set; }
    public DateTime DateTo { get; set; }
    /// <summary>
    /// From/To, DateFrom/DateTo and the nullable FromDate/ToDate are three separate date pairs;
    /// setting one pair leaves the other two unchanged.
    /// </summary>
    public DateTime? FromDate { get; set; }
    public DateTime? ToDate { get; set; }
    public Guid? CurrencyID { get; set; }
    public int ReportType { get; set; }
    public Guid? CategoryId { get; set; }
    public string? CategoryOfOwnPath { get; set; }
    public bool? IncludeChildrenSummary { get; set; }
    public List<Guid>? ParentIds { get; set; }
    public List<Guid>? AccountIds { get; set; }
    public Guid? CostCenterId { get; set; }
    /// <summary>
    /// This is the typed FinalAccountType enum, held apart from the int? FinalAccountType above;
    /// the two are not linked.
    /// </summary>
    public FinalAccountType? FinalAccountTypeFilter { get; set; }
    public bool WithPrevAccounts { get; set; }
    public bool WithPeriodes { get; set; }
    public bool WithoutTransaction { get; set; }
    public string SortDirection { get; set; }
    public string SortField { get; set; }
}
