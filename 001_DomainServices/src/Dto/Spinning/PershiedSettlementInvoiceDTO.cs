/*
 * Perished settlement invoice: number, note, date, lot ID, two nullable lists of
 * PershiedRawMaterialsDTO, and the raw and perished warehouse IDs.
 */
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    public class PershiedSettlementInvoiceDTO
    {
        public long No { get; set; }
        public string? Note { get; set; }
        public DateTime Date { get; set; }
        public Guid LotID { get; set; }
        public List<PershiedRawMaterialsDTO>? RawMaterials { get; set; }
        public List<PershiedRawMaterialsDTO>? PershiedMaterials { get; set; }
        public Guid RawWarehouseID{ get; set; }
        public Guid PershiedWarehouseID{ get; set; }

    }
}
