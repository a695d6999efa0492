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

    // Names the reports use for the declared members.
    Assets = Asset,
    Liabilities = Liability,
    Capital = Equity,
    OwnersEquity = Equity,
    Expenses = Expense,

    // Kinds with no declared member.
    FixedAssets = 8,
    LongTermDebt = 9,
    ChangesInFairValue = 10,
    Liabiltiy = 11,
}
