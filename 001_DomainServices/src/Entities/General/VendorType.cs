/*
 * Vendor origin: Local is 0 and Foreign is 1.
 */
namespace DomainServices.Entities.General;

public enum VendorType
{
    Local = 0,

    Foreign = 1,
}
