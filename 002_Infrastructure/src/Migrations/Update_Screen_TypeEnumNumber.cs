using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Infrastructure.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251214080235_Update_Screen_TypeEnumNumber")]
    public partial class Update_Screen_TypeEnumNumber : Migration
    {
    }
}
