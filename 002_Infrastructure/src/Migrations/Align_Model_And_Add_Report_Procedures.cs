/*
 * Brings the database in line with the model and adds three stored procedures that the
 * repositories call. Up first adds NOT NULL flag columns, reshapes Lot_MixingRatio, relaxes
 * SerialNumber and creates AiChatHistory, then creates the Report schema and the procedures as raw
 * SQL. sp_GetPagedLotReport pages with OFFSET/FETCH: page 3 of size 20 skips 40 rows and returns
 * rows 41 to 60. getAccountHierarchy walks ParentAccountId downward, and MAXRECURSION 0 lifts SQL
 * Server's default limit of 100 levels. Down undoes these steps and drops the procedures before
 * their schema.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <summary>
    /// The model's columns and table that no earlier migration gives, and the stored procedures the
    /// repositories call: Report.Usp_Get_LastPriQce_forItems (ItemStockRepository),
    /// sp_GetPagedLotReport (LotRepository) and getAccountHierarchy (FinalAccountingReportRepository).
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20260414000000_Align_Model_And_Add_Report_Procedures")]
    public partial class Align_Model_And_Add_Report_Procedures : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each flag is NOT NULL with a default of false, so rows already in these three tables
            // take false without a separate update.
            migrationBuilder.AddColumn<bool>(name: "AllowNegativeExit", table: "UserSetting", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<bool>(name: "IsDataSeeded", table: "Setting", nullable: false, defaultValue: false);
            migrationBuilder.AddColumn<bool>(name: "IsDailyReportEnabled", table: "WhatsAppSetting", nullable: false, defaultValue: false);
            // Lot_MixingRatio takes the shape of its entity: a percent and the soft-delete columns.
            migrationBuilder.RenameColumn(name: "Ratio", table: "Lot_MixingRatio", newName: "Percent");
            // This drops the values in Active and UpdatedAt. Down re-adds both columns empty, with
            // Active false and UpdatedAt null.
            migrationBuilder.DropColumn(name: "Active", table: "Lot_MixingRatio");
            migrationBuilder.DropColumn(name: "UpdatedAt", table: "Lot_MixingRatio");
            // Only nullability changes here, so existing CreatedAt values stay. oldClrType gives
            // EF the column's current type.
            migrationBuilder.AlterColumn<DateTime>(name: "CreatedAt", table: "Lot_MixingRatio", nullable: true, oldClrType: typeof(DateTime));
            // A NOT NULL column added to a filled table needs a default, so existing rows get
            // DateTime.MinValue as their DeleteTime.
            migrationBuilder.AddColumn<DateTime>(name: "DeleteTime", table: "Lot_MixingRatio", nullable: false, defaultValue: new DateTime(1, 1, 1));
            migrationBuilder.AddColumn<bool>(name: "IsDeleted", table: "Lot_MixingRatio", nullable: false, defaultValue: false);
            // The length is 100 on both sides, so the only change is that SerialNumber may now
            // hold NULL.
            migrationBuilder.AlterColumn<string>(name: "SerialNumber", table: "SpareParts", maxLength: 100, nullable: true, oldClrType: typeof(string), oldMaxLength: 100);
            // No column type or nullability is given, so each column takes the provider's default
            // mapping for its CLR type. Each is NOT NULL because Column's nullable parameter
            // defaults to false.
            migrationBuilder.CreateTable(name: "AiChatHistory", columns: table => new
            {
                Id = table.Column<Guid>(), UserId = table.Column<Guid>(), Role = table.Column<string>(), Content = table.Column<string>(), CreatedAt = table.Column<DateTime>()
            }, constraints: table =>
            {
                // Id alone is the key, and this migration gives UserId no index or foreign key.
                table.PrimaryKey("PK_AiChatHistory", x => x.Id);
            });

            // @json is {"ItemIds":[...]}; one row per item: the price of its latest purchase or
            // first-inventory line, NULL when it has none.
            migrationBuilder.EnsureSchema("Report");
            // For each distinct item id, the price comes from the newest header by Date, with ties
            // broken by the higher No: two headers with the same Date and No 7 and 9 give the line
            // under 9. If one header has several lines for the item, TOP 1 may return any of them.
            // Duplicate ids in the JSON give one row, and a value that is not a GUID makes the
            // CAST fail.
            migrationBuilder.Sql(@"CREATE PROCEDURE Report.Usp_Get_LastPriQce_forItems @json nvarchar(max)
AS
SELECT i.ItemID,
       (SELECT TOP 1 l.Price FROM MainInvoiceLine_InPuts l JOIN MainInvoice_InPuts h ON h.ID = l.HeaderID
        WHERE l.ItemID = i.ItemID AND l.IsDeleted = 0 AND h.IsDeleted = 0 AND h.Type IN (1, 2)
        ORDER BY h.Date DESC, h.No DESC) AS LastPrice
FROM (SELECT DISTINCT CAST(value AS uniqueidentifier) AS ItemID FROM OPENJSON(@json, '$.ItemIds')) i");

            // Lots are not tied to a machine or shift in this schema, so every machine and shift
            // (machines numbered by name, shifts by NO) carries the count of open lots.
            migrationBuilder.Sql(@"CREATE PROCEDURE sp_GetPagedLotReport @PageNumber int, @PageSize int
AS
SELECT CAST(DENSE_RANK() OVER (ORDER BY m.Name, m.ID) AS int) AS MachineId, m.Name AS MachineName,
       CAST(s.NO AS int) AS ShiftId, CAST(s.NO AS nvarchar(20)) AS ShiftName,
       (SELECT COUNT(*) FROM Lot WHERE IsDeleted = 0 AND IsClosed = 0) AS LotCount
FROM Machine m CROSS JOIN Shift s
WHERE m.IsDeleted = 0 AND s.IsDeleted = 0
ORDER BY m.Name, m.ID, s.NO
OFFSET (@PageNumber - 1) * @PageSize ROWS FETCH NEXT @PageSize ROWS ONLY");

            // The account @parentId and every account below it.
            migrationBuilder.Sql(@"CREATE PROCEDURE getAccountHierarchy @parentId uniqueidentifier
AS
WITH tree AS (
    SELECT ID FROM Accounts WHERE ID = @parentId AND IsDeleted = 0
    UNION ALL
    SELECT a.ID FROM Accounts a JOIN tree t ON a.ParentAccountId = t.ID WHERE a.IsDeleted = 0)
SELECT ID AS Id FROM tree OPTION (MAXRECURSION 0)");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.Sql("DROP PROCEDURE getAccountHierarchy");
            migrationBuilder.Sql("DROP PROCEDURE sp_GetPagedLotReport");
            migrationBuilder.Sql("DROP PROCEDURE Report.Usp_Get_LastPriQce_forItems");
            // The Report schema can only be dropped once it is empty, so its procedure is dropped
            // first.
            migrationBuilder.DropSchema("Report");
            migrationBuilder.DropTable("AiChatHistory");
            migrationBuilder.DropColumn(name: "IsDailyReportEnabled", table: "WhatsAppSetting");
            migrationBuilder.DropColumn(name: "IsDataSeeded", table: "Setting");
            migrationBuilder.DropColumn(name: "AllowNegativeExit", table: "UserSetting");
            migrationBuilder.AlterColumn<string>(name: "SerialNumber", table: "SpareParts", maxLength: 100, nullable: false, defaultValue: "", oldClrType: typeof(string), oldMaxLength: 100, oldNullable: true);
            // When IsDeleted is dropped, rows marked as deleted lose that mark and come back as
            // ordinary rows.
            migrationBuilder.DropColumn(name: "IsDeleted", table: "Lot_MixingRatio");
            migrationBuilder.DropColumn(name: "DeleteTime", table: "Lot_MixingRatio");
            // CreatedAt becomes NOT NULL again, with DateTime.MinValue as its default.
            migrationBuilder.AlterColumn<DateTime>(name: "CreatedAt", table: "Lot_MixingRatio", nullable: false, defaultValue: new DateTime(1, 1, 1), oldClrType: typeof(DateTime), oldNullable: true);
            migrationBuilder.AddColumn<DateTime>(name: "UpdatedAt", table: "Lot_MixingRatio", nullable: true);
            migrationBuilder.AddColumn<bool>(name: "Active", table: "Lot_MixingRatio", nullable: false, defaultValue: false);
            // The rename runs last because it was Up's first step on Lot_MixingRatio, so Down
            // reverses that table's changes in order.
            migrationBuilder.RenameColumn(name: "Percent", table: "Lot_MixingRatio", newName: "Ratio");
        }
    }
}
