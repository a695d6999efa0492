using DomainServices.Entities.SparePartEntities;
using System;

namespace DomainServices.Dto.SparePart
{
    /// <summary>
    /// Filter on technician exit requests; a null Status matches every status.
    /// </summary>
    public class ExiteNoteTechnicianReportFilter
    {
        /// <summary> رقم الفاتورة </summary>
        public long No { get; set; }

        /// <summary> تاريخ من </summary>
        public DateTime FromDate { get; set; }

        /// <summary> تاريخ إلى </summary>
        public DateTime ToDate { get; set; }

        /// <summary> الحالة </summary>
        public ExiteNoteByTechnicianStatus? Status { get; set; }

        /// <summary> قطعة الغيار </summary>
        public Guid SparePartID { get; set; }

        /// <summary> الفني </summary>
        public Guid TechnicianID { get; set; }

        /// <summary> الماكينة </summary>
        public Guid MachineID { get; set; }

        /// <summary> القسم </summary>
        public Guid SectionID { get; set; }
    }
}
