namespace DomainServices.Dto.SparePart;

public enum PurchaseOrderExecution
{
    All = 0,
    Complete = 1,
    Incomplete = 2,
}

/// <summary>
/// Outcome codes for cancelling purchase-order quantities. Zero is CheckDate, not success.
/// </summary>
public enum Result
{
    /// <summary>
    /// تاريخ الالغاء اكبر من تاريخ كامر الشراء
    /// </summary>
    CheckDate = 0,
    /// <summary>
    /// العدد الملغي اكبر من العدد في امر الشراء
    /// </summary>
    CountNotExist = 1,
    /// <summary>
    /// تم بنجاح
    /// </summary>
    Done = 2,
    Ok = Done,
    CountLess = CountNotExist,
    /// <summary>
    /// No stock row for the part, warehouse and production date (pre-save stock check).
    /// </summary>
    NotExsit = 3,
}
