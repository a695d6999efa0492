/*
 * Gives the migration Add_SparePartStockFifoDetails an explicit public parameterless constructor,
 * which is how EF Core creates a migration before running it.
 */
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Newtonsoft.Json;

#nullable disable

namespace Infrastructure.Migrations
{
    public partial class Add_SparePartStockFifoDetails : Migration
    {
        public Add_SparePartStockFifoDetails() { }
    }
}
