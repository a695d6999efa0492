/*
 * Defines the common base for stored records and the spare-part module's entities: currencies,
 * machines, sections, and several documents made of a header plus lines. BaseEntity gives every
 * derived type a database-generated Guid key, a creation time, and soft-delete state. The
 * soft-delete setters are protected, so outside the class hierarchy that state changes only by
 * calling Delete(). Document headers pair each foreign-key ID with a navigation property and hold
 * a collection of line entities, and each line points back through its Header property. Money
 * fields on the headers are plain stored values, so code that writes them must keep them
 * consistent.
 */
using DomainServices.Interface;
using DomainServices.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Entities.SparePartEntities
{
    /// <summary>
    /// قاعدة مشتركة لكل الكيانات في قاعدة البيانات.
    /// تحتوي على البيانات المشتركة لكل الكيانات في قاعدة البيانات.
    /// </summary>
    public class BaseEntity : IEntity
    {
        /// <summary>
        /// المُعرف الرئيسي الموحّد.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Guid ID { get; set; }

        /// <summary>
        /// علامة الحذف المنطقي، تُستخدم لإخفاء السجل من القوائم بدلاً من حذفه فعليًا.
        /// </summary>
        public bool IsDeleted { get; protected set; }

        /// <summary>
        /// وقت الحذف
        /// </summary>
        public DateTime DeleteTime { get; protected set; }

        /// <summary>
        /// وقت إنشاء السجل (مفيد للمتابعة والتدقيق).
        /// </summary>
        public DateTime? CreatedAt { get; set; } = DateTime.Now;

        /// <summary>
        /// تُستخدم لتعليم هذا العنصر على أنه تم حذفه دون حذفه نهائياً ودون إرساله للقواعد.
        /// </summary>
        public void Delete()
        {
            // Marks the record as deleted but leaves the row in place, so hiding it depends on
            // readers checking IsDeleted.
            IsDeleted = true;
            // Uses local time from DateTime.Now, not UTC. Calling Delete twice replaces the first
            // time with the later one. DeleteTime is not nullable, so records never deleted keep
            // it at DateTime.MinValue.
            DeleteTime = DateTime.Now;
        }
    }



    /// <summary>
    /// The required modifier forces Name to be given in any object initializer that creates a
    /// Currency.
    /// </summary>
    public class Currency : BaseEntity
    {
        public required string Name { get; set; }
    }


    /// <summary>
    /// Document header with a warehouse, an optional vendor, a currency, discount and tax amounts,
    /// four optional posting accounts and its lines; each line may trace back to a purchase order
    /// line.
    /// </summary>
    public class EntryNote : BaseEntity, IInvoiceNo

    {
        /// <summary>
        /// Document number as a long; ExiteNoteByTechnician, ExitNote and PurchaseOrder carry the
        /// same property and also implement IInvoiceNo.
        /// </summary>
        public long No { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Time of day is kept apart from Date, so code wanting one timestamp must combine them, as
        /// in Date.Date + Time.
        /// </summary>
        public TimeSpan Time { get; set; }
        public string? Notes { get; set; }
        /// <summary>
        /// Free text only; the structured link to a purchase order is held per line through
        /// EntryNoteLines.PurchaseOrderLineID, and nothing in this class ties this text to it.
        /// </summary>
        public string? PurchaseOrderNO { get; set; }

        /// <summary>
        /// Total, the discount fields, NetAmount, TaxPercent and NetAfterTax are stored as written;
        /// this class holds no formula between them.
        /// </summary>
        public decimal Total { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal DiscountTotal { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal NetAfterTax { get; set; }

        /// <summary>
        /// معدل الصرف
        /// </summary>
        public decimal ExchangeRate { get; set; }
        /// <summary>
        /// المعادل للعملة
        /// </summary>
        public decimal CurrencyEqual { get; set; }
        public EntryNoteType Type { get; set; }
        /// <summary>
        /// New headers default to credit payment unless the creator sets another method.
        /// </summary>
        public DomainServices.Entities.General.PaymentMethod PaymentMethod { get; set; } = DomainServices.Entities.General.PaymentMethod.Credit;
        public Guid WarehouseID { get; set; }
        /// <summary>
        /// Nullable, so the document can exist without a vendor, while WarehouseID and CurrencyID
        /// are non-nullable Guids that hold Guid.Empty if left unset.
        /// </summary>
        public Guid? VendorID { get; set; }
        public Guid CurrencyID { get; set; }

        public DomainServices.Entities.General.Warehouse Warehouse { get; set; }
        public DomainServices.Entities.General.Vendor Vendor { get; set; }
        public Currency Currency { get; set; }

        /// <summary>
        /// Each posting account is optional; the virtual navigation properties below correspond to
        /// these IDs.
        /// </summary>
        public Guid? MainAccountID { get; set; }
        public Guid? CashAccountID { get; set; }
        public Guid? DiscountAccountID { get; set; }
        public Guid? InventoryAccountID { get; set; }


        public virtual DomainServices.Entities.Accounting.Account MainAccount { get; set; }
        public virtual DomainServices.Entities.Accounting.Account CashAccount { get; set; }
        public virtual DomainServices.Entities.Accounting.Account DiscountAccount { get; set; }
        public virtual DomainServices.Entities.Accounting.Account InventoryAccount { get; set; }

        /// <summary>
        /// Lines of this document; each EntryNoteLines row refers back to this header through its
        /// Header property.
        /// </summary>
        public ICollection<EntryNoteLines> EntryNoteLines { get; set; }
    }

    /// <summary>
    /// One line of an EntryNote. Item, quantity and price fields come from SP_InvoiceLineBase, and
    /// this type adds the discounted price and the back-links.
    /// </summary>
    public class EntryNoteLines : SP_InvoiceLineBase
    {

        public decimal PriceAfterDiscount { get; set; }

        public EntryNote Header { get; set; }

        /// <summary>
        /// Null when the line was not drawn from a purchase order line.
        /// </summary>
        public Guid? PurchaseOrderLineID { get; set; }
        public PurchaseOrderLines? PurchaseOrderLine { get; set; }
    }

    /// <summary>
    /// مستند المصروف للفنين
    /// </summary>
    public class ExiteNoteByTechnician : BaseEntity, IInvoiceNo
    {
        public long No { get; set; }

        public DateTime Date { get; set; }
        public TimeSpan Time { get; set; }



        /// <summary>
        /// Unlike the other documents here, this one has no line collection: a single spare part,
        /// count, technician, machine and section are stored on the header itself, and all four IDs
        /// are non-nullable Guids.
        /// </summary>
        public Guid SparePartID { get; set; }
        public Guid TechnicianID { get; set; }
        public Guid MachineID { get; set; }
        public Guid SectionID { get; set; }
        public decimal Count { get; set; }
        public ExiteNoteByTechnicianStatus Status { get; set; }

        public SparePart SparePart { get; set; }
        public Section Section { get; set; }
        public Machine Machine { get; set; }
        public Technician Technician { get; set; }
    }

    /// <summary>
    /// مستند المصروف العام
    /// </summary>
    public class ExitNote : BaseEntity, IInvoiceNo
    {
        public long No { get; set; }

        public DateTime Date { get; set; }
        public TimeSpan Time { get; set; }
        public string? Notes { get; set; }
        public decimal Total { get; set; }

        public Guid WarehouseID { get; set; }
        /// <summary>
        /// Currency is optional here, whereas EntryNote has a non-nullable CurrencyID.
        /// </summary>
        public Guid? CurrencyID { get; set; }
        public decimal CurrencyEqual { get; set; }
        public decimal ExchangeRate { get; set; }


        public DomainServices.Entities.General.Warehouse Warehouse { get; set; }
        public Currency? Currency { get; set; }

        public Guid? MainAccountID { get; set; }
        public Guid? CashAccountID { get; set; }
        public Guid? DiscountAccountID { get; set; }
        public Guid? InventoryAccountID { get; set; }


        public virtual DomainServices.Entities.Accounting.Account MainAccount { get; set; }
        public virtual DomainServices.Entities.Accounting.Account CashAccount { get; set; }
        public virtual DomainServices.Entities.Accounting.Account DiscountAccount { get; set; }
        public virtual DomainServices.Entities.Accounting.Account InventoryAccount { get; set; }


        public ICollection<ExitNoteLines> ExitNodeLines { get; set; }
    }
    /// <summary>
    /// Each line records the section, machine and technician that the issued item went to. All
    /// three IDs are non-nullable Guids, so an unset one holds Guid.Empty.
    /// </summary>
    public class ExitNoteLines : SP_InvoiceLineBase
    {

        public Guid SectionID { get; set; }
        public Section Section { get; set; }

        public Guid MachineID { get; set; }
        public Machine Machine { get; set; }

        public Guid TechnicianID { get; set; }
        public Technician Technician { get; set; }

        public ExitNote Header { get; set; }
    }


    /// <summary>
    /// جدول يحتوي على المكائن وأي قسم مرتبطين
    /// </summary>
    public class Machine : BaseEntity
    {
        public required string Name { get; set; }


        public Guid SectionID { get; set; }
        /// <summary>
        /// A required navigation, so creating a Machine in code needs a Section object in the
        /// initializer, not only SectionID.
        /// </summary>
        public required Section Section { get; set; }
    }


    /// <summary>
    /// The purchase order header holds only a number, date, time and notes; vendor, technician,
    /// user and status are kept on each line.
    /// </summary>
    public class PurchaseOrder : BaseEntity, IInvoiceNo
    {
        public long No { get; set; }

        public DateTime Date { get; set; }
        public TimeSpan Time { get; set; }
        public string? Notes { get; set; }

        public ICollection<PurchaseOrderLines> Lines { get; set; }
    }

    /// <summary>
    /// Derives directly from BaseEntity rather than SP_InvoiceLineBase, so it declares its own
    /// HeaderID, SparePartID, Count and Price.
    /// </summary>
    public class PurchaseOrderLines : BaseEntity
    {
        public PurchaseOrder Header { get; set; }
        public Guid HeaderID { get; set; }


        public Guid SparePartID { get; set; }
        public SparePart SparePart { get; set; }

        public decimal Count { get; set; }

        public decimal Price { get; set; }
        /// <summary>
        /// Stored as given, not computed from Count and Price in this class.
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// تاريخ آخر شراء للصنف
        /// </summary>
        public DateTime? LastPurchaseDate { get; set; }

        public Guid? VendorID { get; set; }

        /// <summary>
        /// آخر مورد وردّ الصنف
        /// </summary>
        public DomainServices.Entities.General.Vendor? Vendor { get; set; }


        /// <summary>
        /// Optional, so a line can be saved with no technician attached.
        /// </summary>
        public Guid? TechnicianID { get; set; }
        public Technician? Technician { get; set; }

        public string? Notes { get; set; }

        /// <summary>
        /// عند حظر الأمر فإنه لن يظهر في قوائم العمليات ليوم الاثنين أو بدایة کل شهر
        /// </summary>
        public PurchaseOrderStatus Status { get; set; }

        public DomainServices.Entities.General.User? User { get; set; }
        public Guid? UserID { get; set; }
    }

    /// <summary>
    /// Shares the SP_InvoiceLineBase fields with EntryNoteLines and adds the same
    /// PriceAfterDiscount.
    /// </summary>
    public class SalesInvoiceLineSparePart : SP_InvoiceLineBase
    {
        public decimal PriceAfterDiscount { get; set; }

        /// <summary>
        /// we need Navigation property for the Header , for EF core in case of Include statement
        /// </summary>
        public SalesInvoiceSparePart Header { get; set; }

    }

    /// <summary>
    /// Builds on InvoiceBaseEntity instead of BaseEntity directly. Unlike EntryNote, its VendorID
    /// is non-nullable, and it has no posting accounts and no time-of-day field.
    /// </summary>
    public class SalesInvoiceSparePart : DomainServices.Entities.General.InvoiceBaseEntity
    {
        public Guid WarehouseID { get; set; }
        public Guid CurrencyID { get; set; }
        public Guid VendorID { get; set; }

        /// <summary>
        /// تاريخ الفاتورة
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// ملاحظات على الفاتورة
        /// </summary>
        public string? Notes { get; set; }

        /// <summary>
        /// الإجمالي قبل الخصم والضريبة
        /// </summary>
        public decimal Total { get; set; }
        public decimal DiscountPercent { get; set; } // inserted by manuyal
        public decimal DiscountAmount { get; set; } // inserted by manuyal
        public decimal DiscountTotal { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal NetAfterTax { get; set; }

        /// <summary>
        /// معدل الصرف
        /// </summary>
        public decimal ExchangeRate { get; set; }
        /// <summary>
        /// المعادل للعملة
        /// </summary>
        public decimal CurrencyEqual { get; set; }

        public Currency Currency { get; set; }
        public DomainServices.Entities.General.Warehouse Warehouse { get; set; }
        public DomainServices.Entities.General.Vendor Vendor { get; set; }
        public SalesInvoiceSparePartType Type { get; set; }

        /// <summary>
        /// التفاصيل
        /// </summary>
        public ICollection<SalesInvoiceLineSparePart> Lines { get; set; }

    }



    /// <summary>
    /// Referenced by Machine, ExiteNoteByTechnician and ExitNoteLines through their SectionID.
    /// </summary>
    public class Section : BaseEntity
    {
        public string? Name { get; set; }
        public DomainServices.Entities.General.AppType AppType { get; set; }
    }
}
