/*
 * Read-only financial report contract that does not extend the generic repository. Income
 * statement and cash flow take a from/to range, and the balance sheet takes a single as-of date.
 * Account statements and the trial balance take filter DTOs and return sequences.
 */
using DomainServices.Dto.Accounting;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface.Accounting
{
    public interface IFinalAccountingReportRepository
    {
        /// <summary>
        /// The currency id is optional on all three statement methods and defaults to null.
        /// </summary>
        Task<IncomeStatementDto> GetIncomeStatement(DateTime from, DateTime to, Guid? currencyId = null);
        Task<BalanceSheetDto> GetBalanceSheet(DateTime asOfDate, Guid? currencyId = null);
        Task<CashFlowStatementDto> GetCashFlowStatement(DateTime from, DateTime to, Guid? currencyId = null);
        Task<IEnumerable<AccountStatementDto>> GetAccountStatement(AccountStatementFilterDto filter);
        Task<IEnumerable<AccountStatementDetailedDto>> GetDetailedAccountStatement(AccountStatementDetailedFilterDto filter);
        Task<IEnumerable<TrialBalanceDto>> GetTrialBalance(TrialBalanceFilterDto filter);
    }
}
