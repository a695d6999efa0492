/*
 * Data shapes for a lot report with no logic of their own: LotReportDto carries one lot's header
 * values, warehouse names and three lists, with LotItemsDto for item rows and
 * ManufacturingItemResultDto for per-item produced quantities.
 */
using System;
using System.Collections.Generic;
using DomainServices.Dto.Spinning;

namespace ReportBuilder
{
    public class LotReportDto
    {
        public long No { get; set; }

        /// <summary>
        /// Nullable, so a lot can lack a creation time, unlike the produce start and end dates.
        /// </summary>
        public DateTime? CreatedAt { get; set; }

        public decimal Quantity { get; set; }

        public decimal ExpectedPerishedPercent { get; set; }

        public decimal ExpectedPerishedweight { get; set; }

        public decimal EstimatedTimeToProduceLot_Shift { get; set; }

        public decimal EstimatedTimeToProduceLot_Day { get; set; }

        /// <summary>
        /// Non-nullable, so an unassigned value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ProduceStartDate { get; set; }

        public DateTime ProduceEndDate { get; set; }

        public string Warehouse_InputName { get; set; }

        public string Warehouse_OutputName { get; set; }

        public string Warehouse_PackingMaterialsName { get; set; }

        public LotDelcareType DelcareType { get; set; }

        public bool IsClosed { get; set; }

        /// <summary>
        /// No initializer, so this and the two lists below stay null until a caller assigns them;
        /// check before iterating.
        /// </summary>
        public List<LotItemsDto> LotItems { get; set; }

        public List<ManufacturingItemResultDto> manufacturingItemResults { get; set; }

        public List<Lot_PackingMaterialsDto> lot_PackingMaterials { get; set; }
    }

    public class LotItemsDto
    {
        public Guid CategoryID { get; set; }

        public string ItemCategoryName { get; set; }

        public Guid ItemID { get; set; }

        public string ItemName { get; set; }  

        public decimal CurrentQuantity { get; set; }

        public decimal MixingRatio { get; set; }

        public decimal RequiredQuantity { get; set; }

        public decimal PershiedPercent { get; set; }

        public decimal PershiedQuantity { get; set; }

        public decimal ActualQuantityOfItem { get; set; }

        public decimal Price { get; set; }

        public decimal TotalAmount { get; set; }

    }

    public class ManufacturingItemResultDto
    {
        public Guid ItemID { get; set; }

        /// <summary>
        /// Plain decimal, so an unset quantity reads as zero.
        /// </summary>
        public decimal Quantity { get; set; }

        public string ItemName { get; set; }

        public string ItemCategoryName { get; set; }

    }


}
