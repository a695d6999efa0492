/*
 * Party record with a required name, an optional code, a vendor type, an optional currency and an
 * optional linked Account, plus an AppType and an IsVendor flag.
 */
using DomainServices.Entities.Accounting;
using DomainServices.Entities.SparePartEntities;
using System;

namespace DomainServices.Entities.General;
public class Vendor : BaseEntity
{
    public required string Name { get; set; }

    public string? No { get; set; }

    public VendorType VendorType { get; set; }

    public Guid? CurrencyID { get; set; }
    public Currency? Currency { get; set; }
    public AppType AppType { get; set; }

    public bool IsVendor { get; set; }

    public Guid? AccountId { get; set; }
    public Account? Account { get; set; }
}
