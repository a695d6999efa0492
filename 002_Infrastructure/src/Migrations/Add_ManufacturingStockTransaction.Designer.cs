using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251103155948_Add_ManufacturingStockTransaction")]
    public partial class Add_ManufacturingStockTransaction : Migration
    {
    }
}
