namespace DomainServices.Dto.SparePart
{
    /// <summary>
    /// One line of a spare-part sales invoice as loaded for editing.
    /// </summary>
    public class SalesInvoiceLineSparPartDto
    {
        public Guid SparePartID { get; set; }
        public string SparePartName { get; set; }
        public string Unit { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public string? Notes { get; set; }
        public DateTime? ProductionDate { get; set; }
    }
}
