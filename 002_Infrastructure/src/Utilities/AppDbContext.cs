/*
 * An Entity Framework Core context for the application's SQL Server data, built on the ASP.NET
 * Core Identity context so user and role tables share one model. In OnConfiguring, each context
 * instance asks the tenant provider for a database name and, when one is given, swaps it into the
 * configured connection string, so one server holds a separate database per tenant.
 * OnModelCreating then builds the Identity model, applies the entity configurations from one
 * assembly and runs three model extension steps. Some entity types are exposed under a second
 * property name, and both names read the same set.
 */
using DomainServices.Entities;
using DomainServices.Entities.Accounting;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;


namespace Infrastructure.Utilities;

public partial class AppDbContext : IdentityDbContext<ApplicationUser>
{

    /// <summary>
    /// Supplies the database name for this context instance. It is null under the parameterless
    /// constructor and when ApplicationDbContextFactory builds the context, and then OnConfiguring
    /// skips the tenant switch.
    /// </summary>
    private readonly ITenantProvider _tenantProvider;
    /// <summary>
    /// Source of the "ConString" connection string that the tenant's database name is written into.
    /// </summary>
    private readonly IConfiguration _configuration;
    /// <summary>
    /// Leaves both fields null, so OnConfiguring sets up no connection for an instance made this
    /// way.
    /// </summary>
    public AppDbContext() { }
    public AppDbContext(DbContextOptions<AppDbContext> options, ITenantProvider tenantProvider, IConfiguration configuration)
        : base(options)
    {
        _tenantProvider = tenantProvider;
        _configuration = configuration;
    }

    /// <summary>
    /// By EF Core convention a DbSet property's name becomes its table name unless a configuration
    /// sets one with ToTable. AuditSaveChangesInterceptor matches table names as exact strings, so
    /// renaming one of these properties can change which rows it audits.
    /// </summary>
    public DbSet<Warehouse> Warehouse { get; set; }
    public DbSet<Machine> Machines { get; set; }
    public DbSet<Section> Sections { get; set; }
    public DbSet<Vendor> Vendor { get; set; }
    public DbSet<Technician> Technicians { get; set; }
    public DbSet<Currency> Currency { get; set; }
    public DbSet<Setting> Setting { get; set; }
    public DbSet<Unit> Units { get; set; }
    public DbSet<Screen> Screens { get; set; }
    public DbSet<ScreenGroup> ScreenGroup { get; set; }
    public DbSet<User> User { get; set; }
    public DbSet<UserSetting> UserSetting { get; set; }
    public DbSet<UserPermission> UserPermissions { get; set; }
    public DbSet<ExitNote> ExitNotes { get; set; }
    public DbSet<ExitNoteLines> ExitNoteLines { get; set; }
    public DbSet<SparePartCategory> SparePartCategory { get; set; }
    public DbSet<SparePart> SpareParts { get; set; }
    public DbSet<EntryNote> EntryNotes { get; set; }
    public DbSet<EntryNoteLines> EntryNoteLines { get; set; }
    public DbSet<SparePartStock> SparePartStock { get; set; }
    public DbSet<ExiteNoteByTechnician> ExiteNoteByTechnician { get; set; }
    public DbSet<PurchaseOrder> PurchaseOrder { get; set; }
    public DbSet<PurchaseOrderLines> PurchaseOrderLines { get; set; }
    public DbSet<TransparentInvoiceSparePart> TransparentInvoiceSparePart { get; set; }
    public DbSet<TransparentInvoiceLineSparePart> TransparentInvoiceLinesSparePart { get; set; }
    public DbSet<Item> Item { get; set; }
    public DbSet<ItemCategory> ItemCategory { get; set; }
    public DbSet<Shift> Shift { get; set; }
    public DbSet<Lot> Lot { get; set; }
    public DbSet<LotItems> LotItems { get; set; }
    public DbSet<ManufacturingItemResult> manufacturingItemResults { get; set; }
    public DbSet<Lot_PackingMaterials> lot_PackingMaterials { get; set; }
    public DbSet<Lot_MixingRatio> lot_MixingRatio { get; set; }
    public DbSet<ItemStock> ItemStock { get; set; }
    public DbSet<Transparent_invoice> Transparent_Invoice { get; set; }
    public DbSet<Transparent_invoiceLine> Transparent_InvoiceLines { get; set; }
    public DbSet<UserTransaction> UserTransactions { get; set; }
    public DbSet<ItemManufacturingDetails> ItemManufacturingDetails { get; set; }
    public DbSet<SalesInvoiceSparePart> SalesInvoiceSparePart { get; set; }
    public DbSet<SalesInvoiceLineSparePart> salesInvoiceLineSparePart { get; set; }
    public DbSet<MainInvoice_InPut> MainInvoice_InPuts { get; set; }
    public DbSet<MainInvoiceLine_InPut> MainInvoiceLine_InPuts { get; set; }
    public DbSet<MainInvoice_Output> MainInvoice_OutPuts { get; set; }
    public DbSet<MainInvoiceLine_OutPut> MainInvoiceLine_OutPuts { get; set; }
    public DbSet<ManufacturingInvoice> manufacturingInvoices { get; set; }
    public DbSet<ManufacturingInvoiceLine> manufacturingInvoiceLines { get; set; }
    public DbSet<ManufacturingStockTransaction> ManufacturingStockTransactions { get; set; }
    public DbSet<WhatsAppSetting> WhatsAppSetting { get; set; }
    public DbSet<WhatsAppNumber> WhatsAppNumber { get; set; }
    public DbSet<PershiedSettlementInvoice> PershiedSettlementInvoice { get; set; }
    public DbSet<PershiedRawMaterials> PershiedSettlement_RawMaterials { get; set; }
    public DbSet<PershiedMaterials> PershiedSettlement_PershiedMaterials { get; set; }
    public DbSet<DomainServices.Entities.General.Version> Version { get; set; }
    public DbSet<SparePartStockFifo> SparePartStockFifo { get; set; }
    public DbSet<SparePartStockFifoDetails> SparePartStockFifoDetails { get; set; }

