/*
 * Row for an exit note tied to a technician. It holds the header number, date, a DateTime time and
 * status text, then the spare part, section, machine and technician names and IDs with a count.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DomainServices.Dto.SparePart
{
    public class ExiteNoteByTechnicianDTO
    {
        // رأس الفاتورة
        public Guid ID { get; set; }
        public long No { get; set; }
        public DateTime Date { get; set; }
        public DateTime Time { get; set; }
        /// <summary>
        /// Required, so every object initializer must set it, as it must the four required name
        /// members below.
        /// </summary>
        public required string Status { get; set; }


        // تفاصيل الفاتورة
        public long SparePartNo { get; set; }
        public required string SparePartName { get; set; }
        public decimal Count { get; set; }
        public required string SectionName { get; set; }
        public required string MachineName { get; set; }
        public required string TechnicianName { get; set; }


        public Guid SparePartID { get; set; }
        public Guid TechnicianID { get; set; }
        public Guid MachineID { get; set; }
        public Guid SectionID { get; set; }
    }
}
