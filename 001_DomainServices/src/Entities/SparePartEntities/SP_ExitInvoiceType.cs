/*
 * Spare-part exit invoice kinds: Exit 0, Sales 1, Transfer 2.
 */
namespace DomainServices.Entities.SparePartEntities;
public enum SP_ExitInvoiceType
{
    Exit = 0,
    Sales = 1,
    Transfer = 2
}