    // Accounting Tables
    public DbSet<Account> Accounts { get; set; }
    public DbSet<JournalEntry> JournalEntries { get; set; }
    public DbSet<JournalEntryLine> JournalEntryLines { get; set; }
    public DbSet<AccountReconciliation> AccountReconciliations { get; set; }
    public DbSet<Check> Checks { get; set; }
    public DbSet<AiChatHistory> AiChatHistory { get; set; }

    // The same tables under the other names the code reads them by.
    public DbSet<Lot_MixingRatio> Lot_MixingRatio => Set<Lot_MixingRatio>();
    /// <summary>
    /// Each alias returns the context's shared set for that type, so queries through the alias and
    /// through the main property reach the same tracked entities and table.
    /// </summary>
    public DbSet<Lot_PackingMaterials> Lot_PackingMaterials => Set<Lot_PackingMaterials>();
    public DbSet<ManufacturingItemResult> ManufacturingItemResult => Set<ManufacturingItemResult>();
    public DbSet<MainInvoiceLine_InPut> MainInvoiceLine_InPut => Set<MainInvoiceLine_InPut>();
    public DbSet<MainInvoiceLine_OutPut> MainInvoiceLine_OutPut => Set<MainInvoiceLine_OutPut>();
    public DbSet<Unit> Unit => Set<Unit>();
    public DbSet<ItemCategory> ItemCategories => Set<ItemCategory>();
    public DbSet<EntryNoteLines> EntryNoteLines_InPut => Set<EntryNoteLines>();
    public DbSet<ExitNoteLines> ExitNoteLines_OutPut => Set<ExitNoteLines>();
    public DbSet<SalesInvoiceLineSparePart> SalesInvoiceLine_SpareParts => Set<SalesInvoiceLineSparePart>();
    public DbSet<JournalEntryLine> JournalEntryLine => Set<JournalEntryLine>();
    public DbSet<Warehouse> Stores => Set<Warehouse>();

    // Sets of another product's accounting that only foreign report code reads; those types are
    // [NotMapped], so they have no tables.
    public DbSet<GenAccount> GenAccount => Set<GenAccount>();
    public DbSet<LK_FinalAccountType> LK_FinalAccountType => Set<LK_FinalAccountType>();
    public DbSet<LK_TypeOfBalance> LK_TypeOfBalance => Set<LK_TypeOfBalance>();
    public DbSet<BasicLK> BasicLK => Set<BasicLK>();
    public DbSet<SP_Project> SP_Project => Set<SP_Project>();
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        base.OnConfiguring(optionsBuilder);

        // Both checks matter because the design-time factory passes a null tenant provider; in
        // that case the connection from the options is used as is.
        if (_tenantProvider != null && _configuration != null)
        {
            // GetTenant is read when this instance's options are first built, so the database
            // stays fixed for the rest of the context's lifetime.
            var tenant = _tenantProvider.GetTenant();

            // 1) Read the connection string from the configuration file
            var cs = _configuration.GetConnectionString("ConString");

            // A null or empty tenant leaves the options' connection unchanged, so the request uses
            // whatever database the options name.
            if (!string.IsNullOrEmpty(tenant))
            {
                // Point the connection string at the tenant's database
                var csBuilder = new SqlConnectionStringBuilder(cs)
                {
                    InitialCatalog = tenant
                };
                // Replaces the connection given in the options, taking server, credentials and
                // other keys from "ConString" and changing only the catalog. Example: if
                // "ConString" names catalog Main and the tenant is TenantA, this context opens
                // TenantA on the same server.
                optionsBuilder.UseSqlServer(csBuilder.ConnectionString);
            }
        }
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // The Identity base call comes first so its user, role and claim tables are in the model
        // before the configurations below, which can then adjust them.
        base.OnModelCreating(builder);

        // Registers every IEntityTypeConfiguration in the assembly that holds MachineConfig; a
        // configuration class in any other assembly is not picked up.
        builder.ApplyConfigurationsFromAssembly(typeof(EntitiesConfiguration.SparePart.MachineConfig).Assembly);
        builder.ApplyGlobalQueryFilters();
        builder.SeedUserData();
        builder.SeedAccountingData();

    }
}
