/*
 * Daily report contract that does not extend the generic repository. It gives item statements by
 * ItemType for a date, a spare-part statement for a date, and stock lists either by ItemType or
 * through a separate raw-material call.
 */
using DomainServices.Dto;
using DomainServices.Entities.Spinning;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface.Spinning
{
    public interface IDailySpiningRepository
    {
        Task<List<RawMaterialsItemStatmentDTO>> GetItemStatment(ItemType itemType, DateTime Date);
        /// <summary>
        /// we want all spare parts that it's quantity > 0
        /// </summary>
        Task<List<SparePartStatmentDTO_Daily>> GetSparePartStatment(DateTime Date);
        Task<List<RawMaterialsStockListDTO>> GetItemStock(ItemType itemType);
        Task<List<RawMaterialsStockListDTO>> GetItemStockRowMaterial();
    }
}
