/*
 * Each public method of Builder renders one report type to a PDF file at the given path. Every
 * method follows the same sequence: build the report object with its data, call CreateDocument,
 * then ExportToPdf. The class keeps no fields, so each call works on its own new report instance.
 */
using DevExpress.Data;
using System.Collections.Generic;
using System.Collections.Generic;

namespace ReportBuilder
{
    public class Builder
    {

        /// <summary>
        /// All arguments pass straight to the StanderGrid_Report constructor; when omitted,
        /// FilterInfo is empty, summaryList is null and the page is portrait.
        /// </summary>
        public void StansardReportExport (string Path, object Sourse,
                                        List<ReportColumns> Columns, string  Title, string FilterInfo = "", List<SummaryClass> summaryList = null,
                                        bool IsLandscape = false)
        {
            StanderGrid_Report report = new StanderGrid_Report(Sourse, Columns,  Title, FilterInfo, summaryList, IsLandscape);
            report.CreateDocument();
            report.ExportToPdf(Path);
            
        }

        /// <summary>
        /// دریافت قالب گزارش و صدور فایل پی دی اف
        /// </summary>
        public void PurchaseOrderExport(string Path, object Sourse)
        {
            PurchaseOrderReport report = new PurchaseOrderReport();
            // The data source is assigned after construction and before CreateDocument, so the
            // generated pages are built from Sourse.
            report.DataSource = Sourse;
            report.CreateDocument();
            report.ExportToPdf(Path);

        }

        public void DailyReportExport(string Path, List<object> reports)
        {
            // The whole list of objects goes to the DailyReport constructor, and no DataSource is
            // set here.
            DailyReport report = new DailyReport(reports);
            report.CreateDocument();
            report.ExportToPdf(Path);
        }


        public void LotReporExport(string Path, object Sourse, object LotItems,
          object manufacturingItemResults, object lot_PackingMaterials, object Lot_MixingRatio)
        {
            // Sourse becomes the main data source, while the four related item collections go in
            // through the constructor.
            LotReport report = new LotReport(LotItems, manufacturingItemResults, lot_PackingMaterials, Lot_MixingRatio); ;
            report.DataSource = Sourse;
            report.CreateDocument();
            report.ExportToPdf(Path);
        }


        public void ReportItemAtMinimumExport(string Path, object Sourse, string ConditionColumnName, 
            List<ReportColumns> Columns,string Title, string FilterInfo = "", List<SummaryClass> summaryList = null, 
            bool IsLandscape = false)
        {

            // Paper is fixed at A4 and no columns are merged. Cells in ConditionColumnName meet
            // the condition only when their text parses as a decimal below zero: "-3.5" matches,
            // while "0", a null value or non-numeric text does not.
            StanderGrid_Report_ForeColorNumberCondetion report = new StanderGrid_Report_ForeColorNumberCondetion(
                            new StanderGrid_Report_ForeColorNumberCondetion_Properties()
                                                   {
                                                       Columns = Columns,
                                                       FilterInfo = FilterInfo,
                                                       IsLandscape = IsLandscape,
                                                       Sourse = Sourse,
                                                       summaryList = summaryList,
                                                       Title = Title,
                                                       PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4,
                                                       ConditionColumnName = ConditionColumnName, // نام ستون مورد بررسی
                                                       MergedColumnNames = new List<string>(),    // لیست ستون‌هایی که نیاز به ادغام دارند                                                    
                                                       Condition = value => decimal.TryParse(value?.ToString(), out decimal num) && num < 0,

                                                       // شرط برای بررسی اینکه مقدار منفی است
                                                   }
                                                   
                                                   );
            // As in the other methods, the document is generated before it is exported.
            report.CreateDocument();
            report.ExportToPdf(Path);
        }


    }
}
