using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Infrastructure.Utilities;

#nullable disable

namespace Infrastructure.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251021164927_Add_ShowCustomerFild_UserSetting")]
    public partial class Add_ShowCustomerFild_UserSetting : Migration
    {
    }
}
