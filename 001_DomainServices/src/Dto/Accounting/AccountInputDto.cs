/*
 * Holds the fields a caller supplies to create or change an account. Unlike AccountDto it has no
 * ID, balance, level or parent name, and FinalAccountType has no explicit default, so it starts at
 * the enum's zero value.
 */
using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting
{
    public class AccountInputDto
    {
        public long No { get; set; }
        public string? Name { get; set; }
        public Guid? ParentAccountId { get; set; }
        public bool IsSub { get; set; } = false;
        public Guid? CurrencyId { get; set; }
        public bool IsFinal { get; set; } = false;
        public bool UseJustCurrency { get; set; } = false;
        public SubAccountType SubAccountType { get; set; } = SubAccountType.None;
        public Guid? RelatedId { get; set; }
        public FinalAccountType FinalAccountType { get; set; }
        public AccountType Type { get; set; }
        public byte[]? RowVersion { get; set; }
    }
}
