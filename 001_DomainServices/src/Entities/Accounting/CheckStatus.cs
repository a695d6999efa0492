namespace DomainServices.Entities.Accounting;

/// <summary>
/// Numbering jumps from 5 to 10. Receivable-side states sit below 10 and issued ones from 10 up.
/// </summary>
public enum CheckStatus
{
    Received = 1,

    UnderCollection = 2,

    /// <summary>
    /// تم التحصيل
    /// </summary>
    Collected = 3,

    /// <summary>
    /// مرفوض
    /// </summary>
    Rejected = 4,

    /// <summary>
    /// مظهر
    /// </summary>
    Endorsed = 5,

    /// <summary>
    /// صدر
    /// </summary>
    Issued = 10,

    /// <summary>
    /// تم دفع الشيك
    /// </summary>
    Paid = 11,
    
    /// <summary>
    /// مرتجع - اعاده المورد
    /// </summary>
    ReturnedFromVendor=12,

    /// <summary>
    /// ملغي
    /// </summary>
    Void=13,

    Returned = Rejected,
    Settled = Paid
}
