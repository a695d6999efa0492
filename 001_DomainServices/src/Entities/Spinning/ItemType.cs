using System.ComponentModel;

namespace DomainServices.Entities.Spinning;

/// <summary>
/// Each member carries a Description attribute with its display text.
/// </summary>
public enum ItemType
{
    /// <summary>
    /// خامات
    /// </summary>
    [Description("مواد خام")]
    RawMaterials =1,
    /// <summary>
    /// تعبئة
    /// </summary>
    [Description("مواد تعبئة")]
    PackingMaterials =2,
    /// <summary>
    /// جاهز
    /// </summary>
    [Description("مواد جاهزه")]
    ReadyMadeMaterials =3,
    
    /// <summary>
    /// هالك
    /// </summary>
    [Description("هالك")]
    Perished =4,

    // Other names the repositories use for the same four types.
    Raw = RawMaterials,
    RawItems = RawMaterials,
    RowMaterial = RawMaterials,
    Use = RawMaterials,
    Packing = PackingMaterials,
    packaging = PackingMaterials,
    Product = PackingMaterials,
    Spare = PackingMaterials,
    Operating = ReadyMadeMaterials,
    finalProduct = ReadyMadeMaterials,
    Serves = ReadyMadeMaterials,
    FinishedMaterial = ReadyMadeMaterials,
    TakeOffList = Perished,
    scrap = Perished,
    oily = Perished
}
