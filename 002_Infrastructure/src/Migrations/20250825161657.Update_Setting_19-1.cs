using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Infrastructure.Migrations
{
        /// <inheritdoc />
        [DbContext(typeof(AppDbContext))]
        [Migration("20260118235349_Update_Setting_19-1")]
        public partial class Update_Setting_191 : Migration
        {
                /// <inheritdoc />
                protected override void Up(MigrationBuilder migrationBuilder)
                {
                }

                /// <inheritdoc />
                protected override void Down(MigrationBuilder migrationBuilder)
                {
                }
        }
}
