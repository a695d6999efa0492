/*
 * Header of a journal entry: number, date, required description, type, status, optional currency
 * with an exchange rate, optional cash account and its lines. ExchangeRate has no default, so a
 * new entry starts at 0 unless it is set.
 */
using DomainServices.Entities.SparePartEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Entities.Accounting;
public class JournalEntry : BaseEntity
{
    public long No { get; set; }
    public DateTime Date { get; set; }
    public required string Description { get; set; }
    public string? ReferenceNumber { get; set; }
    public JournalEntryType JournalEntryType { get; set; }
    public JournalEntryStatus Status { get; set; }

    public Guid? CurrencyId { get; set; }

    public decimal ExchangeRate { get; set; }

    public Guid? CashAccountId { get; set; }
    public Account? CashAccount { get; set; }

    /// <summary>
    /// Not initialized, so this is null on a new entry until it is assigned or loaded.
    /// </summary>
    public ICollection<JournalEntryLine> Lines { get; set; }

    public Currency? Currency { get; set; }

    [System.ComponentModel.DataAnnotations.Timestamp] //, Timestamp for Concurrency Control (Optimistic Locking)
    public byte[] RowVersion { get; set; }
}
