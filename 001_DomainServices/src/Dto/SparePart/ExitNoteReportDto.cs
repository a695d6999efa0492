/*
 * One flattened row of an exit note report: a spare part's count, price and total, plus the
 * warehouse, technician, machine, section, date and number. Notes and Note are separate strings,
 * and neither has an initializer.
 */
using System;

namespace DomainServices.Dto.SparePart
{
    public class ExitNoteReportDto
    {
        public string SparePartName { get; set; }
        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }
        public string Notes { get; set; }
        public string WarehouseName { get; set; }
        public string TechnicianName { get; set; }
        public string MachineName { get; set; }
        public string SectionName { get; set; }
        public DateTime Date { get; set; }
        public string Note { get; set; }
        public long No { get; set; }
    }
}
