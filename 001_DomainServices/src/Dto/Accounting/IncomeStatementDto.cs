/*
 * Carries an income statement for a date range: sales, returns and discounts with net sales and
 * gross profit derived on read, expense totals and net income set by the caller, currency details,
 * and revenue and expense account lines.
 */
using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting;

public class IncomeStatementDto
{
    public decimal Sales { get; set; }
    public decimal SalesReturns { get; set; }
    public decimal SalesDiscounts { get; set; }
    /// <summary>
    /// Worked example: sales 1000, returns 50 and discounts 20 give net sales of 930.
    /// </summary>
    public decimal NetSales => Sales - SalesReturns - SalesDiscounts;

    public decimal COGS { get; set; }

    /// <summary>
    /// Follows NetSales, so net sales of 930 and COGS of 600 give a gross profit of 330.
    /// </summary>
    public decimal GrossProfit => NetSales - COGS;

    public decimal AdministrativeExpenses { get; set; }
    public decimal SellingExpenses { get; set; }
    public decimal OtherExpenses { get; set; }
    public decimal TotalOperatingExpenses { get; set; }

    public decimal NetIncome { get; set; }

    public string CurrencyName { get; set; } = "";
    public decimal ExchangeRate { get; set; } = 1;

    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }

    public List<AccountLineDto> RevenueAccounts { get; set; }
    public List<AccountLineDto> ExpenseAccounts { get; set; }
}

public class AccountLineDto
{
    public string AccountName { get; set; } = "";
    public decimal Amount { get; set; }
    public long AccountNo { get; set; }
    public AccountType Type { get; set; }
}
