/*
 * Lot summary row with start and optional end dates, mixing ratio, materials used, a nullable
 * production quantity and the current balance, plus a DateOnly range filter with an optional
 * warehouse.
 */
namespace DomainServices.Dto.Spinning;

public class TotalManufactoringLotsDto
{
    public Guid LotID { get; set; }

    public long LotNo { get; set; }

    public DateOnly StartDate { get; set; }
    public DateOnly? EndDate { get; set; }

    public string? MixingRatio { get; set; }

    public decimal QuantityMaterialsUsed { get; set; }

    public decimal? ProductionQuantity { get; set; }

    public decimal CurrentBalance { get; set; }
}

public class Filter_ManufactoringLots
{
    public DateOnly ToDate { get; set; }
    public DateOnly FromDate { get; set; }
    public Guid? WarehouseID { get; set; }
}
