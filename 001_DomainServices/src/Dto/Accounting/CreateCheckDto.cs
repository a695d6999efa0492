/*
 * Input for a new check. CheckNumber is a required member, so object initializers must set it,
 * TargetAccountId is a non-nullable Guid, and ExchangeRate defaults to 1.0 when not given.
 */
using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting
{
    // DTO إنشاء شيك جديد (مستلم أو مسحوب)
    public class CreateCheckDto
    {
        public required string CheckNumber { get; set; }
        public decimal Amount { get; set; }
        public Guid CurrencyId { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime IssueDate { get; set; }
        public Guid? BankAccountId { get; set; }
        public Guid TargetAccountId { get; set; }
        public string? Description { get; set; }
        public CheckType Type { get; set; }
        public decimal ExchangeRate { get; set; } = 1.0m;
    }
}
