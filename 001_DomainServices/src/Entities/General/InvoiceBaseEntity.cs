using DomainServices.Entities.Accounting;
using DomainServices.Entities.SparePartEntities;
using System;
using System.ComponentModel.DataAnnotations;

namespace DomainServices.Entities.General;

/// <summary>
/// Base for invoices that post to accounts; each account hook is optional and null means no account
/// is set on the invoice.
/// </summary>
public class InvoiceBaseEntity : BaseEntity, Interface.General.IInvoiceNo
{
    public long No { get; set; }
    public PaymentMethod PaymentMethod { get; set; }

    // --- Accounting Hooks ---
    public Guid? MainAccountID { get; set; }        // The party/category the invoice is for
    public Guid? CashAccountID { get; set; }        // Optional: Specific cash/bank account used
    public Guid? DiscountAccountID { get; set; }    // Optional: For invoice-level discounts
    public Guid? InventoryAccountID { get; set; }

    // --- Navigation Properties ---
    public virtual Account? MainAccount { get; set; }
    public virtual Account? CashAccount { get; set; }
    public virtual Account? DiscountAccount { get; set; }
    public virtual Account? InventoryAccount { get; set; }
}
