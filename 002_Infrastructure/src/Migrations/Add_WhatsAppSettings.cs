using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Infrastructure.Utilities;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250520000000_Add_WhatsAppSettings")]
    public partial class Add_WhatsAppSettings : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The alert flags sit on the setting here; Update_WA_Number moves them to each number
            // and drops MobileNumbers.
            migrationBuilder.CreateTable(name: "WhatsAppSetting", columns: table => new
            {
                ID = table.Column<Guid>(), AccessToken = table.Column<string>(nullable: true), ApiUrl = table.Column<string>(nullable: true),
                CreatedAt = table.Column<DateTime>(nullable: true), Daily_Send_Time = table.Column<string>(nullable: true), DeleteTime = table.Column<DateTime>(),
                FTPFolder = table.Column<string>(nullable: true), FTPPassword = table.Column<string>(nullable: true), FTPServerUrl = table.Column<string>(nullable: true),
                FTPUser = table.Column<string>(nullable: true), InstanceId = table.Column<string>(nullable: true), IsDeleted = table.Column<bool>(),
                LastSentDate = table.Column<DateTime>(nullable: true), Service_Expiration_Date = table.Column<string>(nullable: true),
                Daily_Production_Report = table.Column<bool>(), Minimum_Materials = table.Column<bool>(), Minimum_Spare_Parts = table.Column<bool>(),
                Pending_Purchase_Orders = table.Column<bool>(), Purchase_Order_Add = table.Column<bool>(), User_Login = table.Column<bool>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_WhatsAppSetting", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "WhatsAppNumber", columns: table => new
            {
                ID = table.Column<Guid>(), CreatedAt = table.Column<DateTime>(nullable: true), DeleteTime = table.Column<DateTime>(), IsDeleted = table.Column<bool>(),
                Number = table.Column<string>(nullable: true), SendLot = table.Column<bool>()
            }, constraints: table =>
            {
                table.PrimaryKey("PK_WhatsAppNumber", x => x.ID);
            });
            migrationBuilder.CreateTable(name: "MobileNumbers", columns: table => new
            {
                ID = table.Column<Guid>(), Created_Date = table.Column<DateTime>(nullable: true), Modified_Date = table.Column<DateTime>(),
                IsDeleted = table.Column<bool>(), Mobile_Number = table.Column<string>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_MobileNumbers", x => x.ID);
            });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable("MobileNumbers");
            migrationBuilder.DropTable("WhatsAppNumber");
            migrationBuilder.DropTable("WhatsAppSetting");
        }
    }
}
