/*
 * One node of the account tree, with its number, name, balance and classification flags. A flat
 * list of these can be nested by matching each ParentId to another node's ID.
 */
using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting
{
    public class AccountTreeDto
    {
        public Guid ID { get; set; }
        public long No { get; set; }
        public string? Name { get; set; }
        public Guid? ParentId { get; set; }
        public bool IsSub { get; set; }
        public bool IsFinal { get; set; }
        public decimal Balance { get; set; }
        public SubAccountType SubAccountType { get; set; }
        public FinalAccountType FinalAccountType { get; set; }
    }
}
