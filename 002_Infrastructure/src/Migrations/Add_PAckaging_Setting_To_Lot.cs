using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260413122049_Add_PAckaging_Setting_To_Lot")]
    public partial class Add_PAckaging_Setting_To_Lot : Migration
    {
    }
}
