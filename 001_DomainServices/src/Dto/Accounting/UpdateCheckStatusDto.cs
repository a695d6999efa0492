using DomainServices.Entities.Accounting;

namespace DomainServices.Dto.Accounting
{
    // DTO تحديث حالة الشيك
    public class UpdateCheckStatusDto
    {
        public Guid CheckId { get; set; }
        public CheckStatus NewStatus { get; set; }
        public DateTime ActionDate { get; set; } // تاريخ الصرف أو التحصيل أو التظهير
        public Guid? BankAccountId { get; set; } // مطلوب للتحصيل والصرف
        public Guid? EndorsedToAccountId { get; set; } // مطلوب للتظهير
        /// <summary>
        /// RowVersion should be the version last read, so that the update can detect concurrent
        /// edits.
        /// </summary>
        public byte[]? RowVersion { get; set; }
    }
}
