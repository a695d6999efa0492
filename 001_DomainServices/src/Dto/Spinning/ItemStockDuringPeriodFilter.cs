using System;

namespace DomainServices.Dto.Spinning
{
    public class ItemStockDuringPeriodFilter
    {
        public Guid? WarehouseID { get; set; }
        public Guid? ItemCategoryID { get; set; }
        public string Search { get; set; }
        /// <summary>
        /// Both dates are optional; null leaves that end of the range open.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        /// <summary>
        /// status defaults to 3 when the caller does not set it.
        /// </summary>
        public int status { get; set; } = 3;
    }
}
