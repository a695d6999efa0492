/*
 * Carries an updated count, price and total for one purchase order identified by ID, along with an
 * optional vendor, a user ID and an integer status.
 */
namespace DomainServices.Dto.SparePart;

public class PurchaseOrderUpdateDTO
{
    public Guid ID { get; set; }
    public decimal Count { get; set; }
    public decimal Price { get; set; }
    public decimal TotalAmount { get; set; }
    public Guid? VendorID { get; set; }
    public Guid UserID { get; set; }
    public int Status { get; set; }
}
