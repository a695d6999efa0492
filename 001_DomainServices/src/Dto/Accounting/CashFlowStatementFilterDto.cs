/*
 * Defines the input filter of the cash flow statement and its result. The result carries three
 * activity sections with their net totals and the project filter that was applied.
 */
using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting
{
    public class CashFlowStatementFilterDto
    {
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public List<int> ExcludeScreenTypes { get; set; } = new();
        public ProjectFilterMethod? ProjectFilterMethod { get; set; }
        public bool ReportByCategory { get; set; }
    }

    /// <summary>
    /// Record equality compares the three lists by reference, so two results with equal lines but
    /// different list instances are not equal.
    /// </summary>
    public record CashFlowStatementResult(
        List<CashFlowLineDto> OperatingActivities,
        List<CashFlowLineDto> InvestingActivities,
        List<CashFlowLineDto> FinancingActivities,
        decimal NetCashFromOperating,
        decimal NetCashFromInvesting,
        decimal NetCashFromFinancing,
        decimal NetChangeInCash)
    {
        public ProjectFilterMethod? ProjectFilterType { get; init; }
    }
}
