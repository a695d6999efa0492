/*
 * Customer ranking row with an optional vendor ID, a required vendor name, and totals for quantity
 * and amount, plus a date-range filter.
 */
namespace DomainServices.Dto.Spinning;

public class ReportMostFrequentCustomersDTO
{
    public Guid? VendorID { get; set; }
    public required string VendorName { get; set; }
    public decimal TotalQuantity { get; set; }
    public decimal TotalAmount { get; set; }
}

public class ReportMostFrequentCustomersFilter
{
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
}
