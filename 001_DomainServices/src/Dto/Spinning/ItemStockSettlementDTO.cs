/*
 * Carries one item's settlement totals per warehouse: quantities in and out, count, balance and an
 * optional lot number.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemStockSettlementDTO //اعتماد التسويات
    {
        public Guid ItemID { get; set; }
        public Guid WarehouseID { get; set; }
        public decimal EnterQuantity { get; set; }
        public decimal ExitQuantity { get; set; }
        public decimal Count { get; set; }
        public decimal Balance { get; set; }

        /// <summary>
        /// LotNO is nullable, so a settlement with no lot carries null rather than 0.
        /// </summary>
        public long? LotNO { get; set; }
    }
}
