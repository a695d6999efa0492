using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    public partial class Add_PershiedSettlementInvoice : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The two line tables are dropped before PershiedSettlementInvoice because they
            // presumably reference it by foreign key, and dropping the parent first would fail.
            migrationBuilder.DropTable(
                name: "PershiedSettlement_PershiedMaterials");

            migrationBuilder.DropTable(
                name: "PershiedSettlement_RawMaterials");

            migrationBuilder.DropTable(
                name: "PershiedSettlementInvoice");

            // Puts the seeded administrator's stamps and password hash back to the values this
            // model held before the change, so the seed data matches again.
            migrationBuilder.UpdateData(
                table: "AspNetUsers",
                keyColumn: "Id",
                keyValue: "4eb21c70-ac7b-499a-b1e8-83a428cd1560",
                columns: new[] { "ConcurrencyStamp", "PasswordHash", "SecurityStamp" },
                values: new object[] { "8e8ee846-ce19-4bda-9270-a41e2f6618fb", "PASSWORD_HASH_PLACEHOLDER", "251f060e-77ca-4868-8e65-5d2ade73aded" });
        }
    }
}
