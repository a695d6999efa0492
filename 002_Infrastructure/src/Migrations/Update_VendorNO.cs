using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251214065331_Update_VendorNO")]
    public partial class Update_VendorNO : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Renaming in place keeps every stored vendor number; only the casing of the column
            // name changes, nothing is copied or dropped.
            migrationBuilder.RenameColumn(
                name: "vendorNumber",
                table: "Vendor",
                newName: "VendorNumber");
        }
    }
}
