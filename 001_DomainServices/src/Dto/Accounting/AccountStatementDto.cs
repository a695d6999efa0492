/*
 * Describes one line of an account statement: the date, description, debit, credit and running
 * balance, optional foreign amounts and exchange rate, and the entry line, entry, document number
 * and screen type needed to open the source document. Later fields hold opening and closing
 * amounts, remaining balance, paid status and optional detail lines.
 */
using DomainServices.Entities.General;

namespace DomainServices.Dto.Accounting
{
    public class AccountStatementDto
    {
        /// <summary>
        /// Non-nullable here, unlike in the detailed statement DTO, so a row that is never given a
        /// date carries DateTime's default value.
        /// </summary>
        public DateTime Date { get; set; }
        public string Description { get; set; } = string.Empty;
        public string ReferenceNumber { get; set; } = string.Empty; // القيد
        public string CurrencyName { get; set; } = string.Empty;
        public decimal? Debit { get; set; }   // مدين
        public decimal? Credit { get; set; }   // دائن
        public decimal? Balance { get; set; }  // رصيد تراكمي

        public string DocumentTypeName { get; set; } = string.Empty;
        public decimal? ForeignDebit { get; set; }
        public decimal? ForeignCredit { get; set; }
        public string OppositeAccountName { get; set; } = string.Empty;
        public decimal? ExchangeRate { get; set; }

        public Guid JournalEntryLineId { get; set; } // معرّف السطر

        public Guid JournalEntryId { get; set; } // سنحتاج هذا المعرّف للفتح المباشر
        public long DocumentNo { get; set; } // سنحتاج رقم القيد (وليس نوع المستند)
        public ScreenType ScreenType { get; set; } // سنحتاج نوع الشاشة

        // Paged statement rows (GetAccountStatementLinesAsync).
        public string Name { get; set; } = string.Empty;
        public decimal Open { get; set; }
        public decimal Close { get; set; }
        public DomainServices.Entities.Accounting.OpenOrClose OpenOrClose { get; set; }
        public DomainServices.Entities.Accounting.AccountingBalance AccountingBalance { get; set; }
        public int? Side { get; set; }
        public decimal RemainingBalance { get; set; }
        public decimal DebitCredit { get; set; }
        public bool IsPaid { get; set; }
        public string Notes { get; set; } = string.Empty;
        /// <summary>
        /// Nullable and not initialized, so it stays null unless detail lines are filled in; check
        /// for null before enumerating it.
        /// </summary>
        public List<AccountStatementDetailLineDto>? DetailLines { get; set; }
    }
}
