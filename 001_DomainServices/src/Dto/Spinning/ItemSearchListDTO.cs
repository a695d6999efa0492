/*
 * Carries one row of an item search result with unit, category, type, count and last purchase
 * price. Count and LastPurchasePrice are nullable, so null stays distinct from zero; the strings
 * read null unless set.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemSearchListDTO
    {
        public Guid ID { get; set; }
        public long No { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string CategoryName { get; set; }
        public string TypeName { get; set; }
        public Guid CategoryID { get; set; }
        public decimal? Count { get; set; }
        public decimal? LastPurchasePrice { get; set; }
        public string ThreadNumber { get; set; }

        // Filled only by the foreign ItemSearchListFromStoreInventory.
        public DomainServices.Entities.Spinning.ItemType Type { get; set; }
        public decimal Balance { get; set; }
        public ItemSearchListDTO()
        {

        }
    }
}
