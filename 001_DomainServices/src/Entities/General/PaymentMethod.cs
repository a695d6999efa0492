/*
 * Payment methods Credit, Cash, Visa and Transfer, numbered from 1 to 4.
 */
namespace DomainServices.Entities.General
{
    public enum PaymentMethod
    {
        Credit = 1,
        Cash = 2,
        Visa = 3,
        Transfer = 4,
    }
}
