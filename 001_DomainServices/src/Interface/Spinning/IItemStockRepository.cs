using DomainServices.Dto.SparePart;
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DomainServices.Interface.Spinning
{
    public interface IItemStockRepository : IRepositoryBase<ItemStock>
    {
        /// <summary>
        ///  
        /// used to check all Items in Exit Invoice if has enough stock or not
        ///   
        /// Invoices Tyep 
        ///     Transfer => has fromWarehouseID and toWarehouseID  
        ///     OutPut => MainInvoice_Output    
        /// </summary>
        /// <param name="WarehouseID"> warehouse to check stock from it </param>
        /// <param name="Type">   Transfer , OutPut</param>
        /// <param name="InvoiceID">  if edit then you want to ignore this invoice quntity to edit it's items   </param>
        /// <param name="input"> List of Items to check if has enough stock or not </param>
        Task<List<CheckMainInvoiceResult>> CheckQuantityForExitInvoice(Guid WarehouseID, CheckMainInvoiceType Type, Guid InvoiceID, List<CheckMainInvoiceInput> input);
        
        /// <summary>
        /// A null warehouse or category means no filter on it; OperationNo narrows the report to
        /// one operation number.
        /// </summary>
        Task<ItemStockReportDTO> GetItemStock(Guid? WarehouseID, Guid? ItemCategoryID, int status, string Search,long? OperationNo);
        /// <summary>
        /// Stock quantity of one item in one warehouse.
        /// </summary>
        Task<decimal> GetItemStockCount(Guid WarehouseID, Guid ItemID);

        /// <summary>
        /// Returns the quantity and the price together.
        /// </summary>
        Task<ItemStockCountAndPriceDTO> GetItemStockCountAndPrice(Guid WarehouseID, Guid ItemID);
        /// <summary>
        /// Items whose stock has reached their minimum level.
        /// </summary>
        Task<List<ItemAtMinimumDTO2>> ItemAtMinimum(ItemAtMinimumFilter Filter);

        /// <summary>
        /// Uses the spare-part DTO type, so the spare-part expiry report and this one share the
        /// same row shape.
        /// </summary>
        Task<List<Dto.SparePart.ExpireDateReportDTO>> GetExpireDateReport(ExpireDateFilter Filter);


        /// <summary>
        /// Returns a query that has not run yet, so callers can filter it further.
        /// </summary>
        IQueryable<LastPriceItemDTO> GetAveragePriceItem();

        /// <summary>
        /// if item stock is 0 then set price = 0
        /// </summary>
        Task SetItemStockSettlement();
        /// <summary>
        /// Stock rows grouped together.
        /// </summary>
        Task<List<ItemStockGroupedDTO>> GetItemStockGrouped();

        /// <summary>
        /// Stock movement over the period set in the filter.
        /// </summary>
        Task<ItemStockDuringPeriodReportDTO> GetItemStockDuringPeriod(ItemStockDuringPeriodFilter filter);

        




        /// <summary>
        /// Update ItemStock task for standard and manufacturing items
        /// </summary>
        /// <param name="warehouseId">Warehouse ID</param>
        /// <param name="itemId">Item ID</param>
        /// <param name="quantity">Quantity to update</param>
        /// <param name="isMinus">If true, decrease stock; if false, increase stock</param>
        Task UpdateStockStandard(Guid warehouseId, Guid itemId,long operatingNo, decimal quantity,decimal count, bool isMinus);

        /// <summary>
        /// Update ItemStock task for transparent items
        /// </summary>
        /// <param name="warehouseId">Warehouse ID</param>
        /// <param name="itemId">Item ID</param>
        /// <param name="quantity">Quantity to update</param>
        /// <param name="isMinus">If true, decrease stock; if false, increase stock</param>
        Task UpdateStockTransparent(Guid warehouseId, Guid itemId,long operatingNo, decimal quantity,decimal count, bool isMinus);

        /// <summary>
        /// Update ItemStock task for manufacturing items with special logic
        /// </summary>
        /// <param name="warehouseId">Warehouse ID</param>
        /// <param name="itemId">Item ID</param>
        /// <param name="inputQty">Input quantity (production data - input items)</param>
        /// <param name="outputQty">Output quantity (production data - output items)</param>
        /// <param name="isReverse">Reverse</param>
        Task UpdateStockManufacturing(Guid warehouseId, Guid itemId,long operatingNo, decimal inputQty, decimal outputQty,decimal count, bool isReverse);

        /// <summary>
        /// Diagnostic report to compare stock quantities between different tables
        /// </summary>
        /// <returns>List of ItemStock IntegrityDTO</returns>
        Task<List<ItemStockIntegrityDTO>> GetItemStockIntegrityReport(ItemStockIntegrityFilter filter); 


        /// <summary>
        /// Full movement history of one item in one warehouse; a null operatingNo or fromDate
        /// leaves that filter off.
        /// </summary>
        Task<List<ItemStockForensicDTO>> GetItemStockForensicHistory(
            Guid itemId,
            Guid warehouseId,
            long? operatingNo,
            DateTime? fromDate);

        /// <summary>
        /// Stock of ready materials that match the filter.
        /// </summary>
        Task<List<ReadyMaterialStock>> GetReadyMaterialStock(ReadyMaterialStockFilter filter);
    }
}
