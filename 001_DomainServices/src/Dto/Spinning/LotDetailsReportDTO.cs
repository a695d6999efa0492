/*
 * Carries a lot's production report: production dates, input, packaging, output and perished item
 * lists, final result rows, plus lot header data, balances and totals. LotDetails rows give an
 * item's quantity and percent, and FinalResult rows give a description, quantity and percent. The
 * production member is a deferred query, not a list.
 */
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    public class LotDetailsReportDTO
    {
        public DateTime ProduceStartDate { get; set; }
        public DateTime ProduceEndDate { get; set; }
        /// <summary>
        /// None of the LotDetails lists has an initializer, so each is null until filled.
        /// </summary>
        public List<LotDetails> LotItems{ get; set; } //الداخل
        public List<LotDetails> Packaging { get; set; } //خاماتت تعبئة
        public List<LotDetails> ManufacturingItemResults { get; set; } //ناتج الانتاج
        public List<LotDetails> Pershied { get; set; } //تالف فتيل
        public List<LotDetails> PershiedInput { get; set; } //تالف الداخل
        public List<FinalResult> FinalResult { get; set; } // النتائج النهائيه

        // Read only by the foreign parts of LotRepository.
        public Guid ID { get; set; }
        public Guid LotID { get; set; }
        public long LotNo { get; set; }
        public DateTime? LotCreatedAt { get; set; }
        /// <summary>
        /// StartProduceDate and EndProduceDate are a separate pair from ProduceStartDate and
        /// ProduceEndDate; setting one pair does not change the other.
        /// </summary>
        public DateTime StartProduceDate { get; set; }
        public DateTime EndProduceDate { get; set; }
        public decimal EstimatedTimeToProduceLot_Day { get; set; }
        public decimal EstimatedTimeToProduceLot_Shift { get; set; }
        public decimal Quantity { get; set; }
        public Guid WarehouseID_Input { get; set; }
        public Guid WarehouseID_Output { get; set; }
        public Guid WarehouseID_PackingMaterials { get; set; }
        public string? ProduceItemDeclareTypeLogo { get; set; }
        public bool IsClose { get; set; }
        public string? ProduceItemName { get; set; }
        public string? ProduceItemUnitName { get; set; }
        public Guid ProductCategoryID { get; set; }
        public decimal ExpectedPerishedweight { get; set; }
        public decimal ExpectedPerishedPercent { get; set; }
        public List<ItemBalanceByLot>? LotItemsBalance { get; set; }
        public List<ItemManufacturingDetailsDto>? Lot_MixingRatio { get; set; }
        public List<Lot_PackingMaterialsDto>? lot_PackingMaterials { get; set; }
        public List<ManufacturingItemResultDto>? manufacturingItemResults { get; set; }
        public List<ItemBalanceByLot>? SummryItemBalance_Material_OnlyLot { get; set; }
        /// <summary>
        /// The OnlyLot totals are stored values set by the producer; nothing here sums them from
        /// SummryItemBalance_Material_OnlyLot.
        /// </summary>
        public decimal Total_CurrentQuantity_Material_OnlyLot { get; set; }
        public decimal Total_PershiedQuantity_Material_OnlyLot { get; set; }
        public decimal Total_Final_Balance_Material_OnlyLot { get; set; }
        public decimal Total_Current_Quantity_Processing_Material_OnlyLot { get; set; }
        public decimal Total_PershiedQuantity_Processing_Material_OnlyLot { get; set; }
        public decimal Total_Final_Balance_Processing_Material_OnlyLot { get; set; }
        public decimal Total_QuantityProcessing_Material_OnlyLot { get; set; }
        public decimal Total_QuantityProcessing_ToTon_Material_OnlyLot { get; set; }
        public bool InputBalanced { get; set; }
        public bool ProductionOffalEnabled { get; set; }
        /// <summary>
        /// input and output are single nullable LotReportSubDetailsDto values.
        /// </summary>
        public LotReportSubDetailsDto? input { get; set; }
        public bool KemesBalanced { get; set; }
        public decimal Kemes { get; set; }
        public LotReportSubDetailsDto? output { get; set; }
        /// <summary>
        /// An IQueryable is deferred: each enumeration runs the query again against its source, so
        /// it must be enumerated while that source is still usable, or materialized with ToList to
        /// keep a snapshot.
        /// </summary>
        public IQueryable<LotReportSubDetailsDto>? production { get; set; }
        public List<ItemLoyReportDto>? ProductionOffalList { get; set; }
    }
    /// <summary>
    /// One summary line of a lot report: a description with its quantity and percent.
    /// </summary>
    public class FinalResult
    {
        public string Descreption { get; set; }
        public decimal Quantity { get; set; }
        public decimal Percent { get; set; }
    }

    /// <summary>
    /// One item line in a lot report: item ID, nullable item number, name, quantity and percent
    /// share.
    /// </summary>
    public class LotDetails
    {
        public Guid ItemID { get; set; }
        public long? ItemNo { get; set; }
        public string ItemName { get; set; }
        public decimal Quantity { get; set; }
        public decimal Percent { get; set; }
        // Read only by the foreign parts of LotRepository.
        public Guid ID { get; set; }
    }
}
