using System.Runtime.CompilerServices;
using Api;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Npgsql;
using Xunit;

namespace Tests.Support;

/// <summary>
/// One fresh PostgreSQL database per test class, with the services the start composes
/// (<see cref="ServiceSetup.AddErpServices"/>); only the provider of AppDbContext is swapped for
/// Npgsql. Use as <c>IClassFixture&lt;DbFixture&gt;</c>, then <c>CreateScope()</c> per unit of work.
/// </summary>
public class DbFixture : IDisposable
{
    /// <summary>Server connection string: environment variable TEST_PG, else the local default.</summary>
    public static string ServerConnectionString =>
        Environment.GetEnvironmentVariable("TEST_PG") ?? "Host=127.0.0.1;Username=postgres;Password=postgres";

    [ModuleInitializer]
    internal static void UseLegacyTimestamps() =>
        // DateTime.Now values are stored as the code expects (timestamp without time zone).
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);

    public string ConnectionString { get; }
    public ServiceProvider Services { get; }

    public DbFixture()
    {
        ConnectionString = new NpgsqlConnectionStringBuilder(ServerConnectionString)
        {
            Database = "erp_test_" + Guid.NewGuid().ToString("N"),
            IncludeErrorDetail = true
        }.ConnectionString;

        var services = new ServiceCollection();
        // What the web host gives the start: configuration and logging.
        services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:ConString"] = ConnectionString })
            .Build());
        services.AddLogging();
        services.AddErpServices(ConnectionString);

        // The same context and audit interceptor, on PostgreSQL instead of SQL Server.
        services.RemoveAll<DbContextOptions<AppDbContext>>();
        services.AddScoped(sp => new DbContextOptionsBuilder<AppDbContext>()
            .UseNpgsql(ConnectionString)
            .ReplaceService<IModelCustomizer, NpgsqlModelCustomizer>()
            .AddInterceptors(sp.GetRequiredService<AuditSaveChangesInterceptor>())
            .Options);
        Services = services.BuildServiceProvider(new ServiceProviderOptions { ValidateScopes = true });

        using var scope = Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<AppDbContext>();
        // The migrations are SQL Server T-SQL, so the schema comes from the model; then the
        // seeding steps InitializeDatabase runs after MigrateAsync, one by one.
        db.Database.EnsureCreated();
        RunSeedingSteps(db, NullLogger.Instance).GetAwaiter().GetResult();
    }

    public static async Task RunSeedingSteps(AppDbContext db, ILogger logger)
    {
        await SeedData.UpdateAppVersion(db);
        await SeedData.SeedUSerSetting(db);
        await SeedData.SeedUScreen(db, logger);
        await SeedData.SeedSystemSettingsAsync(db);
        await SeedData.UpdateEntryNoteType(db);
        await SeedData.UpdateSection(db);
    }

    public IServiceScope CreateScope() => Services.CreateScope();

    /// <summary>Resolves a service from a new scope; the scope lives as long as the fixture.</summary>
    public T GetService<T>() where T : notnull
    {
        var scope = Services.CreateScope();
        _scopes.Add(scope);
        return scope.ServiceProvider.GetRequiredService<T>();
    }

    private readonly List<IServiceScope> _scopes = new();

    public void Dispose()
    {
        foreach (var scope in _scopes) scope.Dispose();
        Services.Dispose();
        NpgsqlConnection.ClearAllPools();
        using var connection = new NpgsqlConnection(ServerConnectionString);
        connection.Open();
        using var drop = connection.CreateCommand();
        drop.CommandText = $"DROP DATABASE IF EXISTS \"{new NpgsqlConnectionStringBuilder(ConnectionString).Database}\" WITH (FORCE)";
        drop.ExecuteNonQuery();
    }
}

/// <summary>
/// What PostgreSQL needs where the model speaks SQL Server: the rowversion concurrency tokens
/// (Account, JournalEntry, Check) become PostgreSQL's xmin row version, and the temporal period
/// columns of ItemStock get a default, as SQL Server fills them itself.
/// </summary>
public class NpgsqlModelCustomizer : RelationalModelCustomizer
{
    public NpgsqlModelCustomizer(ModelCustomizerDependencies dependencies) : base(dependencies) { }

    public override void Customize(ModelBuilder modelBuilder, DbContext context)
    {
        base.Customize(modelBuilder, context);
        foreach (var entityType in modelBuilder.Model.GetEntityTypes())
            foreach (var property in entityType.GetProperties().ToList())
            {
                if (property.ClrType == typeof(byte[]) && property.IsConcurrencyToken
                    && property.ValueGenerated == Microsoft.EntityFrameworkCore.Metadata.ValueGenerated.OnAddOrUpdate)
                {
                    property.SetColumnName("xmin");
                    property.SetColumnType("xid");
                    property.SetValueConverter(new Microsoft.EntityFrameworkCore.Storage.ValueConversion.ValueConverter<byte[], uint>(
                        v => BitConverter.ToUInt32(v, 0), v => BitConverter.GetBytes(v)));
                }
                else if (property.ClrType == typeof(DateTime)
                    && property.ValueGenerated == Microsoft.EntityFrameworkCore.Metadata.ValueGenerated.OnAddOrUpdate)
                {
                    property.SetDefaultValueSql("now()");
                }
            }
    }
}
