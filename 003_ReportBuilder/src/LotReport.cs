/*
 * Builds the lot report. The designer part lays out a header table of caption and value cells
 * bound to data-source fields. The constructor appends four table sections, one for each list
 * argument, all sized to the printable width. The arguments are typed as object and go straight to
 * ReportSection.Create, so their row types are not checked here.
 */
using DevExpress.XtraReports.UI;

namespace ReportBuilder
{
    /// <summary>
    /// Lot report: the lot header (LotReportDto) comes from DataSource, set by the caller; the
    /// lot's inputs, outputs, packing materials and mixing ratios print below it as four sections.
    /// Percent fields arrive as fractions, so 0.05 prints as 5%.
    /// </summary>
    public partial class LotReport : DevExpress.XtraReports.UI.XtraReport
    {
        public LotReport(object LotItems, object manufacturingItemResults, object lot_PackingMaterials, object Lot_MixingRatio)
        {
            InitializeComponent();
            ShowPrintMarginsWarning = false;
            // This must follow InitializeComponent, which sets PageWidth to 827 and both side
            // margins to 20. That gives 827 - 20 - 20 - 4 = 783, the same width as the designer's
            // title label and header table.
            float width = PageWidth - Margins.Left - Margins.Right - 4;

            // Only the input and packing-material sections pass a fifth argument naming the column
            // to total: TotalAmount and Total. The output and mixing-ratio sections have none. The
            // {0:P} columns print with two decimals, so a MixingRatio of 0.25 shows as 25.00% in
            // en-US.
            Bands.AddRange(new Band[]
            {
                ReportSection.Create("مدخلات الإنتاج", LotItems, width, new (string, string, string)[]
                {
                    ("ItemCategoryName", "المجموعة", null), ("ItemName", "الصنف", null),
                    ("MixingRatio", "نسبة الخلط", "{0:P}"), ("RequiredQuantity", "الكمية المطلوبة", "{0:N2}"),
                    ("PershiedPercent", "نسبة التالف", "{0:P}"), ("PershiedQuantity", "كمية التالف", "{0:N2}"),
                    ("ActualQuantityOfItem", "الكمية الفعلية", "{0:N2}"), ("Price", "السعر", "{0:N2}"),
                    ("TotalAmount", "الإجمالي", "{0:N2}"),
                }, "TotalAmount"),
                ReportSection.Create("مخرجات الإنتاج", manufacturingItemResults, width, new (string, string, string)[]
                {
                    ("ItemCategoryName", "المجموعة", null), ("ItemName", "الصنف", null), ("Quantity", "الكمية", "{0:N2}"),
                    ("ReelsName", "البكر", null), ("BagsName", "الأكياس", null), ("SacksName", "الشكائر", null),
                }),
                ReportSection.Create("مواد التعبئة", lot_PackingMaterials, width, new (string, string, string)[]
                {
                    ("ItemCategoryName", "المجموعة", null), ("ItemName", "المادة", null), ("ItemUnit", "الوحدة", null),
                    ("Quantity", "الكمية", "{0:N2}"), ("Price", "السعر", "{0:N2}"), ("Total", "الإجمالي", "{0:N2}"),
                }, "Total"),
                ReportSection.Create("نسبة الخلط", Lot_MixingRatio, width, new (string, string, string)[]
                {
                    ("ItemCategoryName", "المجموعة", null), ("Percent", "النسبة", "{0:P}"),
                }),
            });
        }
    }
}
