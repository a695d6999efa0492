using System.Collections.Generic;

namespace DomainServices.Dto.Accounting
{
    /// <summary>
    /// Balance sheet as of AsOfDate, with section totals plus per-account lines. The totals are
    /// stored, not computed from the lists, so they must be filled consistently.
    /// </summary>
    public class BalanceSheetDto
    {
        // Assets
        public decimal CurrentAssets { get; set; }        // أصول متداولة
        public decimal FixedAssets { get; set; }          // أصول ثابتة
        public decimal OtherAssets { get; set; }          // أصول أخرى
        public decimal TotalAssets { get; set; }          // إجمالي الأصول

        // Liabilities
        public decimal CurrentLiabilities { get; set; }   // خصوم متداولة
        public decimal LongTermLiabilities { get; set; }  // خصوم طويلة الأجل
        public decimal TotalLiabilities { get; set; }     // إجمالي الخصوم

        // Equity
        public decimal Capital { get; set; }              // رأس المال
        public decimal RetainedEarnings { get; set; }     // الأرباح المحتجزة
        public decimal CurrentYearIncome { get; set; }    // دخل السنة الحالية
        public decimal TotalEquity { get; set; }          // إجمالي حقوق الملكية

        public decimal TotalLiabilitiesAndEquity { get; set; }

        /// <summary>
        /// Totals count as balanced when they differ by less than 0.01. So 1000.004 against 1000.00
        /// passes, but 1000.01 against 1000.00 does not.
        /// </summary>
        public bool IsBalanced => Math.Abs(TotalAssets - TotalLiabilitiesAndEquity) < 0.01m;

        public DateTime AsOfDate { get; set; }

        // تفاصيل الحسابات
        public List<AccountLineDto> Assets { get; set; } = new();
        public List<AccountLineDto> Liabilities { get; set; } = new();
        public List<AccountLineDto> Equity { get; set; } = new();


        public string CurrencyName { get; set; } = "";
        /// <summary>
        /// ExchangeRate defaults to 1, and CurrencyName to an empty string.
        /// </summary>
        public decimal ExchangeRate { get; set; } = 1.0m;
    }
}
