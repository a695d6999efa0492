#nullable disable

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    public partial class Update_SparePartStockFifoDetails_2 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
