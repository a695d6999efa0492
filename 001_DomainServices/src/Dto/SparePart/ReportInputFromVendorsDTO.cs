/*
 * One row of a report of spare parts entered through entry notes: the note's ID, type, number,
 * vendor and date, and the part's number, name, count, price, total and warehouse. LineID is the
 * only non-nullable identifier.
 */
using DomainServices.Entities.SparePartEntities;

namespace DomainServices.Dto.SparePart;

public class ReportInputFromVendorsDTO
{
    public Guid? EntryNoteID { get; set; }
    public Guid? SparePartID { get; set; }
    public EntryNoteType Type { get; set; }
    public string? TypeName { get; set; }
    public string? VendorName { get; set; }
    public DateTime? Date { get; set; }
    public long? No { get; set; }
    public long? SparePartNo { get; set; }
    public string? SparePartName { get; set; }
    public decimal? Count { get; set; }
    public decimal? Price { get; set; }
    public decimal? Total { get; set; }
    public string? WarehouseName { get; set; }
    public Guid LineID { get; set; }
}
