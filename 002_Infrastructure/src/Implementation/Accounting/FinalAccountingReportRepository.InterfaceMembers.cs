using DomainServices.Dto.Accounting;
using DomainServices.Interface.Accounting; // Binds to IFinalAccountingReportRepository

namespace Infrastructure.Implementation.Accounting
{
    public partial class FinalAccountingReportRepository : IFinalAccountingReportRepository
    {
        // The interface's trial balance and cash flow go to the parts that read this product's tables.
        Task<IEnumerable<TrialBalanceDto>> IFinalAccountingReportRepository.GetTrialBalance(TrialBalanceFilterDto filter) => GetFinalAccountingReportAsync(filter);
        Task<CashFlowStatementDto> IFinalAccountingReportRepository.GetCashFlowStatement(DateTime from, DateTime to, Guid? currencyId) => GetCashFlowStatementAsync(from, to);
    }
}
