using DomainServices.Entities.SparePartEntities;
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Entities.Spinning
{

    /// <summary>
    /// نتائج الإنتاج.
    /// معلومات الأصناف الناتجة من تنفيذ اللوت.
    /// </summary>
    public class ManufacturingItemResult : BaseEntity
    {
        /// <summary>
        /// الكمية
        /// </summary>
        public decimal Quantity { get; set; }
        public Guid HeaderID { get; set; }
        public Guid ItemID { get; set; }

        /// <summary>
        /// الصنف الناتج هل ولد داخل محارات
        /// </summary>
        public Guid? ReelsID { get; set; }

        /// <summary>
        /// الصنف الناتج هل ولد داخل أكياس
        /// </summary>
        public Guid? BagsID { get; set; }

        /// <summary>
        /// الصنف الناتج هل ولد داخل خيش
        /// </summary>
        public Guid? SacksID { get; set; }
        public Lot Header { get; set; }
        public Item Item { get; set; }
        public Item? Reels { get; set; }
        public Item? Bags { get; set; }
        public Item? Sacks { get; set; }

        /// <summary>
        /// Not a column of this product's table: read only by the foreign parts of LotRepository.
        /// </summary>
        [NotMapped] public decimal Weight { get; set; }
    }


    /// <summary>
    /// Holds only a saved number at present.
    /// </summary>
    public class Shift : BaseEntity
    {
        /// <summary>
        /// رقم حفظ الوردية
        /// </summary>
        public long NO { get; set; }
    }
}
