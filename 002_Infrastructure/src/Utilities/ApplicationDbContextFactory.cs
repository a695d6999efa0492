using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Microsoft.Extensions.Configuration;
using System.IO;

using DomainServices.Interface.General;

namespace Infrastructure.Utilities;

public class ApplicationDbContextFactory : IDesignTimeDbContextFactory<AppDbContext>
{
    public AppDbContext CreateDbContext(string[] args)
    {
        // 1. Manually build the configuration so it reads your JSON file
        var configuration = new ConfigurationBuilder()
            .SetBasePath(Directory.GetCurrentDirectory())
            .AddJsonFile("appsettings.json")
            .Build();

        // 2. Configure DbContext options
        var optionsBuilder = new DbContextOptionsBuilder<AppDbContext>();

        // 3. Get the connection string using the same key as your Startup: "ConString"
        var connectionString = configuration.GetConnectionString("ConString");

        // 4. Use SQL Server with your settings
        optionsBuilder.UseSqlServer(connectionString, o =>
        {
            o.EnableRetryOnFailure(maxRetryCount: 3);
        });

        // 5. Return the context. 
        // Pass 'null' for the TenantProvider as it's only needed at runtime.
        return new AppDbContext(optionsBuilder.Options, null, configuration);
    }
}
