/*
 * Sub-account kinds None, Normal, Customer and Vendor, numbered 0 to 3.
 */
namespace DomainServices.Entities.Accounting;

public enum SubAccountType
{
    None = 0,
    Normal = 1,
    Customer = 2,
    Vendor = 3,
}
