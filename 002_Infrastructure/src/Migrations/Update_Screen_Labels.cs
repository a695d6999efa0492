/*
 * EF Core migration that renames one screen's Arabic label in the Screens table through raw SQL,
 * with Down putting the earlier label back; it changes row data only, not the schema.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260412200808_Update_Screen_Labels")]
    public partial class Update_Screen_Labels : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows are matched by the old label rather than by an id, so every row with that exact
            // text is renamed, and if no row matches, nothing changes.
            migrationBuilder.Sql("UPDATE Screens SET ArabicName = 'اجمالي حركة الموردين' WHERE ArabicName = 'اجمالي الادخال من الموردين'");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up by matching on the new label, so any row that already held that text
            // before Up also gets the old label.
            migrationBuilder.Sql("UPDATE Screens SET ArabicName = 'اجمالي الادخال من الموردين' WHERE ArabicName = 'اجمالي حركة الموردين'");
        }
    }
}
