/*
 * Records one user action: the user name, screen group and screen, a record name and number, the
 * action type, and separate Date and Time values.
 */
namespace DomainServices.Dto.SparePart;

public class UserTransactionDTO
{
    public string UserName { get; set; } = null!;
    public string? ScreenGroupName { get; set; }
    public string ScreenName { get; set; } = null!;
    public string Name { get; set; } = null!;
    public long?  No { get; set; }
    public string? ActionType { get; set; }
    public DateTime Date { get; set; }
    public DateTime Time { get; set; }
}
