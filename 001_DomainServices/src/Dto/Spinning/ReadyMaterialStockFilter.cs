/*
 * Filter for ready material stock with optional warehouse, category, search text, date range, and
 * lot and operating numbers, plus an int status that defaults to 3.
 */
namespace DomainServices.Dto.Spinning
{
    public class ReadyMaterialStockFilter
    {
        public Guid? WarehouseID { get; set; }
        public int status { get; set; } = 3;
        public Guid? ItemCategoryID { get; set; }
        public string? Search { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public long? LotNo { get; set; }
        // Read only by the foreign GetReadyMaterialStockFromViews.
        public List<Guid>? ItemCategoryIDs { get; set; }
        public long? OperatingNO { get; set; }


    }
}
