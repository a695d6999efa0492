/*
 * Spare-part contract over the generic repository. It offers tree and search lookups, numbers
 * issued per category and a name list, plus stock counts, production dates and statements per
 * warehouse. Pricing is read through an average-price query and a last-price lookup.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace DomainServices.Interface
{
    public interface ISparePartRepository : IRepositoryBase<Entities.SparePartEntities.SparePart>
    {
        Task<List<SparePartTreeDTO>> GetSparePartTree();
        /// <summary>
        /// The second argument limits results to parts that have a balance.
        /// </summary>
        Task<List<SparePartSearchListDTO>> SparePartSearchList(string Search,bool ShowJustItemsHaveBalance);
        Task<Entities.SparePartEntities.SparePart> SparePartSearch(string Search);
        Task<long> GetNo(Guid CategoryID);
        Task<List<string>> GetNameList();
        Task<List<DateTime?>> GetSparePartStockProductionDateList(Guid SparePartID, Guid WarehouseID);
        Task<List<SparePartStatmentDTO>> GetSparePartStatment(DateTime FromDate, DateTime ToDate, Guid SpareID, Guid WarehouseID);

        /// <summary>
        /// Returns IQueryable, so a caller can compose further filters before the query runs; the
        /// last-price method below it is synchronous.
        /// </summary>
        IQueryable<LastPriceDTO> GetAveragePriceSparePart();
        decimal GetLastPriceSparePart(Guid ID);

        Task<bool> CheckIsUsed(Guid ID);
        Task<List<SparePartWihtCountDTO>> GetByCategoryWithCount(Guid CategoryID);
        Task<decimal> GetSparePartStockCount(Guid warehouseID, Guid itemID);
    }
}
