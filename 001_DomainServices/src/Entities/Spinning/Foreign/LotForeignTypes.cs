/*
 * Declares property-only classes marked [NotMapped], enums that name transaction, balance, item
 * and other-item kinds, a string constant for the production transaction type, and an extension
 * that turns an enuOtherItemType into a fixed Guid. The classes hold no logic, and several reach
 * the mapped Item entity through a nullable navigation property. Two groups share fields by
 * inheritance: the daily transaction and daily balance classes extend LotDaillyTransactionBase,
 * and the per-lot processing view extends the material-with-no-lot view.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Entities.Spinning
{
    // Types read only by the foreign parts of LotRepository (daily lot transactions, storekeeper
    // movements, delivery notes, cost balances, stock views, price lists, shift lots). This
    // product's model has none of these tables: the classes are [NotMapped] and stay out of the EF
    // model, so the code that reads them compiles but cannot run against this product's database.

    [NotMapped]
    public class LotDaillyTransactionBase
    {
        /// <summary>
        /// Lot_Daily_Transactions and Lot_Daily_Balance inherit these five properties and differ
        /// only in the enum type of their TransactionType.
        /// </summary>
        public Guid LotId { get; set; }
        public Guid ItemId { get; set; }
        public Item? Item { get; set; }
        public decimal Qty { get; set; }
        public decimal QtyWeight { get; set; }
    }

    [NotMapped]
    public class Lot_Daily_Transactions : LotDaillyTransactionBase
    {
        /// <summary>
        /// LotDaillyTransactionType and LotDailyBalanceType have the same members in the same
        /// order, yet they are separate enums, so copying a value from one to the other needs an
        /// explicit cast.
        /// </summary>
        public LotDaillyTransactionType TransactionType { get; set; }
    }

    [NotMapped]
    public class Lot_Daily_Balance : LotDaillyTransactionBase
    {
        public LotDailyBalanceType TransactionType { get; set; }
    }

    [NotMapped]
    public class storage_Keeper_Transactions
    {
        public Guid Id { get; set; }
        public Guid LotId { get; set; }
        public Guid ItemId { get; set; }
        public Item? Item { get; set; }
        public decimal Quantity { get; set; }
        public bool IsActive { get; set; }
    }

    [NotMapped]
    public class ManufacturingOrderInput
    {
        public Guid ID { get; set; }
        public Guid HeaderID { get; set; }
        public Guid ItemID { get; set; }
        public Item? Item { get; set; }
        public decimal Quantity { get; set; }
        public decimal Percent { get; set; }
        public bool IsDeleted { get; set; }
    }

    [NotMapped]
    public class ManufacturingAccounterSetting
    {
        public bool ProductionOffalEnabled { get; set; }
    }

    [NotMapped]
    public class RaisingDeliveryNoteFactory
    {
        public Guid LotId { get; set; }
        /// <summary>
        /// There is no initializer, so a newly created instance holds null here until a list is
        /// assigned.
        /// </summary>
        public List<RaisingDeliveryNoteFactoryDetails> RaisingDeliveryNoteFactoryDetails { get; set; }
    }

    [NotMapped]
    public class RaisingDeliveryNoteFactoryDetails
    {
        public Item? Item { get; set; }
    }

    [NotMapped]
    public class RaisingDeliveryNotePerFactory
    {
        public Guid LotId { get; set; }
        public Guid ItemId { get; set; }
        public Item? Item { get; set; }
        /// <summary>
        /// itemOtherID may be null, and ItemOtherName lists the other-item names, each tagged with
        /// an enuOtherItemType.
        /// </summary>
        public Guid? itemOtherID { get; set; }
        public List<RaisingItemOtherName>? ItemOtherName { get; set; }
        public decimal TotalAmountWeight { get; set; }
        public decimal AmounTransportWeight { get; set; }
        public decimal next_Roll_Count { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsCotton { get; set; }
        public bool IsRework { get; set; }
        public bool IsOffal { get; set; }
        public bool IsReturned { get; set; }
    }

    [NotMapped]
    public class RaisingItemOtherName
    {
        public enuOtherItemType ItemOtherType { get; set; }
        public string? Barcode { get; set; }
        public string? ItemOtherName { get; set; }
    }

    [NotMapped]
    public class ItemCostBalance
    {
        public Guid ItemID { get; set; }
        public int MonthNumber { get; set; }
        public int YearNumber { get; set; }
        public DateTime DateTime { get; set; }
        public decimal Price { get; set; }
    }

    [NotMapped]
    public class ItemPurchasePrice
    {
        public Guid ItemID { get; set; }
        public decimal PurchasePrice { get; set; }
    }

    [NotMapped]
    public class View_StockBalance_LotMovement_ItemBalanceFlat
    {
        public Guid LotID { get; set; }
        public decimal Quantity_to_grams { get; set; }
    }

    [NotMapped]
    public class View_StockBalance_LotMovement_MaterialWithNoLot
    {
        public Guid ItemID { get; set; }
        public string? ItemName { get; set; }
        public decimal PershiedQuantity { get; set; }
        public decimal CurrentQuantity { get; set; }
        public decimal TotalBalance { get; set; }
    }

    /// <summary>
    /// Inherits ItemID, ItemName and the three quantities from the material-with-no-lot view, and
    /// adds the lot id and its processing quantity.
    /// </summary>
    [NotMapped]
    public class View_StockBalance_LotMovement_ProcessingQuantityByLot : View_StockBalance_LotMovement_MaterialWithNoLot
    {
        public Guid LotID { get; set; }
        public decimal QuantityProcessing { get; set; }
    }

    [NotMapped]
    public class Lots
    {
        public Guid Id { get; set; }
        public string? Code { get; set; }
        public decimal Quantity { get; set; }
        public int CountLotman { get; set; }
        public DateTime ProductionDate { get; set; }
        public Guid ShiftId { get; set; }
        public LotsShift? Shift { get; set; }
        public int MachineId { get; set; }
        public bool IsDeleted { get; set; }
        // Read by the foreign ItemRepository.ItemSearchListFromStoreInventory.
        public Guid ProductID { get; set; }
    }

    [NotMapped]
    public class LotsShift
    {
        public string? Name { get; set; }
    }

    [NotMapped]
    public class PriceLists
    {
        public string? Code { get; set; }
        public DateTime DateEffect { get; set; }
        public decimal Price { get; set; }
    }

    public enum LotDaillyTransactionType { Input, Output }

    public enum LotDailyBalanceType { Input, Output }

    /// <summary>
    /// There are seven members, numbered 0 to 6 in declaration order because none is given an
    /// explicit value.
    /// </summary>
    public enum LotDailyType { Transaction, Balance, Production, Cleving_Production, Production_Offal, Production_Offal_Pulp_Hair, PulpHair }

    public enum ItemMainCategoryName { Fiber, kemes, PulpHair }

    public enum TransactionType { input, Output, production }

    /// <summary>
    /// Numbered 0 to 4 in declaration order, and ToGuid below builds its id from this number.
    /// </summary>
    public enum enuOtherItemType { End_Production_Offal, End_Production_Waste, End_Soft_Waste, End_Roll_Foot, Cleving_Production }

    public static class ItemTransactionType
    {
        /// <summary>
        /// A const string is copied into each calling assembly at compile time, so a change here
        /// reaches those callers only after they are rebuilt.
        /// </summary>
        public const string Production = "Production";
    }

    /// <summary>
    /// ToGuid puts the member's number plus one in the first Guid block and zeros everywhere else.
    /// For example, End_Production_Offal (0) gives first block 1 and Cleving_Production (4) gives
    /// 5, so each of the five members maps to a different id.
    /// </summary>
    public static class enuOtherItemTypeExtensions
    {
        /// <summary>
        /// The fixed item id that stands for this other-item type: its number in the first block.
        /// </summary>
        public static Guid ToGuid(this enuOtherItemType value) => new Guid((int)value + 1, 0, 0, new byte[8]);
    }
}
