namespace DomainServices.Entities.Accounting;

/// <summary>
/// Explicit numbers. Changing them alters the meaning of any stored or compared values.
/// </summary>
public enum FinalAccountType
{
    None = 0,
    Trading = 1,
    ProfitAndLoss = 2,
    BalanceSheet = 3,

    // Names the reports use: the trading account holds sales and their cost, profit and loss the
    // expenses, the balance sheet the main accounts.
    Income = Trading,
    Revenue = Trading,
    Expense = ProfitAndLoss,
    Main = BalanceSheet
}
