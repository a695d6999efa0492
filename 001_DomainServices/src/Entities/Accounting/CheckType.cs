/*
 * Receivable checks have the value 1 and payable checks the value 2.
 */
namespace DomainServices.Entities.Accounting;

public enum CheckType
{
    Receivable = 1,
    Payable = 2
}
