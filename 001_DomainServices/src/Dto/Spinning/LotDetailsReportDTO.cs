using System;
using System.Collections.Generic;

namespace DomainServices.Dto.Spinning
{
    /// <summary>
    /// Groups a lot's report figures by section, each a list of item rows plus a final summary
    /// list.
    /// </summary>
    public class LotDetailsReportDTO
    {
        public DateTime ProduceStartDate { get; set; }
        public DateTime ProduceEndDate { get; set; }
        public List<LotDetails> LotItems{ get; set; } //الداخل
        public List<LotDetails> Packaging { get; set; } //خاماتت تعبئة
        public List<LotDetails> ManufacturingItemResults { get; set; } //ناتج الانتاج
        public List<LotDetails> Pershied { get; set; } //تالف فتيل
        public List<LotDetails> PershiedInput { get; set; } //تالف الداخل
        public List<FinalResult> FinalResult { get; set; } // النتائج النهائيه

    }
    /// <summary>
    /// One summary line of the lot result, holding a quantity and its percent.
    /// </summary>
    public class FinalResult
    {
        public string Descreption { get; set; }
        public decimal Quantity { get; set; }
        public decimal Percent { get; set; }
    }

    /// <summary>
    /// ItemNo is nullable while ItemID is not, so a row can lack a number but never an ID.
    /// </summary>
    public class LotDetails
    {
        public Guid ItemID { get; set; }
        public long? ItemNo { get; set; }
        public string ItemName { get; set; }
        public decimal Quantity { get; set; }
        public decimal Percent { get; set; }
    }
}
