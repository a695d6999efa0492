/*
 * Marks a journal line as the source (1) or the destination (2).
 */
namespace DomainServices.Entities.Accounting;

public enum JournalEntryLineType
{
    Source = 1,

    Destination = 2,
}
