/*
 * Builds a deferred query of item stock movements per lot and totals them. Six sub-queries each
 * turn one kind of document line into ItemBalanceByLot rows carrying a warehouse, item, category,
 * lot number, an entered or exited quantity and an IsInput flag. The sources are input invoices,
 * output invoices, transfer lines counted once into the target warehouse and once out of the
 * source warehouse, and settlement raw and processed materials. The rows are concatenated and
 * optionally filtered by warehouse and direction. They are then grouped by category and lot, or by
 * item and lot, with the quantities summed.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation {
    public partial class ItemRepository : RepositoryBase<Item>, IItemRepository {
        /// <summary>
        /// Returns an IQueryable, so no database work happens until the caller enumerates it.
        /// GroupByCategroy picks the grouping key, and IsInput, when given, keeps only rows whose
        /// flag matches it.
        /// </summary>
        public IQueryable<ItemBalanceByLot> GetItemBalanceByLot(bool GroupByCategroy, Guid WareHouseID, bool? IsInput = null) {
            // Input invoice lines count as entries under FirstInventory, Purchases and Entry
            // headers, and as exits under PurchaseReturn. A line under any other header type gets
            // both counts null and IsInput false, so it adds nothing to the sums but can still
            // form a group of its own.
            IQueryable<ItemBalanceByLot> inputs =
               _context.MainInvoiceLine_InPuts
               .AsNoTracking()
               .Include(x => x.Header)
               .ThenInclude(x => x.Vendor)
                .Join(_context.Item.AsNoTracking(), line => line.ItemID, item => item.ID,
                (line, item) => new {
                    line,
                    item
                })
               .Join(_context.MainInvoice_InPuts.AsNoTracking(),
                h => h.line.HeaderID,
                Header => Header.ID,
               (h, Header) => new ItemBalanceByLot {
                   WarehouseID = h.line.Header.WarehouseID,
                   ItemID = h.item.ID,
                   ItemCategoryID = h.item.CategoryID,
                   LotNO = h.line.OperatingNO,
                   EnterCount = Header.Type == MainInvoiceType_Input.FirstInventory || Header.Type == MainInvoiceType_Input.Purchases || Header.Type == MainInvoiceType_Input.Entry ? h.line.Quantity : null,
                   ExitCount = Header.Type == MainInvoiceType_Input.PurchaseReturn ? h.line.Quantity : null,
                   IsInput = Header.Type == MainInvoiceType_Input.FirstInventory || Header.Type == MainInvoiceType_Input.Purchases || Header.Type == MainInvoiceType_Input.Entry
               });
            // Output invoice lines mirror the input ones: SalesReturn brings stock back in, Sales
            // and Exit take it out, and IsInput is true only for SalesReturn.
            IQueryable<ItemBalanceByLot> MainInvoice_OutPut =
              _context.MainInvoiceLine_OutPuts
              .AsNoTracking()
              .Include(x => x.Header)
              .ThenInclude(x => x.Vendor)
               .Join(_context.Item.AsNoTracking(), line => line.ItemID, item => item.ID,
                (line, item) => new {
                    line,
                    item
                })
              .Join( _context.MainInvoice_OutPuts.AsNoTracking(),
               h => h.line.HeaderID,
               Header => Header.ID,
              (h, Header) => new ItemBalanceByLot {
                  WarehouseID = h.line.Header.WarehouseID,
                  ItemID = h.item.ID,
                  ItemCategoryID = h.item.CategoryID,
                  LotNO = h.line.OperatingNO,
                  EnterCount = Header.Type == MainInvoiceType_Output.SalesReturn ? h.line.Quantity : null,
                  ExitCount = (Header.Type == MainInvoiceType_Output.Sales || Header.Type == MainInvoiceType_Output.Exit) ? h.line.Quantity : null,
                  IsInput = Header.Type == MainInvoiceType_Output.SalesReturn
              });
            // Transfer lines read as receipts, attributed to the header's WarehouseToID.
            IQueryable<ItemBalanceByLot> Transparent_InvoiceLines =
             _context.Transparent_InvoiceLines
             .AsNoTracking()
             .Include(x => x.Header)
              .Join(_context.Item.AsNoTracking(), line => line.ItemID, item => item.ID,
                (line, item) => new {
                    line,
                    item
                })
             .Join(_context.Transparent_Invoice.AsNoTracking(),
              h => h.line.HeaderID,
              Header => Header.ID,
             (h, Header) => new ItemBalanceByLot {
                 WarehouseID = h.line.Header.WarehouseToID,
                 ItemID = h.item.ID,
                 ItemCategoryID = h.item.CategoryID,
                 LotNO = h.line.OperatingNO,
                 EnterCount = h.line.Quantity,
                 ExitCount = null,
                 IsInput = true
             });

            // The same transfer lines are read a second time as issues from WarehouseFromID. One
            // transfer of 10 units therefore adds 10 to the target warehouse and removes 10 from
            // the source, and when both rows are kept they cancel in the item balance.
            IQueryable<ItemBalanceByLot> Transparent_InvoiceLines2 =
               _context.Transparent_InvoiceLines
               .AsNoTracking()
               .Join(_context.Item.AsNoTracking(), Lines => Lines.ItemID, item => item.ID,
                (Lines, item) => new {
                    Lines,
                    item
                })
               .Join(_context.Transparent_Invoice.AsNoTracking(),
                h => h.Lines.HeaderID,
                Header => Header.ID,
               (h, Header) => new ItemBalanceByLot {
                   WarehouseID = h.Lines.Header.WarehouseFromID,
                   ItemID = h.item.ID,
                   ItemCategoryID = h.item.CategoryID,
                   LotNO = h.Lines.OperatingNO,
                   EnterCount = null,
                   ExitCount = h.Lines.Quantity,
                   IsInput = false
               });

            // Settlement raw materials leave RawWarehouseID. The lot number comes from the
            // settlement header's Lot, not from the line.
            IQueryable<ItemBalanceByLot> PershiedSettlementInvoiceLines2 =
               _context.PershiedSettlement_RawMaterials
                   .Join(_context.PershiedSettlementInvoice,
                    Lines => Lines.HeaderID,
                    Header => Header.ID,
                   (Lines, Header) => new {
                       Lines,
                       Header
                   })
               .Join(_context.Item, h => h.Lines.ItemID,
               item => item.ID,
               (h, item) => new ItemBalanceByLot {
                   WarehouseID = h.Header.RawWarehouseID,
                   ItemID = item.ID,
                   ItemCategoryID = item.CategoryID,
                   LotNO = h.Header.Lot.No,
                   EnterCount = null,
                   ExitCount = h.Lines.Quantity,
                   IsInput = false
               });

            // Settlement processed materials enter PershiedWarehouseID under the same header lot.
            IQueryable<ItemBalanceByLot> PershiedSettlementInvoiceLines3 =
             _context.PershiedSettlement_PershiedMaterials
                 .Join(_context.PershiedSettlementInvoice,
                   Lines => Lines.HeaderID,
                  Header => Header.ID,
                 (Lines, Header) => new {
                     Lines,
                     Header
                 })
             .Join(_context.Item, h => h.Lines.ItemID,
             item => item.ID,
             (h, item) => new ItemBalanceByLot {
                 WarehouseID = h.Header.PershiedWarehouseID,
                 ItemID = item.ID,
                 ItemCategoryID = item.CategoryID,
                 LotNO = h.Header.Lot.No,
                 EnterCount = h.Lines.Quantity,
                 ExitCount = null,
                 IsInput = true
             });


            // Concat keeps duplicate rows, so two identical movements both count toward the
            // totals.
            var resolt = inputs.Concat(MainInvoice_OutPut).Concat(Transparent_InvoiceLines).Concat(Transparent_InvoiceLines2).Concat(PershiedSettlementInvoiceLines2).Concat(PershiedSettlementInvoiceLines3);
            // Category grouping fills only ItemCategoryID, LotNO and the two totals, and sets
            // neither ItemID nor Balance. The filters run before grouping, so they select
            // individual movements, not whole groups.
            if (GroupByCategroy)
                return resolt.WhereIf(WareHouseID != Guid.Empty, x => x.WarehouseID == WareHouseID)
                 .WhereIf(IsInput.HasValue, x => x.IsInput == IsInput).GroupBy(x => new {
                     x.ItemCategoryID,
                     x.LotNO

                 }).Select(g => new ItemBalanceByLot

                 {
                     ItemCategoryID = g.Key.ItemCategoryID,
                     LotNO = g.Key.LotNO,
                     EnterCount = g.Sum(x => x.EnterCount) ?? 0,
                     ExitCount = g.Sum(x => x.ExitCount) ?? 0
                 });



            // The sums skip null counts, and ?? 0 covers a group that has no entries or no exits.
            // For example, one item and lot with rows Enter 100, Exit 30 and Enter 20 gives
            // EnterCount 120 and ExitCount 30. Its Balance is 90, because each row contributes its
            // enter minus its exit, with nulls read as zero.
            return resolt.WhereIf(WareHouseID != Guid.Empty, x => x.WarehouseID == WareHouseID)
                .WhereIf(IsInput.HasValue, x => x.IsInput == IsInput).GroupBy(x => new {
                    x.ItemID,
                    x.LotNO
                }).Select(g => new ItemBalanceByLot

                {
                    ItemID = g.Key.ItemID,
                    LotNO = g.Key.LotNO,
                    EnterCount = g.Sum(x => x.EnterCount) ?? 0,
                    ExitCount = g.Sum(x => x.ExitCount) ?? 0,
                    Balance = (decimal?)g.Sum(x => (x.EnterCount ?? 0) - (x.ExitCount ?? 0))
                });

        }
    }
}
