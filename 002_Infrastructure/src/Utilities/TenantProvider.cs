using DomainServices.Interface.General;

namespace Infrastructure.Utilities
{
    /// <summary>
    /// Holds the tenant (database name) of the current scope; AppDbContext points its connection
    /// at it.
    /// </summary>
    public class TenantProvider : ITenantProvider
    {
        private string _tenant;

        public string GetTenant()
        {
            return _tenant;
        }

        public void SetTenant(string tenantName)
        {
            _tenant = tenantName;
        }
    }
}
