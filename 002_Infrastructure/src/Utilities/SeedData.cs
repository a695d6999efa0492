/*
 * Seeds and repairs the application's database, both when the EF Core model is built and at
 * startup. Two ModelBuilder extensions attach HasData rows to the model, so migrations carry them:
 * identity roles, an admin user with its role link, and a chart of accounts read from a JSON file.
 * InitializeDatabase is the runtime path. It applies migrations and then runs UpdateAppVersion,
 * SeedUSerSetting, SeedUScreen, SeedSystemSettingsAsync, UpdateEntryNoteType and UpdateSection in
 * that order on one AppDbContext. The order matters: domain User rows created by SeedUSerSetting
 * already exist when SeedUScreen grants permissions on newly added screens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DomainServices.Entities;
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Entities.Accounting;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Version = DomainServices.Entities.General.Version;


namespace Infrastructure.Utilities
{
    /// <summary>
    /// Static holder for the seeding extensions and startup routines; the only state is VersionNo,
    /// read by UpdateAppVersion.
    /// </summary>
    public static class SeedData
    {
        /// <summary>
        /// Public mutable static field. UpdateAppVersion compares the stored Version row against
        /// this value and overwrites the row when they differ, so editing this string changes the
        /// recorded version on the next startup.
        /// </summary>
        public static string VersionNo = "1.15.06.2026"; 
        /// <summary>
        /// Model-time seed for identity. HasData needs every key and stamp as a constant, because
        /// EF compares seeded values between model snapshots; a value generated at runtime would
        /// show up as a change in each new migration. Changing any ID here makes the next migration
        /// delete and re-insert the affected rows.
        /// </summary>
        public static void SeedUserData(this ModelBuilder modelBuilder)
        {
            // These IDs are shared with the user object and the join row below; adminRoleId and
            // adminId must stay identical in every place they are used.
            string adminRoleId = "7a22200d-18c2-4f5a-9281-cb792d1f0e71";
            string adminId = "4eb21c70-ac7b-499a-b1e8-83a428cd1560";
            string adminRoleId2 = "138e57a2-32c2-442b-8ad7-18498b4a3590";

            List<IdentityRole> adminRoles = new List<IdentityRole>();
            adminRoles.Add(new IdentityRole { Id = adminRoleId, Name = "Admin", NormalizedName = "Admin" });
            adminRoles.Add(new IdentityRole { Id = adminRoleId2, Name = "User", NormalizedName = "User" });
            modelBuilder.Entity<IdentityRole>().HasData(adminRoles);

            // The user is written as raw column values with a precomputed hash and stamps. HasData
            // inserts rows directly and does not go through UserManager, so nothing here is hashed
            // or normalized at runtime.
            ApplicationUser adminUser = new ApplicationUser
            {
                Id = adminId,
                UserName = "Admin",
                NormalizedUserName = "Admin",
                SecurityStamp = "c50687c8-ecc6-4207-b057-22c58e6be090",
                ConcurrencyStamp = "96d29559-2d34-4429-8666-e75facc41d2a",
                PasswordHash = "AQAAQLSVMUkkRHLMHAmqsY8iijtmG7+YQCzWtasSBLOPiZuDH/EsqJZwd3HuzEWcEIrxib+WqcJ4hV1yVg=="
            };
            modelBuilder.Entity<ApplicationUser>().HasData(adminUser);

            IdentityUserRole<string> adminUserRole = new IdentityUserRole<string>
            {
                RoleId = adminRoleId,
                UserId = adminId
            };
            // The join row uses adminRoleId, so the seeded user belongs only to the first role and
            // not to the second.
            modelBuilder.Entity<IdentityUserRole<string>>().HasData(adminUserRole);
        }
        /// <summary>
        /// Adds the chart of accounts to the model from SeedData/AccountList.json. If the file is
        /// absent, the model gets no accounts and nothing is reported. If reading or parsing
        /// throws, the message goes to the console and model building continues without accounts.
        /// Because this is model data, a migration added while the file is missing or broken sees
        /// the accounts as removed from the model.
        /// </summary>
        public static void SeedAccountingData(this ModelBuilder modelBuilder)
        {                
                // The path is resolved against the running assembly's base directory, not the
                // working directory, so the JSON file must be present in the build output.
                var jsonPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SeedData", "AccountList.json");
                
                if (File.Exists(jsonPath))
                {
                    try 
                    {
                        string jsonContent = File.ReadAllText(jsonPath);
                        // Each deserialized Account must already carry its key in the JSON, since
                        // HasData cannot generate keys.
                        var accounts = JsonConvert.DeserializeObject<List<Account>>(jsonContent);
                        
                        // DeserializeObject returns null for a JSON literal null; an empty array
                        // passes this check and seeds no rows.
                        if (accounts != null)
                        {
                            // Use fixed date for seeding to avoid PendingModelChangesWarning
                            var seedDate = new DateTime(2026, 1, 1);
                            // Overwrites CreatedAt on every entry, whatever the JSON holds for it.
                            foreach (var account in accounts)
                            {
                                account.CreatedAt = seedDate;
                            }

                            modelBuilder.Entity<Account>().HasData(accounts);
                        }
                    }
                    catch (Exception ex)
                    {
                       // The exception is swallowed, so the caller never learns that the accounts
                       // were left out of the model.
                       Console.WriteLine("Error seeding accounting data: " + ex.Message);
                    }
                }
           
        }

        /// <summary>
        /// تعبئة إعدادات النظام الافتراضية (الحسابات الفريدة، إلخ) - تُشغَّل مرة واحدة عبر الـ DataSeeded flag.
        /// </summary>
        public static async Task SeedSystemSettingsAsync(AppDbContext db)
        {
            // Treats Setting as a single-row table and reads the first row it finds. Once
            // IsDataSeeded is true and saved, the next line returns early on every later run, so
            // edits to the defaults below never reach a database that is already seeded.
            var existing = await db.Setting.FirstOrDefaultAsync();

            // لو السجل موجود وتم تهيئته مسبقاً، نتخطى.
            if (existing != null && existing.IsDataSeeded) return;

            // Records whether the row was created here, so the end of the method can choose Add or
            // Update.
            bool isNew = false;
            if (existing == null)
            {
                // The key is generated on the client, so the new row has its ID before it is
                // saved.
                existing = new Setting { ID = Guid.NewGuid() };
                isNew = true;
            }

            // A currency must exist before it can be referenced as DefaultCurrencyID. If there is
            // none, one is created and saved immediately so that its generated ID is filled in.
            // That save is committed on its own and stays in place even if the final save fails.
            var firstCurrency = await db.Currency.FirstOrDefaultAsync();
            if (firstCurrency == null)
            {
                firstCurrency = new Currency
                {
                    Name = "جنية مصري"
                };

                db.Currency.Add(firstCurrency);
                await db.SaveChangesAsync();
            }

            var firstCurrencyID = firstCurrency.ID;
            
            existing.DefaultCurrencyID = firstCurrencyID;
            // The accounting period is set to one fixed calendar year, and both inventory systems
            // are set to ShowOnly.
            existing.StartDate = new DateTime(2026, 1, 1);
            existing.EndDate = new DateTime(2026, 12, 31);
            existing.SP_InventorySystem = InventorySystem.ShowOnly;
            existing.Spinning_InventorySystem = InventorySystem.ShowOnly;

            // الحسابات الفريدة لقطع الغيار (من القوائم المنسدلة في واجهة قطع الغيار)
            existing.SP_DefaultSalesAccountId = Guid.Parse("00040101-0000-0000-0000-000000040101");   // مبيعات قطع الغيار
            // Default accounts are given as fixed GUID keys. Nothing in this method checks that an
            // Account row with each key exists. The same keys are reused for the manufacturing
            // block below, except for inventory.
            existing.SP_DefaultPurchaseAccountId = Guid.Parse("00030201-0000-0000-0000-000000030201"); // مشتريات قطع الغيار
            existing.SP_DefaultTaxAccountId = Guid.Parse("00002206-0000-0000-0000-000000002206");      // ضريبة المبيعات قطع الغيار
            existing.SP_DefaultDiscountAccountId = Guid.Parse("00030208-0000-0000-0000-000000030208"); // خصم مسموح به قطع غيار
            existing.SP_DefaultInventoryAccountId = Guid.Parse("00120901-0000-0000-0000-000000120901"); // المخزون قطع الغيار (يُستخدم افتراضياً لكل الفروع)
            existing.SP_DefaultCOGSAccountId = Guid.Parse("00030401-0000-0000-0000-000000030401");     // تكلفة بضاعة مباعة قطع الغيار
            existing.SP_DefaultConsumptionAccountId = Guid.Parse("00030402-0000-0000-0000-000000030402"); // استهلاك قطع غيار (ماكينات)
            existing.SP_DefaultCashAccountId = Guid.Parse("00120101-0000-0000-0000-000000120101");     // نقدية (الصندوق)
            existing.SP_DefaultVisaAccountId = Guid.Parse("00120103-0000-0000-0000-000000120103");     // البنك
            existing.SP_DefaultTransferAccountId = Guid.Parse("00120201-0000-0000-0000-000000120201"); // حساب العميل
            existing.SP_DefaultSalesReturnAccountId = Guid.Parse("00040102-0000-0000-0000-000000040102"); // مردود مبيعات قطع الغيار
            existing.SP_DefaultPurchaseReturnAccountId = Guid.Parse("00030207-0000-0000-0000-000000030207"); // مردود مشتريات قطع الغيار

            // الحسابات الفريدة للتصنيع (من القوائم المنسدلة في واجهة التصنيع)
            existing.Spinning_DefaultSalesAccountId = Guid.Parse("00040101-0000-0000-0000-000000040101");   // مبيعات تصنيع
            existing.Spinning_DefaultPurchaseAccountId = Guid.Parse("00030201-0000-0000-0000-000000030201"); // مشتريات تصنيع
            existing.Spinning_DefaultTaxAccountId = Guid.Parse("00002206-0000-0000-0000-000000002206");      // ضريبة المبيعات تصنيع
            existing.Spinning_DefaultDiscountAccountId = Guid.Parse("00030208-0000-0000-0000-000000030208"); // خصم مسموح به تصنيع
            // Manufacturing inventory uses its own account rather than the spare-parts inventory
            // one, and the perished-goods default exists only on this side.
            existing.Spinning_DefaultInventoryAccountId = Guid.Parse("00120902-0000-0000-0000-000000120902"); // المخزون تصنيع
            existing.Spinning_DefaultCOGSAccountId = Guid.Parse("00030401-0000-0000-0000-000000030401");     // تكلفة بضاعة مباعة تصنيع
            existing.Spinning_DefaultConsumptionAccountId = Guid.Parse("00030402-0000-0000-0000-000000030402"); // استهلاك خامات تصنيع
            existing.Spinning_DefaultCashAccountId = Guid.Parse("00120101-0000-0000-0000-000000120101");     // نقدية (الصندوق)
            existing.Spinning_DefaultVisaAccountId = Guid.Parse("00120103-0000-0000-0000-000000120103");     // البنك
            existing.Spinning_DefaultTransferAccountId = Guid.Parse("00120201-0000-0000-0000-000000120201"); // حساب العميل
            existing.Spinning_DefaultPerishedAccountId = Guid.Parse("00120909-0000-0000-0000-001209090000"); // هوالك تصنيع
            existing.Spinning_DefaultSalesReturnAccountId = Guid.Parse("00040102-0000-0000-0000-000000040102"); // مردود مبيعات تصنيع
            existing.Spinning_DefaultPurchaseReturnAccountId = Guid.Parse("00030207-0000-0000-0000-000000030207"); // مردود مشتريات تصنيع

            // حسابات الشيكات
            existing.DefaultChecksReceivableAccountId = Guid.Parse("00001208-0000-0000-0000-000000001208");         // شيكات تحت التحصيل (مسحوبة من العملاء)
            // Cheque, customer-parent and vendor-parent defaults are shared by both modules.
            existing.DefaultChecksUnderCollectionAccountId = Guid.Parse("00001210-0000-0000-0000-000000001210");  // شيكات لم يحن وقت تحصيلها (مستلمة لم تفتح بعد)
            existing.DefaultChecksPayableAccountId = Guid.Parse("00002204-0000-0000-0000-000000002204");           // شيكات تحت الدفع (مسحوبة للموردين)

            // الحسابات الأساسية الأخرى
            existing.DefaultCustomerParentAccountId = Guid.Parse("00001203-0000-0000-0000-000000001203"); // حسابات العملاء التفصيلية
            existing.DefaultVendorParentAccountId = Guid.Parse("00002203-0000-0000-0000-000000002203");   // حسابات الموردين التفصيلية

            // The flag is set on the same entity in the same save as the defaults, so the defaults
            // and the skip marker are committed together.
            existing.IsDataSeeded = true;

            // Add for a row built here, Update for the loaded row; either way it is persisted by
            // the single SaveChangesAsync that follows.
            if (isNew) db.Setting.Add(existing);
            else db.Setting.Update(existing);

            await db.SaveChangesAsync();
        }

        /// <summary>
        /// Creates the admin role and user at runtime through the Identity managers, so the
        /// password is hashed and names are normalized by Identity rather than supplied as raw
        /// values. If a user named Admin already exists, for example one seeded by SeedUserData,
        /// nothing about it changes, including its role membership.
        /// </summary>
        public static async Task SeedUsersAsync(IServiceProvider serviceProvider)
        {
            // 1. الحصول على الخدمات المطلوبة
            var userManager = serviceProvider.GetRequiredService<UserManager<ApplicationUser>>();
            // GetRequiredService throws if the Identity managers are not registered in the
            // provider that is passed in.
            var roleManager = serviceProvider.GetRequiredService<RoleManager<IdentityRole>>();

            // 2. تعريف البيانات الافتراضية
            var adminEmail = "admin@example.com"; // مفتاح الدخول
            var adminPassword = "Admin@123";      // كلمة المرور
            

            // 3. التأكد من وجود الأدوار الأساسية
            if (!await roleManager.RoleExistsAsync("Admin"))
            {
                // Only the Admin role is ensured here; the User role from SeedUserData is not
                // created by this method.
                await roleManager.CreateAsync(new IdentityRole("Admin"));
            }


        // 4. إنشاء وحدة الأدمن (Host)
            var adminUser = await userManager.FindByNameAsync("Admin");
            if (adminUser == null)
            {
                adminUser = new ApplicationUser
                {
                    UserName = "Admin",
                    Email = adminEmail,
                    EmailConfirmed = true
                };
                await userManager.CreateAsync(adminUser, adminPassword);
                // The role is assigned only on the branch where the user was just created.
                await userManager.AddToRoleAsync(adminUser, "Admin");
            }
        }

        /// <summary>
        /// Creates one domain User and one UserSetting for each identity user, and runs only while
        /// the UserSetting table is empty. AspUserID comes from Guid.Parse on the identity Id, so
        /// an identity user whose Id is not a GUID string throws a FormatException;
        /// InitializeDatabase logs that exception.
        /// </summary>
        public static async Task SeedUSerSetting(AppDbContext db)
        {
            if (db.UserSetting.Any()) return;
            // Loads every identity user into memory in a single query.
            var user = db.Set<ApplicationUser>().ToList();
            var userSeting = new List<UserSetting>();
            foreach (var i in user)
            {
                var u = new User
                {
                    Name = i.UserName,
                    Email = i.Email,
                    AspUserID = Guid.Parse(i.Id)
                };  
                db.User.Add(u);
                // Saves each User on its own so the key the database generates is filled in before
                // u.ID is read for the matching setting below.
                db.SaveChanges();
              
                // Every new setting gets the Maker user type, with all of the display and button
                // flags set to true.
                userSeting.Add(new UserSetting
                {
                    UserID = u.ID,
                    ShowCurrencyEqual = true,
                    ShowExchangeRate = true,
                    ShowPriceInStockReport = true,
                    UserType = UserType.Maker,
                    ShowAccountsInInvoices=true,
                    ShowJournalEntryButton=true
                });
            }
            // The settings are inserted in one batch after the loop. Users saved inside the loop
            // remain even if this save fails.
            db.UserSetting.AddRange(userSeting);
            await db.SaveChangesAsync();

        }

        /// <summary>
        /// Makes sure the screen groups and the screen catalog exist. First it resolves or creates
        /// five groups by ArabicName. It then inserts catalog screens whose Type is not yet stored
        /// and gives every User full rights on those screens. Finally it back-fills TableName and
        /// TypeEnumNumber on stored screens. Only the part after the group step is inside try; a
        /// failure in the group step propagates to the caller.
        /// </summary>
        public static async Task SeedUScreen(AppDbContext db, ILogger logger)
        {
            
            ScreenGroup DeclareData = new ScreenGroup
            {
                ArabicName = "تعريف البيانات"
            };
            ScreenGroup SparePart = new ScreenGroup
            {
                ArabicName = "قطع الغيار"
            };
            ScreenGroup Users = new ScreenGroup
            {
                ArabicName = "المستخدمين"
            };
            ScreenGroup Spinning = new ScreenGroup
            {
                ArabicName = "التصنيع"
            };
            ScreenGroup Accounting = new ScreenGroup
            {
                ArabicName = "المحاسبة"
            };
            var screenGroups = new List<ScreenGroup>
            {
                DeclareData, SparePart, Users, Spinning, Accounting
            };

            // Each local group object ends up with a real ID. It takes the stored group's ID when
            // one with the same ArabicName exists; otherwise the group is inserted and saved so
            // the database assigns one. This loop must finish before the screens list is built,
            // because each Screen constructor reads the group's ID at that moment.
            foreach (var item in screenGroups)
            {
                var existing = await db.ScreenGroup.FirstOrDefaultAsync(x => x.ArabicName == item.ArabicName);
                if (existing != null)
                {
                    item.ID = existing.ID;
                }
                else
                {
                    await db.ScreenGroup.AddAsync(item);
                    await db.SaveChangesAsync();
                }
            }

            // Constructor arguments are the Arabic name, the form name, the ScreenType, the group
            // ID, and optionally a table name and a number. Screens that share a table carry
            // distinct numbers, for example Vendor with 1 and 0, or EntryNotes with 1 through 4.
            var screens = new List<Screen>
            {
                new Screen("الإعدادات", "frm_Setting", ScreenType.Setting, DeclareData.ID, "Setting" ),
                new Screen("الأقسام", "frm_Section", ScreenType.Section, DeclareData.ID, "Sections"),
                new Screen("الماكينات", "frm_Machine", ScreenType.Machine, DeclareData.ID, "Machine"),
                new Screen("الفني", "frm_Technician", ScreenType.Technician, DeclareData.ID, "Technicians"),
                new Screen("بصمات الفنيين", "frm_TechnicianFingerPrint", ScreenType.TechnicianFingerPrint, DeclareData.ID),
                new Screen("المخازن", "frm_Warehouse", ScreenType.Warehouse, DeclareData.ID, "Warehouse"),
                new Screen("مجموعات قطع الغيار", "frm_SparePartCategory", ScreenType.SpareCategory, DeclareData.ID, "SparePartCategory"),
                new Screen("قطع الغيار", "frm_SpareParts", ScreenType.Spare, DeclareData.ID, "SpareParts"),
                new Screen("الموردين", "frm_Vendor", ScreenType.Vendor, DeclareData.ID, "Vendor", 1),
                new Screen("العملات", "frm_Currency", ScreenType.Currency, DeclareData.ID, "Currency"),
                new Screen("العملاء", "frm_Customer", ScreenType.Customer, DeclareData.ID, "Vendor", 0),
                new Screen("شجرة الحسابات", "frm_AccountTree", ScreenType.AccountTree, DeclareData.ID),
                new Screen("مذكرة أول المدة قطع غيار ", "frm_EntryNote_FirstInventory", ScreenType.EntryNote_FirstInventory, SparePart.ID, "EntryNotes", 1),
                new Screen("مذكرة إدخال", "frm_EntryNote", ScreenType.EntryNote, SparePart.ID, "EntryNotes", 2),
                new Screen("مذكرة إخراج", "frm_ExitNote", ScreenType.ExitNote, SparePart.ID, "ExitNotes"),
                new Screen("مذكرة إدخال - من طلب شراء", "frm_EntryNote_WithPurchaseOrder", ScreenType.EntryNoteWithPurchaseOrder, SparePart.ID, "EntryNotes", 3),
                new Screen("مناقلة قطع غيار", "frm_TransparentInvoiceSparePart", ScreenType.TransfereInvoiceSparePart, SparePart.ID, "TransparentInvoiceSparePart"),
                new Screen("فاتورة مرتجع شراء", "frm_PurchaseReturnSparePart", ScreenType.PurchaseReturnSparePart, SparePart.ID, "EntryNotes", 4),
                new Screen("فاتورة مبيعات قطع غيار", "frm_SalesInvoiceSparePart", ScreenType.SalesInvoiceSparePart, SparePart.ID, "SalesInvoiceSparePart", 1),
                new Screen("فاتورة مرتجع مبيعات قطع غيار", "frm_SalesReturnInvoiceSparePart", ScreenType.SalesReturnInvoiceSparePart, SparePart.ID, "SalesInvoiceSparePart", 2),
                new Screen("طلب شراء", "frm_PurchaseOrder", ScreenType.PurchaseOrder, SparePart.ID, "PurchaseOrder"),
                new Screen("تعديل حالة طلبات الشراء", "frm_PurchaseOrderStatusEdit", ScreenType.PurchaseOrderStatusEdit, SparePart.ID),
                new Screen("استعراض طلبات الشراء", "frm_PurchaseOrderFollowUp", ScreenType.PurchaseOrderFollowUp, SparePart.ID),
                new Screen("حركة قطع الغيار", "frm_SparePartStatment", ScreenType.SparePartStatment, SparePart.ID),
                new Screen("جرد قطع الغيار", "frm_SparePartStock", ScreenType.SparePartStock, SparePart.ID),
                new Screen("اجمالي حركة الموردين", "frm_InputFromVendors", ScreenType.InputFromVendors, SparePart.ID),
                new Screen("استهلاك قطع الغيار", "frm_ConsumptionReport", ScreenType.SparePartsConsumptionReport, SparePart.ID),
                new Screen("استهلاك الماكينات", "frm_MachineConsumption", ScreenType.MachineConsumption, SparePart.ID),
                new Screen("قطع الغيار التي بالحد الأدنى", "frm_SparePartAtMinimum", ScreenType.SparePartAtMinimum, SparePart.ID),
                new Screen("قطع الغيار المنتهية الصلاحية", "frm_ExpireDate", ScreenType.ExpireDate, SparePart.ID),
                new Screen("قطع الغيار الأكثر استهلاكا", "frm_MostConsumedSparePartReport", ScreenType.MostConsumedSparePartReport, SparePart.ID),
                new Screen("فاتورة إخراج بضاعة من خلال فني", "frm_TechnicianExitNote", ScreenType.ByTechnicianExitNote, SparePart.ID, "ExiteNoteByTechnician"),
                new Screen("قائمة إخراج قطع الغيار", "frm_PendingExitNote", ScreenType.PendingExitNote, SparePart.ID),
                new Screen("طباعة الباركود المتعدد", "frm_MultiBarcodePrint", ScreenType.MultiBarcode, SparePart.ID),
                new Screen("طباعة الباركود", "frm_PrintBarcode", ScreenType.PrintBarcode, SparePart.ID),
                new Screen("الفنيين الاكثر صرفا", "frm_TechnicianConsumption", ScreenType.TechnicianConsumption, SparePart.ID),
                new Screen("وحدات قطع الغيار", "frm_Unit_SpareParts", ScreenType.Unit_SpareParts, SparePart.ID),
                new Screen("وحدات المواد", "frm_Unit_SpareParts", ScreenType.Unit_Spin, Spinning.ID),
                new Screen("إضافة مستخدم", "frm_AddUser", ScreenType.AddUser, Users.ID, "User"),
                new Screen("صلاحيات المستخدم", "frm_UserPermession", ScreenType.UserPermession, Users.ID, "UserPermissions"),
                new Screen("حركة المستخدم", "frm_User_Transaction", ScreenType.User_Transaction, Users.ID),
                new Screen("تغيير كلمة المرور", "frm_ChangePassword", ScreenType.ChangePassword, Users.ID, "User"),
                new Screen("مجموعة المواد", "frm_ItemCategory", ScreenType.ItemCategory, DeclareData.ID, "ItemCategory"),
                new Screen("المواد", "frm_Item", ScreenType.Item, DeclareData.ID, "Item"),
                new Screen("بضاعة اول المدة", "frm_MainInvoice_FirstInventory", ScreenType.FirstBalance_Main, Spinning.ID, "MainInvoice_InPuts",1),
                new Screen("المشتريات", "frm_MainInvoice_Purchases", ScreenType.Purchase_Main, Spinning.ID, "MainInvoice_InPuts",2),
                new Screen("مرتجع مشتريات", "frm_PurchaseReturnInvoiceSpinning", ScreenType.PurchaseReturn_Main, Spinning.ID, "MainInvoice_InPuts",3),
                new Screen("الادخال", "frm_EntryInvoiceSpinning", ScreenType.EntryInvoiceSpinning, Spinning.ID, "MainInvoice_InPuts",4),
                new Screen("المبيعات", "frm_SalesInvoiceSpinning", ScreenType.Sales_Main, Spinning.ID, "MainInvoice_OutPuts", 1),
                new Screen("مرتجع مبيعات", "frm_SalesReturnInvoiceSpinning", ScreenType.SalesReturn_Main, Spinning.ID, "MainInvoice_OutPuts", 2),
                new Screen("الاخراج", "frm_ExitInvoiceSpinning", ScreenType.Draining_Main, Spinning.ID, "MainInvoice_OutPuts", 3),
                new Screen("فاتورة مناقلة", "frm_TransparentInvoice", ScreenType.Transfer_Main, Spinning.ID, "Transparent_Invoice"),
                new Screen("نموذج تصنيع", "frm_LotItem_New", ScreenType.LotItem_New, Spinning.ID, "Lot"),
                new Screen("فاتورة تصنيع", "frm_ManufacturingInvoice", ScreenType.ManufacturingInvoice, Spinning.ID, "manufacturingInvoices"),
                new Screen("حركة المواد", "frm_ItemStatment", ScreenType.ItemStatment, Spinning.ID),
                new Screen("جرد المواد", "frm_ItemStock", ScreenType.ItemStock, Spinning.ID),
                new Screen("اجمالي حركة الموردين", "frm_InputFromVendors_Spinning", ScreenType.InputFromVendors_Spinning, Spinning.ID),
                new Screen("مواد الانتاج التي بالحد الادنى", "frm_ItemStatment", ScreenType.ItemStatment, Spinning.ID),
                new Screen("تقرير الملخص اليومي", "frm_DailySpiningReport", ScreenType.DailySpiningReport, Spinning.ID),
                new Screen("تقرير مواد الانتاج التي بالحد الادنى", "frm_ItemsAtMinimum", ScreenType.RawMaterialsBelowMinimumStockQuantities, Spinning.ID),
                new Screen("تقرير اجمالي الانتاج", "frm_TotalManufactoringItemsReport", ScreenType.TotalManufactoringItemsReport, Spinning.ID),
                new Screen("تقرير اجمالي انتاج الالواط", "frm_TotalManufactoringLotsReport", ScreenType.TotalManufactoringLotsReport, Spinning.ID),
                new Screen("فاتورة تسوية هالك", "frm_PershiedSettlementInvoice", ScreenType.PershiedSettlementInvoice, Spinning.ID, "PershiedSettlementInvoice"),
                new Screen("هوالك الالواط", "frm_LotsPershied", ScreenType.LotsPershied, Spinning.ID),
                new Screen("توزيع المواد الخام على الالواط", "frm_AllocationRawItemsToLots", ScreenType.AllocationRawItemsToLots, Spinning.ID),
                new Screen("تقرير اللوط التفصيلي", "frm_LotDetailsReport", ScreenType.LotDetailsReport, Spinning.ID),
                new Screen("تغيير اسم المستخدم", "frm_ChangeUserName", ScreenType.ChangeUserName, Users.ID, "User"),
                new Screen("تقرير المبيعات", "frm_SalesReport", ScreenType.SalesReport, Spinning.ID),
                new Screen("تقرر العملاء الاكثر استجرار", "frm_ReportMostFrequentCustomers", ScreenType.MostFrequentCustomers, Spinning.ID),
                new Screen("جرد المواد خلال فترة", "frm_ItemStockDuringPeriod", ScreenType.ItemStock_DuringPeriod, Spinning.ID),
                new Screen("جرد المنتج التام والهالك", "frm_ReadyMaterialAndPershied_Stock", ScreenType.FinishedProductAndScrapInventory, Spinning.ID),
                new Screen("سند يومية", "frm_DailyJournal", ScreenType.DailyJournal, Accounting.ID),
                new Screen("سند قيد", "frm_JournalVoucher", ScreenType.JournalVoucher, Accounting.ID),
                new Screen("سند قيد افتتاحي", "frm_OpeningEntry", ScreenType.OpeningEntry, Accounting.ID),
                new Screen("شجرة الحسابات", "frm_AccountTree", ScreenType.AccountTree, Accounting.ID),
                new Screen("إدارة الشيكات", "frm_CheckManagement", ScreenType.CheckManagement, Accounting.ID),
                new Screen("مطابقة الحسابات", "frm_AccountReconciliation", ScreenType.AccountReconciliation, Accounting.ID),
                new Screen("إعادة تقييم العملة", "frm_CurrencyRevaluation", ScreenType.CurrencyRevaluation, Accounting.ID),
                new Screen("ميزان المراجعة", "frm_TrialBalance", ScreenType.TrialBalance, Accounting.ID),
                new Screen("كشف حساب", "frm_AccountStatement", ScreenType.AccountStatement, Accounting.ID),
                new Screen("قائمة الدخل", "frm_IncomeStatement", ScreenType.IncomeStatement, Accounting.ID),
                new Screen("الميزانية العمومية", "frm_BalanceSheet", ScreenType.BalanceSheet, Accounting.ID),
                new Screen("التدفق النقدي", "frm_CashFlowStatement", ScreenType.CashFlowStatement, Accounting.ID)
            };
            try
            {
                // إضافة الشاشات الناقصة
                var OldScreens = await db.Screens.ToListAsync();
                // New screens are chosen by Type only. A Type that is already stored skips every
                // list entry with that Type. Two list entries sharing a Type that is not yet
                // stored, such as AccountTree or ItemStatment, are both inserted. On a fresh
                // database, OldScreens is empty and the whole list is inserted.
                var NewScreens = screens.Where(x => !OldScreens.Any(y => y.Type == x.Type)).ToList();
                await db.Screens.AddRangeAsync(NewScreens);
                // Saved before the permissions are built, so each new screen.ID holds its database
                // key when the permissions reference it.
                await db.SaveChangesAsync();

                // تحديث صلاحيات جميع المستخدمين للشاشات الجديدة
                var Permissions = new List<UserPermission>();
                foreach (var screen in NewScreens)
                {
                    // The user list is queried again for each new screen; every query returns the
                    // same users.
                    var allUsers = await db.User.ToListAsync();
                    foreach (var u in allUsers)
                    {  
                        // Each user gets every right on each newly inserted screen, whatever
                        // rights that user holds on other screens.
                        Permissions.Add(new UserPermission
                        { 
                            UserID = u.ID,
                            ScreenID = screen.ID,
                            Show = true,
                            Add = true,
                            Update = true,
                            Delete = true,
                            Print = true
                        });
                    }
                }
                // The permissions are only staged here; they are committed by the save after the
                // back-fill. If that save fails, the screens from the earlier save stay without
                // permissions, and later runs do not treat them as new.
                await db.UserPermissions.AddRangeAsync(Permissions);
                // تحديث الشاشات القديمة التي لها جدول فارغ وتتبع نفس اسم الفورم والنوع ليتم لها نفس البيانات
                if (OldScreens.Count > 0)
                {
                    // The back-fill runs only when at least one stored screen has an empty
                    // TableName and a zero TypeEnumNumber. When it runs, every stored screen whose
                    // FrmName and ArabicName exactly match a catalog entry is overwritten,
                    // including screens that already had values.
                    if (OldScreens.Any(x => x.TableName == "" && x.TypeEnumNumber == 0))
                    {
                        foreach (var screen in OldScreens)
                        {
                            var s = screens.FirstOrDefault(x => x.FrmName == screen.FrmName && x.ArabicName == screen.ArabicName);
                            if (s != null)
                            {
                                screen.TableName = s.TableName;
                                screen.TypeEnumNumber = s.TypeEnumNumber;
                                db.Screens.Update(screen);
                            }
                        }
                    }
                }
                await db.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so InitializeDatabase goes on to the remaining steps.
                logger.LogError(ex, "Error in SeedUScreen process");
            }
        }
         /// <summary>
         /// Repairs entry notes whose Type is outside the four known values; notes of a known type
         /// are left alone.
         /// </summary>
         public static async Task UpdateEntryNoteType(AppDbContext db)
        {
            // The query is deferred and runs when the foreach starts enumerating. The entities are
            // tracked, so the assignments below are picked up by the single save at the end.
            var EntryNoteTypeNull = db.EntryNotes.Where(x => x.Type != EntryNoteType.WithoutPO && x.Type != EntryNoteType.ByVendor && x.Type != EntryNoteType.WithPO && x.Type != EntryNoteType.PurchaseReturn);

            // Each such note gets its type from whether a vendor is set. Notes without a vendor
            // become WithoutPO, and notes with one become ByVendor.
            foreach (var i in EntryNoteTypeNull)
            {
                if (!i.VendorID.HasValue)
                {
                    i.Type = EntryNoteType.WithoutPO;
                }
                else if (i.VendorID.HasValue)
                {
                    i.Type = EntryNoteType.ByVendor;
                }
            }
            await db.SaveChangesAsync();
        }
         /// <summary>
         /// Repairs sections whose AppType is outside Default and SpareParts. Each such section
         /// is set to Default; sections of a known type are left alone.
         /// </summary>
         public static async Task UpdateSection(AppDbContext db)
        {
            // The filtered query is enumerated once; changes to the tracked sections are committed
            // by the save that follows.
            foreach (var i in db.Sections.Where(x => x.AppType != AppType.Default && x.AppType != AppType.SpareParts))
            {
                i.AppType = AppType.Default; 
            }
            await db.SaveChangesAsync();
        }
        
        /// <summary>
        /// Startup entry point. Migrations run first so that the tables later steps query already
        /// exist; if MigrateAsync throws, the outer catch logs a critical error and no seeding step
        /// runs. Each later step except SeedUScreen has its own try, so its failure is logged and
        /// the next step still runs.
        /// </summary>
        public static async Task InitializeDatabase(AppDbContext db, ILogger logger)
        {
            try
            {
                await db.Database.MigrateAsync();
                      try
                      {
                        // A version update failure is logged and does not stop the seeding that
                        // follows.
                        await UpdateAppVersion(db);
                      }
                      catch (Exception ex)
                      {
                        logger.LogError(ex, "Failed to update API Version in Database");
                      }          try
                {
                    await SeedUSerSetting(db);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Error in SeedUSerSetting");
                }
                // Not wrapped here: an exception from the screen-group step inside SeedUScreen
                // reaches the outer catch and skips SeedSystemSettingsAsync, UpdateEntryNoteType
                // and UpdateSection.
                await SeedUScreen(db, logger);
                
                try
                {
                    // Runs after SeedUScreen and only writes data once, guarded by the
                    // IsDataSeeded flag on the Setting row.
                    await SeedSystemSettingsAsync(db);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Error in SeedSystemSettingsAsync");
                }
                
                try
                {
                    await UpdateEntryNoteType(db);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Error in UpdateEntryNoteType");
                }
                try
                {
                    await UpdateSection(db);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Error in UpdateSection");
                }
            }
            catch (Exception ex)
            {
               logger.LogCritical(ex, "Critical Error during Database Initialization Migration");
            }
        }
        /// <summary>
        /// Keeps the Version table at one row that matches VersionNo. An empty table gets a new
        /// row. Otherwise the first row is rewritten, but only when its VersionNo differs, so a
        /// matching version causes no write.
        /// </summary>
        public static async Task UpdateAppVersion(AppDbContext db) {
              // التأكد من وجود سجل الفيرجن وتحديثه عند الحاجة
              if (!await db.Version.AnyAsync()) {
                  db.Version.Add(new Version { VersionNo = VersionNo });
                  await db.SaveChangesAsync();
              } else {
                  var currentVersion = await db.Version.FirstOrDefaultAsync();
                  if (currentVersion != null && currentVersion.VersionNo != VersionNo) {
                      currentVersion.VersionNo = VersionNo;
                      db.Version.Update(currentVersion);
                      await db.SaveChangesAsync();
                  }
              }
        }
    }
}
