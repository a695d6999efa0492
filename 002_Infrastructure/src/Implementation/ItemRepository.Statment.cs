/*
 * Reads item data for screens. It has two search entry points that forward to the item search
 * queries, a loader for one item to edit, and an item movement card. ItemSearchList turns each
 * item type into its int value and turns a null lot into Guid.Empty, so a missing lot searches all
 * items instead of taking the lot branch. GetItemStatment filters the ItemMovements union by item,
 * warehouse and operating number, and sums everything before the start date as the opening
 * balance. It then loads the date window, sorts it in memory and walks it to build running
 * balances. ItemMovementName and ItemMovementScreen label each row from its SortID and
 * InvoiceType.
 */
using DomainServices.Dto;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;
using DomainServices.Interface;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Implementation
{
    public partial class ItemRepository : RepositoryBase<Item>, IItemRepository
    {
        // The interface members below are done by the parts that read this product's tables.
        public Task<List<ItemSearchListDTO>> ItemSearchList(string search, List<ItemType> itemType, Guid? LotID, Guid? WarehouseID, Guid? CategoryID, bool showJustItemsHaveBalance)
            => GetItemSearchList(itemType?.Select(x => (int)x).ToArray(), CategoryID, WarehouseID, LotID ?? Guid.Empty, search, showJustItemsHaveBalance);

        /// <summary>
        /// The parameters arrive in a different order from GetItemSearchListWithLot, so the call
        /// reorders them. A Guid.Empty WarehouseId sums stock over all warehouses, and a null
        /// itemType list keeps every type.
        /// </summary>
        public Task<List<ItemSearchListDTO_LotItem>> ItemSearchListInLotIntem(Guid WarehouseId, string search, List<ItemType> itemType, bool ShowJustItemsHaveBalance)
            => GetItemSearchListWithLot(WarehouseId, itemType, search, ShowJustItemsHaveBalance);

        /// <summary>
        /// One item with its mixing shares per raw category, for editing; null when there is no
        /// such item.
        /// </summary>
        public async Task<ItemDto?> GetOneItemWithDetailsAsync(Guid id)
        {
            // The projection reads the category name, the unit name and the mixing detail rows
            // with their category names in the same database query. No entity is tracked because
            // only the DTO is returned.
            return await _context.Item.AsNoTracking().Where(x => x.ID == id).Select(x => new ItemDto
            {
                ID = x.ID,
                No = x.No,
                Name = x.Name,
                Code = x.Code,
                LotNo = x.LotNo,
                VendorLotNo = x.VendorLotNo,
                countryOfOrigin = x.countryOfOrigin,
                TechnicalSpecifications = x.TechnicalSpecifications,
                imageUrl = x.ImageURL,
                PdfFileURL = x.PdfFileURL,
                Color = x.Color,
                UnitID = x.UnitID,
                Unit = x.Unit,
                Weight = x.Weight,
                MaxingRatio = x.MaxingRatio,
                ThreadNumber = x.ThreadNumber,
                ManufacturingCompany = x.ManufacturingCompany,
                MinimumOrder = x.MinimumOrder,
                Type = x.Type,
                CategoryID = x.CategoryID,
                CategoryName = x.Category.Name,
                UnitName = x.UnitObject.Name,
                ItemManufacturingDetails = x.ItemManufacturingDetails.Select(d => new ItemManufacturingDetailsDto
                {
                    Percent = d.Percent,
                    ItemCategoryID = d.ItemCategoryID,
                    ItemCategoryName = d.ItemCategory.Name
                }).ToList()
            }).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Movement card of one item: the balance before FromDate, then every movement from
        /// FromDate to ToDate in date order with the running balance. A Guid.Empty warehouse
        /// covers all warehouses; OperationNo, when given, keeps one operating number.
        /// </summary>
        public async Task<List<ItemStatmentDTO>> GetItemStatment(ItemStatmentFilter Filter)
        {
            // A null FromDate becomes DateTime.MinValue, so no movement falls before it and the
            // opening balance is 0. The time of day is dropped, so the window starts at midnight.
            var fromDate = (Filter.FromDate ?? DateTime.MinValue).Date;
            // toDate is an exclusive bound at midnight after ToDate, so every movement on ToDate's
            // own day is kept. For example, a ToDate of 15:30 becomes 00:00 of the next day, and a
            // movement at 23:00 on ToDate is still included. A null ToDate steps back one day
            // before adding one, because adding a day to DateTime.MaxValue itself would throw.
            var toDate = (Filter.ToDate ?? DateTime.MaxValue.AddDays(-1)).Date.AddDays(1);
            // The filters are composed onto the whole union and run in the database. The same
            // query is reused below for both the opening sum and the window load, so both see the
            // same item, warehouse and operating-number filter. Guid.Empty skips the warehouse
            // filter, and a null OperationNo skips the LotNO filter.
            var movements = ItemMovements(_context).Where(x => x.ItemID == Filter.ItemID)
                .WhereIf(Filter.WarehouseID != Guid.Empty, x => x.WarehouseID == Filter.WarehouseID)
                .WhereIf(Filter.OperationNo != null, x => x.LotNO == Filter.OperationNo);

            // The opening balance counts only movements strictly before fromDate, with each
            // missing entry or exit treated as 0. For example, entries of 100 and exits of 30 give
            // 70. When no rows match, the sum is 0.
            var Balance = await movements.Where(x => x.MovementDate < fromDate).SumAsync(x => (x.EnterQuantity ?? 0) - (x.ExitQuantity ?? 0));
            // Rows inside the window are loaded first and then sorted in memory. SortID breaks
            // ties between movements with the same date and time, so an input line comes before an
            // output line at the same moment. The running balance below depends on this order.
            var rows = (await movements.Where(x => x.MovementDate >= fromDate && x.MovementDate < toDate).ToListAsync())
                .OrderBy(x => x.MovementDate).ThenBy(x => x.SortID).ToList();
            // Each row's balance builds on the previous row's balance. This loop must run over the
            // full sorted list before any paging.
            foreach (var row in rows)
            {
                // Starting from an opening balance of 70, an entry of 20 gives 90, and a later
                // exit of 50 gives 40. A manufacturing row can carry both an entry and an exit,
                // and its net is applied.
                Balance += (row.EnterQuantity ?? 0) - (row.ExitQuantity ?? 0);
                // Only the displayed value is rounded to 2 places. The accumulator keeps full
                // precision, so rounding does not build up from row to row.
                row.Balance = Math.Round(Balance, 2);
                // The label and the screen both come from SortID and, for input and output rows,
                // from the invoice type cast back to its enum.
                row.InvoiceTypeName = ItemMovementName(row);
                row.Type = ItemMovementScreen(row);
            }
            // Paging happens after every balance is computed, so the first row of page 2 continues
            // from the balance reached at the end of page 1.
            var PageSize = 1000;
            // PageIndex counts from 1. A PageIndex of 2 skips the first 1000 rows and returns up
            // to the next 1000.
            return rows.Skip((Filter.PageIndex - 1) * PageSize).Take(PageSize).ToList();
        }

        /// <summary>
        /// Every stock movement of an item in this product's tables, one row per invoice line:
        /// input and output invoices, both sides of a transfer, manufacturing and the perished
        /// settlement. SortID tells the source (1 input, 2 output, 3 transfer in, 4 transfer out,
        /// 5 manufacturing, 6 settlement raw material, 7 settlement perished material).
        /// </summary>
        internal static IQueryable<ItemStatmentDTO> ItemMovements(AppDbContext context)
        {
            // Concat keeps every row from every branch, which lets a transfer appear twice: at the
            // destination with SortID 3, showing the source warehouse in VendorName, and at the
            // source with SortID 4. A purchase return is the only input type booked as an exit,
            // and a sales return is the only output type booked as an entry. Raw material in a
            // settlement leaves the raw warehouse, and perished material enters the perished
            // warehouse. Every branch sets the same members, so each row has the same shape
            // whatever its source.
            return context.MainInvoiceLine_InPuts.Select(x => new ItemStatmentDTO
            {
                ID = x.HeaderID, WarehouseID = x.Header.WarehouseID, No = x.Header.No, InvoiceType = (int)x.Header.Type, MovementDate = x.Header.Date,
                CategoryID = x.Item.CategoryID, CategoryName = x.Item.Category.Name, ItemID = x.ItemID, ItemName = x.Item.Name, ItemNo = x.Item.No,
                EnterQuantity = x.Header.Type != MainInvoiceType_Input.PurchaseReturn ? (decimal?)x.Quantity : null,
                ExitQuantity = x.Header.Type == MainInvoiceType_Input.PurchaseReturn ? (decimal?)x.Quantity : null,
                Count = x.Count, Price = x.Price, Total = x.Total, Notes = x.Note, VendorName = x.Header.Vendor.Name, LotNO = x.OperatingNO,
                DocNo = x.Header.No.ToString(), SortID = 1
            }).Concat(context.MainInvoiceLine_OutPuts.Select(x => new ItemStatmentDTO
            {
                ID = x.HeaderID, WarehouseID = x.Header.WarehouseID, No = x.Header.No, InvoiceType = (int)x.Header.Type, MovementDate = x.Header.Date,
                CategoryID = x.Item.CategoryID, CategoryName = x.Item.Category.Name, ItemID = x.ItemID, ItemName = x.Item.Name, ItemNo = x.Item.No,
                EnterQuantity = x.Header.Type == MainInvoiceType_Output.SalesReturn ? (decimal?)x.Quantity : null,
                ExitQuantity = x.Header.Type != MainInvoiceType_Output.SalesReturn ? (decimal?)x.Quantity : null,
                Count = x.Count, Price = x.Price, Total = x.Total, Notes = x.Note, VendorName = x.Header.Vendor.Name, LotNO = x.OperatingNO,
                DocNo = x.Header.No.ToString(), SortID = 2
            })).Concat(context.Transparent_InvoiceLines.Select(x => new ItemStatmentDTO
            {
                ID = x.HeaderID, WarehouseID = x.Header.WarehouseToID, No = x.Header.No, InvoiceType = 0, MovementDate = x.Header.Date,
                CategoryID = x.Item.CategoryID, CategoryName = x.Item.Category.Name, ItemID = x.ItemID, ItemName = x.Item.Name, ItemNo = x.Item.No,
                EnterQuantity = (decimal?)x.Quantity, ExitQuantity = null,
                Count = x.Count, Price = x.Price, Total = x.Total, Notes = x.Note, VendorName = x.Header.WarehouseFrom.Name, LotNO = x.OperatingNO,
                DocNo = x.Header.No.ToString(), SortID = 3
            })).Concat(context.Transparent_InvoiceLines.Select(x => new ItemStatmentDTO
            {
                ID = x.HeaderID, WarehouseID = x.Header.WarehouseFromID, No = x.Header.No, InvoiceType = 0, MovementDate = x.Header.Date,
                CategoryID = x.Item.CategoryID, CategoryName = x.Item.Category.Name, ItemID = x.ItemID, ItemName = x.Item.Name, ItemNo = x.Item.No,
                EnterQuantity = null, ExitQuantity = (decimal?)x.Quantity,
                Count = x.Count, Price = x.Price, Total = x.Total, Notes = x.Note, VendorName = x.Header.WarehouseTo.Name, LotNO = x.OperatingNO,
                DocNo = x.Header.No.ToString(), SortID = 4
            })).Concat(context.ManufacturingStockTransactions.Select(x => new ItemStatmentDTO
            {
                ID = x.ManufacturingInvoiceID, WarehouseID = x.WarehouseID, No = x.ManufacturingInvoice.No, InvoiceType = 0, MovementDate = x.ManufacturingInvoice.Date,
                CategoryID = x.Item.CategoryID, CategoryName = x.Item.Category.Name, ItemID = x.ItemID, ItemName = x.Item.Name, ItemNo = x.Item.No,
                EnterQuantity = (decimal?)x.InputQuantity, ExitQuantity = (decimal?)x.OutputQuantity,
                Count = x.Count, Price = 0, Total = 0, Notes = null, VendorName = null, LotNO = (long?)x.ManufacturingInvoice.Lot.No,
                DocNo = x.ManufacturingInvoice.No.ToString(), SortID = 5
            })).Concat(context.PershiedSettlement_RawMaterials.Select(x => new ItemStatmentDTO
            {
                ID = x.HeaderID, WarehouseID = x.Header.RawWarehouseID, No = x.Header.No, InvoiceType = 0, MovementDate = x.Header.Date,
                CategoryID = x.Item.CategoryID, CategoryName = x.Item.Category.Name, ItemID = x.ItemID, ItemName = x.Item.Name, ItemNo = x.Item.No,
                EnterQuantity = null, ExitQuantity = (decimal?)x.Quantity,
                Count = x.Count, Price = x.Price ?? 0, Total = x.TotalAmount ?? 0, Notes = x.Notes, VendorName = null, LotNO = (long?)x.Header.Lot.No,
                DocNo = x.Header.No.ToString(), SortID = 6
            })).Concat(context.PershiedSettlement_PershiedMaterials.Select(x => new ItemStatmentDTO
            {
                ID = x.HeaderID, WarehouseID = x.Header.PershiedWarehouseID, No = x.Header.No, InvoiceType = 0, MovementDate = x.Header.Date,
                CategoryID = x.Item.CategoryID, CategoryName = x.Item.Category.Name, ItemID = x.ItemID, ItemName = x.Item.Name, ItemNo = x.Item.No,
                EnterQuantity = (decimal?)x.Quantity, ExitQuantity = null,
                Count = x.Count, Price = x.Price ?? 0, Total = x.TotalAmount ?? 0, Notes = x.Notes, VendorName = null, LotNO = (long?)x.Header.Lot.No,
                DocNo = x.Header.No.ToString(), SortID = 7
            }));
        }

        /// <summary>
        /// Display name of the document behind a movement row.
        /// </summary>
        internal static string ItemMovementName(ItemStatmentDTO row) => row.SortID switch
        {
            1 => ((MainInvoiceType_Input)row.InvoiceType) switch
            {
                MainInvoiceType_Input.FirstInventory => "رصيد أول المدة",
                MainInvoiceType_Input.Purchases => "فاتورة مشتريات",
                MainInvoiceType_Input.PurchaseReturn => "مرتجع مشتريات",
                _ => "إذن إضافة"
            },
            2 => ((MainInvoiceType_Output)row.InvoiceType) switch
            {
                MainInvoiceType_Output.Sales => "فاتورة مبيعات",
                MainInvoiceType_Output.SalesReturn => "مرتجع مبيعات",
                _ => "إذن صرف"
            },
            3 or 4 => "تحويل مخزني",
            5 => "فاتورة تصنيع",
            _ => "تسوية الهالك"
        };

        /// <summary>
        /// Screen of the document behind a movement row.
        /// </summary>
        internal static ScreenType ItemMovementScreen(ItemStatmentDTO row) => row.SortID switch
        {
            1 => ((MainInvoiceType_Input)row.InvoiceType) switch
            {
                MainInvoiceType_Input.FirstInventory => ScreenType.frm_MainInvoice_FirstInventory,
                MainInvoiceType_Input.Purchases => ScreenType.frm_MainInvoice_Purchases,
                MainInvoiceType_Input.PurchaseReturn => ScreenType.frm_PurchaseReturnInvoiceSpinning,
                _ => ScreenType.frm_EntryInvoiceSpinning
            },
            2 => ((MainInvoiceType_Output)row.InvoiceType) switch
            {
                MainInvoiceType_Output.Sales => ScreenType.frm_SalesInvoiceSpinning,
                MainInvoiceType_Output.SalesReturn => ScreenType.frm_SalesReturnInvoiceSpinning,
                _ => ScreenType.frm_ExitInvoiceSpinning
            },
            3 or 4 => ScreenType.frm_TransparentInvoice,
            5 => ScreenType.frm_ManufacturingInvoice,
            _ => ScreenType.frm_PershiedSettlementInvoice
        };
    }
}
