/*
 * FIFO stock contract over SparePartStockFifo, generic in an SP_InvoiceLineBase line type. Lines
 * are added with a warehouse, invoice date and currency value, and can also be subtracted,
 * reversed or priced. InsertOldData and an item stock listing complete it.
 */
using DomainServices.Dto.SparePart;
using DomainServices.Entities.SparePartEntities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface.SparePart
{
    public interface ISparePartStockFifoRepository<T> : IRepositoryBase<SparePartStockFifo> where T : SP_InvoiceLineBase
    {
        Task InsertOldData();
        /// <summary>
        /// Both flags have defaults, SetPrice true and IsOldData false, so a two-argument call uses
        /// those.
        /// </summary>
        Task SetPrice(List<T> Lines, Guid WarehouseID, bool SetPrice = true, bool IsOldData = false);
        Task ReverseStock(List<T> Lines);
        Task AddStock(List<T> Lines, Guid WarehouseID, DateTime InvoiceDate, decimal CurrencyEqual);
        Task MinusStock(List<T> Lines, Guid WarehouseID);
        public Task<List<SpartPartStockListDTO>> GetSparePartItemStock(Guid WarehouseID, Guid? SparePartCategoryID, string Search, int status);
    }
}
