/*
 * Exit note as a header plus a collection of lines. The header has number, date, a separate time,
 * notes, total, warehouse, currency and exchange figures. Each line names a spare part and machine
 * and carries count, price, total, unit and notes, with optional section, machine, technician and
 * spare part IDs and a production date.
 */
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.SparePart
{
    public class ExitNoteDto
    {
        public long No { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan Time { get; set; }
        public string? Notes { get; set; }
        public decimal Total { get; set; }

        public Guid WarehouseID { get; set; }
        public Guid CurrencyID { get; set; }
        public decimal CurrencyEqual { get; set; }
        public decimal ExchangeRate { get; set; }

        /// <summary>
        /// Typed as a nullable ICollection, so callers may supply any collection type or leave it
        /// null.
        /// </summary>
        public ICollection<ExitNoteLinesDto>? ExitNodeLines { get; set; }

    }

    public class ExitNoteLinesDto
    {

        public string? MachineName { get; set; }

        public string? SparePartName { get; set; }

        public decimal Count { get; set; }
        public decimal Price { get; set; }
        public decimal Total { get; set; }

        public string? Unit { get; set; }
        public string? Notes { get; set; }

        public Guid? SectionID { get; set; }
        public Guid? MachineID { get; set; }
        public Guid? TechnicianID { get; set; }
        public Guid? SparePartID { get; set; }
        public DateTime? ProductionDate { get; set; }

    }
}
