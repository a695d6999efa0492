/*
 * Most-consumed parts report. The row holds a part's identity, its category, total quantity and
 * amount, and a consumption percentage. The filter holds a category, a date range and a TopCount.
 */
namespace DomainServices.Dto.SparePart;

#region الأكثر استهلاكًا
public class MostConsumedSparePartDTO
{
    public Guid SparePartID { get; set; }
    public long? SparePartNo { get; set; }
    public string? SparePartName { get; set; }
    public string? CategoryName { get; set; }
    public decimal TotalQuantity { get; set; }
    public decimal TotalAmount { get; set; }
    public decimal ConsumptionPercentage { get; set; }

}

public class MostConsumedFilter
{
    public Guid CategoryID { get; set; }
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public int TopCount { get; set; }
}


#endregion
