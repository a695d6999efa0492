/*
 * One line of a journal entry. It holds base debit and credit, foreign amounts with a currency and
 * rate, an optional opposite account, clearing and reconciliation state, a line type and an index.
 * It also has navigations to its header, account and currency. A second group of unmapped fields
 * is never stored.
 */
using DomainServices.Entities.SparePartEntities;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Entities.Accounting;
public class JournalEntryLine : BaseEntity
{
    public Guid HeaderId { get; set; }
    public Guid AccountId { get; set; }
    public decimal Debit { get; set; }
    public decimal Credit { get; set; }
    public decimal ForeignDebit { get; set; }   // Value in invoice currency
    public decimal ForeignCredit { get; set; }
    public Guid? CurrencyId { get; set; }    // Currency for this line ( if null, assume base currency)
    public decimal ExchangeRate { get; set; }  // Rate at time of posting

    // For payments/receipts:
    public Guid? OppositeAccountId { get; set; }
    public string? Description { get; set; }
    public bool IsCleared { get; set; }
    public DateTime? ReconciliationDate { get; set; }
    /// <summary>
    /// New lines default to Destination, so any other type must be set explicitly.
    /// </summary>
    public JournalEntryLineType LineType { get; set; } = JournalEntryLineType.Destination;
    /// <summary>
    /// Defaults to 0, so lines built without an index all share position 0.
    /// </summary>
    public int LineIndex { get; set; }

    public JournalEntry Header { get; set; }
    public Account Account { get; set; }

    public Currency? Currency { get; set; }

    // Read only by the foreign parts of FinalAccountingReportRepository; not columns.
    [NotMapped] public DateTime DateTime { get; set; }
    [NotMapped] public bool IsDeActive { get; set; }
    [NotMapped] public bool IsPaid { get; set; }
    [NotMapped] public string? Note { get; set; }
    [NotMapped] public int? Side { get; set; }
    [NotMapped] public int? Version { get; set; }
    [NotMapped] public int? FinancialPeriod { get; set; }
    [NotMapped] public string? CloseByNum { get; set; }
    [NotMapped] public Guid? TypeOfBalanceID { get; set; }
    [NotMapped] public Guid? InvoiceHeaderID { get; set; }
    [NotMapped] public Guid? OppositeInvoiceHeaderID { get; set; }
    [NotMapped] public Guid? DrivenInvoiceHeaderID { get; set; }
    [NotMapped] public int? DrivenInvoiceHeaderType { get; set; }
    [NotMapped] public Guid? CostCenterId { get; set; }
    [NotMapped] public decimal ExchangePrice { get; set; }
    /// <summary>
    /// JournalEntryID and JournalEntry are unmapped and independent of HeaderId and Header;
    /// assigning one pair leaves the other unchanged.
    /// </summary>
    [NotMapped] public Guid JournalEntryID { get; set; }
    [NotMapped] public GenJournalEntry JournalEntry { get; set; }
    /// <summary>
    /// Unmapped, so EF never fills it from OppositeAccountId.
    /// </summary>
    [NotMapped] public GenAccount OppositeAccount { get; set; }
}
