/*
 * Works out an item's stock balance before a date and gathers display data with a price for a set
 * of items. GetItemBalance takes the movement rows from GetItemStatmentsOldBalance and nets
 * entries against exits. GetItemsData combines item rows with the average-price query in one
 * projection.
 */
using DomainServices.Dto;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.SparePartEntities;
using DomainServices.Interface;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Infrastructure.Implementation.SparePart;
using DomainServices.Entities.Spinning;

namespace Infrastructure.Implementation
{
    public partial class ItemRepository : RepositoryBase<Item>, IItemRepository
    {
        public async Task<decimal> GetItemBalance(Guid ItemID, DateTime FromDate, Guid WarehouseID)
        {
            List<ItemStatmentDTO> itemStatmentsOldBalances = await GetItemStatmentsOldBalance(ItemID, FromDate, null, WarehouseID);
            // Null quantities count as zero; rows (enter 10, exit 3) and (enter null, exit 2) give
            // 7 + (-2) = 5.
            return itemStatmentsOldBalances.Sum(x => (x.EnterQuantity ?? 0) - (x.ExitQuantity ?? 0));
        }
		/// <summary>
		/// Rows dated on FromDate itself are excluded because the comparison is strictly before its
		/// date; a null WarehouseID takes every warehouse.
		/// </summary>
		public async Task<List<ItemStatmentDTO>> GetItemStatmentsOldBalance(Guid ItemID, DateTime FromDate, Guid? CenterOfShopID, Guid? WarehouseID)
		{
			// The older statement rows of the item in the warehouse; CenterOfShopID has no
			// counterpart in this product and is not used.
			return await ItemMovements(_context).Where(x => x.ItemID == ItemID && x.MovementDate < FromDate.Date
				&& (WarehouseID == null || x.WarehouseID == WarehouseID)).ToListAsync();
		}

		public async Task<List<ItemData>> GetItemsData(List<Guid> ItemsID)
		{
			var Prices = GetAveragePriceItem().Where(x => ItemsID.Contains((Guid)x.ItemID));
            IQueryable<Item> items = _context.Item.Where(x => ItemsID.Contains(x.ID));
            return await items.Select(x => new ItemData()
            {
                ItemID = x.ID,
                ItemName = x.FullName,
                ItemUnit = x.UnitObject.Name,
                ItemCategoryName = x.Category.Name,
                Price = Prices.Where(p => p.ItemID == x.ID).FirstOrDefault().LastPrice ?? 0
            }).ToListAsync();
        }
    }
}
