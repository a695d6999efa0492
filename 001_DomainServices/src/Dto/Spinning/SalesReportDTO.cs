/*
 * Sales report result that bundles a nullable list of detail rows and a nullable list of grouping
 * rows. Detail rows carry the invoice header, vendor, item, operating number, quantity, price and
 * total. Grouping rows carry category, thread number and quantity. The filter takes a date range
 * with an optional vendor, item and operation number.
 */
using System.ComponentModel.DataAnnotations;

namespace DomainServices.Dto.Spinning;

public class SalesReportDetialsDTO
{
    public Guid HeaderID { get; set; }
    public required string InvoiceType { get; set; }
    public long No { get; set; }
    public DateTime Date { get; set; }
    public long DocNo { get; set; }
    public string? VendorName { get; set; }
    public long ItemNo { get; set; }
    public required string ItemName { get; set; }
    public long? OperatingNO { get; set; }
    public decimal Quantity { get; set; }
    public decimal Price { get; set; }
    public decimal Total { get; set; }
}

public class SalesReportGroupingDTO
{
    public required string ItemCategoryName { get; set; }
    public string? ThreadNumber { get; set; }
    public decimal Quantity { get; set; }
}

public class SalesReportFilter
{
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public Guid? VendorID { get; set; }
    public Guid? ItemID { get; set; }
    public long? OperationNo { get; set; }
}


public class SalesReportDTO
{
    public List<SalesReportDetialsDTO>? Data { get; set; }
    public List<SalesReportGroupingDTO>? DataGroping { get; set; }
}
