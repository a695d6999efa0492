/*
 * Renders any data source as a right-to-left table whose columns come from a list of
 * ReportColumns. The constructor only stores the source, the columns and the summary items, and
 * works out the printable width. The BeforePrint handler wired in the designer calls Load, which
 * rebuilds the header and data rows with one cell per column, sets each cell's format and binding,
 * and fills the footer summary table. Cell_BeforePrint then blanks repeated SectionName values,
 * using PreviousValue as state shared across detail rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;

namespace ReportBuilder
{
    public partial class StanderGrid_Report : DevExpress.XtraReports.UI.XtraReport
    {

        #region Properities
        private object _Source;
        public object Source
        {
            get
            {
                return _Source;
            }
         
        }
        #endregion
        private List<ReportColumns> _Columns; 
        private int _Width;
        private List<SummaryClass> summaryList;
        private int ColumsCount;
        private object PreviousValue;
        public StanderGrid_Report(object Sourse, List<ReportColumns> Columns, string Title, string FilterInfo = "",  List<SummaryClass> summaryList = null , bool IsLandscape =false)
        {
            InitializeComponent();
            ShowPrintMarginsWarning = false;

            PaperKind =DevExpress.Drawing.Printing.DXPaperKind.A4;

            Landscape = IsLandscape;
            this.summaryList = summaryList;
            this._Source = Sourse;
            this._Columns = Columns;
            this.DataSource = Sourse;
            xrLabel_ReportTitle.Text =this.DisplayName= Title;
            xrLabel_FilterInfo.Text = FilterInfo;
            // Usable table width is the page width minus both side margins and 5 more units; with
            // the designer's A4 width of 827 and margins of 15 and 17, this gives 790.
            this._Width = System.Convert.ToInt32(this.PageWidth - this.Margins.Left - this.Margins.Right -5);
            this.ColumsCount = _Columns.Count;
            LoadCompanyInfo();
        }

        /// <summary>
        /// Layout is built at print time, not in the constructor, so Load sees the final width,
        /// columns and summary list before any band is rendered.
        /// </summary>
        private void CashStatment_Report_BeforePrint(object sender, CancelEventArgs e)
        {
            this.Load();
        }
        private void Load()
        {
            // Each table is suspended while its cells and rows are replaced, and the EndInit calls
            // at the end of Load close these in matching pairs.
            xrTable_data.BeginInit();
            xrTable_Heder.BeginInit();
            xrTable_Summary.BeginInit();
            xrTable_CompanyInfo.BeginInit();
            this.xrLabel_ReportTitle.WidthF = this.xrLabel_ComanyName.WidthF = this.xrLabel_FilterInfo.WidthF = this._Width;
            this.xrTableRow1.WidthF = this.xrTable_data.WidthF = this.xrTableRow2.WidthF = this.xrTable_Heder.WidthF = this._Width;

            this.xrTable_data.LocationF = new System.Drawing.PointF(0, this.xrTable_data.LocationF.Y);
            this.xrTable_Heder.LocationF = new System.Drawing.PointF(0, this.xrTable_Heder.LocationF.Y);
            this.xrLine1.LocationF = new System.Drawing.PointF(0,this.xrLine1.LocationF.Y);
            this.xrLine1.WidthF = this._Width;
            // The company table fills the space beside the summary table, starting where it ends;
            // with a width of 790 and the designer's summary width of about 302, it gets about
            // 488.
            this.xrTable_CompanyInfo.WidthF = this._Width - this.xrTable_Summary.WidthF;
            this.xrTable_CompanyInfo.LocationF = new System.Drawing.PointF(this.xrTable_Summary.WidthF, this.xrTable_Summary.LocationF.Y);
            this.xrTableCell1.WidthF =this.xrTable_data.WidthF / this.ColumsCount;
            this.xrTableCell1_Heder.WidthF = this.xrTable_data.WidthF / this.ColumsCount;
            // Both rows are emptied first so that printing more than once does not add the columns
            // again.
            this.xrTableRow2.Cells.Clear();
            this.xrTableRow1.Cells.Clear();
            for (int i = 0; i < _Columns.Count; i++)
            {
                DevExpress.XtraReports.UI.XRTableCell cell = new DevExpress.XtraReports.UI.XRTableCell();
                DevExpress.XtraReports.UI.XRTableCell headerCell = new DevExpress.XtraReports.UI.XRTableCell();
                // MinimumWidth is read as a percentage of the table width, so 25 on a 790 table
                // gives 197.5.
                cell.WidthF = this.xrTable_data.WidthF *(_Columns[i].MinimumWidth / 100f);
                headerCell.WidthF = this.xrTable_data.WidthF *( _Columns[i].MinimumWidth / 100f);
                string Format = "";
                // A name containing "percent" in any letter case takes priority over the number
                // and date flags. The number format puts negatives in parentheses, so -1234.5
                // prints as "( 1,234.50 )".
                if (_Columns[i].Name.ToLower().Contains("percent"))
                {
                    Format = "{0:P}";
                }
                else if (_Columns[i].FormatNumber)
                {
                    Format = "{0:#,##0.00;( #,##0.00 )}";
                }
                else if (_Columns[i].FormatDate)
                {
                    Format = "{0:dd/MM/yyyy}";
                }
                if (!string.IsNullOrEmpty(Format))
                {
                    // A null data source binds the cell to the report's own DataSource by field
                    // name.
                    cell.DataBindings.Add("Text", null, _Columns[i].Name, Format);
                }
                else
                {
                    cell.DataBindings.Add("Text", null, _Columns[i].Name);
                }
                headerCell.Text = _Columns[i].Caption;
                cell.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
                this.xrTableRow1.Cells.Add(cell);
                this.xrTableRow2.Cells.Add(headerCell);
                if (_Columns[i].Name == "SectionName")
                {
                    // The cell at index i is the one just added, because the row was emptied
                    // before the loop.
                    xrTableRow1.Cells[i].BeforePrint += Cell_BeforePrint;
                }
            }

            //////Summery
            if (summaryList == null || summaryList.Count ==0)
            {
                // With no summary items, the summary table is hidden and no summary rows are
                // built.
                this.xrTable_Summary.Visible = false;
            }
            else
            {
                // Every row except the designer's template row is removed, going backwards so each
                // removal leaves the indexes still to be visited unchanged.
                for (int i = xrTable_Summary.Rows.Count - 1; i >= 0; i--)
                    if (xrTable_Summary.Rows[i] != xrTableRow_Summary1)
                        xrTable_Summary.Rows.Remove(xrTable_Summary.Rows[i]);
                foreach (var item in summaryList)
                {
                    // Each summary item becomes a two-cell row: its name in a bold copy of the
                    // report font, then its data.
                    DevExpress.XtraReports.UI.XRTableRow row = new DevExpress.XtraReports.UI.XRTableRow();
                    row.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[]{
                        new DevExpress.XtraReports.UI.XRTableCell(){Text=item.Name,Font=(DevExpress.Drawing.DXFont)new System.Drawing.Font(this.Font.Name,this.Font.Size,System.Drawing.FontStyle.Bold)},
                         new DevExpress.XtraReports.UI.XRTableCell(){Text=item.Data}
                    });

                    xrTable_Summary.Rows.Add(row);

                }
            }
            this.xrTable_CompanyInfo.EndInit();
            this.xrTable_Summary.EndInit();
            this.xrTable_data.EndInit();
            this.xrTable_Heder.EndInit();

            this.xrlbl_AppName.Text = "برنامج المسار لإدارة مصانع الغزل \n 01000000000 - 01000000001";
    
        }
      
        private void Cell_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraReports.UI.XRTableCell cell = sender as DevExpress.XtraReports.UI.XRTableCell;
            var value = this.GetCurrentColumnValue("SectionName");

            // A null value, or one equal to the last shown value, is blanked, so A, A, B prints as
            // A, blank, B. PreviousValue changes only when a new value is shown.
            if (value == null || value.Equals(PreviousValue))
            {
                cell.Text = string.Empty;

                cell.ProcessDuplicatesMode = DevExpress.XtraReports.UI.ProcessDuplicatesMode.SuppressAndShrink;
                cell.ProcessDuplicatesTarget = DevExpress.XtraReports.UI.ProcessDuplicatesTarget.Value;
            }
            else PreviousValue = value;
        }
       
        private void LoadCompanyInfo()
        {
        }
        

      
    }
}
