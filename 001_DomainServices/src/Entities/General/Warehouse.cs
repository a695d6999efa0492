using System.ComponentModel.DataAnnotations.Schema;
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Entities.General;

/// <summary>
/// Warehouse tagged with the application area it belongs to.
/// </summary>
public class Warehouse : BaseEntity
{
    public string Name { get; set; }
    public AppType AppType { get; set; }

    // Not columns of this product's Warehouse: read only by the foreign parts of
    // ItemStockRepository.
    [NotMapped] public Spinning.CurrencyType Currency { get; set; }
    [NotMapped] public int WarehouseType { get; set; }
}
