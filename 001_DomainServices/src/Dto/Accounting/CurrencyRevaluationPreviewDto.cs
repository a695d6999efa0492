namespace DomainServices.Dto.Accounting
{
    /// <summary>
    /// One account's revaluation preview: its foreign balance alongside the old and new local
    /// balances.
    /// </summary>
    public class CurrencyRevaluationPreviewDto
    {
        public Guid AccountId { get; set; }
        public string AccountName { get; set; } = null!;
        /// <summary>
        /// AccountNo is a string here, while account numbers in the other DTOs are long.
        /// </summary>
        public string AccountNo { get; set; } = null!;
        public decimal ForeignBalance { get; set; }
        public decimal LocalBalance { get; set; } // الرصيد الدفتري
        public decimal NewLocalBalance { get; set; } // الرصيد المعاد تقييمه
        public decimal Difference { get; set; }   // فرق التقييم (الربح أو الخسارة)
    }
}
