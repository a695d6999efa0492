namespace DomainServices.Entities.Accounting;

/// <summary>
/// Explicit numbers. Add new types at the end rather than renumbering existing ones.
/// </summary>
public enum JournalEntryType
{
    /// <summary>
    ///  القيود اليومية
    /// </summary>
    Daily = 1,

    /// <summary>
    /// سند قبض
    /// </summary>
    Receipt = 2,

    /// <summary>
    /// سند صرف
    /// </summary>
    Payment = 3,

    /// <summary>
    /// المبيعات
    /// </summary>
    Sales = 4,

    /// <summary>
    /// المشتريات
    /// </summary>
    Purchase = 5,
    
    /// <summary>
    /// ارصده اول
    /// </summary>
    Opening = 6,

    /// <summary>
    /// قفل الحسابات الختامية
    /// </summary>
    Closing = 7,

    /// <summary>
    /// تصنيع خامات
    /// </summary>
    Manufacturing = 8,
    
    /// <summary>
    /// سند خردة
    /// </summary>
    Voucher = 9,
    /// <summary>
    /// الشيكات
    /// </summary>
    Check = 10,

    Journal = Daily,
    Checks = Check,

    /// <summary>
    /// اعادة تقييم العملة
    /// </summary>
    Revaluation = 11,

    /// <summary>
    /// سند قيد مركب
    /// </summary>
    Compound = 12
}
