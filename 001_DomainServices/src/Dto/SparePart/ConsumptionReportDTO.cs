/*
 * Two property holders for a consumption report. The row covers one section and machine, with a
 * non-null total and four nullable percentage values. The filter holds a category ID and a date
 * range.
 */
namespace DomainServices.Dto.SparePart;

public class ConsumptionReportDTO
{
    public Guid SectionID { get; set; }
    public Guid MachineID { get; set; }
    public string? SectionName { get; set; }
    public string? MachineName { get; set; }
    public decimal Total { get; set; }

    public decimal? InternalPercent { get; set; }
    public decimal? ExternalPercet { get; set; }
    public decimal? PercentOfSection { get; set; }

    public decimal? PercentageTotalSparePartsSpent { get; set; }
}

public class ConsumptionReportFilter
{
    public Guid CtegroyID { get; set; }
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
}
