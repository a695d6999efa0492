/*
 * Per-user display and behaviour flags tied to a User by UserID, plus a small ShowAccountFild enum
 * declared beside it.
 */
using System;

namespace DomainServices.Entities.General;
public class UserSetting : SparePartEntities.BaseEntity
{
    public Guid UserID { get; set; }
    public User? User { get; set; }

    public bool ShowExchangeRate { get; set; }
    public bool ShowCurrencyEqual { get; set; }
    public bool ShowPriceInStockReport { get; set; }

    public UserType UserType { get; set; }
    public bool ShowCtegroyNameInSpinigInvoice { get; set; }
    public bool ShowPriceInSpining { get; set; }

    public bool ShowVendorNameInSpining { get; set; }
    public bool AllowCloseLot { get; set; }

    /// <summary>
    /// ShowCustomerFild and ShowVendorFild share the ShowCustomerFild type, so both accept the same
    /// set of values.
    /// </summary>
    public ShowCustomerFild ShowCustomerFild { get; set; }
    public ShowCustomerFild ShowVendorFild { get; set; }
    public bool ShowJustItemsHaveBalance { get; set; }

    public bool ShowAccountsInInvoices { get; set; }
    public bool ShowJournalEntryButton { get; set; }
    public bool AllowChangeInvoiceCurrency { get; set; }
    public bool AllowNegativeExit { get; set; }
}
/// <summary>
/// Values are explicit and sparse: casting 10 gives Vendor, 15 gives Accounts, and 5 gives an
/// unnamed value.
/// </summary>
public enum ShowAccountFild
{
    None=0,
    Vendor=10,
    Accounts=15,
}
