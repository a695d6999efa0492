/*
 * Builds a lot's details report by loading the lot, then combining per-item manufacturing invoice
 * quantities with item balances from the production-line and perished warehouses named in the
 * first Setting row. The main projection fills the lot items, packaging, manufacturing results and
 * per-item waste lists in one query, and the deferred ProductionInvoice and ItemBalance queries
 * are composed into it. Waste percentages are then set in memory. The perished-warehouse balance
 * is grouped per item and given item names. Four summary rows compare expected, mixture-based and
 * recorded waste.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface;
using Infrastructure.Implementation.SparePart;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Infrastructure.Implementation
{
    public partial class LotRepository : InvoiceBaseRepo<Lot>, ILotRepository
    {
        /// <summary>
        /// Returns null when no lot has the ID; otherwise it returns the report with every list and
        /// the FinalResult rows filled.
        /// </summary>
        public async Task<LotDetailsReportDTO> GetLotDetails(Guid LotID)
        {
            // A missing ID returns null here, before Lot.No and the expected waste values are read.
            var Lot = await _context.Lot
            .AsNoTracking()
            .FirstOrDefaultAsync(x => x.ID == LotID);
            if (Lot == null)
                return null;

            //information for each Item group based based on ManufacturingInvoice
            var ProductionInvoice = _context.manufacturingInvoiceLines
                .AsNoTracking()
                .Where(x => x.Header.LotID == LotID)
                .GroupBy(x => new { x.Header.LotID, x.ItemID }).Select(x => new { x.Key.ItemID, Quantity = x.Sum(x => x.Quantity) });

            // When no Setting row exists, Guid.Empty is passed as the warehouse ID to both balance
            // queries.
            var SettingData = _context.Setting.AsNoTracking().FirstOrDefault();

            //info for all details invoices
            var ItemBalance = _itemRepository.GetItemBalanceByLot(false, SettingData?.ProductionLineWarehouseID ?? Guid.Empty)
                                                  .Where(x => x.LotNO == (long?)Lot.No);
            // Both balances stay as queries rather than lists, so each later Sum and the grouping
            // run against the database on their own.
            var perishedBalance = _itemRepository.GetItemBalanceByLot(false, SettingData?.PerishedWarehouseID ?? Guid.Empty, true)
                                                  .Where(x => x.LotNO == (long?)Lot.No);
            // In this projection an item balance is EnterCount minus ExitCount, with nulls counted
            // as 0. Lot item Percent is MixingRatio / 100, so 25 gives 0.25, and packaging
            // quantities of 30 and 10 give 0.75 and 0.25. Each Pershied row is an item's balance
            // less its share of total production: balance 100, ratio 40 and production 200 give
            // 100 - 80 = 20.
            var result = _context.Lot
                .AsNoTracking()
                .Include(x => x.LotItems).ThenInclude(x => x.Item)
                .Include(x => x.manufacturingItemResults).ThenInclude(x => x.Item)
                .Include(x => x.lot_PackingMaterials).ThenInclude(x => x.Item)
                .Where(x => x.ID == LotID)
                .Select(x => new LotDetailsReportDTO
                {
                    ProduceStartDate = x.ProduceStartDate,
                    ProduceEndDate = x.ProduceEndDate,
                    LotItems = x.LotItems.Select(x => new LotDetails
                    {
                        ItemID = x.ItemID,
                        ItemNo = (long?)x.Item.No,
                        ItemName = x.Item.Name,
                        Quantity = ItemBalance.Where(I => I.ItemID == x.ItemID)
                                              .Sum(x => (x.EnterCount ?? 0) - (x.ExitCount ?? 0)),
                        Percent = x.MixingRatio / 100,
                    }).ToList(),
                    Packaging = x.lot_PackingMaterials.Select(p => new LotDetails
                    {
                        ItemID = p.ItemID,
                        ItemNo = (long?)p.Item.No,
                        ItemName = p.Item.Name,
                        Quantity = p.Quantity,
                        Percent = x.lot_PackingMaterials.Sum(c => c.Quantity) > 0 ? p.Quantity / x.lot_PackingMaterials.Sum(c => c.Quantity) : 0
                    }).ToList(),
                    ManufacturingItemResults = x.manufacturingItemResults.Select(x => new LotDetails
                    {
                        ItemID = x.ItemID,
                        ItemNo = (long?)x.Item.No,
                        ItemName = x.Item.Name,
                        Quantity = ProductionInvoice
                                    .FirstOrDefault(p => p.ItemID == x.ItemID) == null
                                        ? 0 : ProductionInvoice
                                                    .FirstOrDefault(p => p.ItemID == x.ItemID).Quantity,
                        Percent = ProductionInvoice.Sum(c => c.Quantity) > 0
                                    ? (ProductionInvoice
                                        .FirstOrDefault(p => p.ItemID == x.ItemID) == null
                                            ? 0 : ProductionInvoice
                                                        .FirstOrDefault(p => p.ItemID == x.ItemID).Quantity)
                                      / ProductionInvoice.Sum(c => c.Quantity)
                                    : 0,
                    }).ToList(),
                    Pershied = x.LotItems.Select(x => new LotDetails
                    {
                        ItemID = x.ItemID,
                        ItemNo = (long?)x.Item.No,
                        ItemName = x.Item.Name,
                        Quantity = ItemBalance.Where(I => I.LotNO == (long?)x.Header.No && I.ItemID == x.ItemID)
                                              .Sum(x => (x.EnterCount ?? 0) - (x.ExitCount ?? 0)) -
                                    ProductionInvoice.Sum(x => x.Quantity) *
                                    (x.MixingRatio / 100),
                        Percent = 0,
                    }).ToList(),
                }).FirstOrDefault();

            // A lot with this ID was found above, so result holds its row here.
            decimal TotalPershied = result.Pershied.Sum(x => x.Quantity);
            // Percent is set here, after the query, because it needs the total of all Pershied
            // rows; quantities of 20 and 30 give 0.4 and 0.6, and a total of zero or less leaves
            // every Percent at 0.
            foreach (var item in result.Pershied)
            {
                item.Percent = TotalPershied > 0 ? item.Quantity / TotalPershied : 0;
            }

            // Nets the perished-warehouse balance per item, so an item with several movements
            // yields one row.
            var perishedList = await perishedBalance
                .GroupBy(x => x.ItemID).Select(x => new
                {
                    ItemID = x.Key,
                    Qty = x.Sum(v => (v.EnterCount ?? 0) - (v.ExitCount ?? 0))
                })
                .ToListAsync();

            var itemIds = perishedList.Select(p => p.ItemID).Distinct().ToList();
            // Loads No and Name for those items in one query; an item not found in Item gets null
            // ItemNo and ItemName.
            var itemMap = await _context.Item.AsNoTracking()
         .Where(i => itemIds.Contains(i.ID))
         .Select(i => new { i.ID, i.No, i.Name })
         .ToDictionaryAsync(i => i.ID, i => new { i.No, i.Name });
            result.PershiedInput = perishedList.Select(p => new LotDetails
            {
                ItemID = p.ItemID,
                Quantity = p.Qty,
                ItemNo = itemMap.TryGetValue(p.ItemID, out var i) ? i.No : null,
                ItemName = itemMap.TryGetValue(p.ItemID, out var it) ? it.Name : null,
            }).ToList();

            // Mixture waste is what entered the production line less what manufacturing produced,
            // as a share of the entry: 1000 in and 900 produced gives 0.1, and an entry of zero or
            // less gives 0.
            decimal TotalItemDetailsQuantity = ItemBalance.Where(x => x.LotNO == (long?)Lot.No)
                                                          .Sum(x => (x.EnterCount ?? 0) - (x.ExitCount ?? 0));
            decimal TotalManufacturingQuantity = ProductionInvoice.Sum(x => x.Quantity);
            decimal ActualPershie = TotalItemDetailsQuantity > 0 ? (TotalItemDetailsQuantity - TotalManufacturingQuantity) / TotalItemDetailsQuantity : 0;
            decimal ActualPercentInserted = 0;
            // Decimal division by a zero lot total throws DivideByZeroException, and the empty
            // catch then leaves ActualPercentInserted at 0; with 80 in the perished warehouse and
            // 1000 on the line it is 0.08.
            try
            {
                var TotalItemDetailsQuantityperished = perishedBalance.Sum(x => (x.EnterCount ?? 0) - (x.ExitCount ?? 0));
                var TotalItemDetailsQuantityLot = ItemBalance.Where(x => x.LotNO == (long?)Lot.No)
                                                        .Sum(x => (x.EnterCount ?? 0) - (x.ExitCount ?? 0));
                ActualPercentInserted = TotalItemDetailsQuantityperished / TotalItemDetailsQuantityLot;
            }
            catch { }
            // The recorded waste share minus the mixture waste share: 0.08 - 0.1 gives -0.02, and
            // a value of zero or less picks the second wording in the last row's label.
            var ActualPershieIn = ActualPercentInserted - ActualPershie;

            // The perished-warehouse quantity less the mixture waste quantity: 80 - (1000 - 900) =
            // -20.
            var netAfterUsage = perishedBalance.Sum(x => (x.EnterCount ?? 0) - (x.ExitCount ?? 0))
                              - (TotalItemDetailsQuantity - TotalManufacturingQuantity);
            // The four rows come in a fixed order: the lot's expected waste, mixture waste, the
            // recorded perished quantity, and the difference between the last two.
            // ExpectedPerishedPercent is divided by 100 in the same way as MixingRatio.
            result.FinalResult = new List<FinalResult>
{
    new FinalResult
    {
        Descreption = "الهالك المتوقع",
        Percent = Lot.ExpectedPerishedPercent / 100,
        Quantity = Lot.ExpectedPerishedweight
    },
    new FinalResult
    {
        Descreption = "نسبة الهالك الفعلي للمخلوط",
        Percent = ActualPershie,
        Quantity = TotalItemDetailsQuantity-TotalManufacturingQuantity
    },
    new FinalResult
    {
        Descreption = "نسبة الهالك الفعلية المدخلة",
        Percent = ActualPercentInserted,
         Quantity = perishedBalance.Sum(x => (x.EnterCount ?? 0) - (x.ExitCount ?? 0))
    },
    new FinalResult
    {
        Descreption = $"نسبة {(ActualPershieIn>0? "الزيادة" :"الفقد" )} بالهالك",
        Percent = ActualPershieIn,
        Quantity = netAfterUsage
    }
};

            // The report is built from several separate queries, so stock movements saved between
            // them can leave its totals out of step with each other.
            return result;
        }
    }
}
