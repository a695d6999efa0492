/*
 * Adds a non-null boolean ShowJustItemsHaveBalance column to UserSetting and rewrites three
 * columns of one AspNetUsers row; Down drops the column and writes a different set of values into
 * that same row.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations;

/// <inheritdoc />
[DbContext(typeof(Infrastructure.Utilities.AppDbContext))]
[Migration("20251208171045_Update_UserSetting_ShowJustItemsHaveBalance")]
public partial class Update_UserSetting_ShowJustItemsHaveBalance : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Existing rows get false, because a non-nullable column needs a default to be added to a
        // table that already holds data.
        migrationBuilder.AddColumn<bool>(
            name: "ShowJustItemsHaveBalance",
            table: "UserSetting",
            type: "bit",
            nullable: false,
            defaultValue: false);

        // Matches the single row by Id; the values array pairs with the columns array by position.
        migrationBuilder.UpdateData(
            table: "AspNetUsers",
            keyColumn: "Id",
            keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
            columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
            values: new object[] { "e02338b0-757d-4384-a8f6-11b6f35f34cc", "AQAAAAIAAYagAAAAEPDqENb9NPJdPYEPW81yjjeTo3Kvt3sZm2AQ+ZboXMplFloSPBKwyew5Uyp33KDbbQ==", "2ca9152f-99b8-4a1d-92f0-0dae75252c6e" });
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the column discards every stored setting, so rerunning Up starts all rows at
        // false.
        migrationBuilder.DropColumn(
            name: "ShowJustItemsHaveBalance",
            table: "UserSetting");

        // Writes the same row's three columns with values that differ from those Up sets.
        migrationBuilder.UpdateData(
            table: "AspNetUsers",
            keyColumn: "Id",
            keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
            columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
            values: new object[] { "275e4ed3-2aa1-41b7-acc5-2393bdaa9ae2", "AQAAAAIAAYagAAAAEFhtgPpybHVgsKRJu/NO146TEaEcvtGIUur0U0FvOlAM44UjkW6+ewXL3lp8Eo4S0Q==", "2f7bba3b-4899-4b36-ab4e-05161e6310ad" });
    }
}
