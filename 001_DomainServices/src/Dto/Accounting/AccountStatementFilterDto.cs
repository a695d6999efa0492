namespace DomainServices.Dto.Accounting
{
    /// <summary>
    /// Filter of the account statement; a null CurrencyId means no currency filter.
    /// </summary>
    public class AccountStatementFilterDto
    {
        public Guid AccountId { get; set; }
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
        public Guid? CurrencyId { get; set; }
        public bool HideOpeningBalance { get; set; }
        public bool FromLastMatch { get; set; }
    }
}
