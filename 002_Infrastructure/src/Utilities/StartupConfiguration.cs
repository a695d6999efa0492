/*
 * Registers the data layer in the dependency-injection container through one extension method that
 * takes the SQL Server connection string. The repository interfaces are mapped to their
 * implementations with a scoped lifetime, so each request or scope gets its own instances.
 * AppDbContext is configured with the connection string and an audit interceptor taken from the
 * container. ASP.NET Core Identity is set up to store users and roles through that same context.
 */
using Microsoft.AspNetCore.Identity;
using DomainServices.Interface;
using DomainServices.Interface.Accounting;
using DomainServices.Interface.General;
using DomainServices.Interface.Spinning;
using DomainServices.Interface.SparePart;
using Infrastructure.Implementation;
using Infrastructure.Implementation.Accounting;
using Infrastructure.Implementation.General;
using Infrastructure.Implementation.Spinning;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Repository.Accounting;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Infrastructure.Utilities
{
    public static class StartupConfiguration
    {
        /// <summary>
        /// Called on the service collection at startup; ConnectionString is used only when the SQL
        /// Server provider is configured for AppDbContext.
        /// </summary>
        public static void RepositoryConfiguration(this IServiceCollection Service, string ConnectionString)
        {

            #region Generic
            // Open generic registration: a request for IRepositoryBase<T> for any entity type T
            // resolves to RepositoryBase<T>, so the simple entities need no registrations of their
            // own.
            Service.AddScoped(typeof(IRepositoryBase<>), typeof(RepositoryBase<>));
            #endregion
            Service.AddScoped<IExitNoteRepository, ExitNoteRepository>();
            Service.AddScoped<IEntryNoteRepository, EntryNoteRepository>();
            Service.AddScoped<IUserPermissionRepository, UserPermissionRepository>();
            Service.AddScoped<ISparePartRepository, SparePartRepository>();
            Service.AddScoped<ISparePartCategoryRepository, SparePartCategoryRepository>();
            Service.AddScoped<ISparePartStockRepository, SparePartStockRepository>();
            Service.AddScoped<IUserRepository, UserRepository>();
            Service.AddScoped<IUserSettingRepository, UserSettingRepository>();
            Service.AddScoped<IExiteNoteByTechnicianRepository, ExiteNoteByTechnicianRepository>();
            Service.AddScoped<IPurchaseOrderRepository, PurchaseOrderRepo>();
            Service.AddScoped<ITransparentInvoiceSparePartRepository, TransparentInvoiceSparePartRepository>();
            Service.AddScoped<IItemCategoryRepository, ItemCategoryRepository>();
            Service.AddScoped<IItemRepository, ItemRepository>();
            Service.AddScoped<ILotRepository, LotRepository>();
            Service.AddScoped<IItemStockRepository, ItemStockRepository>();
            Service.AddScoped<ITransparent_invoiceRepository, TransparentInvoiceRepository>();
            Service.AddScoped<ITransparentInvoiceSparePartRepository, TransparentInvoiceSparePartRepository>();
            Service.AddScoped<IUserTransactionRepository, UserTransactionRepository>();
            Service.AddScoped<ISalesInvoiceSparePartRepository, SalesInvoiceSparePartRepository>();


            // Scoped like the repositories, so one TenantProvider instance serves a whole scope.
            Service.AddScoped<ITenantProvider, TenantProvider>();


            // The options callback receives the scope's service provider, so the interceptor is
            // resolved from the container rather than constructed here.
            Service.AddDbContext<AppDbContext>((ServiceProvider, option) =>
            {
                // AuditSaveChangesInterceptor is not registered in this method; if the container
                // lacks it, GetRequiredService throws InvalidOperationException when AppDbContext
                // is created.
                var auditInterceptor = ServiceProvider.GetRequiredService<AuditSaveChangesInterceptor>();
                option.UseSqlServer(ConnectionString).AddInterceptors(auditInterceptor);
            });
            // Registers UserManager, SignInManager and RoleManager for ApplicationUser with
            // IdentityRole; AddEntityFrameworkStores persists users and roles through
            // AppDbContext.
            Service.AddIdentity<ApplicationUser, Microsoft.AspNetCore.Identity.IdentityRole>()
      .AddEntityFrameworkStores<AppDbContext>()
      .AddDefaultTokenProviders();

            Service.AddScoped<IMainInvoiceInPutRepository, MainInvoiceInPutRepository>();


            Service.AddScoped<IMainInvoiceOutPutRepository, MainInvoiceOutPutRepository>();
            Service.AddScoped<IManufacturingInvoiceRepository, ManufacturingInvoiceRepository>();
            Service.AddScoped<IDailySpiningRepository, DailySpiningRepository>();
            Service.AddScoped<IWhatsAppSettingRepository, WhatsAppSettingRepository>();
            Service.AddScoped<ISectionRepository, SectionRepository>();
            Service.AddScoped<IPershiedSettlementInvoiceRepository, PershiedSettlementInvoiceRepository>();
            // Open generic like IRepositoryBase: ISparePartStockFifoRepository<T> resolves to
            // SparePartStockFifoRepository<T> for whatever type argument is requested.
            Service.AddScoped(typeof(ISparePartStockFifoRepository<>), typeof(SparePartStockFifoRepository<>));
            Service.AddScoped<ISettingRepository, SettingRepository>();
            Service.AddScoped<IUnitRepository, UnitRepository>();


            // ⬇⬇ مسجلات جديدة تبع الرايبو لكل كلاس
            Service.AddScoped<IJournalRepository, JournalRepository>();
            // Accounting repositories follow the same scoped pattern; any of them that take
            // AppDbContext share the scope's single context instance.
            Service.AddScoped<IFinalAccountingReportRepository, FinalAccountingReportRepository>();
            Service.AddScoped<IAccountReconciliationRepository, AccountReconciliationRepository>();
            Service.AddScoped<ICurrencyRevaluationRepository, CurrencyRevaluationRepository>();
            Service.AddScoped<ICheckRepository, CheckRepository>();
            Service.AddScoped<IAccountRepository, AccountRepository>();





        }
    }
}
