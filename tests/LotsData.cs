/*
 * Builds a fresh set of rows for the lot tests in two saves, first the master data and items, then
 * a lot whose foreign keys are set from those rows' IDs. A short random tag is added to names, and
 * item and lot numbers continue past the current maximum. Stock sums the stored stock rows of one
 * item, warehouse and operating number without tracking them.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SparePartEntities;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Tests;

/// <summary>
/// Data for the lot and invoice tests: a currency, four warehouses, a customer, two raw items
/// (cotton 60 %, polyester 40 %), two yarns (one of that recipe, one of another) and an open lot
/// of 1000 with that mixing ratio. Every call makes its own rows, so tests sharing a database do
/// not meet.
/// </summary>
internal class LotsData
{
    public Currency Currency;
    /// <summary>
    /// Raw is the lot's input warehouse, Ready its output and Pack its packing-materials warehouse;
    /// Perished is only used by the tests that post waste.
    /// </summary>
    public Warehouse Raw, Ready, Pack, Perished;
    public Vendor Customer;
    public ItemCategory CottonCategory, PolyCategory, YarnCategory;
    public Item Cotton, Poly, Yarn, OtherYarn;
    public Lot Lot;

    public static async Task<LotsData> Create(AppDbContext db)
    {
        var d = new LotsData();
        // The tag is the first six hex digits of a dashless GUID, so two calls are unlikely to
        // share a name.
        var tag = Guid.NewGuid().ToString("N")[..6];
        d.Currency = new Currency { Name = "USD " + tag };
        d.Raw = new Warehouse { Name = "Raw " + tag };
        d.Ready = new Warehouse { Name = "Ready " + tag };
        d.Pack = new Warehouse { Name = "Pack " + tag };
        d.Perished = new Warehouse { Name = "Perished " + tag };
        d.Customer = new Vendor { Name = "Customer " + tag, No = tag };
        d.CottonCategory = new ItemCategory { Name = "Cotton " + tag, Type = ItemType.RawMaterials };
        d.PolyCategory = new ItemCategory { Name = "Poly " + tag, Type = ItemType.RawMaterials };
        d.YarnCategory = new ItemCategory { Name = "Yarn " + tag, Type = ItemType.RawMaterials };
        // IgnoreQueryFilters counts rows that global filters hide, and the nullable cast makes an
        // empty table give null, hence 0 and a first number of 1; with a maximum of 41 the four
        // items get 42 to 45.
        var no = (await db.Item.IgnoreQueryFilters().MaxAsync(x => (long?)x.No) ?? 0) + 1;
        d.Cotton = new Item { No = no, Name = "Cotton", Category = d.CottonCategory };
        d.Poly = new Item { No = no + 1, Name = "Poly", Category = d.PolyCategory };
        // Yarn's 60/40 cotton/poly recipe matches the lot's mixing ratio, while OtherYarn's 50/50
        // does not.
        d.Yarn = new Item { No = no + 2, Name = "Yarn 20", Category = d.YarnCategory, ThreadNumber = "20",
            ItemManufacturingDetails = new List<ItemManufacturingDetails> { new() { ItemCategory = d.CottonCategory, Percent = 60 }, new() { ItemCategory = d.PolyCategory, Percent = 40 } } };
        d.OtherYarn = new Item { No = no + 3, Name = "Yarn 30", Category = d.YarnCategory,
            ItemManufacturingDetails = new List<ItemManufacturingDetails> { new() { ItemCategory = d.CottonCategory, Percent = 50 }, new() { ItemCategory = d.PolyCategory, Percent = 50 } } };
        // The categories are not added directly; EF Core adds them through each item's Category
        // navigation.
        db.AddRange(d.Currency, d.Raw, d.Ready, d.Pack, d.Perished, d.Customer, d.Cotton, d.Poly, d.Yarn, d.OtherYarn);
        // This save must come first, because the lot below refers to the warehouses, items and
        // categories by their IDs, not by navigations.
        await db.SaveChangesAsync();

        // The required quantities 600 and 400 are the 60 % and 40 % shares of the 1000 quantity,
        // and the percents are whole numbers, such as 5 for five percent.
        d.Lot = new Lot
        {
            No = (await db.Lot.IgnoreQueryFilters().MaxAsync(x => (long?)x.No) ?? 0) + 1,
            Quantity = 1000,
            ExpectedPerishedPercent = 5,
            ProduceStartDate = DateTime.Today,
            ProduceEndDate = DateTime.Today.AddDays(3),
            WarehouseID_Input = d.Raw.ID,
            WarehouseID_Output = d.Ready.ID,
            WarehouseID_PackingMaterials = d.Pack.ID,
            LotItems = new List<LotItems>
            {
                new() { ItemID = d.Cotton.ID, MixingRatio = 60, RequiredQuantity = 600, Price = 2 },
                new() { ItemID = d.Poly.ID, MixingRatio = 40, RequiredQuantity = 400, Price = 3 },
            },
            Lot_MixingRatio = new List<Lot_MixingRatio>
            {
                new() { ItemCategoryID = d.CottonCategory.ID, Percent = 60 },
                new() { ItemCategoryID = d.PolyCategory.ID, Percent = 40 },
            },
        };
        db.Add(d.Lot);
        await db.SaveChangesAsync();
        return d;
    }

    /// <summary>Stock of an item in a warehouse under an operating number, as stored.</summary>
    public static decimal Stock(AppDbContext db, Warehouse warehouse, Item item, long operatingNo = 0) =>
        db.ItemStock.AsNoTracking()
            .Where(x => x.WarehouseID == warehouse.ID && x.ItemID == item.ID && x.OperatingNO == operatingNo)
            .Sum(x => x.Quantity);
}
