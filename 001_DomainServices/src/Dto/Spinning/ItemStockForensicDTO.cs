/*
 * Carries one entry of an item's stock change history: when and what kind of action, the
 * quantities before and after, the user, source table and document.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemStockForensicDTO
    {
        public DateTime ActionTime { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string ActionType { get; set; } = string.Empty; // INSERTED, DELETED, MODIFIED

        public decimal OldQuantity { get; set; }
        public decimal NewQuantity { get; set; }
        /// <summary>
        /// Stored, not computed: whoever fills the row sets it, for example old 10 and new 14 give
        /// 4.
        /// </summary>
        public decimal DiffQuantity { get; set; }  // الفرق = الجديدة - القديمة

        public string UserName { get; set; }

        public string TableName { get; set; }

        public long? DocNo { get; set; }

        public string? Changes { get; set; }

        public string? ComparisonResult { get; set; } // تقييم الحفظ
        // Filled by GetItemStockForensicHistory.
        public string? Username { get; set; }
        /// <summary>
        /// UserName and Username are two separate properties that differ only in case, each holding
        /// its own value.
        /// </summary>
        public decimal QuantityChange { get; set; }
        public decimal CurrentStockAfter { get; set; }
        public decimal Remains { get; set; }
        public Guid ItemID { get; set; }
        public long? OperatingNO { get; set; }
    }
}
