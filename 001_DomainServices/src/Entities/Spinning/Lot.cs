using DomainServices.Entities.General;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface.General;
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Entities.Spinning
{

    /// <summary>
    /// A production lot: the planned quantity, its expected waste, its warehouses and its packing
    /// set-up.
    /// </summary>
    public class Lot : BaseEntity , IInvoiceNo
    {
        public long No { get; set; }
        public decimal Quantity { get; set; }
        public decimal ExpectedPerishedPercent { get; set; }
        /// <summary>
        /// Both the waste percent and the waste weight are stored; nothing here keeps them in line
        /// with each other.
        /// </summary>
        public decimal ExpectedPerishedweight { get; set; }
        public decimal EstimatedTimeToProduceLot_Shift { get; set; }
        public decimal EstimatedTimeToProduceLot_Day { get; set; }
        public DateTime ProduceStartDate { get; set; }
        public DateTime ProduceEndDate { get; set; }

        /// <summary>
        /// Three separate warehouses, one for raw input, one for output and one for packing
        /// materials.
        /// </summary>
        public Guid WarehouseID_Input { get; set; }
        public Guid WarehouseID_Output { get; set; }
        public Guid WarehouseID_PackingMaterials { get; set; }
        public Warehouse Warehouse_Input { get; set; }
        public Warehouse Warehouse_Output { get; set; }
        public Warehouse Warehouse_PackingMaterials { get; set; }

        /// <summary>
        /// نوع التصريح
        /// </summary>
        public LotDelcareType DelcareType { get; set; }

        /// <summary>
        /// هل اللوت مغلق، بمعنى تمت كل الإجراءات المالية له ولم يعد قابل للتعديل
        /// </summary>
        public bool IsClosed { get; set; }

        public ICollection<LotItems> LotItems { get; set; }
        public ICollection<ManufacturingItemResult> manufacturingItemResults { get; set; }
        public ICollection<Lot_PackingMaterials> lot_PackingMaterials { get; set; }
        public ICollection<Lot_MixingRatio> Lot_MixingRatio { get; set; }

        /// <summary>
        /// كمية عبوات المواد
        /// </summary>
        public decimal SackCapacity { get; set; }

        /// <summary>
        /// كمية المحارات داخل الخيشة
        /// </summary>
        public decimal ReelsCountInSack { get; set; }

        /// <summary>
        /// وزن المحارة
        /// </summary>
        public decimal ReelWeight { get; set; }

        /// <summary>
        /// وزن الكيس
        /// </summary>
        public decimal BagWeight { get; set; }

        // Not columns of this product's Lot: read only by the foreign parts of LotRepository.
        [NotMapped] public DateTime Date { get; set; }
        [NotMapped] public string? Note { get; set; }
        [NotMapped] public decimal TotalWaightProduction { get; set; }
        [NotMapped] public bool InputBalanced { get; set; }
        [NotMapped] public bool KemesBalanced { get; set; }
        [NotMapped] public Item ItemProduce { get; set; }
        [NotMapped] public decimal ItemPrice { get; set; }
    }

    /// <summary>
    /// تحديد تكلفة كل كمية مدخلة من الصنف في كل لوت
    /// على سبيل المثال لو أن صنف معين دخل بمستندين فمن الممكن في كل مستند تكون تكلفة الواحدة منه مختلفة
    /// وبالتالي ربط العملية هنا للوزن المطلق للصنف للتعبير عن هذه الكمية
    /// </summary>
    public class LotItems : BaseEntity
    {
        public Guid ItemID { get; set; }
        public Guid HeaderID { get; set; }

        /// <summary>
        /// كمية الصنف المقدرة كنسبة أو كمية لكل كمية أو نسبة من الصنف التام
        /// </summary>
        public decimal MixingRatio { get; set; }

        /// <summary>
        /// الكمية الأساسية المحتاجة من الصنف:
        /// حاصل ضرب كمية اللوت في نسبة خلطة الصنف
        /// </summary>
        public decimal RequiredQuantity { get; set; }


        /// <summary>
        /// الكمية الحالية: 
        /// وتمثل الكمية الأساسية + كمية الهالك الأساسي المحسوبة كنسبة من الصنف المدخل في اللوت
        /// يجب أن يكون رصيد المخزون لأي صنف دائما  0
        /// </summary>
        public decimal CurrentQuantity { get; set; }



        /// <summary>
        /// النسبة المئوية من الصنف التي تمثل الهالك المحتمل 
        /// </summary>
        public decimal PershiedPercent { get; set; }


        /// <summary>
        /// كمية الهالك الأساسية المتوقعة:
        /// حاصل ضرب الكمية الأساسية × نسبة الهالك.
        /// </summary>
        public decimal PershiedQuantity { get; set; }


        /// <summary>
        /// يمثل كمية الصنف المخصصة له داخل الوحدات التي تنتج من كل لوت
        /// على سبيل المثال لو الصنف المنتج من اللوت هو خيط مفتول فهذا الصنف يحتاج
        /// إلى عناصر أخرى مثل محار وأكياس من أجل التنفيذ.
        /// حاصل قسمة الكمية الحالية على عدد الوحدات التي ستنفذ كل المواد
        /// مثلا لوت من الخيط المفتول وكانت الكمية الحالية 1000 كغ في اللوت 
        /// وسينتج 2000 محارة ية
        /// تكون الكمية المخصصة للمحار 1000 / 2000  = 0.5
        /// </summary>
        public decimal ActualQuantityOfItem { get; set; }


        /// <summary>
        /// سعر الواحدة من الصنف
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// المبلغ الإجمالي للكمية
        /// </summary>
        public decimal TotalAmount { get; set; }


        public Lot Header { get; set; }
        public Item Item { get; set; }
    }

    /// <summary>
    /// Planned mix share for each raw category within this lot.
    /// </summary>
    public class Lot_MixingRatio : BaseEntity
    {
        public Guid ItemCategoryID { get; set; }
        public ItemCategory ItemCategory { get; set; }

        public Guid HeaderID { get; set; }
        public Lot Header { get; set; }
        public decimal Percent { get; set; }
    }

    /// <summary>
    /// Packing items the lot uses; Total is stored and not worked out here.
    /// </summary>
    public class Lot_PackingMaterials : BaseEntity
    {
        public Guid HeaderID { get; set; }
        public Guid ItemID { get; set; }

        public decimal Quantity { get; set; }

        /// <summary>
        /// سعر الواحدة من الصنف
        /// </summary>
        public decimal Price { get; set; }
        public decimal Total { get; set; }

        public Lot Header { get; set; }
        public Item Item { get; set; }
    }

}
