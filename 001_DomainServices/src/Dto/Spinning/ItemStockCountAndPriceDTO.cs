/*
 * Pairs an item's last price with its stock count, both plain decimals that default to 0.
 */
namespace DomainServices.Dto.Spinning
{
    public class ItemStockCountAndPriceDTO
    {
        public decimal LastPrices { get; set; }
        public decimal Count { get; set; }
    }
}
