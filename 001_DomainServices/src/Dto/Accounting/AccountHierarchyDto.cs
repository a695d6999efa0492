namespace DomainServices.Dto.Accounting
{
    /// <summary>
    /// A row of the getAccountHierarchy procedure: one account under the given parent.
    /// </summary>
    public class AccountHierarchyDto
    {
        public Guid Id { get; set; }
    }
}
