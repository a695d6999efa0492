/*
 * Input carrying an item id, a decimal count and an operating number.
 */
using System;

namespace DomainServices.Dto.Spinning;
public class CheckMainInvoiceInput
{
    public Guid ItemID { get; set; }
    public decimal Count { get; set; }
    public long OperatingNO { get; set; }
}
