/*
 * An EF Core migration that turns six boolean notification flags from settings in WhatsAppSetting
 * into per-number settings on WhatsAppNumber. It also adds Enabled and Name columns to
 * WhatsAppNumber and drops the MobileNumbers table. Up drops the old structures first and then
 * adds the new columns. Down undoes each step, reversing the flags back onto WhatsAppSetting and
 * recreating MobileNumbers. Neither direction contains a statement that copies data, so values in
 * dropped tables and columns are lost. Every added column starts from its default value.
 */
#nullable disable

using System;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250522011336_Update_WA_Number")]
    public partial class Update_WA_Number : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping MobileNumbers deletes all its rows along with the table; Down rebuilds only
            // the schema, so the table comes back empty.
            migrationBuilder.DropTable(
                name: "MobileNumbers");

            // Each of the six flag columns dropped here is re-added to WhatsAppNumber below under
            // the same name, but nothing reads these values first, so their current settings are
            // discarded rather than moved.
            migrationBuilder.DropColumn(
                name: "Daily_Production_Report",
                table: "WhatsAppSetting");

            migrationBuilder.DropColumn(
                name: "Minimum_Materials",
                table: "WhatsAppSetting");

            migrationBuilder.DropColumn(
                name: "Minimum_Spare_Parts",
                table: "WhatsAppSetting");

            migrationBuilder.DropColumn(
                name: "Pending_Purchase_Orders",
                table: "WhatsAppSetting");

            migrationBuilder.DropColumn(
                name: "Purchase_Order_Add",
                table: "WhatsAppSetting");

            migrationBuilder.DropColumn(
                name: "User_Login",
                table: "WhatsAppSetting");

            // Each flag is added as a non-nullable bit with default false, so every existing
            // WhatsAppNumber row gets false; without the default, SQL Server would reject adding a
            // NOT NULL column to a table that already has rows.
            migrationBuilder.AddColumn<bool>(
                name: "Daily_Production_Report",
                table: "WhatsAppNumber",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // Enabled has no counterpart among the dropped WhatsAppSetting columns; with the false
            // default, every number present before this migration ends up disabled.
            migrationBuilder.AddColumn<bool>(
                name: "Enabled",
                table: "WhatsAppNumber",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "Minimum_Materials",
                table: "WhatsAppNumber",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "Minimum_Spare_Parts",
                table: "WhatsAppNumber",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // Name is the only added column that is nullable and has no default, so existing rows
            // receive NULL here.
            migrationBuilder.AddColumn<string>(
                name: "Name",
                table: "WhatsAppNumber",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "Pending_Purchase_Orders",
                table: "WhatsAppNumber",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "Purchase_Order_Add",
                table: "WhatsAppNumber",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "User_Login",
                table: "WhatsAppNumber",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down first removes the eight columns that Up added to WhatsAppNumber, so whatever
            // per-number flags and names were stored since Up ran are lost.
            migrationBuilder.DropColumn(
                name: "Daily_Production_Report",
                table: "WhatsAppNumber");

            migrationBuilder.DropColumn(
                name: "Enabled",
                table: "WhatsAppNumber");

            migrationBuilder.DropColumn(
                name: "Minimum_Materials",
                table: "WhatsAppNumber");

            migrationBuilder.DropColumn(
                name: "Minimum_Spare_Parts",
                table: "WhatsAppNumber");

            migrationBuilder.DropColumn(
                name: "Name",
                table: "WhatsAppNumber");

            migrationBuilder.DropColumn(
                name: "Pending_Purchase_Orders",
                table: "WhatsAppNumber");

            migrationBuilder.DropColumn(
                name: "Purchase_Order_Add",
                table: "WhatsAppNumber");

            migrationBuilder.DropColumn(
                name: "User_Login",
                table: "WhatsAppNumber");

            // The flags return to WhatsAppSetting with default false, so every existing settings
            // row reads false afterwards, not the values it held before Up.
            migrationBuilder.AddColumn<bool>(
                name: "Daily_Production_Report",
                table: "WhatsAppSetting",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "Minimum_Materials",
                table: "WhatsAppSetting",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "Minimum_Spare_Parts",
                table: "WhatsAppSetting",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "Pending_Purchase_Orders",
                table: "WhatsAppSetting",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "Purchase_Order_Add",
                table: "WhatsAppSetting",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "User_Login",
                table: "WhatsAppSetting",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // The table is recreated last with the same five columns. Only Created_Date and
            // Mobile_Number allow nulls, and no data is inserted.
            migrationBuilder.CreateTable(
                name: "MobileNumbers",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Created_Date = table.Column<DateTime>(type: "datetime2", nullable: true),
                    Modified_Date = table.Column<DateTime>(type: "datetime2", nullable: false),
                    IsDeleted = table.Column<bool>(type: "bit", nullable: false),
                    Mobile_Number = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // The key on ID takes the name PK_MobileNumbers, so any later migration that
                    // refers to this constraint by name must use that exact name.
                    table.PrimaryKey("PK_MobileNumbers", x => x.ID);
                });
        }
    }
}
