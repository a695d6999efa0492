using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Infrastructure.Utilities;


#nullable disable

namespace Infrastructure.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251208171045_Update_UserSetting_ShowJustItemsHaveBalance")]
    public partial class Update_UserSetting_ShowJustItemsHaveBalance : Migration
    {
    }
}
