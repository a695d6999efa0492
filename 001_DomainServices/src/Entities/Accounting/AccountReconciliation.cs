/*
 * Records one reconciliation of an account at a date: book and agreed balances side by side, a
 * lock flag, a note and a reference to a journal entry line. The ForeignKey attributes tie each
 * navigation to its Guid id.
 */
using DomainServices.Entities.SparePartEntities;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Entities.Accounting;
public class AccountReconciliation : BaseEntity
{
    public long No { get; set; }
    public DateTime ReconciliationDate { get; set; }
    public Guid AccountId { get; set; }
    public Guid LastJournalEntryLineId { get; set; }
    public decimal BookBalance { get; set; }
    public decimal AgreedBalance { get; set; }
    public bool IsLocked { get; set; }
    public string Note { get; set; }

    [ForeignKey(nameof(AccountId))]
    public Account Account { get; set; }
    [ForeignKey(nameof(LastJournalEntryLineId))]
    public JournalEntryLine LastJournalEntryLine { get; set; }
}
