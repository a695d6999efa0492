/*
 * Carries a journal entry between layers: a header with number, date, type, status, optional
 * currency and cash account, and its lines, each pointing back through HeaderId and holding local
 * and foreign debit and credit amounts.
 */
using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting;

public class JournalEntryDto
{
    public Guid ID { get; set; }

    public long No { get; set; }

    public DateTime Date { get; set; }

    public string? ReferenceNumber { get; set; }

    public string Description { get; set; } = "";

    public JournalEntryType JournalEntryType { get; set; }

    public JournalEntryStatus Status { get; set; }

    public Guid? CurrencyId { get; set; }
    public decimal ExchangeRate { get; set; }

    public Guid? CashAccountId { get; set; }

    public byte[]? RowVersion { get; set; }
    /// <summary>
    /// Starts as an empty list, so a new entry has no lines rather than null.
    /// </summary>
    public List<JournalEntryLineDto> Lines { get; set; } = new();
}

public class JournalEntryLineDto
{
    public Guid ID { get; set; }

    public Guid HeaderId { get; set; }

    public Guid AccountId { get; set; }

    public string? AccountName { get; set; }

    public long AccountNo { get; set; }

    public decimal Debit { get; set; }

    public decimal Credit { get; set; }

    public decimal ForeignDebit { get; set; }

    public decimal ForeignCredit { get; set; }

    /// <summary>
    /// Each line has its own currency and rate, separate from the header's CurrencyId and
    /// ExchangeRate.
    /// </summary>
    public Guid CurrencyId { get; set; }

    public decimal ExchangeRate { get; set; }

    public string? Description { get; set; }

    public int LineIndex { get; set; }

    public JournalEntryLineType LineType { get; set; }
}
