/*
 * Carries one account for reading and display: its number, name, parent link and parent name,
 * balance, tree level, currency, and the flags and enum types that classify it. The numeric fields
 * and flags default to zero and false, and the sub and final types default to None.
 */
using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting
{
    public class AccountDto
    {
        public Guid ID { get; set; }
        public long No { get; set; }
        public string? Name { get; set; }
        public string? ParentName { get; set; }
        public Guid? ParentAccountId { get; set; }
        public decimal CurrentBalance { get; set; } = 0;
        public bool IsSub { get; set; } = false;
        public int Level { get; set; } = 0;
        public Guid? CurrencyId { get; set; }
        public bool IsFinal { get; set; } = false;
        public bool UseJustCurrency { get; set; } = false;
        public SubAccountType SubAccountType { get; set; } = SubAccountType.None;
        public Guid? RelatedId { get; set; }
        public FinalAccountType FinalAccountType { get; set; } = FinalAccountType.None;
        public AccountType Type { get; set; }
        /// <summary>
        /// Nullable, so a DTO built for an account that does not exist yet can leave it unset.
        /// </summary>
        public byte[]? RowVersion { get; set; }
    }
}
