using DomainServices.Entities.General;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace DomainServices.Entities.SparePartEntities
{
    /// <summary>
    /// A spare part with its category, unit, sizes and minimum order level.
    /// </summary>
    public class SparePart : BaseEntity
    {
        /// <summary>
        /// رقم الصنف كرمز مترادف
        /// </summary>
        public long No { get; set; }
        public Guid CategoryID { get; set; }
        public SparePartCategory Category { get; set; }
        /// <summary>
        /// استرداد الاسم الكامل دون حفظه في قاعدة البيانات
        /// </summary>
        [JsonIgnore]
        public string FullName => $"{No.ToString()} - {Name}";

        /// <summary>
        /// اسم الصنف بالتفصيل
        /// </summary>
        public required string Name { get; set; }

        /// <summary>
        /// الرقم التسلسلي
        /// </summary>
        public string? SerialNumber { get; set; }

        /// <summary>
        /// الاسم الأصلي (انكليزي او تركي أو أجنبي)
        /// </summary>
        public string? OriginalName { get; set; }
        /// <summary>
        /// المواصفات
        /// </summary>
        public string? Specifications { get; set; }
        /// <summary>
        /// مدة الصلاحية بالشهور
        /// </summary>
        public int ShelfLifeMonths { get; set; }
        /// <summary>
        /// الوحدة بصيغة النص
        /// </summary>
        public string? Unit
        {
            // Plain auto property with no check; it may not match UnitObject.
            get;set;
        }
        /// <summary>
        /// الرقم المرجعي للوحدة (يستخدم لربط الجدول مع جدول الوحدات وجلب الاسم مباشر عند استعلام الجدول)
        /// </summary>
        public Guid? UnitID { get; set; }
        /// <summary>
         /// الكائن (كوبي عن الاسم حتى يمكن استخدام include) يعرض اسم الوحدة
        /// </summary>
        [ForeignKey("UnitID")]
        public Unit? UnitObject { get; set; }
        /// <summary>
        /// الباركود
        /// </summary>
        public string? Barcode { get; set; }

        /// <summary>
        /// الرقم Part-No
        /// </summary>
        public string? PartNumber { get; set; }
        /// <summary>
        /// الطول
        /// </summary>
        public decimal Length { get; set; }

        /// <summary>
        /// العرض
        /// </summary>
        public decimal Width { get; set; }

        /// <summary>
        /// الارتفاع
        /// </summary>
        public decimal Height { get; set; }

        /// <summary>
        /// Minimum order level that the minimum spare-parts report flags are meant for.
        /// </summary>
        public int MinimumOrder { get; set; }

        /// <summary>
        /// صورة أو روابط لصور
        /// </summary>
        public string? ImageURL { get; set; }
    }
}
