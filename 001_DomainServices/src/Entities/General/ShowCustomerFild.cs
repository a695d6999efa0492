/*
 * Name is 0 and No is 1; ShowName is an alias of Name.
 */
namespace DomainServices.Entities.General;

public enum ShowCustomerFild
{
    Name=0,
    No=1,
    ShowName = Name
}
