namespace DomainServices.Dto.SparePart
{
    /// <summary>
    /// A spare part with its stock count.
    /// </summary>
    public class SparePartWihtCountDTO
    {
        public Guid ID { get; set; }
        public long No { get; set; }
        public string Name { get; set; }
        public string? Barcode { get; set; }
        public int Count { get; set; }
    }
}
