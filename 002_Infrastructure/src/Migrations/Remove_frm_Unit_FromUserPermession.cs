/*
 * Applies a schema and data change through EF Core. Up widens the SpareParts.Unit text column from
 * 50 characters to unlimited, drops and recreates the SpareParts-to-Units foreign key with
 * Restrict delete behaviour, and then deletes the Screens row named frm_Unit together with its
 * UserPermissions. Down narrows the column again and recreates the key with NoAction.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
#nullable disable

namespace Infrastructure.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20260331032107_Remove_frm_Unit_FromUserPermession")]
    public partial class Remove_frm_Unit_FromUserPermession : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The key is dropped here and re-added right after the column change.
            migrationBuilder.DropForeignKey(
                name: "FK_SpareParts_Units_UnitID",
                table: "SpareParts");

            migrationBuilder.AlterColumn<string>(
                name: "Unit",
                table: "SpareParts",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(50)",
                oldMaxLength: 50,
                oldNullable: true);

            migrationBuilder.AddForeignKey(
                name: "FK_SpareParts_Units_UnitID",
                table: "SpareParts",
                column: "UnitID",
                principalTable: "Units",
                principalColumn: "ID",
                onDelete: ReferentialAction.Restrict);

            // Permissions are deleted before the screen so no UserPermissions row keeps the
            // removed screen ID; if no screen matches, the subquery yields NULL and neither
            // statement deletes anything.
            migrationBuilder.Sql(@"
               delete from UserPermissions where [ScreenID] = (select top 1 ID from [dbo].[Screens] where FrmName = 'frm_Unit')
			   delete from [Screens] where FrmName = 'frm_Unit'");
        }

        /// <summary>
        /// Only the schema steps are reversed; the rows deleted by Up's SQL are not recreated.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_SpareParts_Units_UnitID",
                table: "SpareParts");

            // Existing Unit values longer than 50 characters would make this narrowing fail on SQL
            // Server.
            migrationBuilder.AlterColumn<string>(
                name: "Unit",
                table: "SpareParts",
                type: "nvarchar(50)",
                maxLength: 50,
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldNullable: true);

            migrationBuilder.AddForeignKey(
                name: "FK_SpareParts_Units_UnitID",
                table: "SpareParts",
                column: "UnitID",
                principalTable: "Units",
                principalColumn: "ID",
                onDelete: ReferentialAction.NoAction);
        }
    }
}
