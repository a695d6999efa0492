/*
 * Describes one cash flow line: the account by number, name and optional ID, its amounts split
 * into cash in, cash out and net, and its category, reference type and project.
 */
namespace DomainServices.Dto.Accounting
{
    /// <summary>
    /// One line of a cash flow section.
    /// </summary>
    public class CashFlowLineDto
    {
        public long AccountNo { get; set; }
        public string AccountName { get; set; }
        public string Description { get; set; }
        public decimal Amount { get; set; }
        public decimal CashIn { get; set; }
        public decimal CashOut { get; set; }
        public decimal NetCash { get; set; }

        public string Name { get; set; }
        public Guid? AccountID { get; set; }
        public Guid? GroupByAccountID { get; set; }
        public bool IsDebit { get; set; }
        /// <summary>
        /// This property is not nullable, so an unset line falls into the first category,
        /// نشاط_تشغيل.
        /// </summary>
        public DomainServices.Entities.Accounting.CashFlowCategory Category { get; set; }
        public int? ReferenceType { get; set; }
        public string? ProjectName { get; set; }
        public bool IsRedirectedProject { get; set; }
    }
}
