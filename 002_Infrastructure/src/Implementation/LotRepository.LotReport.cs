/*
 * Produces a read-only report of a single lot for the lot repository. One Entity Framework Core
 * query fetches the lot's header fields, warehouse names and four child collections (items,
 * manufacturing results, packing materials, mixing ratios) and shapes them into report DTOs.
 * Nothing is written back, so the report cannot alter tracked entities.
 */
using DomainServices.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.SparePartEntities;

namespace Infrastructure.Implementation
{
    public partial class LotRepository : SparePart.InvoiceBaseRepo<Lot>, ILotRepository
    {

        /// <summary>
        /// Gives a list, not a single DTO, holding every lot whose ID equals the argument, so
        /// callers must handle the empty case.
        /// </summary>
        public async Task<List<LotReportDto>> GetLot(Guid id)
        {

            // AsNoTracking plus Select lets EF Core translate the whole projection, including the
            // navigation names and the nested ToList collections, into SQL joins, so no Include is
            // needed and no entities are tracked. Each percent field is divided by 100 here, while
            // weights, quantities, prices and totals pass through unscaled.
            var res=await _context.Lot.AsNoTracking().Where(x=>x.ID==id).Select(x => new LotReportDto()
            {
                CreatedAt = x.CreatedAt,
                EstimatedTimeToProduceLot_Day = x.EstimatedTimeToProduceLot_Day,
                EstimatedTimeToProduceLot_Shift = x.EstimatedTimeToProduceLot_Shift,
                ExpectedPerishedPercent = x.ExpectedPerishedPercent/100,
                ExpectedPerishedweight = x.ExpectedPerishedweight,
                No = x.No,
                Quantity = x.Quantity,
                ProduceEndDate = x.ProduceEndDate,
                ProduceStartDate = x.ProduceStartDate,
                Warehouse_InputName = x.Warehouse_Input.Name,
                Warehouse_OutputName = x.Warehouse_Output.Name,
                Warehouse_PackingMaterialsName = x.Warehouse_PackingMaterials.Name,
                IsClosed = x.IsClosed,
                DelcareType = x.DelcareType,
                LotItems = x.LotItems.Select(x => new LotItemsDto()
                {
                    ItemCategoryName = x.Item.Category.Name,
                    ItemName = x.Item.FullName,
                    RequiredQuantity = x.RequiredQuantity,
                    CurrentQuantity = x.CurrentQuantity,
                    MixingRatio = x.MixingRatio/100,
                    PershiedPercent=x.PershiedPercent/100,
                    PershiedQuantity=x.PershiedQuantity,
                    Price=x.Price,
                    TotalAmount=x.TotalAmount,
                    ActualQuantityOfItem=x.ActualQuantityOfItem,
                }).ToList(),
                ManufacturingItemResults = x.manufacturingItemResults.Select(x => new ManufacturingItemResultReportDto()
                { 
                    ItemName =x.Item.FullName,
                    Quantity = x.Quantity,
                    ItemCategoryName=x.Item.Category.Name,
                    BagsName= x.Bags.Name,
                    ReelsName= x.Reels.Name,
                    SacksName= x.Sacks.Name,
                }).ToList(),
                lot_PackingMaterials=x.lot_PackingMaterials.Select(x => new Lot_PackingMaterialsDto()
                { 
                    CategoryID = x.Item.CategoryID,
                    ItemCategoryName = x.Item.Category.Name,
                    ItemID=x.ItemID,
                    ItemName=x.Item.FullName,
                    ItemUnit=x.Item.UnitObject.Name,
                    Quantity=x.Quantity,
                    Price=x.Price,
                    Total=x.Total,
                }).ToList(),
                Lot_MixingRatio=x.Lot_MixingRatio.Select(x => new Lot_MixingRatioReportDTO()
                { 
                    ItemCategoryName=x.ItemCategory.Name,
                    Percent=x.Percent/100,
                }).ToList()
                
            }).ToListAsync();
            

            // Empty when no lot has the given ID.
            return res;
        }
    }
}
