/*
 * Journal entry states; Approved is another name for Posted (2).
 */
namespace DomainServices.Entities.Accounting;

public enum JournalEntryStatus
{
    Draft = 1,

    Posted = 2,

    Void = 3,

    Approved = Posted,
}
