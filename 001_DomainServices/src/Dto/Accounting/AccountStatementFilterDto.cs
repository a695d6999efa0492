/*
 * Carries the filter for the account statement. It has the account, its own date range, currency
 * and opening-balance flags. It adds the paged statement's balance sign, detail, summary,
 * amount-range, ordering and sort options on top of the shared report filter it inherits.
 */
namespace DomainServices.Dto.Accounting
{
    /// <summary>
    /// Filter of the account statement; a null CurrencyId means no currency filter.
    /// </summary>
    public class AccountStatementFilterDto : AenumBasedReportFilterDto
    {
        public Guid AccountId { get; set; }
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        /// <summary>
        /// This is a separate property from the inherited CurrencyID because C# names are
        /// case-sensitive, so the two can hold different values. In the same way, From and To sit
        /// beside the inherited FromDate and ToDate.
        /// </summary>
        public Guid? CurrencyId { get; set; }
        public bool HideOpeningBalance { get; set; }
        public bool FromLastMatch { get; set; }

        // Paged statement options (GetAccountStatementLinesAsync).
        public DomainServices.Entities.Accounting.AccountingBalance AccountingBalance { get; set; }
        public bool Detailed { get; set; }
        public bool Summary { get; set; }
        public bool IncludeCurrentDayInComputation { get; set; }
        public string? CloseByNum { get; set; }
        public Guid? TypeOfBalanceId { get; set; }
        public Guid? DrivenInvoiceHeaderId { get; set; }
        public int? DrivenInvoiceHeaderType { get; set; }
        public decimal? FromAmount { get; set; }
        public decimal? ToAmount { get; set; }
        public bool OrderByAsc { get; set; }
        public bool OrderByDesc { get; set; }
        public bool SortByDateAsc { get; set; }
        public DomainServices.Entities.Accounting.SortedFieldType SortBy { get; set; }
    }
}
