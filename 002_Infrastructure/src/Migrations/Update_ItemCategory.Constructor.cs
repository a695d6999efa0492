/*
 * Declares an empty public parameterless constructor for the partial Update_ItemCategory
 * migration, so only the base Migration constructor runs.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Infrastructure.Utilities;

#nullable disable

namespace Infrastructure.Migrations
{
    public partial class Update_ItemCategory : Migration
    {
        public Update_ItemCategory()
        {
        }
    }
}
