/*
 * Computes an item's running balance in one warehouse up to a given date by building a single
 * union of stock movements from several invoice kinds and netting entries against exits. Each
 * source is joined to its header and projected into the same ItemStatmentOldBalance shape, holding
 * a warehouse, a date, an item and a nullable entry or exit quantity. The item, date and warehouse
 * filter is applied once to the combined set. The list is then summed in memory.
 */
using DomainServices.Dto;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Interface;
using Infrastructure.Implementation.SparePart;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Newtonsoft.Json;
using System.Linq.Expressions;

using MainInvoicestatus = DomainServices.Entities.Spinning.MainInvoiceType_Input;
using MainInvoiceOutPutstatus = DomainServices.Entities.Spinning.MainInvoiceType_Output;

namespace Infrastructure.Implementation
{
    public partial class ItemRepository : RepositoryBase<Item>, IItemRepository
    {
        /// <summary>
        /// Returns entries minus exits for ItemID in WarehouseID for movements dated strictly
        /// before FromDate, so a movement on FromDate itself is not counted.
        /// </summary>
        public async Task<decimal> ItemStatusAsync(Guid ItemID,DateTime FromDate,Guid WarehouseID)
        {
          // Input invoices add stock for the two supplier receipt types and for customer returns,
          // and remove it for returns to production units. Output invoices work the other way:
          // returns from production units add stock, while deliveries and sales remove it. Invoice
          // types not named here get null on both sides and count as zero. Each transfer line is
          // projected twice, as an entry to WarehouseToID and as an exit from WarehouseFromID.
          // Manufacturing consumes lot items and packing materials in proportion to how much of
          // the lot's result each invoice covers. For example, invoice lines summing to 50 against
          // lot results of 200, with an actual item quantity of 40, give an exit of 0.25 × 40 =
          // 10, rounded to two decimals. Manufacturing invoice lines themselves enter stock in the
          // lot's output warehouse.
          var  items = await _context.MainInvoiceLine_InPuts.AsNoTracking().Include(x => x.Header).ThenInclude(x => x.Vendor)
                    .Join(_context.MainInvoice_InPuts.AsNoTracking(), line => line.HeaderID, Header => Header.ID, (line, Header) => new ItemStatmentOldBalance()
                    { WarehouseID = line.Header.WarehouseID, MovementDate = Header.Date, ItemID = line.ItemID, EnterCount = Header.Type == MainInvoicestatus.ReceiptFromLocalSupplier || Header.Type == MainInvoicestatus.ReceiptFromExternalSupplier || Header.Type == MainInvoicestatus.ReturnFormCustomer ? line.Quantity : null, ExitCount = Header.Type == MainInvoicestatus.ReturnFormProductionUnits ? line.Quantity : null })
                    .Concat(_context.MainInvoiceLine_OutPuts.AsNoTracking().Include(x => x.Header).ThenInclude(x => x.Vendor)
                    .Join(_context.MainInvoice_OutPuts.AsNoTracking(), line => line.HeaderID, Header => Header.ID, (line, Header) => new ItemStatmentOldBalance()
                    { WarehouseID = line.Header.WarehouseID, MovementDate = Header.Date, ItemID = line.ItemID, EnterCount = Header.Type == MainInvoiceOutPutstatus.ReturnToProductionUnits ? line.Quantity : null, ExitCount = Header.Type == MainInvoiceOutPutstatus.DeliveryToProductionUnits || Header.Type == MainInvoiceOutPutstatus.Sales ? line.Quantity : null }))
                    .Concat(_context.Transparent_InvoiceLines.AsNoTracking().Include(x => x.Header)
                     .Join(_context.Transparent_Invoice.AsNoTracking(), line => line.HeaderID, Header => Header.ID, (line, Header) => new ItemStatmentOldBalance()
                     { WarehouseID = line.Header.WarehouseToID, MovementDate = Header.Date, ItemID = line.ItemID, EnterCount = line.Quantity, ExitCount = null }))
                    .Concat(_context.Transparent_InvoiceLines.AsNoTracking()
                      .Join(_context.Transparent_Invoice.AsNoTracking(), Lines => Lines.HeaderID, Header => Header.ID, (Lines, Header) => new ItemStatmentOldBalance()
                      { WarehouseID = Lines.Header.WarehouseFromID, MovementDate = Header.Date, ItemID = Lines.ItemID, EnterCount = null, ExitCount = Lines.Quantity }))
                    .Concat(
                      _context.manufacturingInvoices.Join(_context.Lot, Header => Header.LotID, lot => lot.ID, (Header, lot) => new { Header, lot })
                    .Join(_context.LotItems, h => h.lot.ID, lotitem => lotitem.HeaderID, (h, lotitem) => new ItemStatmentOldBalance()
                    { WarehouseID = h.Header.Lot.WarehouseID_Input, MovementDate = h.Header.Date, ItemID = lotitem.ItemID, EnterCount = null, ExitCount = Math.Round((h.Header.manufacturingInvoiceLines.Sum(x => x.Quantity) / h.lot.manufacturingItemResults.Sum(x => x.Quantity)) * lotitem.ActualQuantityOfItem, 2) })
                    ).Concat(
                    _context.manufacturingInvoices.Join(_context.Lot, Header => Header.LotID, lot => lot.ID, (Header, lot) => new { Header, lot })
                    .Join(_context.lot_PackingMaterials, h => h.lot.ID, PackingMaterials => PackingMaterials.HeaderID, (h, PackingMaterials) => new ItemStatmentOldBalance()
                    { WarehouseID = h.Header.Lot.WarehouseID_PackingMaterials, MovementDate = h.Header.Date, ItemID = PackingMaterials.ItemID, EnterCount = null, ExitCount = Math.Round((h.Header.manufacturingInvoiceLines.Sum(x => x.Quantity) / h.lot.manufacturingItemResults.Sum(x => x.Quantity)) * PackingMaterials.Quantity, 2) })
                    )
                    .Concat(_context.manufacturingInvoiceLines
                    .Join(_context.manufacturingInvoices, Lines => Lines.HeaderID, Header => Header.ID, (Lines, Header) => new ItemStatmentOldBalance()

                    { WarehouseID = Header.Lot.WarehouseID_Output, MovementDate = Header.Date, ItemID = Lines.ItemID, EnterCount = Lines.Quantity, ExitCount = null })).Where(x => x.ItemID == ItemID

            && x.MovementDate < FromDate&&x.WarehouseID==WarehouseID).ToListAsync();
            // A null count on either side is treated as zero, and an empty list yields 0. For
            // example, an entry of 100 and exits of 30 and 20 give a balance of 50.
            return items.Sum(x => (x.EnterCount ?? 0) - (x.ExitCount ?? 0)); 
        }
    }
}
