/*
 * Flat row type with no logic for one raw-materials statement line. It holds document and item
 * identifiers, a movement date, nullable quantities in and out, and balance, price and total
 * values. Unlike ItemStatmentDTO, InvoiceType here is text and WarehouseID is nullable.
 */
using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;
using System;

namespace DomainServices.Dto;
public class RawMaterialsItemStatmentDTO
{
    public string? InvoiceType { get; set; }
    public string? OperationType { get; set; }
    public Guid ID { get; set; }
    public Guid? WarehouseID { get; set; }
    public ScreenType Type { get; set; }

    public long No { get; set; }

    public Guid ItemID { get; set; }
    public string? ItemName { get; set; }

    public long ItemNo { get; set; }

    public string? CategoryItemName { get; set; }

    public DateTime MovementDate { get; set; }

    /// <summary>
    /// EnterQuantity, ExitQuantity and Count are nullable, and arithmetic on a null one yields
    /// null.
    /// </summary>
    public decimal? EnterQuantity { get; set; }

    public decimal? ExitQuantity { get; set; }

    public decimal? Count { get; set; }

    public decimal Balance { get; set; }

    public decimal Price { get; set; }

    public decimal Total { get; set; }


    public long? LotNO { get; set; }

    public int SortID { get; set; }
}
