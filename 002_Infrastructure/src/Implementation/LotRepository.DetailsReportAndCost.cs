/*
 * Reads production lots and their child rows into DTOs for display and reporting, and recomputes a
 * lot's material cost. GetById projects one lot with its items, results, packing materials and
 * mixing ratios. GetLotDetailsReportDTO combines the lot header, three stock-balance views and the
 * lot's child tables into one report object. UpdateLotCost prices every lot item through
 * Poss_get_ItemPurchasePrice and writes the totals back. All queries and the final save go through
 * the same _context, so the awaited calls run one after another on it.
 */
using DomainServices;
using DomainServices.Dto;
using DomainServices.Dto.Spinning;
using DomainServices.Interface;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using DomainServices.Interface.SparePart;
using DomainServices.Entities.Spinning;
using Infrastructure.Implementation.SparePart;

namespace Infrastructure.Implementation
{
    public partial class LotRepository : InvoiceBaseRepo<Lot>, ILotRepository
    {


        /// <summary>
        /// Navigation properties are read inside the Select projection, so no Include is needed.
        /// When no lot has this id, FirstOrDefaultAsync yields null and the caller receives null
        /// rather than an empty DTO.
        /// </summary>
        public async Task<LotDto> GetById(Guid id)
        {
            return await _context.Lot.Where(x => x.ID == id).Select(x => new LotDto()
            {
                CreatedAt = x.CreatedAt,
                EstimatedTimeToProduceLot_Day = x.EstimatedTimeToProduceLot_Day,
                EstimatedTimeToProduceLot_Shift = x.EstimatedTimeToProduceLot_Shift,
                ExpectedPerishedPercent = x.ExpectedPerishedPercent,
                ExpectedPerishedweight = x.ExpectedPerishedweight,
                No = x.No,
                Quantity = x.Quantity,
                ProduceEndDate = x.ProduceEndDate,
                ProduceStartDate = x.ProduceStartDate,
                WarehouseID_Input = x.WarehouseID_Input,
                WarehouseID_Output = x.WarehouseID_Output,
                WarehouseID_PackingMaterials = x.WarehouseID_PackingMaterials,
                IsClosed = x.IsClosed,
                DelcareType = x.DelcareType,
                BagWeight = x.BagWeight,
                ReelsCountInSack = x.ReelsCountInSack,
                ReelWeight = x.ReelWeight,
                SackCapacity = x.SackCapacity,
                LotItems = x.LotItems.Select(x => new LotItemsDto()
                {
                    CategoryID = x.Item.CategoryID,
                    ItemCategoryName = x.Item.Category.Name,
                    ItemID = x.ItemID,
                    ItemName = x.Item.FullName,
                    RequiredQuantity = x.RequiredQuantity,
                    CurrentQuantity = x.CurrentQuantity,
                    MixingRatio = x.MixingRatio,
                    PershiedPercent = x.PershiedPercent,
                    PershiedQuantity = x.PershiedQuantity,
                    Price = x.Price,
                    TotalAmount = x.TotalAmount,
                    ActualQuantityOfItem = x.ActualQuantityOfItem,
                }).ToList(),
                manufacturingItemResults = x.manufacturingItemResults.Select(x => new ManufacturingItemResultDto()
                {
                    ItemID = x.ItemID,
                    ItemName = x.Item.FullName,
                    Quantity = x.Quantity,
                    ItemCategoryName = x.Item.Category.Name,
                    BagsID = x.BagsID,
                    ReelsID = x.ReelsID,
                    SacksID = x.SacksID,
                }).ToList(),
                lot_PackingMaterials = x.lot_PackingMaterials.Select(x => new Lot_PackingMaterialsDto()
                {
                    CategoryID = x.Item.CategoryID,
                    ItemCategoryName = x.Item.Category.Name,
                    ItemID = x.ItemID,
                    ItemName = x.Item.FullName,
                    ItemUnit = x.Item.UnitObject.Name,
                    Quantity = x.Quantity,
                    Price = x.Price,
                    Total = x.Total,
                }).ToList(),
                Lot_MixingRatio = x.Lot_MixingRatio.Select(x => new ItemManufacturingDetailsDto()
                {
                    ItemCategoryID = x.ItemCategoryID,
                    ItemCategoryName = x.ItemCategory.Name,
                    Percent = x.Percent
                }).ToList()
            }).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Assembles a report for one lot from the lot header, its child tables and several
        /// stock-balance views. When the lot does not exist, it returns an empty report instead of
        /// null.
        /// </summary>
        public async Task<LotDetailsReportDTO> GetLotDetailsReportDTO(Guid LotID)
        {
            // 1. Fetch Lot with all nedeed data
            var lot = await _context.Lot.Include(x => x.ItemProduce.UnitObject).Select(x => new Lot_UnitItemDTO
            {
                ID = x.ID,
                No = x.No,
                CreatedAt = x.CreatedAt,
                ProduceStartDate = x.ProduceStartDate,
                ProduceEndDate = x.ProduceEndDate,
                EstimatedTimeToProduceLot_Day = x.EstimatedTimeToProduceLot_Day,
                EstimatedTimeToProduceLot_Shift = x.EstimatedTimeToProduceLot_Shift,
                Quantity = x.Quantity,
                WarehouseID_Input = x.WarehouseID_Input,
                WarehouseID_Output = x.WarehouseID_Output,
                WarehouseID_PackingMaterials = x.WarehouseID_PackingMaterials,
                DelcareType = x.DelcareType,
                IsClosed = x.IsClosed,
                ItemName = x.ItemProduce.FullName,
                UnitName = x.ItemProduce.UnitObject.Name,
                ProductCategoryID = x.ItemProduce.CategoryID,
                ExpectedPerishedweight = x.ExpectedPerishedweight,
                ExpectedPerishedPercent = x.ExpectedPerishedPercent
            })
                .Where(x => x.ID == LotID).FirstOrDefaultAsync();

            // An unknown LotID stops here before any balance view is queried, so callers get a DTO
            // with default values.
            if (lot == null) return new LotDetailsReportDTO();



            // Only the first matching row is read, and only for its Quantity_to_grams value, which
            // then serves as a divisor for processing quantities.
            var ItemBalance = _context.View_StockBalance_LotMovement_ItemBalanceFlat.Where(x=>x.LotID==LotID);

            // The fallback of 1 applies when the view has no row for this lot, and leaves
            // quantities unchanged when divided. With a factor of 1000, a processing quantity of
            // 5000 becomes 5 in the ToTon fields.
            var Quantity_to_gram = (await ItemBalance.FirstOrDefaultAsync())?.Quantity_to_grams ?? 1;
            // 2. Fetch Balances for this Lot (from main stock view)
            var stockBalance = _context.View_StockBalance_LotMovement_MaterialWithNoLot.AsQueryable();
            var processingBalance = _context.View_StockBalance_LotMovement_ProcessingQuantityByLot.Where(x => x.LotID == LotID);
            // Grouping on a constant puts all rows in one group, so the three sums come back in a
            // single row. This runs synchronously. When the view is empty, the result is null,
            // which the ?? 0 fallbacks in the report handle.
            var stockBalance_Summary = stockBalance.GroupBy(x => 1).Select(x => new
            {
                TotalPershiedQuantity = x.Sum(y => y.PershiedQuantity),
                TotalCurrentQuantity = x.Sum(y => y.CurrentQuantity),
                TotalBalance = x.Sum(x => x.TotalBalance)
            }).FirstOrDefault();

            // The same single-group technique is applied to the processing rows for this lot, with
            // an extra sum of QuantityProcessing. A null result, meaning no processing rows,
            // becomes zeros in the report.
            var stockBalanced_Summary = await processingBalance.GroupBy(x => 1).Select(x => new
            {
                TotalPershiedQuantity = x.Sum(x => x.PershiedQuantity),
                TotalCurrentQuantity = x.Sum(x => x.CurrentQuantity),
                TotalBalance = x.Sum(x => x.TotalBalance),
                TotalQuantityProcessing = x.Sum(x => x.QuantityProcessing),
            }).FirstOrDefaultAsync();

            var processingBalance_itemDto = processingBalance.AsEnumerable().Select(x => new ItemBalanceByLot
            {
                ItemID = x.ItemID,
                ItemName = x.ItemName,
                CurrentQuantity = x.CurrentQuantity,
                PershiedQuantity = x.PershiedQuantity,
                TotalBalance = x.TotalBalance,
                QuantityProcessing_toTons = x.QuantityProcessing / Quantity_to_gram
            });

            // Each awaited child query in this initializer runs in the order written on the shared
            // context. Lot items are sorted by RequiredQuantity and results by Quantity, both
            // descending. The material list is sorted in memory by TotalBalance after AsEnumerable
            // loads the whole view. The ToTon total divides the summed processing quantity by the
            // same factor read earlier.
            LotDetailsReportDTO lotDetailsReportDTO = new LotDetailsReportDTO()
            {
                LotID = lot.ID,
                LotNo = lot.No,
                LotCreatedAt = lot.CreatedAt,
                StartProduceDate = lot.ProduceStartDate,
                EndProduceDate = lot.ProduceEndDate,
                EstimatedTimeToProduceLot_Day = lot.EstimatedTimeToProduceLot_Day,
                EstimatedTimeToProduceLot_Shift = lot.EstimatedTimeToProduceLot_Shift,
                Quantity = lot.Quantity,
                WarehouseID_Input = lot.WarehouseID_Input,
                WarehouseID_Output = lot.WarehouseID_Output,
                WarehouseID_PackingMaterials = lot.WarehouseID_PackingMaterials,
                ProduceItemDeclareTypeLogo = lot.DelcareType.ToString(),
                IsClose = lot.IsClosed,
                ProduceItemName = lot.ItemName,
                ProduceItemUnitName = lot.UnitName,
                ProductCategoryID = lot.ProductCategoryID,
                ExpectedPerishedweight = lot.ExpectedPerishedweight,
                ExpectedPerishedPercent = lot.ExpectedPerishedPercent,
                LotItemsBalance = await _context.LotItems
                .Where(e => e.HeaderID == LotID)
                .OrderByDescending(x => x.RequiredQuantity)
                .Select(x => new ItemBalanceByLot
                {
                    ItemID = x.ItemID,
                    ItemName = x.Item.FullName,
                    PershiedPercent = x.PershiedPercent,
                    MixingRatio = x.MixingRatio,
                    TotalAmount = x.TotalAmount,
                    RequiredQuantity = x.RequiredQuantity,
                    Price = x.Price,
                    ItemCategoryID=x.Item.CategoryID,
                }).ToListAsync(),

                Lot_MixingRatio = await _context.lot_MixingRatio.Where(x => x.HeaderID == LotID)
                .Select(x => new ItemManufacturingDetailsDto()
                {
                    ItemCategoryID = x.ItemCategoryID,
                    ItemCategoryName = x.ItemCategory.Name,
                    Percent = x.Percent
                }).ToListAsync(),
                lot_PackingMaterials = await _context.lot_PackingMaterials
                .Where(x => x.HeaderID == LotID)
                .Select(x => new Lot_PackingMaterialsDto()
                {
                    ItemID = x.ItemID,
                    ItemName = x.Item.FullName,
                    ItemCategoryName=x.Item.Category.Name,
                    ItemUnit=x.Item.UnitObject.Name,
                    Quantity = x.Quantity,
                    Price = x.Price,
                    Total = x.Total,
                }).ToListAsync(),
                manufacturingItemResults = await _context.manufacturingItemResults
                .Where(x => x.HeaderID == LotID)
                .OrderByDescending(y => y.Quantity)
                .Select(x => new ManufacturingItemResultDto()
                {
                    ItemID = x.ItemID,
                    ItemName = x.Item.FullName,
                    ItemCategoryName=x.Item.Category.Name,
                    Quantity = x.Quantity,
                    BagsID = x.BagsID,
                    ReelsID = x.ReelsID,
                    SacksID = x.SacksID,
                }).ToListAsync(),
                SummryItemBalance_Material_OnlyLot = stockBalance.AsEnumerable().Select(x => new ItemBalanceByLot()
                {
                    ItemID = x.ItemID,
                    ItemName = x.ItemName,
                    PershiedQuantity = x.PershiedQuantity,
                    CurrentQuantity = x.CurrentQuantity,
                    TotalBalance = x.TotalBalance,
                }).OrderByDescending(x => x.TotalBalance).ToList(),
                Total_CurrentQuantity_Material_OnlyLot = stockBalance_Summary?.TotalCurrentQuantity ?? 0,
                Total_PershiedQuantity_Material_OnlyLot = stockBalance_Summary?.TotalPershiedQuantity ?? 0,
                Total_Final_Balance_Material_OnlyLot = stockBalance_Summary?.TotalBalance ?? 0,
                Total_Current_Quantity_Processing_Material_OnlyLot = stockBalanced_Summary?.TotalCurrentQuantity ?? 0,
                Total_PershiedQuantity_Processing_Material_OnlyLot = stockBalanced_Summary?.TotalPershiedQuantity ?? 0,
                Total_Final_Balance_Processing_Material_OnlyLot = stockBalanced_Summary?.TotalBalance ?? 0,
                Total_QuantityProcessing_Material_OnlyLot = stockBalanced_Summary?.TotalQuantityProcessing ?? 0,
                Total_QuantityProcessing_ToTon_Material_OnlyLot = (stockBalanced_Summary?.TotalQuantityProcessing ?? 0) / Quantity_to_gram
            };

            return lotDetailsReportDTO;
        }

        /// <summary>
        /// Picks a unit price for an item through three fallbacks, in order. First comes the
        /// cost-balance row for the current month and year. Next comes the latest cost-balance row
        /// dated before the first day of the current month. Last comes the item's purchase price,
        /// which is 0 when no purchase-price row exists.
        /// </summary>
        private async Task<decimal> Poss_get_ItemPurchasePrice(Guid itemID)
        {
            // The month and year come from the local server clock, so the result depends on when
            // the method runs.
            DateTime date = DateTime.Now;
            int month = date.Month;
            int year = date.Year;

            // When several rows match this month and year, no ordering is applied, so whichever
            // row the database returns first is used.
            var currentBalance = await _context.ItemCostBalance
                .Where(x => x.ItemID == itemID && x.MonthNumber == month && x.YearNumber == year)
                .FirstOrDefaultAsync();
            if (currentBalance is not null) return currentBalance.Price;


            // The cutoff is midnight on day 1 of the current month. A row in month 4 qualifies
            // when running in month 5. A row dated inside the current month is excluded here even
            // when its MonthNumber did not match above.
            var last_currentBalance = await _context.ItemCostBalance
                .Where(x => x.ItemID == itemID && x.DateTime < new DateTime(year, month, 1))
                .OrderByDescending(x => x.DateTime)
                .FirstOrDefaultAsync();
            if (last_currentBalance is not null) return last_currentBalance.Price;

            return await _context.ItemPurchasePrice.Where(x => x.ItemID == itemID).Select(x => x.PurchasePrice).FirstOrDefaultAsync();

        }

        /// <summary>
        /// Recomputes each lot item's price and total, and the lot's per-unit cost, from current
        /// prices. An unknown lotID does nothing and saves nothing.
        /// </summary>
        public async Task UpdateLotCost(Guid lotID)
        {
            var lot=await _context.Lot.Where(x=>x.ID == lotID).Include(x=>x.ItemProduce).Include(x=>x.LotItems).FirstOrDefaultAsync();
            if(lot is not null)
            {
                // Resetting first makes the method repeatable: the sum below starts from zero
                // instead of adding to a previously stored cost.
                lot.ItemPrice = 0;
                foreach (var item in lot.LotItems)
                {
                    // Prices are fetched one item at a time, awaiting each query before the next,
                    // because they all share the one context.
                    item.Price = await Poss_get_ItemPurchasePrice(item.ItemID);
                    // PershiedPercent is added to 1, so it acts as a fraction of extra quantity.
                    // For example, 100 required × (0.05 + 1) × price 4 gives 420.
                    item.TotalAmount = item.RequiredQuantity * (item.PershiedPercent + 1) * item.Price;
                    lot.ItemPrice += item.TotalAmount;
                }
                // Turns the summed material cost into a cost per unit of lot quantity. For
                // example, item totals of 420 and 180 over a quantity of 60 give 10.
                lot.ItemPrice /= lot.Quantity;
                // One save writes every item's new Price and TotalAmount together with the lot's
                // ItemPrice, because all of them are tracked entities loaded above.
                await _context.SaveChangesAsync();
            }

        }

    }
}
