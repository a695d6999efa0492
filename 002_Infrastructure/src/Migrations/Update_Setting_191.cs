/*
 * Extends the Setting table with seven nullable GUID columns that hold default account ids, and
 * removes them again on rollback. Up adds each column with AddColumn, and Down drops the same
 * seven by name. The Migration attribute's id places this step in the ordered migration history
 * for AppDbContext, and the tooling runs Up when applying it and Down when reverting it.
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
    [Migration("20260118235349_Update_Setting_19-1")]
    public partial class Update_Setting_191 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing Setting rows need no default value and each
            // receives NULL when the column is added.
            migrationBuilder.AddColumn<Guid>(
                name: "DefaultCustomerParentAccountId",
                table: "Setting",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "DefaultVendorParentAccountId",
                table: "Setting",
                type: "uniqueidentifier",
                nullable: true);

            // The SP_ and Spinning_ prefixed columns are separate sets of return-account ids, each
            // stored in its own uniqueidentifier column.
            migrationBuilder.AddColumn<Guid>(
                name: "SP_DefaultPurchaseReturnAccountId",
                table: "Setting",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "SP_DefaultSalesReturnAccountId",
                table: "Setting",
                type: "uniqueidentifier",
                nullable: true);

            // Only the Spinning_ prefix gets a Perished column here; no SP_ counterpart is added.
            migrationBuilder.AddColumn<Guid>(
                name: "Spinning_DefaultPerishedAccountId",
                table: "Setting",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "Spinning_DefaultPurchaseReturnAccountId",
                table: "Setting",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "Spinning_DefaultSalesReturnAccountId",
                table: "Setting",
                type: "uniqueidentifier",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops exactly the seven columns Up added, so rolling back discards any account
            // ids stored in them; this migration creates no index or key on them that would have
            // to be dropped first.
            migrationBuilder.DropColumn(
                name: "DefaultCustomerParentAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "DefaultVendorParentAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultPurchaseReturnAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "SP_DefaultSalesReturnAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultPerishedAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultPurchaseReturnAccountId",
                table: "Setting");

            migrationBuilder.DropColumn(
                name: "Spinning_DefaultSalesReturnAccountId",
                table: "Setting");
        }
    }
}
