using Infrastructure.Utilities;

namespace Api
{
    /// <summary>
    /// The start's service registrations; the tests compose their services through this too.
    /// </summary>
    public static class ServiceSetup
    {
        public static IServiceCollection AddErpServices(this IServiceCollection services, string connectionString)
        {
            services.AddHttpContextAccessor();
            services.AddScoped<AuditSaveChangesInterceptor>();
            services.RepositoryConfiguration(connectionString);
            return services;
        }
    }
}
