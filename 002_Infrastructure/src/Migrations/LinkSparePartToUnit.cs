/*
 * Links spare parts to rows in Units instead of free-text unit names. It adds a nullable UnitID
 * column with an index and a foreign key, then runs SQL that copies each distinct non-empty Unit
 * text into Units, flagged IsSparePart = 1, and sets UnitID by matching on name. For example, if
 * two parts say "Box" and one has an empty Unit, a single "Box" unit is added (if absent), both
 * parts point to it, and the empty one keeps a null UnitID. Down removes the link but leaves the
 * inserted Units rows.
 */
using System;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
	/// <inheritdoc />
	[DbContext(typeof(AppDbContext))]
	[Migration("20260315180307_LinkSparePartToUnit")]
	public partial class LinkSparePartToUnit : Migration
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// Nullable because existing rows start without a unit, and parts with null or empty
			// Unit text stay null after the backfill.
			migrationBuilder.AddColumn<Guid>(
				name: "UnitID",
				table: "SpareParts",
				type: "uniqueidentifier",
				nullable: true);

			migrationBuilder.CreateIndex(
				name: "IX_SpareParts_UnitID",
				table: "SpareParts",
				column: "UnitID");

			// With NoAction, deleting a Unit that a spare part still references is rejected. The
			// backfill's IDs come from Units, so they satisfy this key.
			migrationBuilder.AddForeignKey(
				name: "FK_SpareParts_Units_UnitID",
				table: "SpareParts",
				column: "UnitID",
				principalTable: "Units",
				principalColumn: "ID",
				onDelete: ReferentialAction.NoAction);

			// التعامل مع الداتا القديمة واحد لواحد
			migrationBuilder.Sql(@"
				-- 1. نقل الوحدات الجديدة من الـ SpareParts إلى جدول Units
				INSERT INTO Units (ID, Name, CreatedAt, IsDeleted, IsSparePart, DeleteTime)
				SELECT 
					NEWID(), 
					UniqueUnits.UnitName, 
					GETDATE(), 
					0, 
					1, -- تحديد أنها تابعة لقطع الغيار
					'1900-01-01 00:00:00'
				FROM (
					SELECT DISTINCT Unit AS UnitName 
					FROM SpareParts 
					WHERE Unit IS NOT NULL AND Unit <> ''
				) AS UniqueUnits
				WHERE UniqueUnits.UnitName NOT IN (SELECT Name FROM Units WHERE IsSparePart = 1);

				-- 2. ربط الـ IDs في جدول قطع الغيار
				UPDATE SpareParts
				SET UnitID = (SELECT TOP 1 ID FROM Units WHERE Units.Name = SpareParts.Unit AND Units.IsSparePart = 1)
				WHERE UnitID IS NULL AND Unit IS NOT NULL AND Unit <> '';
			");
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// The key is dropped before the column it depends on; the Unit text column is
			// untouched, so names remain.
			migrationBuilder.DropForeignKey(name: "FK_SpareParts_Units_UnitID", table: "SpareParts");
			migrationBuilder.DropIndex(name: "IX_SpareParts_UnitID", table: "SpareParts");
			migrationBuilder.DropColumn(name: "UnitID", table: "SpareParts");
		}
	}
}
