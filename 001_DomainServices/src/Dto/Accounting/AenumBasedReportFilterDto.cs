/*
 * Holds the filters that the statement reports share: an optional currency, date range, period and
 * opposite account. Paging is given either as Page and PageSize or through PaginationParams.
 */
namespace DomainServices.Dto.Accounting
{
    /// <summary>
    /// Period, currency and paging filters shared by the statement reports.
    /// </summary>
    public class AenumBasedReportFilterDto
    {
        public Guid? CurrencyID { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int? Period { get; set; }
        public Guid? OppositeStandardAccountId { get; set; }
        public int Page { get; set; }
        public int PageSize { get; set; }
        public PaginationParamsDto? PaginationParams { get; set; }
    }

    /// <summary>
    /// Optional paging state whose members all default to null.
    /// </summary>
    public class PaginationParamsDto
    {
        public int? PageIndex { get; set; }
        public DateTime? OpeningByNum { get; set; }
        public DateTime? ClosingByNum { get; set; }
    }
}
