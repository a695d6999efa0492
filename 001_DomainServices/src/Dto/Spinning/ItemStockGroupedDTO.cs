namespace DomainServices.Dto.Spinning
{
    /// <summary>
    /// Stock count by parent and sub category and thread number.
    /// </summary>
    public class ItemStockGroupedDTO
    {
        public string ParentCategory { get; set; }
        public string SubCategory { get; set; }
        public string ThreadNumber { get; set; }
        public decimal Count { get; set; }
    }
}
