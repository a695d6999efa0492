namespace ReportBuilder
{
    /// <summary>
    /// Purchase order form over PurchaseOrderReportDTO rows (one a line, the order's header
    /// repeated): the order's number, date and note, one table row per line, and the order total.
    /// The caller sets DataSource.
    /// </summary>
    public partial class PurchaseOrderReport : DevExpress.XtraReports.UI.XtraReport
    {
        public PurchaseOrderReport()
        {
            InitializeComponent();
            ShowPrintMarginsWarning = false;
        }
    }
}
