/*
 * Supplies one minimal model that several seeding migrations share. Each partial class at the
 * bottom overrides BuildTargetModel to call Build, so each of them hands EF the same two entities.
 * These are AspNetUsers, with Id and three string columns, and Accounts, with only ID.
 */
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <summary>
    /// Some migrations write seeded rows (the admin user's stamps, the added accounts) with
    /// Update/Insert/DeleteData but have no model of their own. SQL generation takes the column
    /// types of those rows from the target model of the migration (Up) or of the one before it
    /// (Down), so these migrations share this minimal model.
    /// </summary>
    internal static class SeededRowsModel
    {
        /// <summary>
        /// Entities are declared by name only, with no CLR class, so this model depends neither on
        /// the domain types nor on later changes to them.
        /// </summary>
        internal static void Build(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity("AspNetUsers", b =>
            {
                // nvarchar(450) keeps a string key within SQL Server's 900-byte index key limit,
                // at two bytes per character.
                b.Property<string>("Id").HasColumnType("nvarchar(450)");
                // The two stamp columns and the password hash all get nvarchar(max). To type
                // another seeded AspNetUsers column, add its name to this array.
                foreach (var column in new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" })
                    b.Property<string>(column).HasColumnType("nvarchar(max)");
                // This fixes the table name as AspNetUsers, whatever name conventions would derive
                // from the entity.
                b.ToTable("AspNetUsers");
            });
            // Accounts gets only ID, typed as uniqueidentifier, and its table name comes from the
            // entity name.
            modelBuilder.Entity("Accounts", b => b.Property<Guid>("ID").HasColumnType("uniqueidentifier"));
        }
    }

    public partial class Update_WA_Number { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Add_PershiedSettlementInvoice { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Update_WhatsAppNumber { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Update_ItemCategory { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Add_SparePartStockFifo { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Add_ShowCustomerFild_UserSetting { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Update_Setting_Add_LotSetting { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Update_ManufacturingItemResult { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Add_ManufacturingStockTransaction { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Update_UserSetting_ShowVendorFild { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Update_UserSetting_ShowJustItemsHaveBalance { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Remove_PrimaryKey_From_AuditLog { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Update_VendorNO { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Remove_AuditLogs { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Init_Accounting_Module { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
    public partial class Update_Setting_191 { protected override void BuildTargetModel(ModelBuilder modelBuilder) => SeededRowsModel.Build(modelBuilder); }
}
