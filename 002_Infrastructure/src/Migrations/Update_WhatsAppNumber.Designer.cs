#pragma warning disable 219, 612, 618
#nullable disable

namespace Infrastructure.Migrations
{
    [global::Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(global::Infrastructure.Utilities.AppDbContext))]
    [global::Microsoft.EntityFrameworkCore.Migrations.Migration("20250821013831_Update_WhatsAppNumber")]
    public partial class Update_WhatsAppNumber : global::Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(global::Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<bool>(
                name: "ReadyMaterialGroupedStockAndPershied",
                table: "WhatsAppNumber",
                type: "bit",
                nullable: false,
                defaultValue: false);
                
        }

        /// <inheritdoc />
        protected override void Down(global::Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "ReadyMaterialGroupedStockAndPershied",
                table: "WhatsAppNumber");
                
        }
    }
}
