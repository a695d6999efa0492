/*
 * Renames two screens' Arabic display names in the Screens table when the migration is applied,
 * and restores the previous names when it is rolled back.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Infrastructure.Utilities;

#nullable disable

namespace Infrastructure.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251014124526_Uodate_ScreenName")]
    /// <inheritdoc />
    public partial class Uodate_ScreenName : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both updates run in one Sql call, and each matches rows by their exact current
            // ArabicName, so only rows still holding the old text change and a repeated run finds
            // nothing to update.
            migrationBuilder.Sql(@"update Screens set ArabicName = 'تعديل حالة طلبات الشراء' where ArabicName = 'تعديل حالة طلب شراء'
                                   update Screens set ArabicName = 'استعراض طلبات الشراء' where ArabicName = 'متابعة طلب شراء'");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Swaps each pair back, restoring the earlier names only on rows that still carry the
            // names Up set.
            migrationBuilder.Sql(@"update Screens set ArabicName = 'تعديل حالة طلب شراء' where ArabicName = 'تعديل حالة طلبات الشراء'
                                   update Screens set ArabicName =  'متابعة طلب شراء'  where ArabicName = 'استعراض طلبات الشراء'");
        }
    }
}
