namespace DomainServices.Dto.Accounting
{
    /// <summary>
    /// One invoice line shown under its entry in the detailed account statement.
    /// </summary>
    public class AccountStatementDetailLineDto
    {
        public string ItemName { get; set; } = "";
        public string Unit { get; set; } = "";
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public string Notes { get; set; } = "";
    }
}
