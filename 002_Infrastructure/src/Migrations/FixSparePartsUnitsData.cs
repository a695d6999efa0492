/*
 * Backfills spare-part unit links with raw SQL. It adds a spare-part unit for each distinct
 * non-blank text unit on SpareParts, points each part's UnitID at the unit with that name, and
 * sends null or blank parts to a fixed default unit. Down is empty, so rolling back leaves the
 * data as it is.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260331065513_FixSparePartsUnitsData")]
    public partial class FixSparePartsUnitsData : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Inserts must come before each UPDATE, since a subquery with no match sets UnitID to
            // NULL. For example, parts with Unit 'kg', 'kg' and NULL give one new 'kg' unit for
            // both 'kg' parts, and the NULL part gets the default unit.
            migrationBuilder.Sql(@"
				-- 1. إضافة الوحدات المكتوبة نصياً في جدول قطع الغيار إن لم تكن موجودة
				INSERT INTO Units (ID, Name, CreatedAt, IsDeleted, IsSparePart, DeleteTime)
				SELECT 
					NEWID(), 
					UniqueUnits.UnitName, 
					GETDATE(), 
					0, 
					1, 
					'1900-01-01 00:00:00'
				FROM (
					SELECT DISTINCT Unit AS UnitName 
					FROM SpareParts 
					WHERE Unit IS NOT NULL AND LTRIM(RTRIM(Unit)) <> ''
				) AS UniqueUnits
				WHERE UniqueUnits.UnitName NOT IN (SELECT Name FROM Units WHERE IsSparePart = 1);

				-- 2. تصحيح ارتباط القطع المكتوبة لترتبط بوحدات (IsSparePart = 1)
				UPDATE SpareParts
				SET UnitID = (
					SELECT TOP 1 ID 
					FROM Units 
					WHERE Units.Name = SpareParts.Unit AND Units.IsSparePart = 1
				)
				WHERE Unit IS NOT NULL AND LTRIM(RTRIM(Unit)) <> '';

				-- 3. معالجة القطع الفارغة الاخرى كـ (قطعة)
				IF NOT EXISTS (SELECT 1 FROM Units WHERE Name = N'قطعة' AND IsSparePart = 1)
				BEGIN
					INSERT INTO Units (ID, Name, CreatedAt, IsDeleted, IsSparePart, DeleteTime)
					VALUES (NEWID(), N'قطعة', GETDATE(), 0, 1, '1900-01-01 00:00:00');
				END

				UPDATE SpareParts
				SET UnitID = (SELECT TOP 1 ID FROM Units WHERE Name = N'قطعة' AND IsSparePart = 1)
				WHERE Unit IS NULL OR LTRIM(RTRIM(Unit)) = '';
            ");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
