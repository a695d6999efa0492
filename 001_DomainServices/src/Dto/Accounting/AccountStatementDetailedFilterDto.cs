namespace DomainServices.Dto.Accounting
{
    /// <summary>
    /// Adds no members, so any instance also passes wherever AccountStatementFilterDto is expected.
    /// </summary>
    public class AccountStatementDetailedFilterDto : AccountStatementFilterDto
    {
        // يرث AccountStatementFilterDto ويستخدم حقوله نفسها
    }
}
