
namespace DomainServices.Dto.Accounting
{
    // DTO for search results, including currency information
    public class AccountSearchDto
    {
        public Guid ID { get; set; }
        public long No { get; set; }
        public string? Name { get; set; }
        public decimal CurrentBalance { get; set; }
        /// <summary>
        /// CurrencyName is nullable, so display code must allow for a missing name.
        /// </summary>
        public string? CurrencyName { get; set; }
    }
}
