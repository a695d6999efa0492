namespace DomainServices.Entities.Accounting;

/// <summary>
/// Numbering starts at 1, so a default zero matches no member.
/// </summary>
public enum AccountType
{
    Asset = 1,

    Liability = 2,

    Equity = 3,

    Revenue = 4,

    Expense = 5,

    Cash = 6,

    Bank = 7,
}
