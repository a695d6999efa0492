/*
 * Carries one item row of a lot-scoped search with category, count and purchase price, plus item,
 * lot, sell price and balance columns. ID and ItemID are separate properties; LotName may be null,
 * while LotId reads Guid.Empty when unset.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemSearchListDTO_LotItem
    {
        public Guid ID { get; set; }
        public long No { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string CategoryName { get; set; }
        public string TypeName { get; set; }
        public Guid CategoryID { get; set; }
        public decimal? Count { get; set; }
        public decimal? PurchasePrice { get; set; }
        // Filled only by the foreign ItemSearchListInLotInventory.
        public Guid ItemID { get; set; }
        public decimal CurrentMinSellPrice { get; set; }
        public decimal SellPrice { get; set; }
        public DomainServices.Entities.Spinning.ItemType Type { get; set; }
        public Guid LotId { get; set; }
        public string? LotName { get; set; }
        public decimal Balance { get; set; }
    }
}
