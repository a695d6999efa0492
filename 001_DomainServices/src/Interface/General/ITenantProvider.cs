/*
 * A get and set pair for the current tenant, identified by a name string.
 */
namespace DomainServices.Interface.General
{
    public interface ITenantProvider
    {
        string GetTenant ();
        void SetTenant (string tenantName);
    }
}
