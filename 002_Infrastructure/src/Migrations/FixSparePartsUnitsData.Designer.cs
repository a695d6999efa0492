using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

#pragma warning disable CS8981
namespace Infrastructure.Migrations
{
    public partial class FixSparePartsUnitsData : Migration
    {
        public FixSparePartsUnitsData()
        {
        }
    }
}
