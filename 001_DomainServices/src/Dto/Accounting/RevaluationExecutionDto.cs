namespace DomainServices.Dto.Accounting
{
    // DTO لوظيفة الترحيل
    public class RevaluationExecutionDto
    {
        public Guid CurrencyId { get; set; }
        /// <summary>
        /// NewRate has no default and reads 0 unless set.
        /// </summary>
        public decimal NewRate { get; set; }
        public DateTime Date { get; set; }
        public Guid GainLossAccountId { get; set; } // حساب أرباح وخسائر تقييم العملة
    }
}
