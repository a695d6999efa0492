/*
 * Ready material stock row: item, operating number, warehouse, category, name, thread number, in
 * and out quantities, balance, count and mixing ratio.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ReadyMaterialStock
    {
        /// <summary>
        /// Guids default to Guid.Empty and strings to empty text, so a new row holds no nulls in
        /// those members.
        /// </summary>
        public Guid ItemID { get; set; }= Guid.Empty;

        public long ItemNo { get; set; } 

        public long OperatingNO { get; set; }

        public Guid WarehouseID { get; set; } = Guid.Empty;

        public string CategoryName { get; set; } = "";

        public string ItemName { get; set; } = "";

        public string ThreadNumber { get; set; } = "";

       
        public decimal InQty { get; set; }
        public decimal OutQty { get; set; }

        public decimal Balance { get; set; }
        public decimal Count { get; set; }

        public string MixingRatio { get; set; } = "";
    }
}
