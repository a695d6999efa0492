/*
 * Flat row type with no logic that carries one movement of an item in a warehouse. It holds
 * identifiers, document numbers, category and item names, quantities, prices and display text.
 * EnterQuantity, ExitQuantity and Count are nullable while Balance, Price and Total are not, so a
 * row can lack movement figures yet still carry a balance.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;
using System;

namespace DomainServices.Dto;
public class ItemStatmentDTO
{
    public ScreenType Type { get; set; }
    public Guid ID { get; set; }
    public Guid WarehouseID { get; set; }

    public long No { get; set; }
    public int InvoiceType { get; set; }

    /// <summary>
    /// MovementDate may be null, unlike the non-nullable Date further down.
    /// </summary>
    public DateTime? MovementDate { get; set; }
    public Guid CategoryID { get; set; }
    public string? CategoryName { get; set; }

    public Guid ItemID { get; set; }
    public string? ItemName { get; set; }

    public long ItemNo { get; set; }

    /// <summary>
    /// Nullable, so summing with + gives null if either side is null: 5 + null is null, not 5, and
    /// a reader adding rows must coalesce first.
    /// </summary>
    public decimal? EnterQuantity { get; set; }

    public decimal? ExitQuantity { get; set; }

    public decimal? Count { get; set; }

    public decimal Balance { get; set; }

    public decimal Price { get; set; }

    public decimal Total { get; set; }

    public string? InvoiceTypeName { get; set; }

    public string? Notes { get; set; }

    public string? VendorName { get; set; }

    public long? LotNO { get; set; }

    public string? DocNo { get; set; }

    public int SortID { get; set; }
    // Filled only by the foreign GetItemStatmentFromStores.
    public DateTime Date { get; set; }
    public decimal PriceAfterDiscount { get; set; }
    public Guid? LotID { get; set; }
    public decimal UnitRate { get; set; }
    public decimal SecondaryQty { get; set; }
    public bool IsSecondary { get; set; }
    public decimal Quantity { get; set; }
    public string? FromWarehouse { get; set; }
    public string? ToWarehouse { get; set; }
    public decimal TotalCost { get; set; }
    public bool IsInStockAdjustment { get; set; }
    public Guid MainInvoiceHeaderID { get; set; }
    public string? DocName { get; set; }
    public int DocType { get; set; }
    public string? ItemUnitName { get; set; }
    public string? SecondeUnitName { get; set; }
}
