/*
 * Reads and maintains item data through _context. The stock-detail query first reads a balance
 * from stock records newer than the focus operating number held in the first Setting row. It then
 * loads the item's joined header row and fills each child list with its own query. The warehouse
 * check maps a warehouse ID to the item types allowed for it, again using Setting, and reports the
 * items that do not fit. Category renumbering walks top-level categories and their direct
 * children, handing each category's new number to the item renumbering. Only the category method
 * saves; the item method makes no save call of its own.
 */
using DomainServices.Dto;
using DomainServices.Dto.General;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.General;
using DomainServices.Entities.Spinning;


using DomainServices.Interface;
using Infrastructure.Implementation.SparePart;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using static DomainServices.Dto.Spinning.AllocationRawItemsToLotsDTO;

namespace Infrastructure.Implementation
{
    public partial class ItemRepository : RepositoryBase<Item>, IItemRepository
    {
        /// <summary>
        /// Builds one item's detail DTO from several queries run one after another, with a stock
        /// balance computed from StockRecord.
        /// </summary>
        public async Task<ItemDto> GetOneItemWithDetailsFromStockRecords(Guid id)
        {
            // Only the first Setting row is read. With no row, the focus stays 0, so every record
            // with a positive OperatingNO counts toward the balance.
            var settingOperatingNO = await _context.Setting.FirstOrDefaultAsync();
            int Focus_OperatingNO = 0;

            if (settingOperatingNO != null)
            {
                Focus_OperatingNO = settingOperatingNO.Focus_OperatingNO;
            }
            else
            {
                Focus_OperatingNO = 0;
            }

            // Records with InWarehouseID set count as entries and those with OutWarehouseID set
            // count as exits. Both keep only records dated before now and above the focus
            // operating number. For example, with focus 5, records (op 6, in 10), (op 7, out 3)
            // and (op 4, in 100) give 10 - 3 = 7.
            var EnterCount_Focus_OperatingNO = await _context.StockRecord.Where(x => x.UnitDate < DateTime.Now && x.ItemID == id && x.InWarehouseID != null && x.OperatingNO > Focus_OperatingNO).SumAsync(x => x.Count);
            var ExitCount_Focus_OperatingNO = await _context.StockRecord.Where(x => x.UnitDate < DateTime.Now && x.ItemID == id && x.OutWarehouseID != null && x.OperatingNO > Focus_OperatingNO).SumAsync(x => x.Count);
            var OldBalance = EnterCount_Focus_OperatingNO - ExitCount_Focus_OperatingNO;

            // These are inner joins, so an item lacking a matching unit, category or account row
            // yields nothing. The result then falls back to an empty DTO whose Name is "".
            // ItemQualityList holds the undeleted qualities of the item's category, not of the
            // item alone.
            var result = await (from item in _context.Item.Where(x => x.ID == id)
                                join unit in _context.ItemUnit on item.UnitID equals unit.ID
                                join category in _context.ItemCategory on item.CategoryID equals category.ID
                                join account in _context.AccTreeView on item.AccountID equals account.ID

                                select new ItemDto
                                {
                                    ID = item.ID,
                                    No = item.No,
                                    Code = item.Code,
                                    Type = item.Type,
                                    IsLocked = item.IsLocked,
                                    IsMuslinCloth = item.IsMuslinCloth,
                                    IsStopDealing = item.IsStopDealing,
                                    Name = item.Name,
                                    NameEn = item.NameEn,
                                    AccountID = item.AccountID,
                                    AccountNO = account.No,
                                    AccountName = account.AccountName,
                                    CategoryID = item.CategoryID,
                                    CategoryName = category.Name,
                                    UnitID = item.UnitID,
                                    UnitName = unit.Name,
                                    Hint = item.Hint,

                                    ItemQualityList = (from itemQuality in _context.ItemQuality
                                                       where itemQuality.IsDeleted == false && itemQuality.ItemCategoryID == item.CategoryID
                                                       select new ItemQualityDto
                                                       {
                                                           ID = itemQuality.ID,
                                                           ItemGroupName = itemQuality.ItemGroup.Name,
                                                           Name = itemQuality.Name,
                                                           ItemCategoryName = itemQuality.ItemCategory.Name,
                                                           ItemCategoryID = itemQuality.ItemCategoryID,
                                                           ItemGroupID = itemQuality.ItemGroupID
                                                       }).ToList(),
                                }).FirstOrDefaultAsync() ?? new ItemDto() { Name = "" };
            // The balance is set even on the fallback DTO, because the stock sums do not depend on
            // the join finding the item.
            result.CountBalance = OldBalance;
            // The left join through DefaultIfEmpty keeps a row for an existing item that has no
            // quantity rows. The list can therefore hold one entry built from an absent quantity
            // row. When the ID matches no item, the list is empty.
            result.ItemQuantityList = await (from item in _context.Item.Where(x => x.ID == id)
                                             from itemQuantity in _context.ItemQuantity.Where(x => x.ItemID == item.ID).DefaultIfEmpty()
                                             select new ItemQuantityDTO()
                                             {
                                                 ID = itemQuantity.ID,
                                                 ItemID = itemQuantity.ItemID,
                                                 CompanyID = itemQuantity.CompanyID,
                                                 CompanyName = itemQuantity.Company.Name,
                                                 Min = itemQuantity.Min,
                                                 Max = itemQuantity.Max,
                                                 ReplenishmentPoint = itemQuantity.ReplenishmentPoint,
                                                 ExcessQuantity = itemQuantity.ExcessQuantity,
                                                 EconomicOrderQuantity = itemQuantity.EconomicOrderQuantity,
                                             }).ToListAsync();

            // The same left-join shape as the quantity list: an existing item without fields still
            // produces one entry.
            result.ItemFieldList = await (from item in _context.Item.Where(x => x.ID == id)
                                          from itemField in _context.ItemField.Where(x => x.ItemID == item.ID).DefaultIfEmpty()
                                          select new ItemFieldDTO()
                                          {
                                              ID = itemField.ID,
                                              ItemID = itemField.ItemID,
                                              FieldTitle = itemField.FieldTitle
                                          }).ToListAsync();

            // Filtered directly on ItemID, so an item with no export rows gets an empty list.
            // EmployeeId and EmployeeID both receive the same value.
            result.ItemExportList = await (from itemExport in _context.ItemExport.Where(x => x.ItemID == id)
                                           select new ItemExportDTO()
                                           {
                                               ID = itemExport.ID,
                                               ItemID = itemExport.ItemID,
                                               CountryName = itemExport.EmployeeCountry.Name,
                                               EmployeeId = itemExport.EmployeeId,
                                               EmployeeID = itemExport.EmployeeId,
                                               EmployeeName = itemExport.Employee.Name,
                                               CountryId = itemExport.CountryId
                                           }).ToListAsync();

            // File contents are loaded in full with each row, so the DTO carries the stored
            // FileData for every attached file.
            result.ItemFileList = await (from itemfile in _context.ItemFiles.Where(x => x.ItemID == id)
                                         select new ItemFileDTO()
                                         {
                                             ID = itemfile.ID,
                                             ItemID = itemfile.ItemID,
                                             FileName = itemfile.FileName,
                                             FileData = itemfile.FileData,
                                             FileType = itemfile.FileType
                                         }).ToListAsync();

            result.ItemPurchaseRequestList = await (from itempurchrequest in _context.ItemPurchaseRequest.Where(x => x.PurchaseRequestID == id)
                                                    select new ItemPurchaseRequestDTO()
                                                    {
                                                        ID = itempurchrequest.ID,
                                                        PurchaseRequestID = itempurchrequest.PurchaseRequestID,
                                                        ItemId =itempurchrequest.ItemId,
                                                        ItemUnit =itempurchrequest.ItemUnit,
                                                        Count =itempurchrequest.Count,
                                                        UnitDate =itempurchrequest.UnitDate,
                                                        PriceS =itempurchrequest.PriceS,
                                                        Notes =itempurchrequest.Notes,
                                                        PurchaseRequestCode = itempurchrequest.PurchaseRequest.Code,
                                                        PurchaseRequestName = itempurchrequest.PurchaseRequest.Supplier.Name,
                                                        PurchaseRequestNo = itempurchrequest.PurchaseRequest.No,
                                                        ItemName = itempurchrequest.Item.Name,
                                                        ItemNo = itempurchrequest.Item.No,
                                                        UnitName = itempurchrequest.Item.Unit.Name,
                                                        ItemGroupName = itempurchrequest.Item.GroupName,
                                                        RemAmount = itempurchrequest.RemAmount,
                                                        RemQty = itempurchrequest.RemQty,
                                                        QtyInv = itempurchrequest.QtyInv,
                                                        AmountInv = itempurchrequest.AmountInv,
                                                        QtyRes = itempurchrequest.QtyRes,
                                                        AmountRes = itempurchrequest.AmountRes,

                                                    }).ToListAsync();

            // Each barcode is tied to a unit, so one item can carry different barcodes for
            // different units.
            result.ItemBarCodesList = await (from itemBarCodes in _context.ItemBarCodes.Where(x => x.ItemId == id)
                                             select new ItemBarCodesDTO()
                                             {
                                                 ID = itemBarCodes.ID,
                                                 ItemId = itemBarCodes.ItemId,
                                                 BarCode = itemBarCodes.BarCode,
                                                 ItemUnitId = itemBarCodes.ItemUnitId,
                                                 ItemUnitName = itemBarCodes.ItemUnit.Name,
                                             }).ToListAsync();
                                       



            return result;
        }

