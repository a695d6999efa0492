/*
 * Holds the filter for the plain item stock report; status defaults to 1, unlike the period
 * filter's 3.
 */
using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemStockFilter
    {
        public Guid? WarehouseID { get; set; }
        public Guid? ItemCategoryID { get; set; }
        public string Search { get; set; }
        public long? OperationNo { get; set; }
        public int status { get; set; } = 1;
    }
}
