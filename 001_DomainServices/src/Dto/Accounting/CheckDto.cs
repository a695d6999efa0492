/*
 * Carries a check for display: its number, amount and currency, issue and due dates, and the bank,
 * target and endorsed-to accounts with their names. It also holds the endorsement date, status,
 * type and description.
 */
using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting
{
    // DTO عرض الشيك
    public class CheckDto
    {
        public Guid ID { get; set; }
        /// <summary>
        /// null! only silences nullable warnings; the property still holds null until it is
        /// assigned.
        /// </summary>
        public string CheckNumber { get; set; } = null!;
        public decimal Amount { get; set; }
        public Guid CurrencyId { get; set; }
        public string? CurrencyName { get; set; } // اسم العملة للعرض
        public DateTime DueDate { get; set; }
        public DateTime IssueDate { get; set; }
        public Guid? BankAccountId { get; set; }
        public string? BankAccountName { get; set; } // اسم حساب البنك
        public Guid? TargetAccountId { get; set; }
        public string? TargetAccountName { get; set; } // اسم العميل/المورد
        public Guid? EndorsedToAccountId { get; set; }
        public string? EndorsedToAccountName { get; set; }
        public DateTime? EndorsedDate { get; set; }
        public CheckStatus Status { get; set; }
        /// <summary>
        /// Computed with ToString, so it gives the enum member's identifier rather than a localized
        /// label, and a value with no named member prints as its number. TypeName below works the
        /// same way.
        /// </summary>
        public string StatusName => Status.ToString(); // اسم الحالة كنص
        public string? Description { get; set; }
        public CheckType Type { get; set; }
        public string TypeName => Type.ToString(); // اسم النوع كنص
        public byte[]? RowVersion { get; set; }
    }
}
