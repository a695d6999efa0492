
namespace DomainServices.Dto.Accounting
{
    using DomainServices.Entities.General;
    using System;

    /// <summary>
    /// One row of a detailed statement. IsDetailRow decides whether the header fields or the item
    /// fields apply.
    /// </summary>
    public class AccountStatementDetailedDto
    {
        // === حقول السطر العلوي (رأس الحركة) ===
        public DateTime? Date { get; set; }
        /// <summary>
        /// Header amounts are nullable so that detail rows can leave them empty.
        /// </summary>
        public decimal? Debit { get; set; }
        public decimal? Credit { get; set; }
        public decimal? Balance { get; set; }
        public long? DocumentNo { get; set; }
        public string Description { get; set; } = string.Empty;
        public string ReferenceNumber { get; set; } = string.Empty;
        public string CurrencyName { get; set; } = string.Empty;
        public Guid JournalEntryId { get; set; }
        public string DocumentTypeName { get; set; } = string.Empty;
        public string OppositeAccountName { get; set; } = string.Empty;
        public ScreenType ScreenType { get; set; }

        // === حقول التفاصيل (بنود الصنف) ===
        // هذه الحقول سيتم ملؤها فقط إذا كان السطر هو سطر تفاصيل
        public string ItemName { get; set; } = string.Empty;
        /// <summary>
        /// Text fields default to an empty string rather than null, so unused ones render blank.
        /// </summary>
        public string Unit { get; set; } = string.Empty;
        public decimal? Quantity { get; set; }
        public decimal? Price { get; set; }
        public decimal? Total { get; set; }
        public string Notes { get; set; } = string.Empty;
        public bool IsDetailRow { get; set; } // العلم الذي يحدد نوع السطر (رأس أم تفصيل)
    }
}
