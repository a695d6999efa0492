/*
 * EF Core migration that stamps the version number kept in the Version table: Up writes the new
 * value and Down writes back the earlier one when the migration is rolled back.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Infrastructure.Utilities;

#nullable disable

namespace Infrastructure.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251001131041_Update_Version_1.2.9.2025")]
    public partial class Update_Version_1292025 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {

            // With no WHERE clause, every row of [Version] gets this value; an empty table stays
            // empty.
            migrationBuilder.Sql("update [Version] set VersionNo = '1.2.9.2025'");

        }
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rollback restores the prior value, again on every row.
            migrationBuilder.Sql("update [Version] set VersionNo = '1.17.8.2025'");


        }
    }
}
