/*
 * Defines the data shapes for manufacturing lots: LotDto for reading a lot, LotInputDto for saving
 * one, LotReportDto for printing, plus line types for input items, production results, packing
 * materials and mixing ratios. Input lines refer to items mainly by ID with amounts, read lines
 * add required names, and report types show warehouses, reels, bags and sacks by name instead of
 * ID. Each lot links three warehouses and a declare type.
 */
using DomainServices.Entities.Spinning;
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    /// <summary>
    /// Read model of a lot; its collections have no initializer and stay null until filled.
    /// </summary>
    public class LotDto
    {
        /// <summary>
        /// No is the lot's serial number as a long, while LotItemDto carries its lot number as a
        /// string.
        /// </summary>
        public long No { get; set; }
        public DateTime? CreatedAt { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// Quantity and the expected perished percent and weight are independent stored values;
        /// nothing here derives the weight from the percent.
        /// </summary>
        public decimal ExpectedPerishedPercent { get; set; }
        public decimal ExpectedPerishedweight { get; set; }
        public decimal EstimatedTimeToProduceLot_Shift { get; set; }//الاشغال المتوقع بالوردية
        public decimal EstimatedTimeToProduceLot_Day { get; set; }//الاشغال المتوقع باليوم
        /// <summary>
        /// Both dates are non-nullable, so unset ones read DateTime.MinValue.
        /// </summary>
        public DateTime ProduceStartDate { get; set; }
        public DateTime ProduceEndDate { get; set; }
        /// <summary>
        /// Three warehouse links; an unset one reads Guid.Empty.
        /// </summary>
        public Guid WarehouseID_Input { get; set; }
        public Guid WarehouseID_Output { get; set; }
        public Guid WarehouseID_PackingMaterials { get; set; }
        public LotDelcareType DelcareType { get; set; }
        public bool IsClosed { get; set; }
        /// <summary>
        /// LotItemsDto adds category and item names to the fields of the input line.
        /// </summary>
        public ICollection<LotItemsDto> LotItems { get; set; }
        public ICollection<ManufacturingItemResultDto> manufacturingItemResults { get; set; } //مخرجات الانتاج
        public ICollection<Lot_PackingMaterialsDto> lot_PackingMaterials { get; set; } //خامات التعبئة
        /// <summary>
        /// Mixing ratio lines here are ItemManufacturingDetailsDto, with category ID, name and
        /// percent, whereas LotInputDto takes ItemMixResultDetailsDto without the name.
        /// </summary>
        public ICollection<ItemManufacturingDetailsDto> Lot_MixingRatio { get; set; } //نسبة الخلط
        /// <summary>
        /// Sack, reel and bag figures are plain decimals; no relation among them is computed here.
        /// </summary>
        public decimal SackCapacity { get; set; }
        public decimal ReelsCountInSack { get; set; }
        public decimal ReelWeight { get; set; }
        public decimal BagWeight { get; set; }






        // Read only by the foreign parts of LotRepository.
        public Guid ID { get; set; }
        /// <summary>
        /// ID and Id are two distinct properties that differ only in case and hold separate values.
        /// </summary>
        public Guid Id { get; set; }
        public DateTime Date { get; set; }
        public string? Note { get; set; }
        public decimal TotalAmountWeight { get; set; }
        /// <summary>
        /// Details and StorageKeeperTransaction are nullable lists, null until filled.
        /// </summary>
        public List<LotDetails>? Details { get; set; }
        public List<StorageKeeperTransactionDto>? StorageKeeperTransaction { get; set; }
        public string? Code { get; set; }
        public int CountLotman { get; set; }
        public DateTime ProductionDate { get; set; }
    }

    /// <summary>
    /// Shape sent to save a lot: the same header fields as LotDto, with lines given through the
    /// input line types.
    /// </summary>
    public class LotInputDto
    {
        public long No { get; set; } //LotNo
        public decimal Quantity { get; set; }
        public decimal ExpectedPerishedPercent { get; set; }//التالف المتوقع%
        public decimal ExpectedPerishedweight { get; set; }//التالف المتوقع

        public decimal EstimatedTimeToProduceLot_Shift { get; set; }//الاشغال المتوقع بالوردية
        public decimal EstimatedTimeToProduceLot_Day { get; set; }//الاشغال المتوقع باليوم
        public DateTime ProduceStartDate { get; set; }
        public DateTime ProduceEndDate { get; set; }
        public Guid WarehouseID_Input { get; set; } //من مخزن
        public Guid WarehouseID_Output { get; set; } //الى مخزن 
        public Guid WarehouseID_PackingMaterials { get; set; } //خامات التعبئة
        public LotDelcareType DelcareType { get; set; } //نوع الاعلان
        public bool IsClosed { get; set; } //تم الانتهاء من الانتاج
        /// <summary>
        /// These collections are not initialized, so a caller that omits one leaves it null, not
        /// empty.
        /// </summary>
        public ICollection<LotItemsInputDto> LotItems { get; set; }
        /// <summary>
        /// Capitalized here, while LotDto names the matching collection manufacturingItemResults.
        /// </summary>
        public ICollection<ManufacturingItemResultInputDto> ManufacturingItemResults { get; set; } //مخرجات الانتاج
        public ICollection<Lot_PackingMaterialsInputDto> lot_PackingMaterials { get; set; } //خامات التعبئة
        public List<ItemMixResultDetailsDto> Lot_MixingRatio { get; set; } //نسبة الخلط
        public decimal SackCapacity { get; set; }
        public decimal ReelsCountInSack { get; set; }
        public decimal ReelWeight { get; set; }
        public decimal BagWeight { get; set; }
    }

    /// <summary>
    /// Pairs an item ID with a total quantity.
    /// </summary>
    public class ManufacturingItemInputIDsDto
    {
        public Guid ItemID { get; set; }
        public decimal TotalQuantity { get; set; } // عدد الخامات

    }
    /// <summary>
    /// A named item with its mix broken into category percentages; ItemName is required, while
    /// Detials has no initializer.
    /// </summary>
    public class ItemMixResultDto
    {
        public required string ItemName { get; set; }
        public List<ItemMixResultDetailsDto> Detials { get; set; }
    }

    /// <summary>
    /// One category's percentage in a mix; nothing here checks that a mix adds up to 100.
    /// </summary>
    public class ItemMixResultDetailsDto
    {
        public Guid ItemCategoryID { get; set; } // doesn't required.
        public decimal Percent { get; set; }
    }

    /// <summary>
    /// Lot reference for selection lists: its ID plus the lot number as a string.
    /// </summary>
    public class LotItemDto
    {
        public Guid LotID { get; set; }
        public string LotNo { get; set; }
    }

    /// <summary>
    /// Print model of a lot: the same figures as LotDto with warehouse names instead of IDs, report
    /// line types for results and mixing ratios, plus transaction totals and the paged-report
    /// columns.
    /// </summary>
    public class LotReportDto
    {
        public long No { get; set; }
        public DateTime? CreatedAt { get; set; }
        public decimal Quantity { get; set; }
        public decimal ExpectedPerishedPercent { get; set; }
        public decimal ExpectedPerishedweight { get; set; }
        public decimal EstimatedTimeToProduceLot_Shift { get; set; }
        public decimal EstimatedTimeToProduceLot_Day { get; set; }
        public DateTime ProduceStartDate { get; set; }
        public DateTime ProduceEndDate { get; set; }
        public string Warehouse_InputName { get; set; }
        public string Warehouse_OutputName { get; set; }
        public string Warehouse_PackingMaterialsName { get; set; }
        public LotDelcareType DelcareType { get; set; }
        public bool IsClosed { get; set; }
        public ICollection<LotItemsDto> LotItems { get; set; }
        public ICollection<ManufacturingItemResultReportDto> ManufacturingItemResults { get; set; } //مخرجات الانتاج
        public ICollection<Lot_PackingMaterialsDto> lot_PackingMaterials { get; set; } //خامات التعبئة
        public ICollection<Lot_MixingRatioReportDTO> Lot_MixingRatio { get; set; } //نسبة الخلط

        // Read only by the foreign parts of LotRepository.
        public DateTime Date { get; set; }
        /// <summary>
        /// ItemTransaction is nullable and null until filled.
        /// </summary>
        public List<IteminLotReportDto>? ItemTransaction { get; set; }
        public decimal TotalItemQuantity { get; set; }
        public TransactionType TransactionType { get; set; }
        public decimal TotalAmountWeight { get; set; }
        // Columns of the paged lot report (stored procedure sp_GetPagedLotReport).
        public int MachineId { get; set; }
        public string? MachineName { get; set; }
        public int ShiftId { get; set; }
        public string? ShiftName { get; set; }
        public int LotCount { get; set; }
    }

    /// <summary>
    /// Input item line as read back: the names are required, so building one needs ItemCategoryName
    /// and ItemName even where only IDs are known.
    /// </summary>
    public class LotItemsDto
    {
        public Guid CategoryID { get; set; }
        public required string ItemCategoryName { get; set; } // just return value.
        public Guid ItemID { get; set; }
        public required string ItemName { get; set; } // just return value.
        public decimal CurrentQuantity { get; set; }
        public decimal MixingRatio { get; set; } // just return value.
        /// <summary>
        /// Required, current, perished and actual quantities, price and total are stored
        /// separately; nothing here computes one from another, for example TotalAmount is not
        /// derived from Price.
        /// </summary>
        public decimal RequiredQuantity { get; set; }
        public decimal PershiedPercent { get; set; }
        public decimal PershiedQuantity { get; set; }
        public decimal ActualQuantityOfItem { get; set; }
        public decimal Price { get; set; }
        public decimal TotalAmount { get; set; }

    }

    /// <summary>
    /// Input item line as sent for saving; ItemName is an optional plain string here, unlike the
    /// required one in LotItemsDto.
    /// </summary>
    public class LotItemsInputDto
    {
        public Guid ItemID { get; set; }
        public decimal MixingRatio { get; set; }
        public decimal RequiredQuantity { get; set; }
        public decimal CurrentQuantity { get; set; }
        public decimal PershiedPercent { get; set; }
        public decimal PershiedQuantity { get; set; }
        public decimal ActualQuantityOfItem { get; set; }//هذا الحقل لا يملئ
        public decimal Price { get; set; }
        public decimal TotalAmount { get; set; }
        public string ItemName { get; set; }
    }

    /// <summary>
    /// Production output line: item, quantity and count, with nullable reel, bag and sack item IDs.
    /// </summary>
    public class ManufacturingItemResultInputDto
    {
        public Guid ItemID { get; set; }
        public decimal Quantity { get; set; }
        public decimal Count { get; set; }
        public Guid? ReelsID { get; set; }
        public Guid? BagsID { get; set; }
        public Guid? SacksID { get; set; }

    }

    /// <summary>
    /// Output line as read back; ItemName and ItemCategoryName are required, and unlike the input
    /// line it has no Count.
    /// </summary>
    public class ManufacturingItemResultDto
    {
        public Guid ItemID { get; set; }
        public required string  ItemName { get; set; }
        public decimal Quantity { get; set; }
        public required string  ItemCategoryName { get; set; } // just return value.
        public Guid? ReelsID { get; set; }
        public Guid? BagsID { get; set; }//  قبل المعدل
        public Guid? SacksID { get; set; }//  قبل المعدل
    }

    /// <summary>
    /// Report form of an output line: reel, bag and sack appear as names instead of IDs.
    /// </summary>
    public class ManufacturingItemResultReportDto
    {
        public Guid ItemID { get; set; }
        public required string ItemName { get; set; }
        public decimal Quantity { get; set; }
        public required string ItemCategoryName { get; set; } // just return value.
        public string ReelsName { get; set; }
        public string BagsName { get; set; }//  قبل المعدل
        public string SacksName { get; set; }//  قبل المعدل
    }

    /// <summary>
    /// Packing material line as read back, with required category and item names and a unit; Total
    /// is stored, not computed from Quantity and Price.
    /// </summary>
    public class Lot_PackingMaterialsDto
    {
        public Guid CategoryID { get; set; }
        public required string ItemCategoryName { get; set; } // just return value.
        public Guid ItemID { get; set; }
        public required string ItemName { get; set; } // just return value.
        public string ItemUnit { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }

    }

    /// <summary>
    /// Report form of a mixing ratio: category name and percent only, without the category ID.
    /// </summary>
    public class Lot_MixingRatioReportDTO
    {
        public required string ItemCategoryName { get; set; }
        public decimal Percent { get; set; }
    }

    /// <summary>
    /// Packing material line as sent for saving; only the item ID, amounts and an optional name.
    /// </summary>
    public class Lot_PackingMaterialsInputDto
    {
        public Guid ItemID { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public string ItemName { get; set; } //للعرض التوضيحي فقط
    }

}
