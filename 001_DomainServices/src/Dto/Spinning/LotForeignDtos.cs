/*
 * Declares row shapes for lot reports, storekeeper transactions and a lot's production unit. They
 * cover item lists with quantity, weight and type, and a lot's dates, estimated production times,
 * warehouses, declare type and expected perished weight.
 */
using DomainServices.Entities.Spinning;

namespace DomainServices.Dto.Spinning
{
    // Row shapes read only by the foreign parts of LotRepository (see
    // Entities/Spinning/Foreign/LotForeignTypes.cs).

    public class LotReportSubDetailsDto
    {
        /// <summary>
        /// The list has no initialiser, so it is null, not empty, until it is assigned.
        /// </summary>
        public List<ItemLoyReportDto>? items { get; set; }
    }

    public class ItemLoyReportDto
    {
        public Guid ItemID { get; set; }
        public long ItemNo { get; set; }
        public string? ItemName { get; set; }
        public decimal? Quantity { get; set; }
        public decimal? Weight { get; set; }
        /// <summary>
        /// Type is an enum here but a string in IteminLotReportDto, so moving values between the
        /// two needs a conversion.
        /// </summary>
        public LotDailyType Type { get; set; }
        public ItemMainCategoryName ItemCategoryName { get; set; }
        public string? Barcode { get; set; }
    }

    public class IteminLotReportDto
    {
        public Guid ItemID { get; set; }
        public long ItemNo { get; set; }
        public string? ItemName { get; set; }
        public decimal Quantity { get; set; }
        public decimal TotalWeight { get; set; }
        public string? Type { get; set; }
    }

    public class StorageKeeperTransactionDto
    {
        public Guid Id { get; set; }
        public decimal Quantity { get; set; }
        public string? ItemName { get; set; }
    }

    public class Lot_UnitItemDTO
    {
        public Guid ID { get; set; }
        public long No { get; set; }
        public DateTime? CreatedAt { get; set; }
        /// <summary>
        /// Unlike CreatedAt, the production start and end dates are non-nullable and default to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime ProduceStartDate { get; set; }
        public DateTime ProduceEndDate { get; set; }
        public decimal EstimatedTimeToProduceLot_Day { get; set; }
        public decimal EstimatedTimeToProduceLot_Shift { get; set; }
        public decimal Quantity { get; set; }
        /// <summary>
        /// The three warehouse IDs are non-nullable, so an unset one is Guid.Empty rather than
        /// null.
        /// </summary>
        public Guid WarehouseID_Input { get; set; }
        public Guid WarehouseID_Output { get; set; }
        public Guid WarehouseID_PackingMaterials { get; set; }
        public LotDelcareType DelcareType { get; set; }
        public bool IsClosed { get; set; }
        public string? ItemName { get; set; }
        public string? UnitName { get; set; }
        public Guid ProductCategoryID { get; set; }
        public decimal ExpectedPerishedweight { get; set; }
        public decimal ExpectedPerishedPercent { get; set; }
    }
}
