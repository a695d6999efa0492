/*
 * Holds the filter for item stock reports over a date range: warehouse, category, search text,
 * dates, page bounds, expiry range and lists of IDs.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemStockDuringPeriodFilter
    {
        public Guid? WarehouseID { get; set; }
        public Guid? ItemCategoryID { get; set; }
        public string Search { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        /// <summary>
        /// Defaults to 3, not 0, so a filter built without setting status carries 3.
        /// </summary>
        public int status { get; set; } = 3;
        // Read only by the foreign period reports (GetItemStockDuringPeriodByAddingCard,
        // GetItemStockDuringPeriodReport, GetStandardItemStockDuringPeriodReport).
        public long? OperationNo { get; set; }
        /// <summary>
        /// FromPage and ToPage have no defaults and read 0 when unset.
        /// </summary>
        public long FromPage { get; set; }
        public long ToPage { get; set; }
        public DateTime ExpireDateFrom { get; set; }
        public DateTime ExpireDateTo { get; set; }
        public decimal ToQuantity { get; set; }
        public decimal ToCount { get; set; }
        public Infrastructure.Utilities.UnitType ToUnitType { get; set; }
        /// <summary>
        /// The three ID lists are nullable and not initialized, so a reader sees null, not an empty
        /// list, when none were given.
        /// </summary>
        public List<Guid>? CategoriesIDs { get; set; }
        public List<Guid>? ItemsIDs { get; set; }
        public List<Guid>? WarehousesIDs { get; set; }
        public decimal OpenProduct { get; set; }
        public decimal OpenOrderIn { get; set; }
    }
}
