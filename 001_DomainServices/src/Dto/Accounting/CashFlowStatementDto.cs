/*
 * Holds a cash flow statement for the FromDate to ToDate period, split into operating, investing
 * and financing sections. Each section has summary amounts and a list of detail lines, and the
 * statement also holds opening and closing cash and the currency and rate the figures are shown
 * in.
 */
using System.Collections.Generic;

namespace DomainServices.Dto.Accounting
{
    public  class CashFlowStatementDto
    {
        // Operating Activities
        public decimal CashFromOperations { get; set; }    // نقد من العمليات
        public decimal CashToSuppliers { get; set; }       // نقد للموردين
        public decimal CashToExpenses { get; set; }        // نقد للمصروفات
        /// <summary>
        /// Computed on every read rather than stored. With CashFromOperations 1000, CashToSuppliers
        /// 400 and CashToExpenses 150 it yields 450, so outflows must be given as positive amounts
        /// because they are subtracted.
        /// </summary>
        public decimal NetCashFromOperating => CashFromOperations - CashToSuppliers - CashToExpenses;

        // Investing Activities
        public decimal PurchaseOfFixedAssets { get; set; } // شراء أصول ثابتة
        public decimal SaleOfFixedAssets { get; set; }     // بيع أصول ثابتة
        /// <summary>
        /// Unlike the operating net, this and the other net and cash totals are plain properties,
        /// so whoever builds the DTO must set them; nothing here keeps them in step with their
        /// parts.
        /// </summary>
        public decimal NetCashFromInvesting { get; set; }

        // Financing Activities
        public decimal NewLoans { get; set; }              // قروض جديدة
        public decimal LoanRepayments { get; set; }        // تسديد قروض
        public decimal CapitalIncrease { get; set; }       // زيادة رأس المال
        public decimal Dividends { get; set; }             // أرباح موزعة
        public decimal NetCashFromFinancing { get; set; }

        // Net Change
        public decimal NetChangeInCash { get; set; }
        public decimal CashAtBeginning { get; set; }
        public decimal CashAtEnd { get; set; }
        public decimal NetIncome { get; set; }
        public decimal NetIncreaseInCash { get; set; }

        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }

        // تفاصيل الحركات
        public List<CashFlowLineDto> OperatingActivities { get; set; }
        /// <summary>
        /// The activity lists have no initializer, so they stay null until they are assigned.
        /// </summary>
        public List<CashFlowLineDto> InvestingActivities { get; set; }
        public List<CashFlowLineDto> FinancingActivities { get; set; }
        public string CurrencyName { get; set; } = "";
        public decimal ExchangeRate { get; set; } = 1.0m;
    }
}
