using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting;

/// <summary>
/// One account row of a trial balance. ParentId links it to its parent account row.
/// </summary>
public class TrialBalanceDto
{
    public Guid ID { get; set; }
    public Guid? ParentId { get; set; }
    public string AccountName { get; set; } = string.Empty;
    public long AccountNo { get; set; }

    /// <summary>
    /// All amounts are nullable, so a missing figure is null rather than zero.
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
}

/// <summary>
/// Criteria for building a trial balance over the From to To range.
/// </summary>
public class TrialBalanceFilterDto
{
    public DateTime From { get; set; }
    public DateTime To { get; set; }

    public Guid? CurrencyId { get; set; }

    /// <summary>
    /// A plain int, not the AccountType enum, so its values are not checked here.
    /// </summary>
    public int AccountTypeFilter { get; set; }

    /// <summary>
    /// A nullable int compared against FinalAccountType numbers. Null means no value was given.
    /// </summary>
    public int? FinalAccountType { get; set; }

    public bool HideZero { get; set; }
}
