using DomainServices.Entities.General;

namespace DomainServices.Dto.SparePart
{
    /// <summary>
    /// Filter of the user transaction list; a null ActionType means every action.
    /// </summary>
    public class UserTransactionFilter
    {
        public Guid UserID { get; set; }
        public EntityLogState? ActionType { get; set; }
        public string? Search { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
