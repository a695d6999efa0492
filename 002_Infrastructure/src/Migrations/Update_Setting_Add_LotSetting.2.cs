using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Infrastructure.Utilities;

#nullable disable

namespace Infrastructure.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251101153114_Update_Setting_Add_LotSetting")]
    public partial class Update_Setting_Add_LotSetting : Migration
    {
    }
}
