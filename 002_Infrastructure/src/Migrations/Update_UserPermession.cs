/*
 * Database migration whose upgrade step points rows in the Screens table at the frm_LotItem_New
 * form in place of frm_LotItem; its rollback step does nothing.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250810120557_Update_UserPermession")]
public partial class Update_UserPermession : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Only rows whose FrmName is exactly frm_LotItem change, and both FrmName and Type become
        // frm_LotItem_New; a second run then matches no rows.
        migrationBuilder.Sql(@"update Screens
									set FrmName = 'frm_LotItem_New'
									   ,Type    = 'frm_LotItem_New'
									where FrmName = 'frm_LotItem'
								");

    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
    }
}
