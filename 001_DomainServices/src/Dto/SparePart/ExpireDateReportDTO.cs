/*
 * Expiry report row and its filter. The row gives a part's shelf life in months, an optional
 * production date, count, expiry date, remaining-time text, an IsExpired flag and category. The
 * filter takes a warehouse, a category and an optional expiry-status choice.
 */
namespace DomainServices.Dto.SparePart;

public class ExpireDateReportDTO
{
    public Guid ID { get; set; }
    public long No { get; set; } 
    public string? Name { get; set; } 
    public int ShelfLifeMonths { get; set; } 
    public DateTime? ProductionDate { get; set; }
    public decimal Count { get; set; } 
    public string? RemainDate { get; set; }
    public bool IsExpired { get; set; }
    public DateTime ExpireDate { get; set; }
    public string? CategoryName { get; set; } 
}

public class ExpireDateFilter
{
    public Guid WarehouseID { get; set; }
    public Guid CategoryID { get; set; }
    /// <summary>
    /// Three-state value: null, true or false.
    /// </summary>
    public bool? ExpireStatusFilter { get; set; }
}
