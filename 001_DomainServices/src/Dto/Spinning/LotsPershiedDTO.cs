using System;

namespace DomainServices.Dto.Spinning
{
    /// <summary>
    /// One row per lot and item for the waste report; every figure is nullable, so absent data
    /// shows as null, not zero.
    /// </summary>
    public class LotsPershiedDTO
    {

        public Guid LotID { get; set; }
        public long? LotNo { get; set; }
        public string CategoryName { get; set; }
        public string ItemName { get; set; }
        public decimal? TotalInputs { get; set; } // اجمالي كميات الداخل
        public decimal? Lot_PershiedPercent { get; set; }//نسبة التالف المتوقع
        public decimal? ExpectedPerishedweight { get; set; }//التالف المتوقع (الكيلو)
        public decimal? ActualProductionQuantity { get; set; }// الكمية المنتجة فعليا
        public decimal? ExistingPerished { get; set; }// التالف الموجود
        /// <summary>
        /// MixingRatio is text here, not a number, unlike the decimal used on lot items.
        /// </summary>
        public string MixingRatio { get; set; }// التالف الداخل
        public decimal? ExpectedPerishedPercent { get; set; }//نسبة التالف المتوقع
        public decimal? ActualPershiedPercent_Mixed { get; set; } //نسبة التالف مختلط
        public decimal? ActualPershiedQuantity { get; set; }// التالف بالكيلو
        public decimal? ActualPershiedPercent { get; set; }//نسبة التالف
        public decimal? ActualPershiedIput { get; set; }// التالف الداخل
        /// <summary>
        /// Amount of loss from waste above the expected figure.
        /// </summary>
        public decimal? Amount_loss_excess_in_Pershied { get; set; }// مبلغ الخسارة الزائد في التالف
        public decimal? PershiedPercent { get; set; }//نسبة التالف
        public decimal? InputMixedPershiedPercent { get; set; }//نسبة المدخل المختلط 
        // Read only by the foreign parts of LotRepository.
        public string? Code { get; set; }
        public decimal TotalQuantity { get; set; }
        public decimal Price { get; set; }
        public string? Shiftname { get; set; }
    }
}
