/*
 * Declares item queries on the generic repository: the item tree and per-category lists, searches
 * filtered by type, lot, warehouse, category and balance, item data by ids, statements, balances
 * by lot, average prices, an item and warehouse type comparison, allocation of raw items to lots,
 * numbering within a category and a full renumber.
 */
using DomainServices.Dto;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;

namespace DomainServices.Interface;

public interface IItemRepository : IRepositoryBase<Item>
{
    Task<List<ItemTreeDTO>> GetItemTree();
    Task<List<ItemListByCategoryDTO>> GetItemListByCategory(Guid CategrotyID);
    Task<List<ItemSearchListDTO>> ItemSearchList(string search, List<ItemType> itemType, Guid? LotID, Guid? WarehouseID, Guid? CategoryID, bool showJustItemsHaveBalance);
    Task<List<ItemData>> GetItemsData(List<Guid> ItemsID);
    Task<List<ItemSearchListDTO_LotItem>> ItemSearchListInLotIntem(Guid WarehouseId, string search, List<ItemType> itemType, bool ShowJustItemsHaveBalance);
    Task<long> GetNo(Guid CategoryID);
    Task<List<string>> GetNameList();
    /// <summary>
    /// Returns an IQueryable instead of a Task, so callers can add filters before the query is
    /// enumerated.
    /// </summary>
    IQueryable<LastPriceItemDTO> GetAveragePriceItem();
    Task<List<ItemStatmentDTO>> GetItemStatment(ItemStatmentFilter Filter);
    IQueryable<ItemBalanceByLot> GetItemBalanceByLot(bool GroupByCategroy, Guid WareHouseID, bool? IsInput = null);
    Task<ItemDto?> GetOneItemWithDetailsAsync(Guid id);
    Task<CompareItemAndWarehouseType_result> CompareItemAndWarehouseType(CompareItemAndWarehouseType_Budy dto);
    Task<List<AllocationRawItemsToLotsDTO>> AllocationRawItemsToLots(AllocationRawItemsToLotsFilter filter);
    Task RenumberForAllCategory();
}
