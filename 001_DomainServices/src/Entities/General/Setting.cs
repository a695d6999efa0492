/*
 * Settings record for the application. It holds the default currency, five warehouse ids with
 * matching Warehouse navigations, production and shift figures, sack, reel and bag measures, and
 * three main item categories. It also holds inventory system choices, default account ids for
 * spare-part, spinning, cheque and party postings, and a seeding flag.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DomainServices.Entities.Accounting;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Entities.Spinning;
using System;

namespace DomainServices.Entities.General;
public class Setting : BaseEntity
{
    public Guid DefaultCurrencyID { get; set; }
    public Currency? Currency { get; set; }
    /// <summary>
    /// Each warehouse id is nullable, and a null id means no warehouse is assigned to that role.
    /// </summary>
    public Guid? RawMaterialsWarehouseID { get; set; }
    public Guid? PerishedWarehouseID { get; set; }
    public Guid? ReadyProductWarehouseID { get; set; }
    public Guid? PackingWarehouseID { get; set; }
    public Guid? ProductionLineWarehouseID { get; set; }

    // Navigation properties
    public Warehouse? PerishedWarehouse { get; set; }
    public Warehouse? ReadyProductWarehouse { get; set; }
    public Warehouse? PackingWarehouse { get; set; }
    public Warehouse? RawMaterialsWarehouse { get; set; }
    public Warehouse? ProductionLineWarehouse { get; set; }

    //Spining

    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }

    /// <summary>
    /// ProductionQuantityPerDay is stored separately and nothing here derives it. For example, 2
    /// shifts of 500 do not set it to 1000, so writers must keep the two consistent.
    /// </summary>
    public decimal ProductionQuantityPerShift { get; set; }

    public decimal ProductionQuantityPerDay { get; set; }

    public string UnitsMeasurement { get; set; }

    public decimal ShiftsPerDay { get; set; }

    public decimal HoursPerShift { get; set; }

    public bool UseFifoInSparePart { get; set; }

    /// <summary>
    /// The sack, reel and bag figures are independent stored values, and none is computed from the
    /// others.
    /// </summary>
    public decimal SackCapacity { get; set; }
    public decimal ReelsCountInSack { get; set; }
    public decimal ReelWeight { get; set; }
    public decimal BagWeight { get; set; }

    public ItemCategory? MainCategoryReels { get; set; }
    public ItemCategory? MainCategoryBags { get; set; }
    public ItemCategory? MainCategorySacks { get; set; }
    public Guid? MainCategoryReelsID { get; set; }
    public Guid? MainCategoryBagsID { get; set; }
    public Guid? MainCategorySacksID { get; set; }



    /// <summary>
    /// Nullable, so an unset inventory system stays distinct from every enum member.
    /// </summary>
    public InventorySystem? SP_InventorySystem { get; set; }

    public InventorySystem? Spinning_InventorySystem { get; set; }

    //Accounting settings
    public Guid? SP_DefaultSalesAccountId { get; set; }
    public Guid? SP_DefaultPurchaseAccountId { get; set; }
    public Guid? SP_DefaultTaxAccountId { get; set; }
    public Guid? SP_DefaultDiscountAccountId { get; set; }
    public Guid? SP_DefaultInventoryAccountId { get; set; }
    public Guid? SP_DefaultCOGSAccountId { get; set; }
    public Guid? SP_DefaultConsumptionAccountId { get; set; }
    public Guid? SP_DefaultCashAccountId { get; set; }
    public Guid? SP_DefaultVisaAccountId { get; set; }
    public Guid? SP_DefaultTransferAccountId { get; set; }
    public Guid? Spinning_DefaultSalesAccountId { get; set; }
    public Guid? Spinning_DefaultPurchaseAccountId { get; set; }
    public Guid? Spinning_DefaultTaxAccountId { get; set; }
    public Guid? Spinning_DefaultDiscountAccountId { get; set; }
    public Guid? Spinning_DefaultInventoryAccountId { get; set; }
    public Guid? Spinning_DefaultCOGSAccountId { get; set; }
    public Guid? Spinning_DefaultConsumptionAccountId { get; set; }
    public Guid? Spinning_DefaultCashAccountId { get; set; }
    public Guid? Spinning_DefaultVisaAccountId { get; set; }
    public Guid? Spinning_DefaultTransferAccountId { get; set; }
    public Guid? Spinning_DefaultPerishedAccountId { get; set; }
    public Guid? SP_DefaultSalesReturnAccountId { get; set; }
    public Guid? SP_DefaultPurchaseReturnAccountId { get; set; }
    public Guid? Spinning_DefaultSalesReturnAccountId { get; set; }
    public Guid? Spinning_DefaultPurchaseReturnAccountId { get; set; }
    public Guid? DefaultChecksReceivableAccountId { get; set; }
    public Guid? DefaultChecksUnderCollectionAccountId { get; set; }
    public Guid? DefaultChecksPayableAccountId { get; set; }
    public Guid? DefaultCustomerParentAccountId { get; set; }
    public Guid? DefaultVendorParentAccountId { get; set; }

    public bool IsDataSeeded { get; set; }

    // Not columns of this product's Setting: read only by the foreign parts of
    // ItemStockRepository and ItemRepository.
    [NotMapped] public Guid? ReadyWarehouseID { get => ReadyProductWarehouseID; set => ReadyProductWarehouseID = value; }
    /// <summary>
    /// These three are plain unmapped values that are never saved with the row.
    /// </summary>
    [NotMapped] public int Focus_OperatingNO { get; set; }
    [NotMapped] public string? Key { get; set; }
    [NotMapped] public string? Value { get; set; }
}
