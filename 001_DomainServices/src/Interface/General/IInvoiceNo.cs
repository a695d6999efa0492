/*
 * Gives an invoice type a settable Int64 No, which IInvoiceBaseRepo requires of its entity type.
 */
using System;

namespace DomainServices.Interface.General
{
    public interface IInvoiceNo
    {
        public Int64 No { get; set; }
    }
}
