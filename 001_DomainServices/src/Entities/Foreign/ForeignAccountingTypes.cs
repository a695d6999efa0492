/*
 * Declares account, journal entry and lookup shapes. It also declares the enums for balance sign,
 * debit or credit side, cash flow category, project filtering and sort field, followed by small
 * item-unit and invoice-line types in their own namespaces.
 */
using DomainServices.Entities.General;
using System.ComponentModel.DataAnnotations.Schema;

// Types of another product's accounting that only the foreign parts of
// FinalAccountingReportRepository name. They are not part of this product's EF model: no tables.
namespace DomainServices.Entities.Accounting
{
    [NotMapped]
    public class GenAccount
    {
        public Guid ID { get; set; }
        public long AccountNo { get; set; }
        public string Name { get; set; }
        public Guid? ParentId { get; set; }
        /// <summary>
        /// GenAccount links to its parent through ParentId and Parent, so accounts can be chained
        /// upward.
        /// </summary>
        public GenAccount? Parent { get; set; }
        public Guid? CurrencyID { get; set; }
        public int? FinalAccountType { get; set; }
        public LK_FinalAccountType LK_FinalAccountType { get; set; }
        public CashFlowCategory? CashFlowCategory { get; set; }
        public bool IsTree { get; set; }
        public Guid? TypeOfBalanceID { get; set; }
        public bool? IsRedirected { get; set; }
        public bool IsSub { get; set; }
        /// <summary>
        /// FinalAccountType (nullable int), FinalAccountTypeID (int) and the LK_FinalAccountType
        /// object are three separate members, and nothing here ties the numbers to the object.
        /// </summary>
        public int FinalAccountTypeID { get; set; }
    }

    [NotMapped]
    public class GenJournalEntry
    {
        public Guid ID { get; set; }
        public long AccountingEntryNo { get; set; }
        public JournalEntryHeader EntryHeader { get; set; }
    }

    [NotMapped]
    public class JournalEntryHeader
    {
        public Guid ID { get; set; }
        public DateTime Date { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string? Reference { get; set; }
        public ScreenType ScreenType { get; set; }
    }

    [NotMapped]
    public class LK_FinalAccountType
    {
        public int ID { get; set; }
        public string AccName1 { get; set; }
        public int AccountType { get; set; }
    }

    [NotMapped]
    public class LK_TypeOfBalance
    {
        public Guid ID { get; set; }
        public int? LK_RefType { get; set; }
    }

    [NotMapped]
    public class BasicLK
    {
        public Guid ID { get; set; }
        public string Name1 { get; set; }
    }

    [NotMapped]
    public class SP_Project
    {
        public string Name1 { get; set; }
        public ProjectFilterMethod? VoucherForTypeOfBalanceID { get; set; }
    }

    /// <summary>
    /// The names read debit-positive-credit-negative and credit-positive-debit-negative. The first
    /// is the default, so an unset AccountingBalance means debit positive.
    /// </summary>
    public enum AccountingBalance { مدين_موجب_دائن_سالب, دائن_موجب_مدين_سالب }

    public enum OpenOrClose { مدينة, دائنة }

    /// <summary>
    /// Operating, investing and financing activity, in that order; the first is the default for a
    /// non-nullable property.
    /// </summary>
    public enum CashFlowCategory { نشاط_تشغيل, نشاط_استثمار, نشاط_تمويل }

    public enum ProjectFilterMethod { None, TypeOfBalance }

    /// <summary>
    /// Member order sets the values 0 to 3, so Account is the default for an unset SortedFieldType.
    /// </summary>
    public enum SortedFieldType { Account, Date, Note, Value }
}

namespace DomainServices.Entities.Inventory
{
    /// <summary>
    /// This ItemUnit is a different type from DomainServices.Entities.Spinning.ItemUnit, so code
    /// that imports both namespaces must qualify the name.
    /// </summary>
    public class ItemUnit
    {
        public ItemUnitItem? Item { get; set; }
    }

    public class ItemUnitItem
    {
        public string NameA { get; set; }
        public string NameE { get; set; }
    }
}

namespace DomainServices.Entities.Sales
{
    public class DebtorInvoiceLine { }

    public class CreditorInvoiceLine { }
}

namespace DomainServices.Entities.Capital
{
    public class CapitalInvoiceLine { }
}
