using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Infrastructure.Utilities;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250501000000_Initialize")]
    public partial class Initialize : Migration
    {
        // The base schema: the tables of the Update_UserPermession model that no later migration
        // creates, in the shape they had before the later migrations changed them.
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(name: "AspNetRoles", columns: table => new
            {
                Id = table.Column<string>(type: "nvarchar(450)"), ConcurrencyStamp = table.Column<string>(nullable: true), Name = table.Column<string>(maxLength: 256, nullable: true),
                NormalizedName = table.Column<string>(maxLength: 256, nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_AspNetRoles", x => x.Id);
            });
            migrationBuilder.CreateTable(name: "AspNetUsers", columns: table => new
            {
                Id = table.Column<string>(type: "nvarchar(450)"), AccessFailedCount = table.Column<int>(), ConcurrencyStamp = table.Column<string>(nullable: true),
                Email = table.Column<string>(maxLength: 256, nullable: true), EmailConfirmed = table.Column<bool>(), LockoutEnabled = table.Column<bool>(),
                LockoutEnd = table.Column<DateTimeOffset>(nullable: true), NormalizedEmail = table.Column<string>(maxLength: 256, nullable: true),
                NormalizedUserName = table.Column<string>(maxLength: 256, nullable: true), PasswordHash = table.Column<string>(nullable: true),
                PhoneNumber = table.Column<string>(nullable: true), PhoneNumberConfirmed = table.Column<bool>(), SecurityStamp = table.Column<string>(nullable: true),
                TwoFactorEnabled = table.Column<bool>(), UserName = table.Column<string>(maxLength: 256, nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_AspNetUsers", x => x.Id);
            });
            migrationBuilder.CreateTable(name: "Currency", columns: table => new
            {
                ID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(),
                Name = table.Column<string>(maxLength: 50)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Currency", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "ItemCategory", columns: table => new
            {
                ID = table.Column<Guid>(), ParentID = table.Column<Guid>(nullable: true), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>(), Level = table.Column<int>(), Name = table.Column<string>(maxLength: 100), No = table.Column<long>(), Type = table.Column<int>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_ItemCategory", x => x.ID); table.ForeignKey("FK_ItemCategory_ItemCategory_ParentID", x => x.ParentID, "ItemCategory", "ID");
            });
            migrationBuilder.CreateTable(name: "PurchaseOrder", columns: table => new
            {
                ID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true), Date = table.Column<DateTime>(), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>(), No = table.Column<long>(), Notes = table.Column<string>(nullable: true), Time = table.Column<TimeSpan>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_PurchaseOrder", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "ScreenGroup", columns: table => new
            {
                ID = table.Column<Guid>(), ArabicName = table.Column<string>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_ScreenGroup", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "Sections", columns: table => new
            {
                ID = table.Column<Guid>(), AppType = table.Column<int>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>(), Name = table.Column<string>(maxLength: 50)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Sections", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "Shift", columns: table => new
            {
                ID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(),
                NO = table.Column<long>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Shift", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "SparePartCategory", columns: table => new
            {
                ID = table.Column<Guid>(), ParentID = table.Column<Guid>(nullable: true), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>(), Level = table.Column<int>(), Name = table.Column<string>(maxLength: 100), No = table.Column<long>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_SparePartCategory", x => x.ID); table.ForeignKey("FK_SparePartCategory_SparePartCategory_ParentID", x => x.ParentID, "SparePartCategory", "ID");
            });
            migrationBuilder.CreateTable(name: "Technicians", columns: table => new
            {
                ID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), FingerPrintID = table.Column<int>(),
                IsDeleted = table.Column<bool>(), Name = table.Column<string>(maxLength: 50)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Technicians", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "User", columns: table => new
            {
                ID = table.Column<Guid>(), AspUserID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                Email = table.Column<string>(nullable: true), IsDeleted = table.Column<bool>(), Name = table.Column<string>(nullable: true), Role = table.Column<string>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_User", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "UserTransactions", columns: table => new
            {
                ID = table.Column<Guid>(), Action = table.Column<string>(nullable: true), CreatedAt = table.Column<DateTime>(nullable: true),
                Date = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), DocID = table.Column<Guid>(nullable: true),
                EntityName = table.Column<int>(nullable: true), IsDeleted = table.Column<bool>(), NoOrName = table.Column<string>(nullable: true),
                Time = table.Column<TimeSpan>(nullable: true), UserId = table.Column<string>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_UserTransactions", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "Warehouse", columns: table => new
            {
                ID = table.Column<Guid>(), AppType = table.Column<int>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>(), Name = table.Column<string>(maxLength: 50)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Warehouse", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "AspNetRoleClaims", columns: table => new
            {
                Id = table.Column<int>().Annotation("SqlServer:Identity", "1, 1"), ClaimType = table.Column<string>(nullable: true), ClaimValue = table.Column<string>(nullable: true),
                RoleId = table.Column<string>(type: "nvarchar(450)")
            }, constraints: table =>
            {
                table.PrimaryKey("PK_AspNetRoleClaims", x => x.Id);
                table.ForeignKey("FK_AspNetRoleClaims_AspNetRoles_RoleId", x => x.RoleId, "AspNetRoles", "Id", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "AspNetUserClaims", columns: table => new
            {
                Id = table.Column<int>().Annotation("SqlServer:Identity", "1, 1"), ClaimType = table.Column<string>(nullable: true), ClaimValue = table.Column<string>(nullable: true),
                UserId = table.Column<string>(type: "nvarchar(450)")
            }, constraints: table =>
            {
                table.PrimaryKey("PK_AspNetUserClaims", x => x.Id);
                table.ForeignKey("FK_AspNetUserClaims_AspNetUsers_UserId", x => x.UserId, "AspNetUsers", "Id", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "AspNetUserLogins", columns: table => new
            {
                LoginProvider = table.Column<string>(type: "nvarchar(450)"), ProviderKey = table.Column<string>(type: "nvarchar(450)"),
                ProviderDisplayName = table.Column<string>(nullable: true), UserId = table.Column<string>(type: "nvarchar(450)")
            }, constraints: table =>
            {
                table.PrimaryKey("PK_AspNetUserLogins", x => new { x.LoginProvider, x.ProviderKey });
                table.ForeignKey("FK_AspNetUserLogins_AspNetUsers_UserId", x => x.UserId, "AspNetUsers", "Id", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "AspNetUserRoles", columns: table => new
            {
                UserId = table.Column<string>(type: "nvarchar(450)"), RoleId = table.Column<string>(type: "nvarchar(450)")
            }, constraints: table =>
            {
                table.PrimaryKey("PK_AspNetUserRoles", x => new { x.UserId, x.RoleId });
                table.ForeignKey("FK_AspNetUserRoles_AspNetRoles_RoleId", x => x.RoleId, "AspNetRoles", "Id", onDelete: ReferentialAction.Cascade);
                table.ForeignKey("FK_AspNetUserRoles_AspNetUsers_UserId", x => x.UserId, "AspNetUsers", "Id", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "AspNetUserTokens", columns: table => new
            {
                UserId = table.Column<string>(type: "nvarchar(450)"), LoginProvider = table.Column<string>(type: "nvarchar(450)"), Name = table.Column<string>(type: "nvarchar(450)"),
                Value = table.Column<string>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_AspNetUserTokens", x => new { x.UserId, x.LoginProvider, x.Name });
                table.ForeignKey("FK_AspNetUserTokens_AspNetUsers_UserId", x => x.UserId, "AspNetUsers", "Id", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "Vendor", columns: table => new
            {
                ID = table.Column<Guid>(), CurrencyID = table.Column<Guid>(nullable: true), AppType = table.Column<int>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), IsVendor = table.Column<bool>(), Name = table.Column<string>(maxLength: 100),
                VendorType = table.Column<int>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Vendor", x => x.ID); table.ForeignKey("FK_Vendor_Currency_CurrencyID", x => x.CurrencyID, "Currency", "ID");
            });
            migrationBuilder.CreateTable(name: "Item", columns: table => new
            {
                ID = table.Column<Guid>(), CategoryID = table.Column<Guid>(), Code = table.Column<string>(maxLength: 50, nullable: true),
                Color = table.Column<string>(maxLength: 100, nullable: true), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                ImageURL = table.Column<string>(nullable: true), IsDeleted = table.Column<bool>(), LotNo = table.Column<string>(maxLength: 50, nullable: true),
                ManufacturingCompany = table.Column<string>(maxLength: 100, nullable: true), MaxingRatio = table.Column<string>(nullable: true), MinimumOrder = table.Column<int>(),
                Name = table.Column<string>(maxLength: 100), No = table.Column<long>(maxLength: 50), PdfFileURL = table.Column<string>(nullable: true),
                TechnicalSpecifications = table.Column<string>(maxLength: 200, nullable: true), ThreadNumber = table.Column<string>(maxLength: 100, nullable: true),
                Type = table.Column<int>(), Unit = table.Column<string>(maxLength: 50), VendorLotNo = table.Column<string>(maxLength: 50, nullable: true),
                Weight = table.Column<decimal>(precision: 18, scale: 5), countryOfOrigin = table.Column<string>(maxLength: 100, nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Item", x => x.ID); table.ForeignKey("FK_Item_ItemCategory_CategoryID", x => x.CategoryID, "ItemCategory", "ID");
            });
            migrationBuilder.CreateTable(name: "Screens", columns: table => new
            {
                ID = table.Column<Guid>(), ScreenGroupID = table.Column<Guid>(), ArabicName = table.Column<string>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), FrmName = table.Column<string>(), IsDeleted = table.Column<bool>(), Type = table.Column<string>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Screens", x => x.ID);
                table.ForeignKey("FK_Screens_ScreenGroup_ScreenGroupID", x => x.ScreenGroupID, "ScreenGroup", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "Machine", columns: table => new
            {
                ID = table.Column<Guid>(), SectionID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>(), Name = table.Column<string>(maxLength: 100)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Machine", x => x.ID); table.ForeignKey("FK_Machine_Sections_SectionID", x => x.SectionID, "Sections", "ID");
            });
            migrationBuilder.CreateTable(name: "SpareParts", columns: table => new
            {
                ID = table.Column<Guid>(), CategoryID = table.Column<Guid>(), Barcode = table.Column<string>(maxLength: 50, nullable: true),
                CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), Height = table.Column<decimal>(),
                ImageURL = table.Column<string>(nullable: true), IsDeleted = table.Column<bool>(), Length = table.Column<decimal>(), MinimumOrder = table.Column<int>(),
                Name = table.Column<string>(maxLength: 100), No = table.Column<long>(), OriginalName = table.Column<string>(maxLength: 100, nullable: true),
                PartNumber = table.Column<string>(nullable: true), SerialNumber = table.Column<string>(maxLength: 100), ShelfLifeMonths = table.Column<int>(),
                Specifications = table.Column<string>(maxLength: 200, nullable: true), Unit = table.Column<string>(maxLength: 50, nullable: true), Width = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_SpareParts", x => x.ID); table.ForeignKey("FK_SpareParts_SparePartCategory_CategoryID", x => x.CategoryID, "SparePartCategory", "ID");
            });
            migrationBuilder.CreateTable(name: "UserSetting", columns: table => new
            {
                ID = table.Column<Guid>(), UserID = table.Column<Guid>(), AllowCloseLot = table.Column<bool>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), ShowCtegroyNameInSpinigInvoice = table.Column<bool>(defaultValue: true),
                ShowCurrencyEqual = table.Column<bool>(), ShowExchangeRate = table.Column<bool>(), ShowPriceInSpining = table.Column<bool>(),
                ShowPriceInStockReport = table.Column<bool>(), ShowVendorNameInSpining = table.Column<bool>(), UserType = table.Column<int>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_UserSetting", x => x.ID); table.ForeignKey("FK_UserSetting_User_UserID", x => x.UserID, "User", "ID");
            });
            migrationBuilder.CreateTable(name: "ExitNotes", columns: table => new
            {
                ID = table.Column<Guid>(), WarehouseID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true), Date = table.Column<DateTime>(type: "Date"),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), No = table.Column<long>(), Notes = table.Column<string>(nullable: true),
                Time = table.Column<TimeSpan>(), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_ExitNotes", x => x.ID); table.ForeignKey("FK_ExitNotes_Warehouse_WarehouseID", x => x.WarehouseID, "Warehouse", "ID");
            });
            migrationBuilder.CreateTable(name: "Lot", columns: table => new
            {
                ID = table.Column<Guid>(), WarehouseID_Input = table.Column<Guid>(), WarehouseID_Output = table.Column<Guid>(), WarehouseID_PackingMaterials = table.Column<Guid>(),
                CreatedAt = table.Column<DateTime>(nullable: true), DelcareType = table.Column<int>(), DeleteTime = table.Column<DateTime>(),
                EstimatedTimeToProduceLot_Day = table.Column<decimal>(), EstimatedTimeToProduceLot_Shift = table.Column<decimal>(), ExpectedPerishedPercent = table.Column<decimal>(),
                ExpectedPerishedweight = table.Column<decimal>(precision: 18, scale: 5), IsClosed = table.Column<bool>(), IsDeleted = table.Column<bool>(), No = table.Column<long>(),
                ProduceEndDate = table.Column<DateTime>(type: "Date"), ProduceStartDate = table.Column<DateTime>(type: "Date"), Quantity = table.Column<decimal>(precision: 18, scale: 5)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Lot", x => x.ID); table.ForeignKey("FK_Lot_Warehouse_WarehouseID_Input", x => x.WarehouseID_Input, "Warehouse", "ID");
                table.ForeignKey("FK_Lot_Warehouse_WarehouseID_Output", x => x.WarehouseID_Output, "Warehouse", "ID");
                table.ForeignKey("FK_Lot_Warehouse_WarehouseID_PackingMaterials", x => x.WarehouseID_PackingMaterials, "Warehouse", "ID");
            });
            migrationBuilder.CreateTable(name: "Setting", columns: table => new
            {
                ID = table.Column<Guid>(), DefaultCurrencyID = table.Column<Guid>(), PackingWarehouseID = table.Column<Guid>(nullable: true),
                PerishedWarehouseID = table.Column<Guid>(nullable: true), ProductionLineWarehouseID = table.Column<Guid>(nullable: true),
                RawMaterialsWarehouseID = table.Column<Guid>(nullable: true), ReadyProductWarehouseID = table.Column<Guid>(nullable: true),
                CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), EndDate = table.Column<DateTime>(type: "Date"),
                HoursPerShift = table.Column<decimal>(), IsDeleted = table.Column<bool>(), ProductionQuantityPerDay = table.Column<decimal>(),
                ProductionQuantityPerShift = table.Column<decimal>(), ShiftsPerDay = table.Column<decimal>(), StartDate = table.Column<DateTime>(type: "Date"),
                UnitsMeasurement = table.Column<string>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Setting", x => x.ID); table.ForeignKey("FK_Setting_Currency_DefaultCurrencyID", x => x.DefaultCurrencyID, "Currency", "ID");
                table.ForeignKey("FK_Setting_Warehouse_PackingWarehouseID", x => x.PackingWarehouseID, "Warehouse", "ID");
                table.ForeignKey("FK_Setting_Warehouse_PerishedWarehouseID", x => x.PerishedWarehouseID, "Warehouse", "ID");
                table.ForeignKey("FK_Setting_Warehouse_ProductionLineWarehouseID", x => x.ProductionLineWarehouseID, "Warehouse", "ID");
                table.ForeignKey("FK_Setting_Warehouse_RawMaterialsWarehouseID", x => x.RawMaterialsWarehouseID, "Warehouse", "ID");
                table.ForeignKey("FK_Setting_Warehouse_ReadyProductWarehouseID", x => x.ReadyProductWarehouseID, "Warehouse", "ID");
            });
            migrationBuilder.CreateTable(name: "Transparent_Invoice", columns: table => new
            {
                ID = table.Column<Guid>(), CurrencyID = table.Column<Guid>(), WarehouseFromID = table.Column<Guid>(), WarehouseToID = table.Column<Guid>(),
                CreatedAt = table.Column<DateTime>(nullable: true), CurrencyEqual = table.Column<decimal>(), Date = table.Column<DateTime>(type: "Date"),
                DeleteTime = table.Column<DateTime>(), ExchangeRate = table.Column<decimal>(), IsDeleted = table.Column<bool>(), No = table.Column<long>(),
                Notes = table.Column<string>(maxLength: 200, nullable: true), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Transparent_Invoice", x => x.ID); table.ForeignKey("FK_Transparent_Invoice_Currency_CurrencyID", x => x.CurrencyID, "Currency", "ID");
                table.ForeignKey("FK_Transparent_Invoice_Warehouse_WarehouseFromID", x => x.WarehouseFromID, "Warehouse", "ID");
                table.ForeignKey("FK_Transparent_Invoice_Warehouse_WarehouseToID", x => x.WarehouseToID, "Warehouse", "ID");
            });
            migrationBuilder.CreateTable(name: "TransparentInvoiceSparePart", columns: table => new
            {
                ID = table.Column<Guid>(), CurrencyID = table.Column<Guid>(), WarehouseFromID = table.Column<Guid>(), WarehouseToID = table.Column<Guid>(),
                CreatedAt = table.Column<DateTime>(nullable: true), CurrencyEqual = table.Column<decimal>(), Date = table.Column<DateTime>(type: "Date"),
                DeleteTime = table.Column<DateTime>(), ExchangeRate = table.Column<decimal>(), IsDeleted = table.Column<bool>(), No = table.Column<long>(),
                Notes = table.Column<string>(maxLength: 200, nullable: true), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_TransparentInvoiceSparePart", x => x.ID); table.ForeignKey("FK_TransparentInvoiceSparePart_Currency_CurrencyID", x => x.CurrencyID, "Currency", "ID");
                table.ForeignKey("FK_TransparentInvoiceSparePart_Warehouse_WarehouseFromID", x => x.WarehouseFromID, "Warehouse", "ID");
                table.ForeignKey("FK_TransparentInvoiceSparePart_Warehouse_WarehouseToID", x => x.WarehouseToID, "Warehouse", "ID");
            });
            migrationBuilder.CreateTable(name: "EntryNotes", columns: table => new
            {
                ID = table.Column<Guid>(), CurrencyID = table.Column<Guid>(), VendorID = table.Column<Guid>(nullable: true), WarehouseID = table.Column<Guid>(),
                CreatedAt = table.Column<DateTime>(nullable: true), CurrencyEqual = table.Column<decimal>(), Date = table.Column<DateTime>(type: "Date"),
                DeleteTime = table.Column<DateTime>(), DiscountAmount = table.Column<decimal>(), DiscountPercent = table.Column<decimal>(), DiscountTotal = table.Column<decimal>(),
                ExchangeRate = table.Column<decimal>(), IsDeleted = table.Column<bool>(), NetAfterTax = table.Column<decimal>(), NetAmount = table.Column<decimal>(),
                No = table.Column<long>(), Notes = table.Column<string>(maxLength: 250, nullable: true), PurchaseOrderNO = table.Column<string>(nullable: true),
                TaxPercent = table.Column<decimal>(), Time = table.Column<TimeSpan>(), Total = table.Column<decimal>(), Type = table.Column<int>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_EntryNotes", x => x.ID); table.ForeignKey("FK_EntryNotes_Currency_CurrencyID", x => x.CurrencyID, "Currency", "ID");
                table.ForeignKey("FK_EntryNotes_Vendor_VendorID", x => x.VendorID, "Vendor", "ID");
                table.ForeignKey("FK_EntryNotes_Warehouse_WarehouseID", x => x.WarehouseID, "Warehouse", "ID");
            });
            migrationBuilder.CreateTable(name: "MainInvoice_InPuts", columns: table => new
            {
                ID = table.Column<Guid>(), CurrencyID = table.Column<Guid>(), VendorID = table.Column<Guid>(nullable: true), WarehouseID = table.Column<Guid>(),
                CreatedAt = table.Column<DateTime>(nullable: true), CurrencyEqual = table.Column<decimal>(), Date = table.Column<DateTime>(type: "Date"),
                DeleteTime = table.Column<DateTime>(), DiscountAmount = table.Column<decimal>(), DiscountPercent = table.Column<decimal>(), DiscountTotal = table.Column<decimal>(),
                DocNo = table.Column<long>(), ExchangeRate = table.Column<decimal>(), IsDeleted = table.Column<bool>(), NetAfterTax = table.Column<decimal>(),
                NetAmount = table.Column<decimal>(), No = table.Column<long>(), Notes = table.Column<string>(maxLength: 200, nullable: true), TaxPercent = table.Column<decimal>(),
                Total = table.Column<decimal>(), Type = table.Column<int>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_MainInvoice_InPuts", x => x.ID); table.ForeignKey("FK_MainInvoice_InPuts_Currency_CurrencyID", x => x.CurrencyID, "Currency", "ID");
                table.ForeignKey("FK_MainInvoice_InPuts_Vendor_VendorID", x => x.VendorID, "Vendor", "ID");
                table.ForeignKey("FK_MainInvoice_InPuts_Warehouse_WarehouseID", x => x.WarehouseID, "Warehouse", "ID");
            });
            migrationBuilder.CreateTable(name: "MainInvoice_OutPuts", columns: table => new
            {
                ID = table.Column<Guid>(), CurrencyID = table.Column<Guid>(), VendorID = table.Column<Guid>(nullable: true), WarehouseID = table.Column<Guid>(),
                CreatedAt = table.Column<DateTime>(nullable: true), CurrencyEqual = table.Column<decimal>(), Date = table.Column<DateTime>(type: "Date"),
                DeleteTime = table.Column<DateTime>(), DiscountAmount = table.Column<decimal>(), DiscountPercent = table.Column<decimal>(), DiscountTotal = table.Column<decimal>(),
                DocNo = table.Column<long>(), ExchangeRate = table.Column<decimal>(), IsDeleted = table.Column<bool>(), NetAfterTax = table.Column<decimal>(),
                NetAmount = table.Column<decimal>(), No = table.Column<long>(), Notes = table.Column<string>(maxLength: 200, nullable: true), TaxPercent = table.Column<decimal>(),
                Total = table.Column<decimal>(), Type = table.Column<int>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_MainInvoice_OutPuts", x => x.ID); table.ForeignKey("FK_MainInvoice_OutPuts_Currency_CurrencyID", x => x.CurrencyID, "Currency", "ID");
                table.ForeignKey("FK_MainInvoice_OutPuts_Vendor_VendorID", x => x.VendorID, "Vendor", "ID");
                table.ForeignKey("FK_MainInvoice_OutPuts_Warehouse_WarehouseID", x => x.WarehouseID, "Warehouse", "ID");
            });
            migrationBuilder.CreateTable(name: "SalesInvoiceSparePart", columns: table => new
            {
                ID = table.Column<Guid>(), CurrencyID = table.Column<Guid>(), VendorID = table.Column<Guid>(), WarehouseID = table.Column<Guid>(),
                CreatedAt = table.Column<DateTime>(nullable: true), CurrencyEqual = table.Column<decimal>(), Date = table.Column<DateTime>(type: "Date"),
                DeleteTime = table.Column<DateTime>(), ExchangeRate = table.Column<decimal>(), IsDeleted = table.Column<bool>(), No = table.Column<long>(),
                Notes = table.Column<string>(maxLength: 200, nullable: true), Total = table.Column<decimal>(), Type = table.Column<int>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_SalesInvoiceSparePart", x => x.ID); table.ForeignKey("FK_SalesInvoiceSparePart_Currency_CurrencyID", x => x.CurrencyID, "Currency", "ID");
                table.ForeignKey("FK_SalesInvoiceSparePart_Vendor_VendorID", x => x.VendorID, "Vendor", "ID");
                table.ForeignKey("FK_SalesInvoiceSparePart_Warehouse_WarehouseID", x => x.WarehouseID, "Warehouse", "ID");
            });
            migrationBuilder.CreateTable(name: "ItemManufacturingDetails", columns: table => new
            {
                ID = table.Column<Guid>(), ItemCategoryID = table.Column<Guid>(), ItemID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Percent = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_ItemManufacturingDetails", x => x.ID);
                table.ForeignKey("FK_ItemManufacturingDetails_ItemCategory_ItemCategoryID", x => x.ItemCategoryID, "ItemCategory", "ID");
                table.ForeignKey("FK_ItemManufacturingDetails_Item_ItemID", x => x.ItemID, "Item", "ID");
            });
            migrationBuilder.CreateTable(name: "ItemStock", columns: table => new
            {
                ID = table.Column<Guid>(), ItemID = table.Column<Guid>(), WarehouseID = table.Column<Guid>(), AVGCost = table.Column<decimal>(),
                Count = table.Column<decimal>(precision: 18, scale: 5), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>(), OperatingNO = table.Column<long>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_ItemStock", x => x.ID); table.ForeignKey("FK_ItemStock_Item_ItemID", x => x.ItemID, "Item", "ID", onDelete: ReferentialAction.Cascade);
                table.ForeignKey("FK_ItemStock_Warehouse_WarehouseID", x => x.WarehouseID, "Warehouse", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "UserPermissions", columns: table => new
            {
                ID = table.Column<Guid>(), ScreenID = table.Column<Guid>(), UserID = table.Column<Guid>(), Add = table.Column<bool>(), CreatedAt = table.Column<DateTime>(nullable: true),
                Delete = table.Column<bool>(), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Print = table.Column<bool>(), Show = table.Column<bool>(),
                Update = table.Column<bool>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_UserPermissions", x => x.ID);
                table.ForeignKey("FK_UserPermissions_Screens_ScreenID", x => x.ScreenID, "Screens", "ID", onDelete: ReferentialAction.Cascade);
                table.ForeignKey("FK_UserPermissions_User_UserID", x => x.UserID, "User", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "ExiteNoteByTechnician", columns: table => new
            {
                ID = table.Column<Guid>(), MachineID = table.Column<Guid>(), SectionID = table.Column<Guid>(), SparePartID = table.Column<Guid>(), TechnicianID = table.Column<Guid>(),
                Count = table.Column<decimal>(precision: 18, scale: 5), CreatedAt = table.Column<DateTime>(nullable: true), Date = table.Column<DateTime>(type: "Date"),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), No = table.Column<long>(), Status = table.Column<int>(),
                Time = table.Column<TimeSpan>(type: "Time(0)")
            }, constraints: table =>
            {
                table.PrimaryKey("PK_ExiteNoteByTechnician", x => x.ID); table.ForeignKey("FK_ExiteNoteByTechnician_Machine_MachineID", x => x.MachineID, "Machine", "ID");
                table.ForeignKey("FK_ExiteNoteByTechnician_Sections_SectionID", x => x.SectionID, "Sections", "ID");
                table.ForeignKey("FK_ExiteNoteByTechnician_SpareParts_SparePartID", x => x.SparePartID, "SpareParts", "ID");
                table.ForeignKey("FK_ExiteNoteByTechnician_Technicians_TechnicianID", x => x.TechnicianID, "Technicians", "ID");
            });
            migrationBuilder.CreateTable(name: "PurchaseOrderLines", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), SparePartID = table.Column<Guid>(), TechnicianID = table.Column<Guid>(nullable: true),
                UserID = table.Column<Guid>(nullable: true), VendorID = table.Column<Guid>(nullable: true), Count = table.Column<decimal>(precision: 18, scale: 5),
                CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(),
                LastPurchaseDate = table.Column<DateTime>(nullable: true), Notes = table.Column<string>(nullable: true), Price = table.Column<decimal>(precision: 18, scale: 5),
                Status = table.Column<int>(), TotalAmount = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_PurchaseOrderLines", x => x.ID);
                table.ForeignKey("FK_PurchaseOrderLines_PurchaseOrder_HeaderID", x => x.HeaderID, "PurchaseOrder", "ID", onDelete: ReferentialAction.Cascade);
                table.ForeignKey("FK_PurchaseOrderLines_SpareParts_SparePartID", x => x.SparePartID, "SpareParts", "ID");
                table.ForeignKey("FK_PurchaseOrderLines_Technicians_TechnicianID", x => x.TechnicianID, "Technicians", "ID");
                table.ForeignKey("FK_PurchaseOrderLines_User_UserID", x => x.UserID, "User", "ID");
                table.ForeignKey("FK_PurchaseOrderLines_Vendor_VendorID", x => x.VendorID, "Vendor", "ID");
            });
            migrationBuilder.CreateTable(name: "SparePartStock", columns: table => new
            {
                ID = table.Column<Guid>(), SparePartID = table.Column<Guid>(), WarehouseID = table.Column<Guid>(), AVGCost = table.Column<decimal>(),
                Count = table.Column<decimal>(precision: 18, scale: 5), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>(), ProductionDate = table.Column<DateTime>(type: "Date", nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_SparePartStock", x => x.ID);
                table.ForeignKey("FK_SparePartStock_SpareParts_SparePartID", x => x.SparePartID, "SpareParts", "ID", onDelete: ReferentialAction.Cascade);
                table.ForeignKey("FK_SparePartStock_Warehouse_WarehouseID", x => x.WarehouseID, "Warehouse", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "ExitNoteLines", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), MachineID = table.Column<Guid>(), SectionID = table.Column<Guid>(), SparePartID = table.Column<Guid>(),
                TechnicianID = table.Column<Guid>(), Count = table.Column<decimal>(precision: 18, scale: 5), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Notes = table.Column<string>(maxLength: 250, nullable: true),
                Price = table.Column<decimal>(precision: 18, scale: 5), ProductionDate = table.Column<DateTime>(type: "Date", nullable: true), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_ExitNoteLines", x => x.ID);
                table.ForeignKey("FK_ExitNoteLines_ExitNotes_HeaderID", x => x.HeaderID, "ExitNotes", "ID", onDelete: ReferentialAction.Cascade);
                table.ForeignKey("FK_ExitNoteLines_Machine_MachineID", x => x.MachineID, "Machine", "ID");
                table.ForeignKey("FK_ExitNoteLines_Sections_SectionID", x => x.SectionID, "Sections", "ID");
                table.ForeignKey("FK_ExitNoteLines_SpareParts_SparePartID", x => x.SparePartID, "SpareParts", "ID");
                table.ForeignKey("FK_ExitNoteLines_Technicians_TechnicianID", x => x.TechnicianID, "Technicians", "ID");
            });
            migrationBuilder.CreateTable(name: "lot_PackingMaterials", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), ItemID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Price = table.Column<decimal>(precision: 18, scale: 5),
                Quantity = table.Column<decimal>(precision: 18, scale: 5), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_lot_PackingMaterials", x => x.ID); table.ForeignKey("FK_lot_PackingMaterials_Item_ItemID", x => x.ItemID, "Item", "ID");
                table.ForeignKey("FK_lot_PackingMaterials_Lot_HeaderID", x => x.HeaderID, "Lot", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "LotItems", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), ItemID = table.Column<Guid>(), ActualQuantityOfItem = table.Column<decimal>(),
                CreatedAt = table.Column<DateTime>(nullable: true), CurrentQuantity = table.Column<decimal>(), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(),
                MixingRatio = table.Column<decimal>(), PershiedPercent = table.Column<decimal>(), PershiedQuantity = table.Column<decimal>(),
                Price = table.Column<decimal>(precision: 18, scale: 5), RequiredQuantity = table.Column<decimal>(precision: 18, scale: 5), TotalAmount = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_LotItems", x => x.ID); table.ForeignKey("FK_LotItems_Item_ItemID", x => x.ItemID, "Item", "ID");
                table.ForeignKey("FK_LotItems_Lot_HeaderID", x => x.HeaderID, "Lot", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "manufacturingInvoices", columns: table => new
            {
                ID = table.Column<Guid>(), LotID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true), Date = table.Column<DateTime>(type: "Date"),
                DeleteTime = table.Column<DateTime>(), IsClosed = table.Column<bool>(), IsDeleted = table.Column<bool>(), No = table.Column<long>(),
                Note = table.Column<string>(maxLength: 100, nullable: true), Time = table.Column<TimeSpan>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_manufacturingInvoices", x => x.ID); table.ForeignKey("FK_manufacturingInvoices_Lot_LotID", x => x.LotID, "Lot", "ID");
            });
            migrationBuilder.CreateTable(name: "ManufacturingItemResults", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), ItemID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Quantity = table.Column<decimal>(precision: 18, scale: 5)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_ManufacturingItemResults", x => x.ID); table.ForeignKey("FK_ManufacturingItemResults_Item_ItemID", x => x.ItemID, "Item", "ID");
                table.ForeignKey("FK_ManufacturingItemResults_Lot_HeaderID", x => x.HeaderID, "Lot", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "Transparent_InvoiceLines", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), ItemID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Note = table.Column<string>(maxLength: 200, nullable: true),
                OperatingNO = table.Column<long>(maxLength: 100, nullable: true), Price = table.Column<decimal>(precision: 18, scale: 5),
                PriceAfterDiscount = table.Column<decimal>(precision: 18, scale: 5), Quantity = table.Column<decimal>(precision: 18, scale: 5), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_Transparent_InvoiceLines", x => x.ID); table.ForeignKey("FK_Transparent_InvoiceLines_Item_ItemID", x => x.ItemID, "Item", "ID");
                table.ForeignKey("FK_Transparent_InvoiceLines_Transparent_Invoice_HeaderID", x => x.HeaderID, "Transparent_Invoice", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "TransparentInvoiceLinesSparePart", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), SparePartID = table.Column<Guid>(), Count = table.Column<decimal>(precision: 18, scale: 5),
                CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(),
                Notes = table.Column<string>(maxLength: 200, nullable: true), Price = table.Column<decimal>(precision: 18, scale: 5),
                PriceAfterDiscount = table.Column<decimal>(precision: 18, scale: 5), ProductionDate = table.Column<DateTime>(type: "Date", nullable: true), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_TransparentInvoiceLinesSparePart", x => x.ID);
                table.ForeignKey("FK_TransparentInvoiceLinesSparePart_SpareParts_SparePartID", x => x.SparePartID, "SpareParts", "ID");
                table.ForeignKey("FK_TransparentInvoiceLinesSparePart_TransparentInvoiceSparePart_HeaderID", x => x.HeaderID, "TransparentInvoiceSparePart", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "MainInvoiceLine_InPuts", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), ItemID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Note = table.Column<string>(maxLength: 200, nullable: true),
                OperatingNO = table.Column<long>(maxLength: 100, nullable: true), Price = table.Column<decimal>(precision: 18, scale: 5),
                PriceAfterDiscount = table.Column<decimal>(precision: 18, scale: 5), Quantity = table.Column<decimal>(precision: 18, scale: 5), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_MainInvoiceLine_InPuts", x => x.ID); table.ForeignKey("FK_MainInvoiceLine_InPuts_Item_ItemID", x => x.ItemID, "Item", "ID");
                table.ForeignKey("FK_MainInvoiceLine_InPuts_MainInvoice_InPuts_HeaderID", x => x.HeaderID, "MainInvoice_InPuts", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "MainInvoiceLine_OutPuts", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), ItemID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Note = table.Column<string>(maxLength: 200, nullable: true),
                OperatingNO = table.Column<long>(nullable: true), Price = table.Column<decimal>(precision: 18, scale: 5),
                PriceAfterDiscount = table.Column<decimal>(precision: 18, scale: 5), Quantity = table.Column<decimal>(precision: 18, scale: 5), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_MainInvoiceLine_OutPuts", x => x.ID); table.ForeignKey("FK_MainInvoiceLine_OutPuts_Item_ItemID", x => x.ItemID, "Item", "ID");
                table.ForeignKey("FK_MainInvoiceLine_OutPuts_MainInvoice_OutPuts_HeaderID", x => x.HeaderID, "MainInvoice_OutPuts", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.CreateTable(name: "salesInvoiceLineSparePart", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), SparePartID = table.Column<Guid>(), Count = table.Column<decimal>(precision: 18, scale: 5),
                CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(),
                Notes = table.Column<string>(maxLength: 200, nullable: true), Price = table.Column<decimal>(precision: 18, scale: 5),
                PriceAfterDiscount = table.Column<decimal>(precision: 18, scale: 5), ProductionDate = table.Column<DateTime>(type: "Date", nullable: true), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_salesInvoiceLineSparePart", x => x.ID);
                table.ForeignKey("FK_salesInvoiceLineSparePart_SalesInvoiceSparePart_HeaderID", x => x.HeaderID, "SalesInvoiceSparePart", "ID", onDelete: ReferentialAction.Cascade);
                table.ForeignKey("FK_salesInvoiceLineSparePart_SpareParts_SparePartID", x => x.SparePartID, "SpareParts", "ID");
            });
            migrationBuilder.CreateTable(name: "EntryNoteLines", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), PurchaseOrderLineID = table.Column<Guid>(nullable: true), SparePartID = table.Column<Guid>(),
                Count = table.Column<decimal>(precision: 18, scale: 5), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>(), Notes = table.Column<string>(maxLength: 250, nullable: true), Price = table.Column<decimal>(precision: 18, scale: 5),
                PriceAfterDiscount = table.Column<decimal>(precision: 18, scale: 5), ProductionDate = table.Column<DateTime>(type: "Date", nullable: true), Total = table.Column<decimal>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_EntryNoteLines", x => x.ID);
                table.ForeignKey("FK_EntryNoteLines_EntryNotes_HeaderID", x => x.HeaderID, "EntryNotes", "ID", onDelete: ReferentialAction.Cascade);
                table.ForeignKey("FK_EntryNoteLines_PurchaseOrderLines_PurchaseOrderLineID", x => x.PurchaseOrderLineID, "PurchaseOrderLines", "ID", onDelete: ReferentialAction.SetNull);
                table.ForeignKey("FK_EntryNoteLines_SpareParts_SparePartID", x => x.SparePartID, "SpareParts", "ID");
            });
            migrationBuilder.CreateTable(name: "manufacturingInvoiceLines", columns: table => new
            {
                ID = table.Column<Guid>(), HeaderID = table.Column<Guid>(), ItemID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true),
                DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(), Notes = table.Column<string>(maxLength: 100, nullable: true),
                Quantity = table.Column<decimal>(precision: 18, scale: 5)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_manufacturingInvoiceLines", x => x.ID); table.ForeignKey("FK_manufacturingInvoiceLines_Item_ItemID", x => x.ItemID, "Item", "ID");
                table.ForeignKey("FK_manufacturingInvoiceLines_manufacturingInvoices_HeaderID", x => x.HeaderID, "manufacturingInvoices", "ID", onDelete: ReferentialAction.Cascade);
            });
            migrationBuilder.InsertData(table: "AspNetRoles", columns: new[] { "Id", "ConcurrencyStamp", "Name", "NormalizedName" }, columnTypes: new[] { "nvarchar(450)", "nvarchar(max)", "nvarchar(256)", "nvarchar(256)" }, 
                values: new object[,] { { "138e57a2-32c2-442b-8ad7-18498b4a3590", null, "User", "User" }, { "7a22200d-18c2-4f5a-9281-cb792d1f0e71", null, "Admin", "Admin" } });
            migrationBuilder.InsertData(table: "AspNetUsers", columns: new[] { "Id", "AccessFailedCount", "ConcurrencyStamp", "EmailConfirmed", "LockoutEnabled", "NormalizedUserName", "PasswordHash", "PhoneNumberConfirmed", "SecurityStamp", "TwoFactorEnabled", "UserName" },
                columnTypes: new[] { "nvarchar(450)", "int", "nvarchar(max)", "bit", "bit", "nvarchar(256)", "nvarchar(max)", "bit", "nvarchar(max)", "bit", "nvarchar(256)" },
                values: new object[] { "4eb21c70-ac7b-499a-b1e8-83a428cd1560", 0, "8e8ee846-ce19-4bda-9270-a41e2f6618fb", false, false, "Admin", "PASSWORD_HASH_PLACEHOLDER", false, "251f060e-77ca-4868-8e65-5d2ade73aded", false, "Admin" });
            migrationBuilder.InsertData(table: "AspNetUserRoles", columns: new[] { "RoleId", "UserId" }, columnTypes: new[] { "nvarchar(450)", "nvarchar(450)" }, values: new object[] { "7a22200d-18c2-4f5a-9281-cb792d1f0e71", "4eb21c70-ac7b-499a-b1e8-83a428cd1560" });
            migrationBuilder.CreateIndex("IX_AspNetRoleClaims_RoleId", "AspNetRoleClaims", "RoleId");
            migrationBuilder.CreateIndex("RoleNameIndex", "AspNetRoles", "NormalizedName", unique: true, filter: "[NormalizedName] IS NOT NULL");
            migrationBuilder.CreateIndex("IX_AspNetUserClaims_UserId", "AspNetUserClaims", "UserId");
            migrationBuilder.CreateIndex("IX_AspNetUserLogins_UserId", "AspNetUserLogins", "UserId");
            migrationBuilder.CreateIndex("IX_AspNetUserRoles_RoleId", "AspNetUserRoles", "RoleId");
            migrationBuilder.CreateIndex("EmailIndex", "AspNetUsers", "NormalizedEmail");
            migrationBuilder.CreateIndex("UserNameIndex", "AspNetUsers", "NormalizedUserName", unique: true, filter: "[NormalizedUserName] IS NOT NULL");
            migrationBuilder.CreateIndex("IX_EntryNoteLines_HeaderID", "EntryNoteLines", "HeaderID");
            migrationBuilder.CreateIndex("IX_EntryNoteLines_PurchaseOrderLineID", "EntryNoteLines", "PurchaseOrderLineID");
            migrationBuilder.CreateIndex("IX_EntryNoteLines_SparePartID", "EntryNoteLines", "SparePartID");
            migrationBuilder.CreateIndex("IX_EntryNotes_CurrencyID", "EntryNotes", "CurrencyID");
            migrationBuilder.CreateIndex("IX_EntryNotes_VendorID", "EntryNotes", "VendorID");
            migrationBuilder.CreateIndex("IX_EntryNotes_WarehouseID", "EntryNotes", "WarehouseID");
            migrationBuilder.CreateIndex("IX_ExiteNoteByTechnician_MachineID", "ExiteNoteByTechnician", "MachineID");
            migrationBuilder.CreateIndex("IX_ExiteNoteByTechnician_SectionID", "ExiteNoteByTechnician", "SectionID");
            migrationBuilder.CreateIndex("IX_ExiteNoteByTechnician_SparePartID", "ExiteNoteByTechnician", "SparePartID");
            migrationBuilder.CreateIndex("IX_ExiteNoteByTechnician_TechnicianID", "ExiteNoteByTechnician", "TechnicianID");
            migrationBuilder.CreateIndex("IX_ExitNoteLines_HeaderID", "ExitNoteLines", "HeaderID");
            migrationBuilder.CreateIndex("IX_ExitNoteLines_MachineID", "ExitNoteLines", "MachineID");
            migrationBuilder.CreateIndex("IX_ExitNoteLines_SectionID", "ExitNoteLines", "SectionID");
            migrationBuilder.CreateIndex("IX_ExitNoteLines_SparePartID", "ExitNoteLines", "SparePartID");
            migrationBuilder.CreateIndex("IX_ExitNoteLines_TechnicianID", "ExitNoteLines", "TechnicianID");
            migrationBuilder.CreateIndex("IX_ExitNotes_WarehouseID", "ExitNotes", "WarehouseID");
            migrationBuilder.CreateIndex("IX_Item_CategoryID", "Item", "CategoryID");
            migrationBuilder.CreateIndex("IX_ItemCategory_ParentID", "ItemCategory", "ParentID");
            migrationBuilder.CreateIndex("IX_ItemManufacturingDetails_ItemCategoryID", "ItemManufacturingDetails", "ItemCategoryID");
            migrationBuilder.CreateIndex("IX_ItemManufacturingDetails_ItemID", "ItemManufacturingDetails", "ItemID");
            migrationBuilder.CreateIndex("IX_ItemStock_ItemID", "ItemStock", "ItemID");
            migrationBuilder.CreateIndex("IX_ItemStock_WarehouseID", "ItemStock", "WarehouseID");
            migrationBuilder.CreateIndex("IX_Lot_WarehouseID_Input", "Lot", "WarehouseID_Input");
            migrationBuilder.CreateIndex("IX_Lot_WarehouseID_Output", "Lot", "WarehouseID_Output");
            migrationBuilder.CreateIndex("IX_Lot_WarehouseID_PackingMaterials", "Lot", "WarehouseID_PackingMaterials");
            migrationBuilder.CreateIndex("IX_lot_PackingMaterials_HeaderID", "lot_PackingMaterials", "HeaderID");
            migrationBuilder.CreateIndex("IX_lot_PackingMaterials_ItemID", "lot_PackingMaterials", "ItemID");
            migrationBuilder.CreateIndex("IX_LotItems_HeaderID", "LotItems", "HeaderID");
            migrationBuilder.CreateIndex("IX_LotItems_ItemID", "LotItems", "ItemID");
            migrationBuilder.CreateIndex("IX_Machine_SectionID", "Machine", "SectionID");
            migrationBuilder.CreateIndex("IX_MainInvoice_InPuts_CurrencyID", "MainInvoice_InPuts", "CurrencyID");
            migrationBuilder.CreateIndex("IX_MainInvoice_InPuts_VendorID", "MainInvoice_InPuts", "VendorID");
            migrationBuilder.CreateIndex("IX_MainInvoice_InPuts_WarehouseID", "MainInvoice_InPuts", "WarehouseID");
            migrationBuilder.CreateIndex("IX_MainInvoice_OutPuts_CurrencyID", "MainInvoice_OutPuts", "CurrencyID");
            migrationBuilder.CreateIndex("IX_MainInvoice_OutPuts_VendorID", "MainInvoice_OutPuts", "VendorID");
            migrationBuilder.CreateIndex("IX_MainInvoice_OutPuts_WarehouseID", "MainInvoice_OutPuts", "WarehouseID");
            migrationBuilder.CreateIndex("IX_MainInvoiceLine_InPuts_HeaderID", "MainInvoiceLine_InPuts", "HeaderID");
            migrationBuilder.CreateIndex("IX_MainInvoiceLine_InPuts_ItemID", "MainInvoiceLine_InPuts", "ItemID");
            migrationBuilder.CreateIndex("IX_MainInvoiceLine_OutPuts_HeaderID", "MainInvoiceLine_OutPuts", "HeaderID");
            migrationBuilder.CreateIndex("IX_MainInvoiceLine_OutPuts_ItemID", "MainInvoiceLine_OutPuts", "ItemID");
            migrationBuilder.CreateIndex("IX_manufacturingInvoiceLines_HeaderID", "manufacturingInvoiceLines", "HeaderID");
            migrationBuilder.CreateIndex("IX_manufacturingInvoiceLines_ItemID", "manufacturingInvoiceLines", "ItemID");
            migrationBuilder.CreateIndex("IX_manufacturingInvoices_LotID", "manufacturingInvoices", "LotID");
            migrationBuilder.CreateIndex("IX_ManufacturingItemResults_HeaderID", "ManufacturingItemResults", "HeaderID");
            migrationBuilder.CreateIndex("IX_ManufacturingItemResults_ItemID", "ManufacturingItemResults", "ItemID");
            migrationBuilder.CreateIndex("IX_PurchaseOrderLines_HeaderID", "PurchaseOrderLines", "HeaderID");
            migrationBuilder.CreateIndex("IX_PurchaseOrderLines_SparePartID", "PurchaseOrderLines", "SparePartID");
            migrationBuilder.CreateIndex("IX_PurchaseOrderLines_TechnicianID", "PurchaseOrderLines", "TechnicianID");
            migrationBuilder.CreateIndex("IX_PurchaseOrderLines_UserID", "PurchaseOrderLines", "UserID");
            migrationBuilder.CreateIndex("IX_PurchaseOrderLines_VendorID", "PurchaseOrderLines", "VendorID");
            migrationBuilder.CreateIndex("IX_salesInvoiceLineSparePart_HeaderID", "salesInvoiceLineSparePart", "HeaderID");
            migrationBuilder.CreateIndex("IX_salesInvoiceLineSparePart_SparePartID", "salesInvoiceLineSparePart", "SparePartID");
            migrationBuilder.CreateIndex("IX_SalesInvoiceSparePart_CurrencyID", "SalesInvoiceSparePart", "CurrencyID");
            migrationBuilder.CreateIndex("IX_SalesInvoiceSparePart_VendorID", "SalesInvoiceSparePart", "VendorID");
            migrationBuilder.CreateIndex("IX_SalesInvoiceSparePart_WarehouseID", "SalesInvoiceSparePart", "WarehouseID");
            migrationBuilder.CreateIndex("IX_Screens_ScreenGroupID", "Screens", "ScreenGroupID");
            migrationBuilder.CreateIndex("IX_Setting_DefaultCurrencyID", "Setting", "DefaultCurrencyID");
            migrationBuilder.CreateIndex("IX_Setting_PackingWarehouseID", "Setting", "PackingWarehouseID");
            migrationBuilder.CreateIndex("IX_Setting_PerishedWarehouseID", "Setting", "PerishedWarehouseID");
            migrationBuilder.CreateIndex("IX_Setting_ProductionLineWarehouseID", "Setting", "ProductionLineWarehouseID");
            migrationBuilder.CreateIndex("IX_Setting_RawMaterialsWarehouseID", "Setting", "RawMaterialsWarehouseID");
            migrationBuilder.CreateIndex("IX_Setting_ReadyProductWarehouseID", "Setting", "ReadyProductWarehouseID");
            migrationBuilder.CreateIndex("IX_SparePartCategory_ParentID", "SparePartCategory", "ParentID");
            migrationBuilder.CreateIndex("IX_SpareParts_CategoryID", "SpareParts", "CategoryID");
            migrationBuilder.CreateIndex("IX_SparePartStock_SparePartID", "SparePartStock", "SparePartID");
            migrationBuilder.CreateIndex("IX_SparePartStock_WarehouseID", "SparePartStock", "WarehouseID");
            migrationBuilder.CreateIndex("IX_Transparent_Invoice_CurrencyID", "Transparent_Invoice", "CurrencyID");
            migrationBuilder.CreateIndex("IX_Transparent_Invoice_WarehouseFromID", "Transparent_Invoice", "WarehouseFromID");
            migrationBuilder.CreateIndex("IX_Transparent_Invoice_WarehouseToID", "Transparent_Invoice", "WarehouseToID");
            migrationBuilder.CreateIndex("IX_Transparent_InvoiceLines_HeaderID", "Transparent_InvoiceLines", "HeaderID");
            migrationBuilder.CreateIndex("IX_Transparent_InvoiceLines_ItemID", "Transparent_InvoiceLines", "ItemID");
            migrationBuilder.CreateIndex("IX_TransparentInvoiceLinesSparePart_HeaderID", "TransparentInvoiceLinesSparePart", "HeaderID");
            migrationBuilder.CreateIndex("IX_TransparentInvoiceLinesSparePart_SparePartID", "TransparentInvoiceLinesSparePart", "SparePartID");
            migrationBuilder.CreateIndex("IX_TransparentInvoiceSparePart_CurrencyID", "TransparentInvoiceSparePart", "CurrencyID");
            migrationBuilder.CreateIndex("IX_TransparentInvoiceSparePart_WarehouseFromID", "TransparentInvoiceSparePart", "WarehouseFromID");
            migrationBuilder.CreateIndex("IX_TransparentInvoiceSparePart_WarehouseToID", "TransparentInvoiceSparePart", "WarehouseToID");
            migrationBuilder.CreateIndex("IX_UserPermissions_ScreenID", "UserPermissions", "ScreenID");
            migrationBuilder.CreateIndex("IX_UserPermissions_UserID", "UserPermissions", "UserID");
            migrationBuilder.CreateIndex("IX_UserSetting_UserID", "UserSetting", "UserID");
            migrationBuilder.CreateIndex("IX_Vendor_CurrencyID", "Vendor", "CurrencyID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("manufacturingInvoiceLines");
            migrationBuilder.DropTable("EntryNoteLines");
            migrationBuilder.DropTable("salesInvoiceLineSparePart");
            migrationBuilder.DropTable("MainInvoiceLine_OutPuts");
            migrationBuilder.DropTable("MainInvoiceLine_InPuts");
            migrationBuilder.DropTable("TransparentInvoiceLinesSparePart");
            migrationBuilder.DropTable("Transparent_InvoiceLines");
            migrationBuilder.DropTable("ManufacturingItemResults");
            migrationBuilder.DropTable("manufacturingInvoices");
            migrationBuilder.DropTable("LotItems");
            migrationBuilder.DropTable("lot_PackingMaterials");
            migrationBuilder.DropTable("ExitNoteLines");
            migrationBuilder.DropTable("SparePartStock");
            migrationBuilder.DropTable("PurchaseOrderLines");
            migrationBuilder.DropTable("ExiteNoteByTechnician");
            migrationBuilder.DropTable("UserPermissions");
            migrationBuilder.DropTable("ItemStock");
            migrationBuilder.DropTable("ItemManufacturingDetails");
            migrationBuilder.DropTable("SalesInvoiceSparePart");
            migrationBuilder.DropTable("MainInvoice_OutPuts");
            migrationBuilder.DropTable("MainInvoice_InPuts");
            migrationBuilder.DropTable("EntryNotes");
            migrationBuilder.DropTable("TransparentInvoiceSparePart");
            migrationBuilder.DropTable("Transparent_Invoice");
            migrationBuilder.DropTable("Setting");
            migrationBuilder.DropTable("Lot");
            migrationBuilder.DropTable("ExitNotes");
            migrationBuilder.DropTable("UserSetting");
            migrationBuilder.DropTable("SpareParts");
            migrationBuilder.DropTable("Machine");
            migrationBuilder.DropTable("Screens");
            migrationBuilder.DropTable("Item");
            migrationBuilder.DropTable("Vendor");
            migrationBuilder.DropTable("AspNetUserTokens");
            migrationBuilder.DropTable("AspNetUserRoles");
            migrationBuilder.DropTable("AspNetUserLogins");
            migrationBuilder.DropTable("AspNetUserClaims");
            migrationBuilder.DropTable("AspNetRoleClaims");
            migrationBuilder.DropTable("Warehouse");
            migrationBuilder.DropTable("UserTransactions");
            migrationBuilder.DropTable("User");
            migrationBuilder.DropTable("Technicians");
            migrationBuilder.DropTable("SparePartCategory");
            migrationBuilder.DropTable("Shift");
            migrationBuilder.DropTable("Sections");
            migrationBuilder.DropTable("ScreenGroup");
            migrationBuilder.DropTable("PurchaseOrder");
            migrationBuilder.DropTable("ItemCategory");
            migrationBuilder.DropTable("Currency");
            migrationBuilder.DropTable("AspNetUsers");
            migrationBuilder.DropTable("AspNetRoles");
        }
    }
}
