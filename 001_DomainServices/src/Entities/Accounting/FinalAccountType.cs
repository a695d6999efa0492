namespace DomainServices.Entities.Accounting;

/// <summary>
/// Explicit numbers. Changing them alters the meaning of any stored or compared values.
/// </summary>
public enum FinalAccountType
{
    None = 0,
    Trading = 1,
    ProfitAndLoss = 2,
    BalanceSheet = 3
}
