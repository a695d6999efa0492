/*
 * Machine consumption report row and its filter. Each row lists one exit's date, number, part ID,
 * number, name and category, exit count, price, total, notes and a required technician name. The
 * filter takes a machine, a category and a date range.
 */
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Dto.SparePart;

public class MachineConsumptionReportDTO
{
    public Guid ID { get; set; }
    public DateTime Date { get; set; }
    public Guid PartID { get; set; }
    public long PartNumber { get; set; }
    public string? PartName { get; set; }
    public string? Category { get; set; }
    public decimal ExitCount { get; set; }
    public decimal Price { get; set; }
    public decimal Total { get; set; }
    public long No { get; set; }
    public required string Technician { get; set; }
    public string? Notes { get; set; }
}

public class MachineConsumptionFilter
{
    public Guid MachineID { get; set; }
    public Guid CtegroyID { get; set; }
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
}
