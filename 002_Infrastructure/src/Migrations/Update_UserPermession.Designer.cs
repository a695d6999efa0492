using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Migrations
{
    public partial class Update_UserPermession: Migration
    {
        /// <inheritdoc />
        protected override void BuildTargetModel (Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            // This method records the full model as it stood after this migration. Entity
            // Framework diffs the next migration against it, so edits here that the entity classes
            // do not match will produce spurious or missing schema changes.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Identity columns with seed 1 and step 1 apply only to integer keys. Every domain
            // entity here uses a Guid key instead, so only the Identity claim tables pick this up.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder, 1L, 1);

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Currency", b =>
                {
                    // A Guid key marked ValueGeneratedOnAdd and not backed by a database default
                    // is filled in by Entity Framework before the INSERT. It is never produced by
                    // SQL Server.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    // DeleteTime is non-nullable, so rows that were never deleted still carry a
                    // value in this column. Only IsDeleted tells the two cases apart.
                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    // Name as a concurrency token adds the originally read Name to the UPDATE's
                    // WHERE clause. If another user renamed the row first, no row matches and the
                    // save throws DbUpdateConcurrencyException instead of overwriting.
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsConcurrencyToken().IsRequired().HasMaxLength(50), "nvarchar(50)");

                    b.HasKey("ID");

                    // A null schema puts the table in the connection's default schema.
                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Currency", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.EntryNote", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    // Money columns on headers keep two decimals. Line quantities and unit prices
                    // elsewhere keep five, so totals are rounded when stored.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("CurrencyEqual").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("CurrencyID"), "uniqueidentifier");

                    // The SQL "Date" type drops the time of day. The time is kept separately in
                    // Time, so a full timestamp has to be rebuilt from both columns.
                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DiscountAmount").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DiscountPercent").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DiscountTotal").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ExchangeRate").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("NetAfterTax").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("NetAmount").HasPrecision(18, 2), "decimal(18,2)");

                    // No carries no unique index in this model, so the database will accept
                    // duplicate numbers.
                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(250), "nvarchar(250)");

                    // This is a free-text reference, not a foreign key. Nothing ties it to a
                    // PurchaseOrder row.
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("PurchaseOrderNO"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("TaxPercent").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<TimeSpan>(b.Property<TimeSpan>("Time"), "time");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Type"), "int");

                    // VendorID is nullable, so an entry note can be saved without a vendor.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("VendorID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("CurrencyID");

                    b.HasIndex("VendorID");

                    b.HasIndex("WarehouseID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "EntryNotes");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.EntryNoteLines", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    // Count keeps five decimals so fractional units survive. For example, Count
                    // 3.33333 at Price 1.5 gives 4.999995, which becomes 5.00 once stored in the
                    // two-decimal Total.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Count").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(250), "nvarchar(250)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Price").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("PriceAfterDiscount").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("ProductionDate"), "Date");

                    // The nullable link to a purchase order line lets an entry note line exist
                    // without an order. It is also what lets SetNull clear the link when that
                    // order line is deleted.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("PurchaseOrderLineID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("SparePartID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("PurchaseOrderLineID");

                    b.HasIndex("SparePartID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "EntryNoteLines");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.ExitNote", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    // Unlike the line tables, Notes here has no length limit.
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<TimeSpan>(b.Property<TimeSpan>("Time"), "time");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("WarehouseID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "ExitNotes");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.ExitNoteLines", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Count").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("MachineID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(250), "nvarchar(250)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Price").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("ProductionDate"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("SectionID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("SparePartID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("TechnicianID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("MachineID");

                    b.HasIndex("SectionID");

                    b.HasIndex("SparePartID");

                    b.HasIndex("TechnicianID");

                    // A null schema puts the table in the default schema.
                    RelationalEntityTypeBuilderExtensions.ToTable(b, "ExitNoteLines", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.ExiteNoteByTechnician", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Count").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("MachineID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("SectionID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("SparePartID"), "uniqueidentifier");

                    // Status is stored as a plain int, so the database cannot check which values
                    // are valid.
                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Status"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("TechnicianID"), "uniqueidentifier");

                    // Time(0) stores whole seconds only. Any fractional seconds on the TimeSpan
                    // are lost on save.
                    RelationalPropertyBuilderExtensions.HasColumnType<TimeSpan>(b.Property<TimeSpan>("Time"), "Time(0)");

                    b.HasKey("ID");

                    b.HasIndex("MachineID");

                    b.HasIndex("SectionID");

                    b.HasIndex("SparePartID");

                    b.HasIndex("TechnicianID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "ExiteNoteByTechnician", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Machine", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsConcurrencyToken().IsRequired().HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("SectionID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("SectionID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Machine", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.PurchaseOrder", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    // Date on a purchase order is datetime2 and keeps the time of day, whereas the
                    // other document headers use "Date".
                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<TimeSpan>(b.Property<TimeSpan>("Time"), "time");

                    b.HasKey("ID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "PurchaseOrder", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.PurchaseOrderLines", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Count").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("LastPurchaseDate"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Price").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("SparePartID"), "uniqueidentifier");

                    // Status is a plain int with no constraint on its range.
                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Status"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("TechnicianID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("TotalAmount").HasPrecision(18, 2), "decimal(18,2)");

                    // UserID points to the domain User table, not to AspNetUsers.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("UserID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("VendorID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("SparePartID");

                    b.HasIndex("TechnicianID");

                    b.HasIndex("UserID");

                    b.HasIndex("VendorID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "PurchaseOrderLines");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SalesInvoiceLineSparePart", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Count").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Price").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("PriceAfterDiscount").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("ProductionDate"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("SparePartID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("SparePartID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "salesInvoiceLineSparePart");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SalesInvoiceSparePart", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("CurrencyEqual").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("CurrencyID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ExchangeRate").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Type"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("VendorID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("CurrencyID");

                    b.HasIndex("VendorID");

                    b.HasIndex("WarehouseID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "SalesInvoiceSparePart");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Screen", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    // ArabicName, FrmName and Type are all required, so a Screen row cannot be
                    // inserted with any of them null.
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ArabicName").IsRequired(), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("FrmName").IsRequired(), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ScreenGroupID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Type").IsRequired(), "nvarchar(max)");

                    b.HasKey("ID");

                    b.HasIndex("ScreenGroupID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Screens");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.ScreenGroup", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ArabicName").IsRequired(), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    b.HasKey("ID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "ScreenGroup");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Section", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    // AppType is a plain int, so the database does not restrict its values.
                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("AppType"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsConcurrencyToken().IsRequired().HasMaxLength(50), "nvarchar(50)");

                    b.HasKey("ID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Sections", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Setting", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    // A DefaultCurrencyID is required. A Setting row cannot exist until at least
                    // one Currency exists, and Restrict then blocks deleting that currency.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("DefaultCurrencyID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("EndDate"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("HoursPerShift").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    // The five warehouse links are optional, so each role can be left unassigned.
                    // Restrict still blocks deleting any warehouse that is assigned.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("PackingWarehouseID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("PerishedWarehouseID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("ProductionLineWarehouseID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ProductionQuantityPerDay").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ProductionQuantityPerShift").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("RawMaterialsWarehouseID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("ReadyProductWarehouseID"), "uniqueidentifier");

                    // ShiftsPerDay, HoursPerShift and the production quantities are stored
                    // independently. The database keeps no relation between per-shift and per-day
                    // figures.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ShiftsPerDay").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("StartDate"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("UnitsMeasurement"), "nvarchar(max)");

                    b.HasKey("ID");

                    b.HasIndex("DefaultCurrencyID");

                    b.HasIndex("PackingWarehouseID");

                    b.HasIndex("PerishedWarehouseID");

                    b.HasIndex("ProductionLineWarehouseID");

                    b.HasIndex("RawMaterialsWarehouseID");

                    b.HasIndex("ReadyProductWarehouseID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Setting", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SparePart", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Barcode").HasMaxLength(50), "nvarchar(50)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("CategoryID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Height").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ImageURL"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Length").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("MinimumOrder"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsConcurrencyToken().IsRequired().HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("OriginalName").HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("PartNumber"), "nvarchar(max)");

                    // SerialNumber is required but not unique at the database level.
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("SerialNumber").IsRequired().HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("ShelfLifeMonths"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Specifications").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Unit").HasMaxLength(50), "nvarchar(50)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Width").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("CategoryID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "SpareParts", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SparePartCategory", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Level"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsConcurrencyToken().IsRequired().HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    // A null ParentID marks a top-level category. Level is stored separately and
                    // is not derived from the parent chain by the database.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("ParentID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("ParentID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "SparePartCategory", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SparePartStock", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    // AVGCost keeps two decimals while Count keeps five, so an average cost is
                    // rounded to cents on every write.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("AVGCost").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Count").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("ProductionDate"), "Date");

                    // There is no unique index on SparePartID plus WarehouseID or ProductionDate,
                    // so duplicate stock rows for the same part and warehouse are not rejected by
                    // the database.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("SparePartID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("SparePartID");

                    b.HasIndex("WarehouseID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "SparePartStock", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Technician", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    // FingerPrintID is non-nullable, so every technician row carries a value, with
                    // 0 when none was set.
                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("FingerPrintID"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsConcurrencyToken().IsRequired().HasMaxLength(50), "nvarchar(50)");

                    b.HasKey("ID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Technicians", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.TransparentInvoiceLineSparePart", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Count").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Price").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("PriceAfterDiscount").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("ProductionDate"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("SparePartID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("SparePartID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "TransparentInvoiceLinesSparePart");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.TransparentInvoiceSparePart", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("CurrencyEqual").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("CurrencyID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ExchangeRate").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    // WarehouseFromID and WarehouseToID are separate required links. Nothing in
                    // the model stops both pointing to the same warehouse.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseFromID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseToID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("CurrencyID");

                    b.HasIndex("WarehouseFromID");

                    b.HasIndex("WarehouseToID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "TransparentInvoiceSparePart");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.User", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    // AspUserID is a Guid, while AspNetUsers.Id is nvarchar(450). No foreign key
                    // joins the two tables.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("AspUserID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Email"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Role"), "nvarchar(max)");

                    b.HasKey("ID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "User");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.UserPermission", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    // Each permission flag is independent. A row can grant Update without Show,
                    // for instance.
                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Add"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Delete"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Print"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ScreenID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Show"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Update"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("UserID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("ScreenID");

                    b.HasIndex("UserID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "UserPermissions");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.UserSetting", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("AllowCloseLot"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    // Because the default value is true, an insert whose value equals the CLR
                    // default false is left out of the INSERT, and SQL Server then writes true.
                    // Saving a new row with false therefore stores true. Only a later update can
                    // set it to false.
                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("ShowCtegroyNameInSpinigInvoice").ValueGeneratedOnAdd(), "bit")
                        .HasDefaultValue(true);

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("ShowCurrencyEqual"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("ShowExchangeRate"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("ShowPriceInSpining"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("ShowPriceInStockReport"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("ShowVendorNameInSpining"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("UserID"), "uniqueidentifier");

                    // UserType is a plain int with no constraint.
                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("UserType"), "int");

                    b.HasKey("ID");

                    b.HasIndex("UserID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "UserSetting");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.UserTransaction", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Action"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("Date"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    // DocID and EntityName together point at a document loosely. There is no
                    // foreign key, so the referenced row may be gone.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("DocID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<int?>(b.Property<int?>("EntityName"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("NoOrName"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<TimeSpan?>(b.Property<TimeSpan?>("Time"), "time");

                    // UserId is a required string here, unlike the Guid user keys used by the
                    // other tables.
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("UserId").IsRequired(), "nvarchar(max)");

                    b.HasKey("ID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "UserTransactions");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Vendor", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("AppType"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("CurrencyID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    // IsVendor and VendorType are both stored, so the same table can hold parties
                    // of more than one kind.
                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsVendor"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsConcurrencyToken().IsRequired().HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("VendorType"), "int");

                    b.HasKey("ID");

                    b.HasIndex("CurrencyID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Vendor", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Warehouse", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("AppType"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsConcurrencyToken().IsRequired().HasMaxLength(50), "nvarchar(50)");

                    b.HasKey("ID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Warehouse");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Item", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("CategoryID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Code").HasMaxLength(50), "nvarchar(50)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Color").HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ImageURL"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("LotNo").HasMaxLength(50), "nvarchar(50)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ManufacturingCompany").HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("MaxingRatio"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("MinimumOrder"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsConcurrencyToken().IsRequired().HasMaxLength(100), "nvarchar(100)");

                    // The max length on a bigint column has no effect on the bigint column type.
                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No").HasMaxLength(50), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("PdfFileURL"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("TechnicalSpecifications").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ThreadNumber").HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Type"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Unit").IsRequired().HasMaxLength(50), "nvarchar(50)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("VendorLotNo").HasMaxLength(50), "nvarchar(50)");

                    // Weight keeps five decimals like the other quantity columns.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Weight").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("countryOfOrigin").HasMaxLength(100), "nvarchar(100)");

                    b.HasKey("ID");

                    b.HasIndex("CategoryID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Item");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.ItemCategory", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Level"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").IsConcurrencyToken().IsRequired().HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("ParentID"), "uniqueidentifier");

                    // Type is a plain int stored on each category. The database does not check
                    // that it matches the parent's Type.
                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Type"), "int");

                    b.HasKey("ID");

                    b.HasIndex("ParentID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "ItemCategory", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.ItemManufacturingDetails", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemCategoryID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    // Percent is two-decimal. The database does not check that the rows for one
                    // item sum to 100, so 60.00 plus 40.00 is only enforced by the application, if
                    // at all.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Percent").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("ItemCategoryID");

                    b.HasIndex("ItemID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "ItemManufacturingDetails");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.ItemStock", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("AVGCost").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Count").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    // OperatingNO is nullable, so stock rows may have no operating number.
                    RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("OperatingNO"), "bigint");

                    // PeriodEnd is produced by SQL Server on every insert and update as part of
                    // system versioning. Entity Framework must never send a value for it, hence
                    // ValueGeneratedOnAddOrUpdate.
                    RelationalPropertyBuilderExtensions.HasColumnName<DateTime>(RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("PeriodEnd").ValueGeneratedOnAddOrUpdate(), "datetime2"), "PeriodEnd");

                    // PeriodStart is set by SQL Server to the transaction start time on every
                    // insert and update. Any value written from code is ignored.
                    RelationalPropertyBuilderExtensions.HasColumnName<DateTime>(RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("PeriodStart").ValueGeneratedOnAddOrUpdate(), "datetime2"), "PeriodStart");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("ItemID");

                    b.HasIndex("WarehouseID");

                    // The table is named first. The following call then marks that same table as
                    // temporal.
                    RelationalEntityTypeBuilderExtensions.ToTable(b, "ItemStock", (string)null);

                    // System versioning makes SQL Server copy the old version of each updated or
                    // deleted ItemStock row into the history table. Past stock levels stay
                    // queryable with temporal queries.
                    RelationalEntityTypeBuilderExtensions.ToTable(b, tb =>
                        {
                            SqlServerTableBuilderExtensions.IsTemporal(tb, ttb =>
                                {
                                    // The history table name is fixed here. Renaming it changes
                                    // the schema of an existing versioned table, which requires
                                    // switching versioning off and on in the migration.
                                    ttb.UseHistoryTable("ItemStockHistory");
                                    // The period column names must match the two properties
                                    // configured above, or the model and the table will disagree.
                                    ttb.HasPeriodStart("PeriodStart").HasColumnName("PeriodStart");
                                    ttb.HasPeriodEnd("PeriodEnd").HasColumnName("PeriodEnd");
                                });
                        });
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Lot", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    // DelcareType is a plain int stored as given.
                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("DelcareType"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    // The estimated day and shift durations are stored values. They are not
                    // computed from Setting by the database.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("EstimatedTimeToProduceLot_Day").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("EstimatedTimeToProduceLot_Shift").HasPrecision(18, 2), "decimal(18,2)");

                    // The expected waste is kept both as a percent and as a weight. For example,
                    // 2.50 percent of a Quantity of 1000.00000 is 25.00000. Nothing keeps the two
                    // consistent when one changes.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ExpectedPerishedPercent").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ExpectedPerishedweight").HasPrecision(18, 5), "decimal(18,5)");

                    // IsClosed is a plain flag. It does not lock related rows at the database
                    // level.
                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsClosed"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("ProduceEndDate"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("ProduceStartDate"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Quantity").HasPrecision(18, 5), "decimal(18,5)");

                    // All three lot warehouses are required and separate. They may still name the
                    // same warehouse.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseID_Input"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseID_Output"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseID_PackingMaterials"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("WarehouseID_Input");

                    b.HasIndex("WarehouseID_Output");

                    b.HasIndex("WarehouseID_PackingMaterials");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Lot", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.LotItems", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    // The quantity columns on lot items use two decimals, while RequiredQuantity
                    // and Price use five. Values are rounded differently between them.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ActualQuantityOfItem").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("CurrentQuantity").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    // MixingRatio is two-decimal per line. Summing to 100 across the lot is not
                    // enforced by the database.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("MixingRatio").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("PershiedPercent").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("PershiedQuantity").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Price").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("RequiredQuantity").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("TotalAmount").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("ItemID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "LotItems", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Lot_PackingMaterials", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Price").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Quantity").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("ItemID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "lot_PackingMaterials");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.MainInvoice_InPut", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("CurrencyEqual").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("CurrencyID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DiscountAmount").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DiscountPercent").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DiscountTotal").HasPrecision(18, 2), "decimal(18,2)");

                    // DocNo is stored next to No. The two are independent numbers with no
                    // uniqueness constraint.
                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("DocNo"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ExchangeRate").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("NetAfterTax").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("NetAmount").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("TaxPercent").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Type"), "int");

                    // VendorID is optional on input invoices.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("VendorID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("CurrencyID");

                    b.HasIndex("VendorID");

                    b.HasIndex("WarehouseID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "MainInvoice_InPuts");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.MainInvoice_Output", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("CurrencyEqual").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("CurrencyID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DiscountAmount").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DiscountPercent").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("DiscountTotal").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("DocNo"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ExchangeRate").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("NetAfterTax").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("NetAmount").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("TaxPercent").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Type"), "int");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid?>(b.Property<Guid?>("VendorID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("CurrencyID");

                    b.HasIndex("VendorID");

                    b.HasIndex("WarehouseID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "MainInvoice_OutPuts");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.ManufacturingItemResult", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Quantity").HasPrecision(18, 5), "decimal(18,5)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("ItemID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "ManufacturingItemResults", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Shift", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("NO"), "bigint");

                    b.HasKey("ID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Shift");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Transparent_invoice", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("CurrencyEqual").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("CurrencyID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("ExchangeRate").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseFromID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("WarehouseToID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("CurrencyID");

                    b.HasIndex("WarehouseFromID");

                    b.HasIndex("WarehouseToID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Transparent_Invoice");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.MainInvoiceLine_InPut", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Note").HasMaxLength(200), "nvarchar(200)");

                    // The max length setting does not affect the bigint column type.
                    RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("OperatingNO").HasMaxLength(100), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Price").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("PriceAfterDiscount").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Quantity").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("ItemID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "MainInvoiceLine_InPuts");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.MainInvoiceLine_OutPut", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Note").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("OperatingNO"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Price").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("PriceAfterDiscount").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Quantity").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("ItemID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "MainInvoiceLine_OutPuts");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.ManufacturingInvoice", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "Date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    // IsClosed on a manufacturing invoice is a flag only. Lines stay editable at
                    // the database level.
                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsClosed"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("LotID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Note").HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<TimeSpan>(b.Property<TimeSpan>("Time"), "time");

                    b.HasKey("ID");

                    b.HasIndex("LotID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "manufacturingInvoices");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.ManufacturingInvoiceLine", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(100), "nvarchar(100)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Quantity").HasPrecision(18, 5), "decimal(18,5)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("ItemID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "manufacturingInvoiceLines");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.PershiedMaterials", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(200), "nvarchar(200)");

                    // Price and TotalAmount are nullable and use an explicit two-decimal column
                    // type, unlike the required five-decimal prices on other lines.
                    RelationalPropertyBuilderExtensions.HasColumnType<decimal?>(b.Property<decimal?>("Price"), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Quantity").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal?>(b.Property<decimal?>("TotalAmount"), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("ItemID");

                    // Both waste-settlement line tables share the "PershiedSettlement_" prefix.
                    // Keep it if the tables are renamed, so the pairing stays visible.
                    RelationalEntityTypeBuilderExtensions.ToTable(b, "PershiedSettlement_PershiedMaterials", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.PershiedRawMaterials", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Notes").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal?>(b.Property<decimal?>("Price"), "decimal(18,2)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Quantity").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal?>(b.Property<decimal?>("TotalAmount"), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("ItemID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "PershiedSettlement_RawMaterials", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.PershiedSettlementInvoice", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    // The lowercase "date" type here is the same SQL Server type as "Date" used
                    // elsewhere.
                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("Date"), "date");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("LotID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<long>(b.Property<long>("No"), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Note").HasMaxLength(200), "nvarchar(200)");

                    // Waste and raw-material warehouses are both required on every settlement.
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("PershiedWarehouseID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("RawWarehouseID"), "uniqueidentifier");

                    b.HasKey("ID");

                    b.HasIndex("LotID");

                    b.HasIndex("PershiedWarehouseID");

                    b.HasIndex("RawWarehouseID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "PershiedSettlementInvoice", (string)null);
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.Transparent_invoiceLine", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("HeaderID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ItemID"), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Note").HasMaxLength(200), "nvarchar(200)");

                    RelationalPropertyBuilderExtensions.HasColumnType<long?>(b.Property<long?>("OperatingNO").HasMaxLength(100), "bigint");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Price").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("PriceAfterDiscount").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Quantity").HasPrecision(18, 5), "decimal(18,5)");

                    RelationalPropertyBuilderExtensions.HasColumnType<decimal>(b.Property<decimal>("Total").HasPrecision(18, 2), "decimal(18,2)");

                    b.HasKey("ID");

                    b.HasIndex("HeaderID");

                    b.HasIndex("ItemID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "Transparent_InvoiceLines");
                });

            modelBuilder.Entity("DomainServices.Entities.WhatsAppNumber", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    // Each report or event flag turns on one kind of message for this number
                    // independently. Enabled is a separate master switch.
                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Daily_Production_Report"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Enabled"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Minimum_Materials"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Minimum_Spare_Parts"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Number"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Pending_Purchase_Orders"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("Purchase_Order_Add"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("SendLot"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("User_Login"), "bit");

                    b.HasKey("ID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "WhatsAppNumber");
                });

            modelBuilder.Entity("DomainServices.Entities.WhatsAppSetting", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<Guid>(b.Property<Guid>("ID").ValueGeneratedOnAdd(), "uniqueidentifier");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("AccessToken"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ApiUrl"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("CreatedAt"), "datetime2");

                    // Daily_Send_Time and Service_Expiration_Date are stored as text. The database
                    // does not validate their format.
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Daily_Send_Time"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime>(b.Property<DateTime>("DeleteTime"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("FTPFolder"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("FTPPassword"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("FTPServerUrl"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("FTPUser"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("InstanceId"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("IsDeleted"), "bit");

                    // LastSentDate is nullable, so a setting that has never sent anything has no
                    // date.
                    RelationalPropertyBuilderExtensions.HasColumnType<DateTime?>(b.Property<DateTime?>("LastSentDate"), "datetime2");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Service_Expiration_Date"), "nvarchar(max)");

                    b.HasKey("ID");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "WhatsAppSetting");
                });

            modelBuilder.Entity("Infrastructure.Utilities.ApplicationUser", b =>
                {
                    // Identity keys are nvarchar(450), so that 450 two-byte characters fit within
                    // SQL Server's 900-byte index key limit.
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Id"), "nvarchar(450)");

                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("AccessFailedCount"), "int");

                    // ConcurrencyStamp is a concurrency token. An update whose stamp no longer
                    // matches the stored one fails instead of silently overwriting.
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ConcurrencyStamp").IsConcurrencyToken(), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Email").HasMaxLength(256), "nvarchar(256)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("EmailConfirmed"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("LockoutEnabled"), "bit");

                    // LockoutEnd is datetimeoffset, so a lockout end keeps its UTC offset.
                    RelationalPropertyBuilderExtensions.HasColumnType<DateTimeOffset?>(b.Property<DateTimeOffset?>("LockoutEnd"), "datetimeoffset");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("NormalizedEmail").HasMaxLength(256), "nvarchar(256)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("NormalizedUserName").HasMaxLength(256), "nvarchar(256)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("PasswordHash"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("PhoneNumber"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("PhoneNumberConfirmed"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("SecurityStamp"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<bool>(b.Property<bool>("TwoFactorEnabled"), "bit");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("UserName").HasMaxLength(256), "nvarchar(256)");

                    b.HasKey("Id");

                    // The e-mail index is not unique, so two accounts may share an e-mail address.
                    RelationalIndexBuilderExtensions.HasDatabaseName(b.HasIndex("NormalizedEmail"), "EmailIndex");

                    // The filtered unique index forbids duplicate normalized user names but
                    // ignores rows where the name is null. Many nameless rows are allowed; two
                    // equal names are not.
                    RelationalIndexBuilderExtensions.HasFilter(RelationalIndexBuilderExtensions.HasDatabaseName(b.HasIndex("NormalizedUserName").IsUnique(), "UserNameIndex"), "[NormalizedUserName] IS NOT NULL");

                    // A null schema puts the Identity tables in the default schema.
                    RelationalEntityTypeBuilderExtensions.ToTable(b, "AspNetUsers", (string)null);

                    // The seed values, including the Id, stamps and hash, are fixed literals. If
                    // any of them change, the next migration emits an UPDATE for this row. The Id
                    // must also stay equal to the UserId in the user-role seed below.
                    b.HasData(
                        new
                        {
                            Id = "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                            AccessFailedCount = 0,
                            ConcurrencyStamp = "a107ad45-3a91-425b-8ffa-94dfaf7fe422",
                            EmailConfirmed = false,
                            LockoutEnabled = false,
                            NormalizedUserName = "Admin",
                            PasswordHash = "AQAAFXFILNboNQVLKDSjpaLnhrcLJWtyHF92EO9tEgtoCwtRWfrEpJFEcbDzepNpOrb6FtjTCbAPhJbNvP==",
                            PhoneNumberConfirmed = false,
                            SecurityStamp = "22c325fa-909a-4ca5-8afe-b455ebe988f2",
                            TwoFactorEnabled = false,
                            UserName = "Admin"
                        });
                });

            // Role seeding ties into the user-role seed by Id.
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRole", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Id"), "nvarchar(450)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ConcurrencyStamp").IsConcurrencyToken(), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name").HasMaxLength(256), "nvarchar(256)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("NormalizedName").HasMaxLength(256), "nvarchar(256)");

                    b.HasKey("Id");

                    RelationalIndexBuilderExtensions.HasFilter(RelationalIndexBuilderExtensions.HasDatabaseName(b.HasIndex("NormalizedName").IsUnique(), "RoleNameIndex"), "[NormalizedName] IS NOT NULL");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "AspNetRoles", (string)null);

                    // These two roles are seeded with fixed Ids. The admin role's Id is the one
                    // the seeded user is linked to below.
                    b.HasData(
                        new
                        {
                            Id = "7a22200d-18c2-4f5a-9281-cb792d1f0e71",
                            Name = "Admin",
                            NormalizedName = "Admin"
                        },
                        new
                        {
                            Id = "138e57a2-32c2-442b-8ad7-18498b4a3590",
                            Name = "User",
                            NormalizedName = "User"
                        });
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "int");

                    // Claim rows use an int identity key starting at 1 and stepping by 1, unlike
                    // the Guid keys of the domain tables.
                    SqlServerPropertyBuilderExtensions.UseIdentityColumn<int>(b.Property<int>("Id"), 1L, 1);

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ClaimType"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ClaimValue"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("RoleId").IsRequired(), "nvarchar(450)");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "AspNetRoleClaims", (string)null);
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<int>(b.Property<int>("Id").ValueGeneratedOnAdd(), "int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn<int>(b.Property<int>("Id"), 1L, 1);

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ClaimType"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ClaimValue"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("UserId").IsRequired(), "nvarchar(450)");

                    b.HasKey("Id");

                    b.HasIndex("UserId");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "AspNetUserClaims", (string)null);
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("LoginProvider"), "nvarchar(450)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ProviderKey"), "nvarchar(450)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("ProviderDisplayName"), "nvarchar(max)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("UserId").IsRequired(), "nvarchar(450)");

                    // A login is keyed by provider plus provider key, so the same external account
                    // cannot be attached twice.
                    b.HasKey("LoginProvider", "ProviderKey");

                    b.HasIndex("UserId");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "AspNetUserLogins", (string)null);
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("UserId"), "nvarchar(450)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("RoleId"), "nvarchar(450)");

                    // The composite key allows each user-role pair only once.
                    b.HasKey("UserId", "RoleId");

                    b.HasIndex("RoleId");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "AspNetUserRoles", (string)null);

                    // This links the seeded user to the seeded Admin role. Both Ids must match the
                    // seed rows above, or the insert fails on the foreign keys.
                    b.HasData(
                        new
                        {
                            UserId = "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                            RoleId = "7a22200d-18c2-4f5a-9281-cb792d1f0e71"
                        });
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
                {
                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("UserId"), "nvarchar(450)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("LoginProvider"), "nvarchar(450)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Name"), "nvarchar(450)");

                    RelationalPropertyBuilderExtensions.HasColumnType<string>(b.Property<string>("Value"), "nvarchar(max)");

                    // A token is unique per user, provider and name.
                    b.HasKey("UserId", "LoginProvider", "Name");

                    RelationalEntityTypeBuilderExtensions.ToTable(b, "AspNetUserTokens", (string)null);
                });

            // Relationships are configured after all entities so that every referenced type
            // already exists in the model.
            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.EntryNote", b =>
                {
                    // Restrict blocks deleting a currency while any entry note still uses it.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Currency", "Currency")
                        .WithMany()
                        .HasForeignKey("CurrencyID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Vendor is optional. Restrict still blocks deleting a vendor that is
                    // referenced.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Vendor", "Vendor")
                        .WithMany()
                        .HasForeignKey("VendorID")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "Warehouse")
                        .WithMany()
                        .HasForeignKey("WarehouseID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Currency");

                    b.Navigation("Vendor");

                    b.Navigation("Warehouse");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.EntryNoteLines", b =>
                {
                    // Deleting an entry note deletes its lines with it.
                    b.HasOne("DomainServices.Entities.SparePartEntities.EntryNote", "Header")
                        .WithMany("EntryNoteLines")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a purchase order line leaves the entry note line in place and
                    // clears its PurchaseOrderLineID.
                    b.HasOne("DomainServices.Entities.SparePartEntities.PurchaseOrderLines", "PurchaseOrderLine")
                        .WithMany()
                        .HasForeignKey("PurchaseOrderLineID")
                        .OnDelete(DeleteBehavior.SetNull);

                    // A spare part cannot be deleted while any entry note line refers to it.
                    b.HasOne("DomainServices.Entities.SparePartEntities.SparePart", "SparePart")
                        .WithMany()
                        .HasForeignKey("SparePartID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("PurchaseOrderLine");

                    b.Navigation("SparePart");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.ExitNote", b =>
                {
                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "Warehouse")
                        .WithMany()
                        .HasForeignKey("WarehouseID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Warehouse");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.ExitNoteLines", b =>
                {
                    // Exit note lines are removed together with their exit note.
                    b.HasOne("DomainServices.Entities.SparePartEntities.ExitNote", "Header")
                        .WithMany("ExitNodeLines")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Machine, section, spare part and technician all restrict deletion. Any one
                    // referenced row keeps its parent alive.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Machine", "Machine")
                        .WithMany()
                        .HasForeignKey("MachineID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Section", "Section")
                        .WithMany()
                        .HasForeignKey("SectionID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.SparePart", "SparePart")
                        .WithMany()
                        .HasForeignKey("SparePartID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Technician", "Technician")
                        .WithMany()
                        .HasForeignKey("TechnicianID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("Machine");

                    b.Navigation("Section");

                    b.Navigation("SparePart");

                    b.Navigation("Technician");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.ExiteNoteByTechnician", b =>
                {
                    b.HasOne("DomainServices.Entities.SparePartEntities.Machine", "Machine")
                        .WithMany()
                        .HasForeignKey("MachineID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Section", "Section")
                        .WithMany()
                        .HasForeignKey("SectionID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.SparePart", "SparePart")
                        .WithMany()
                        .HasForeignKey("SparePartID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Technician", "Technician")
                        .WithMany()
                        .HasForeignKey("TechnicianID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Machine");

                    b.Navigation("Section");

                    b.Navigation("SparePart");

                    b.Navigation("Technician");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Machine", b =>
                {
                    // Deleting a section is blocked while machines belong to it.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Section", "Section")
                        .WithMany()
                        .HasForeignKey("SectionID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Section");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.PurchaseOrderLines", b =>
                {
                    // Deleting a purchase order cascades to its lines. Entry note lines pointing
                    // at those lines then have their link cleared through SetNull.
                    b.HasOne("DomainServices.Entities.SparePartEntities.PurchaseOrder", "Header")
                        .WithMany("Lines")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.SparePart", "SparePart")
                        .WithMany()
                        .HasForeignKey("SparePartID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Technician, User and Vendor are optional links on a purchase order line, but
                    // each still restricts deletion of its target.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Technician", "Technician")
                        .WithMany()
                        .HasForeignKey("TechnicianID")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("DomainServices.Entities.SparePartEntities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("DomainServices.Entities.SparePartEntities.Vendor", "Vendor")
                        .WithMany()
                        .HasForeignKey("VendorID")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("Header");

                    b.Navigation("SparePart");

                    b.Navigation("Technician");

                    b.Navigation("User");

                    b.Navigation("Vendor");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SalesInvoiceLineSparePart", b =>
                {
                    // Sales invoice lines are removed with their invoice.
                    b.HasOne("DomainServices.Entities.SparePartEntities.SalesInvoiceSparePart", "Header")
                        .WithMany("Lines")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.SparePart", "SparePart")
                        .WithMany()
                        .HasForeignKey("SparePartID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("SparePart");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SalesInvoiceSparePart", b =>
                {
                    b.HasOne("DomainServices.Entities.SparePartEntities.Currency", "Currency")
                        .WithMany()
                        .HasForeignKey("CurrencyID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Unlike entry notes, the sales invoice requires a vendor.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Vendor", "Vendor")
                        .WithMany()
                        .HasForeignKey("VendorID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "Warehouse")
                        .WithMany()
                        .HasForeignKey("WarehouseID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Currency");

                    b.Navigation("Vendor");

                    b.Navigation("Warehouse");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Screen", b =>
                {
                    // Deleting a screen group removes its screens, and through the cascade on
                    // UserPermission also every permission on those screens.
                    b.HasOne("DomainServices.Entities.SparePartEntities.ScreenGroup", "ScreenGroup")
                        .WithMany()
                        .HasForeignKey("ScreenGroupID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ScreenGroup");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Setting", b =>
                {
                    // The required default currency cannot be deleted while a Setting row uses it.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Currency", "Currency")
                        .WithMany()
                        .HasForeignKey("DefaultCurrencyID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "PackingWarehouse")
                        .WithMany()
                        .HasForeignKey("PackingWarehouseID")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "PerishedWarehouse")
                        .WithMany()
                        .HasForeignKey("PerishedWarehouseID")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "ProductionLineWarehouse")
                        .WithMany()
                        .HasForeignKey("ProductionLineWarehouseID")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "RawMaterialsWarehouse")
                        .WithMany()
                        .HasForeignKey("RawMaterialsWarehouseID")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "ReadyProductWarehouse")
                        .WithMany()
                        .HasForeignKey("ReadyProductWarehouseID")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("Currency");

                    b.Navigation("PackingWarehouse");

                    b.Navigation("PerishedWarehouse");

                    b.Navigation("ProductionLineWarehouse");

                    b.Navigation("RawMaterialsWarehouse");

                    b.Navigation("ReadyProductWarehouse");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SparePart", b =>
                {
                    b.HasOne("DomainServices.Entities.SparePartEntities.SparePartCategory", "Category")
                        .WithMany()
                        .HasForeignKey("CategoryID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Category");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SparePartCategory", b =>
                {
                    // ClientNoAction puts no cascade on the self-reference, because SQL Server
                    // rejects cascading cycles. Deleting a parent that still has children fails in
                    // the database, and Entity Framework does not clear ParentID on tracked
                    // children.
                    b.HasOne("DomainServices.Entities.SparePartEntities.SparePartCategory", "Parent")
                        .WithMany()
                        .HasForeignKey("ParentID")
                        .OnDelete(DeleteBehavior.ClientNoAction);

                    b.Navigation("Parent");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SparePartStock", b =>
                {
                    // Stock rows cascade from both the part and the warehouse. Deleting either one
                    // silently removes the stock figures, while entry and exit lines still
                    // restrict the part.
                    b.HasOne("DomainServices.Entities.SparePartEntities.SparePart", "SparePart")
                        .WithMany()
                        .HasForeignKey("SparePartID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "Warehouse")
                        .WithMany()
                        .HasForeignKey("WarehouseID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("SparePart");

                    b.Navigation("Warehouse");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.TransparentInvoiceLineSparePart", b =>
                {
                    b.HasOne("DomainServices.Entities.SparePartEntities.TransparentInvoiceSparePart", "Header")
                        .WithMany("Lines")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.SparePart", "SparePart")
                        .WithMany()
                        .HasForeignKey("SparePartID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("SparePart");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.TransparentInvoiceSparePart", b =>
                {
                    b.HasOne("DomainServices.Entities.SparePartEntities.Currency", "Currency")
                        .WithMany()
                        .HasForeignKey("CurrencyID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // From and To are two separate restricting links to Warehouse, so neither
                    // warehouse can be deleted while the invoice exists.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "WarehouseFrom")
                        .WithMany()
                        .HasForeignKey("WarehouseFromID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "WarehouseTo")
                        .WithMany()
                        .HasForeignKey("WarehouseToID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Currency");

                    b.Navigation("WarehouseFrom");

                    b.Navigation("WarehouseTo");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.UserPermission", b =>
                {
                    // Permissions go away with either their screen or their user.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Screen", "Screen")
                        .WithMany()
                        .HasForeignKey("ScreenID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Screen");

                    b.Navigation("User");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.UserSetting", b =>
                {
                    // Restrict here means a User with a UserSetting row cannot be deleted until
                    // the setting is removed. Permissions cascade, but settings do not.
                    b.HasOne("DomainServices.Entities.SparePartEntities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("User");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.Vendor", b =>
                {
                    // A vendor's currency is optional but restricted.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Currency", "Currency")
                        .WithMany()
                        .HasForeignKey("CurrencyID")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.Navigation("Currency");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Item", b =>
                {
                    b.HasOne("DomainServices.Entities.Spinning.ItemCategory", "Category")
                        .WithMany()
                        .HasForeignKey("CategoryID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Category");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.ItemCategory", b =>
                {
                    // ClientNoAction is used for the same reason as the spare-part category tree:
                    // the database cannot cascade a self-referencing key.
                    b.HasOne("DomainServices.Entities.Spinning.ItemCategory", "Parent")
                        .WithMany()
                        .HasForeignKey("ParentID")
                        .OnDelete(DeleteBehavior.ClientNoAction);

                    b.Navigation("Parent");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.ItemManufacturingDetails", b =>
                {
                    b.HasOne("DomainServices.Entities.Spinning.ItemCategory", "ItemCategory")
                        .WithMany()
                        .HasForeignKey("ItemCategoryID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Item owns the ItemManufacturingDetails collection, but Restrict means an
                    // item with details cannot be deleted until they are removed.
                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany("ItemManufacturingDetails")
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Item");

                    b.Navigation("ItemCategory");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.ItemStock", b =>
                {
                    // Deleting an item or a warehouse removes its stock rows. On the temporal
                    // table, those removals are still kept in the history table.
                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany()
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "Warehouse")
                        .WithMany()
                        .HasForeignKey("WarehouseID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Item");

                    b.Navigation("Warehouse");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Lot", b =>
                {
                    // All three lot warehouses restrict deletion.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "Warehouse_Input")
                        .WithMany()
                        .HasForeignKey("WarehouseID_Input")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "Warehouse_Output")
                        .WithMany()
                        .HasForeignKey("WarehouseID_Output")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "Warehouse_PackingMaterials")
                        .WithMany()
                        .HasForeignKey("WarehouseID_PackingMaterials")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Warehouse_Input");

                    b.Navigation("Warehouse_Output");

                    b.Navigation("Warehouse_PackingMaterials");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.LotItems", b =>
                {
                    // Lot items, packing materials and manufacturing results cascade from the lot.
                    // Manufacturing and settlement invoices restrict it instead, so a lot with
                    // invoices cannot be deleted.
                    b.HasOne("DomainServices.Entities.Spinning.Lot", "Header")
                        .WithMany("LotItems")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany()
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("Item");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Lot_PackingMaterials", b =>
                {
                    b.HasOne("DomainServices.Entities.Spinning.Lot", "Header")
                        .WithMany("lot_PackingMaterials")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany()
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("Item");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.MainInvoice_InPut", b =>
                {
                    b.HasOne("DomainServices.Entities.SparePartEntities.Currency", "Currency")
                        .WithMany()
                        .HasForeignKey("CurrencyID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // No delete behaviour is given for this optional link, so Entity Framework's
                    // ClientSetNull default applies. The database takes no action, and only
                    // tracked invoices get their VendorID set to null when the vendor is deleted.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Vendor", "Vendor")
                        .WithMany()
                        .HasForeignKey("VendorID");

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "Warehouse")
                        .WithMany()
                        .HasForeignKey("WarehouseID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Currency");

                    b.Navigation("Vendor");

                    b.Navigation("Warehouse");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.MainInvoice_Output", b =>
                {
                    b.HasOne("DomainServices.Entities.SparePartEntities.Currency", "Currency")
                        .WithMany()
                        .HasForeignKey("CurrencyID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // This uses the same ClientSetNull default as the input invoice. Untracked
                    // rows keep the VendorID, and the database then rejects the vendor delete.
                    b.HasOne("DomainServices.Entities.SparePartEntities.Vendor", "Vendor")
                        .WithMany()
                        .HasForeignKey("VendorID");

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "Warehouse")
                        .WithMany()
                        .HasForeignKey("WarehouseID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Currency");

                    b.Navigation("Vendor");

                    b.Navigation("Warehouse");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.ManufacturingItemResult", b =>
                {
                    b.HasOne("DomainServices.Entities.Spinning.Lot", "Header")
                        .WithMany("manufacturingItemResults")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany()
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("Item");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Transparent_invoice", b =>
                {
                    b.HasOne("DomainServices.Entities.SparePartEntities.Currency", "Currency")
                        .WithMany()
                        .HasForeignKey("CurrencyID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "WarehouseFrom")
                        .WithMany()
                        .HasForeignKey("WarehouseFromID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "WarehouseTo")
                        .WithMany()
                        .HasForeignKey("WarehouseToID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Currency");

                    b.Navigation("WarehouseFrom");

                    b.Navigation("WarehouseTo");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.MainInvoiceLine_InPut", b =>
                {
                    b.HasOne("DomainServices.Entities.Spinning.MainInvoice_InPut", "Header")
                        .WithMany("Lines")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany()
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("Item");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.MainInvoiceLine_OutPut", b =>
                {
                    b.HasOne("DomainServices.Entities.Spinning.MainInvoice_Output", "Header")
                        .WithMany("Lines")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany()
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("Item");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.ManufacturingInvoice", b =>
                {
                    // A lot cannot be deleted while any manufacturing invoice refers to it.
                    b.HasOne("DomainServices.Entities.Spinning.Lot", "Lot")
                        .WithMany()
                        .HasForeignKey("LotID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Lot");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.ManufacturingInvoiceLine", b =>
                {
                    // Manufacturing invoice lines cascade from their invoice.
                    b.HasOne("DomainServices.Entities.SpinningEntities.ManufacturingInvoice", "Header")
                        .WithMany("manufacturingInvoiceLines")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany()
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("Item");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.PershiedMaterials", b =>
                {
                    // Both settlement line tables cascade from the settlement invoice.
                    b.HasOne("DomainServices.Entities.SpinningEntities.PershiedSettlementInvoice", "Header")
                        .WithMany("PershiedMaterials")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany()
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("Item");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.PershiedRawMaterials", b =>
                {
                    b.HasOne("DomainServices.Entities.SpinningEntities.PershiedSettlementInvoice", "Header")
                        .WithMany("RawMaterials")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany()
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("Item");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.PershiedSettlementInvoice", b =>
                {
                    // The lot and both warehouses restrict deletion while a settlement exists.
                    b.HasOne("DomainServices.Entities.Spinning.Lot", "Lot")
                        .WithMany()
                        .HasForeignKey("LotID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "PershiedWarehouse")
                        .WithMany()
                        .HasForeignKey("PershiedWarehouseID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.SparePartEntities.Warehouse", "RawWarehouse")
                        .WithMany()
                        .HasForeignKey("RawWarehouseID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Lot");

                    b.Navigation("PershiedWarehouse");

                    b.Navigation("RawWarehouse");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.Transparent_invoiceLine", b =>
                {
                    b.HasOne("DomainServices.Entities.Spinning.Transparent_invoice", "Header")
                        .WithMany("Lines")
                        .HasForeignKey("HeaderID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DomainServices.Entities.Spinning.Item", "Item")
                        .WithMany()
                        .HasForeignKey("ItemID")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("Header");

                    b.Navigation("Item");
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", b =>
                {
                    // A null navigation name configures the foreign key without a navigation
                    // property on either class.
                    b.HasOne("Microsoft.AspNetCore.Identity.IdentityRole", null)
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
                {
                    b.HasOne("Infrastructure.Utilities.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
                {
                    b.HasOne("Infrastructure.Utilities.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
                {
                    b.HasOne("Microsoft.AspNetCore.Identity.IdentityRole", null)
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Infrastructure.Utilities.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
                {
                    b.HasOne("Infrastructure.Utilities.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // These blocks register the collection side of relationships configured above. The
            // names must match the WithMany names used there.
            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.EntryNote", b =>
                {
                    b.Navigation("EntryNoteLines");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.ExitNote", b =>
                {
                    b.Navigation("ExitNodeLines");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.PurchaseOrder", b =>
                {
                    b.Navigation("Lines");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.SalesInvoiceSparePart", b =>
                {
                    b.Navigation("Lines");
                });

            modelBuilder.Entity("DomainServices.Entities.SparePartEntities.TransparentInvoiceSparePart", b =>
                {
                    b.Navigation("Lines");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Item", b =>
                {
                    b.Navigation("ItemManufacturingDetails");
                });

            // A lot exposes three child collections, each matching a cascade relationship above.
            modelBuilder.Entity("DomainServices.Entities.Spinning.Lot", b =>
                {
                    b.Navigation("LotItems");

                    b.Navigation("lot_PackingMaterials");

                    b.Navigation("manufacturingItemResults");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.MainInvoice_InPut", b =>
                {
                    b.Navigation("Lines");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.MainInvoice_Output", b =>
                {
                    b.Navigation("Lines");
                });

            modelBuilder.Entity("DomainServices.Entities.Spinning.Transparent_invoice", b =>
                {
                    b.Navigation("Lines");
                });

            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.ManufacturingInvoice", b =>
                {
                    b.Navigation("manufacturingInvoiceLines");
                });

            // A settlement invoice exposes its two line collections, one for waste and one for raw
            // materials.
            modelBuilder.Entity("DomainServices.Entities.SpinningEntities.PershiedSettlementInvoice", b =>
                {
                    b.Navigation("PershiedMaterials");

                    b.Navigation("RawMaterials");
                });
#pragma warning restore 612, 618
        }
    }
}
