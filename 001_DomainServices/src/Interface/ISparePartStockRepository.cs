/*
 * Spare-part stock contract. It checks whether exit lines can be served from a warehouse, lists
 * stock, and produces minimum and expiry reports. Counts are available per part, or per part,
 * warehouse and production date. CheckStock and StockSettlement take no arguments.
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
    public interface ISparePartStockRepository : IRepositoryBase<SparePartStock>
    {
        Task<List<CheckExitEntryResult>> CheckInputForExitEntry(Guid WarehouseID, List<CheckExitEntryInput> input);
        Task<List<SpartPartStockListDTO>> GetSparePartItemStock(Guid WarehouseID, Guid? SparePartCategoryID, string Search, int status);
        Task<List<SparePartAtMinimumDTO>> SparePartAtMinimum(SparePartAtMinimumFilter Filter);
        Task<List<ExpireDateReportDTO>> GetExpireDateReport(ExpireDateFilter Filter);
        Task<decimal> GetStockCount(Guid SparePartID);
        /// <summary>
        /// Returns decimal? and takes a nullable production date, so callers must handle a null
        /// result.
        /// </summary>
        Task<decimal?> GetStock(Guid SparePartID, Guid WarehouseID, DateTime? ProductionDate);

        Task<List<CheckStockResaultDTo>> CheckStock();
        Task StockSettlement();

        /// <summary>
        /// Generic over the invoice line type, which is constrained to SP_InvoiceLineBase, with the
        /// invoice id passed alongside the warehouse.
        /// </summary>
        Task<CheckStockForExitEntry> CheckStockForExitInvoices<T>(Guid ID , Guid WarehouseID , List<CheckExitEntryInput> input) where T : SP_InvoiceLineBase;
        IQueryable<SparePartStock> GetQueryable();
    }
}
