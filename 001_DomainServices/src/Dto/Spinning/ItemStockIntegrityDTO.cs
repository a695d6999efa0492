using System;

namespace DomainServices.Dto.Spinning
{
    /// <summary>
    /// Compares the stored balance with the balance rebuilt from movements for one item and
    /// warehouse.
    /// </summary>
    public class ItemStockIntegrityDTO
    {
        // ID الصنف والمخزن
        public Guid ItemID { get; set; }
        public Guid WarehouseID { get; set; }

        
        public string WarehouseName { get; set; }
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string CategoryName { get; set; }





        public long? OperatingNO { get; set; } //رقم التشغيله

        // القيمة الفعلية (من جدول الأرصدة)
        public decimal PhysicalStock { get; set; }

        // القيمة المحسوبة (من سجل الحركات)
        public decimal MovementStock { get; set; }

        // الفرق بينهما
        public decimal Difference { get; set; }

        // الحالة (مطابق / غير مطابق)
        public string MatchStatus { get; set; }

        // السبب المشتبه فيه (اختياري)
        public string SuspectedReason { get; set; }
        // Filled only by the foreign GetItemStockIntegrityReportFromViews.
        public decimal LegacyQuantity { get; set; }
        public decimal ViewQuantity { get; set; }
    }
}