        /// <summary>
        /// Reports which of the given items may not be stored in the given warehouse, judged by
        /// item type against the warehouse roles in Setting.
        /// </summary>
        public async Task<CompareItemAndWarehouseType_result> CompareItemAndWarehouseType(CompareItemAndWarehouseType_Budy dto)
        {
            List<ItemType> itemType = new List<ItemType>();
            bool WarehouseIDFind = true;
            // If no Setting row exists, WarehouseIDFind stays true while itemType stays empty.
            // Every listed item is then reported as not matching.
            var setting = await _context.Setting.FirstOrDefaultAsync();
            if (setting != null)
            {                                                
                // The roles are tested in this order and the first match wins. If one warehouse ID
                // is set for two roles, the earlier branch decides its allowed types.
                if (setting.RawMaterialsWarehouseID == dto.WarehouseID)
                {
                    itemType.Add(ItemType.RawItems);
                }
                else if (setting.PerishedWarehouseID == dto.WarehouseID)
                {
                    itemType.Add(ItemType.TakeOffList);
                }
                else if (setting.ReadyProductWarehouseID == dto.WarehouseID)
                {
                    itemType.Add(ItemType.Operating);
                }
                else if (setting.PackingWarehouseID == dto.WarehouseID)
                {
                    itemType.Add(ItemType.Packing);
                }
                else if (setting.ProductionLineWarehouseID == dto.WarehouseID)
                {
                    // The production line warehouse is the only role that accepts two types, raw
                    // items and packing.
                    itemType.Add(ItemType.RawItems);
                    itemType.Add(ItemType.Packing);
                }
                else
                {
                    WarehouseIDFind = false;
                }
            }
            if (WarehouseIDFind == false)
            {
                // Returns failure with a fixed message before any item is queried, because no
                // allowed type set can be built.
                return new CompareItemAndWarehouseType_result()
                {
                    Check = false,
                    msg = "نوع المخزن غير معروف \n يجب تحديد انواع المخازن في الاعدادات اولاً"
                };
            }
            // Runs synchronously and selects items from the list whose type is outside the allowed
            // set, formatted as "No - Name". IDs that match no item are silently skipped.
            List<string> itemname= _context.Item.Where(x => dto.ItemIdList.Contains(x.ID) && !itemType.Contains(x.Type)).Select(x => x.No + " - " + x.Name).ToList();


            // Check is true only when no item mismatches, and an empty ID list also gives true.
            // msg lists the offending items one per line and is empty on success.
            return new CompareItemAndWarehouseType_result()
            {
                Check = itemname.Count == 0,
                msg = string.Join(Environment.NewLine, itemname)
            };

        }
        /// <summary>
        /// The query lives entirely in the context method; the filter is passed through unchanged.
        /// </summary>
        public async Task<List<AllocationRawItemsToLotsDTO>> AllocationRawItemsToLots(AllocationRawItemsToLotsFilter filter)
        {
            return await _context.AllocationRawItemsToLotsDTO(filter);
        }
        /// <summary>
        /// Renumbers the direct child categories under each top-level category and the items in
        /// both levels. Numbers are built by appending digits to the parent's number.
        /// </summary>
        public async Task RenumberForAllCategory()
        {
            // Top-level categories keep their own numbers. Ordering by No fixes the order in which
            // their children and items are processed.
            var Parentss = await _context.ItemCategory.Where(x => x.ParentID == null).OrderBy(x => x.No).ToListAsync();

            foreach (var Parent in Parentss)
            {
                // Items directly under the parent are numbered from the parent's unchanged No.
                await RenumberForAllItem(Parent.ID, Parent.No);

                // Only direct children are loaded; deeper category levels are not renumbered here.
                // Ordering by the old No keeps the children's relative order.
                var ChieldCategories = _context.ItemCategory.Where(x => x.ParentID == Parent.ID).OrderBy(x => x.No).ToList();

                // The long is concatenated with "01" as text. For example, parent 3 gives children
                // 301, 302, and so on.
                string ChildNo = Parent.No + "01";

                foreach (var item in ChieldCategories)
                {
                    // The new number is assigned before RenumberForAllItem runs, so the child's
                    // items take the new prefix. For example, child 301 gets items 301001, 301002,
                    // and so on.
                    item.No = long.Parse(ChildNo);
                    ChildNo = (long.Parse(ChildNo) + 1).ToString();
                    await RenumberForAllItem(item.ID, item.No);

                }
            }
            // A single synchronous save persists every category and item change made in memory
            // during the loop, including those made by RenumberForAllItem.
            _context.SaveChanges();
        }
        /// <summary>
        /// Gives the category's items consecutive numbers in their existing No order, prefixed by
        /// CategoryNO. It changes only tracked entities; the caller must save.
        /// </summary>
        public async Task RenumberForAllItem(Guid CategoryID, long CategoryNO)
        {
            var Items = await _context.Item.Where(x => x.CategoryID == CategoryID).OrderBy(x => x.No).ToListAsync();

            // A category number of 301 starts the sequence at 301001.
            string ItemNo = CategoryNO + "001";

            foreach (var item in Items)
            {
                item.No = long.Parse(ItemNo);
                // Code receives the same digits as No, in string form.
                item.Code = ItemNo;
                // The sequence advances through parsing and adding 1, so 301001 is followed by
                // 301002.
                ItemNo = (long.Parse(ItemNo) + 1).ToString();
            }
        }


    }

}
