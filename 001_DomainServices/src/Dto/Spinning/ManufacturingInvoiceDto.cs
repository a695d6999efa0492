/*
 * Carries a manufacturing invoice header tied to a lot, with date and time held separately, a
 * closed flag, a note and its lines. LotNo is a string while LotID is a Guid, and the lines
 * collection is null until set.
 */
using DomainServices.Entities.Spinning;
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    public class ManufacturingInvoiceDto
    {


        public long NO { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan Time { get; set; }
        public bool IsClosed { get; set; }
        
        public Guid LotID { get; set; } 
        public string LotNo { get; set; }

        public string Note { get; set; }
        public ICollection<ManufacturingInvoiceLineDto> manufacturingInvoiceLines { get; set; }
    }
}
