/*
 * Builds a grid report at print time from the column list, summaries and merge settings in a
 * properties object. The constructor applies page, data source, title and filter text, and
 * computes the usable width. The report's BeforePrint handler calls Load, which replaces the
 * placeholder header and data cells with one bound cell per column and fills the summary table.
 * During printing, Detail_BeforePrint highlights total rows, and Cell_BeforePrint blanks repeated
 * values in merge columns by comparing each row's key with the last key stored per field in
 * _prevKey.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using DevExpress.XtraReports.UI;

namespace ReportBuilder
{
    public partial class StanderGrid_Report_CustomDesign : DevExpress.XtraReports.UI.XtraReport
    {
        StanderGrid_Report_CustomDesign_Properties _Properties;
        private int _Width;
        int ColumsCount;
        /// <summary>
        /// Last key printed for each merge field, kept across rows and compared with the current
        /// row's key to decide whether the cell is blanked.
        /// </summary>
        readonly Dictionary<string, string> _prevKey = new Dictionary<string, string>();
        public StanderGrid_Report_CustomDesign(StanderGrid_Report_CustomDesign_Properties Properties)
        {
            InitializeComponent();
   
            _Properties = Properties;
            this.ShowPrintMarginsWarning = false;
            this.PaperKind = _Properties.PaperKind;
            this.Landscape = _Properties.IsLandscape;
            this.DataSource = _Properties.Sourse;
            this.DisplayName = this.xrLabel_ReportTitle.Text = _Properties.Title;
            this.xrLabel_FilterInfo.Text = _Properties.FilterInfo;
            // Printable width less 5, e.g. 827 - 17 - 17 - 5 = 788 with the designer's A4 width
            // and margins.
            _Width = Convert.ToInt32(PageWidth - Margins.Left - Margins.Right - 5f);
            // Counts every column, including "ShowImage", and only sizes the placeholder cells
            // that Load then clears.
            ColumsCount = _Properties.Columns.Count;
            LoadCompanyInfo();
        }



        private void CashStatment_Report_BeforePrint(object sender, CancelEventArgs e)
        {

            // The column layout is therefore rebuilt from _Properties each time the report prints,
            // not at construction.
            Load();
        }
        private void Load() 
        {
            // Layout is suspended while cells and rows are swapped, and resumed by the matching
            // EndInit calls at the end of Load.
            xrTable_data.BeginInit();
            xrTable_Heder.BeginInit();
            xrTable_Summary.BeginInit();
            xrTable_CompanyInfo.BeginInit();
            // ضبط عرض الخلايا بناء على عدد الأعمدة
            xrLabel_FilterInfo.WidthF = xrLabel_ReportTitle.WidthF = xrLabel_ComanyName.WidthF = _Width;

            xrTableRow1.WidthF = xrTable_data.WidthF = _Width;
            xrTableRow2.WidthF = xrTable_Heder.WidthF = _Width;
            xrTable_data.LocationF = new System.Drawing.PointF(0, xrTable_data.LocationF.Y);
            xrTable_Heder.LocationF = new System.Drawing.PointF(0, xrTable_Heder.LocationF.Y);
            // The company info table fills the space beside the summary table, e.g. 788 - 302.08 =
            // 485.92 wide, starting at x = 302.08.
            xrTable_CompanyInfo.WidthF = _Width - xrTable_Summary.WidthF;
            xrTable_CompanyInfo.LocationF = new System.Drawing.PointF(xrTable_Summary.WidthF, xrTable_Summary.LocationF.Y);
            xrTableCell1.WidthF = xrTable_data.WidthF / (ColumsCount);
            xrTableCell1_Heder.WidthF = xrTable_data.WidthF / (ColumsCount);
            // Removes the designer placeholders, so only the generated cells remain in both rows.
            xrTableRow2.Cells.Clear();
            xrTableRow1.Cells.Clear();
            // بناء الجدول
            for (int i = 0; i < _Properties.Columns.Count; i++)
            {
                // A column named "ShowImage" gets neither a header nor a data cell.
                if (_Properties.Columns[i].Name != "ShowImage")
                {
                    XRTableCell c = new XRTableCell();
                    XRTableCell r = new XRTableCell();
                    // MinimumWidth is read as a percentage of the table width: 25 on a 788 table
                    // gives 197. Dividing by 100f avoids integer division.
                    c.WidthF = xrTable_data.WidthF * (_Properties.Columns[i].MinimumWidth / 100f);
                    r.WidthF = xrTable_data.WidthF * (_Properties.Columns[i].MinimumWidth / 100f);
                    string format = "";
          
                    // A name containing "percent", in any case, takes precedence over the number
                    // and date flags.
                    if (_Properties.Columns[i].Name.ToLower().Contains("percent"))
                    {
                        format = "{0:P}";
                    }
                    else if (_Properties.Columns[i].FormatNumber)
                    {
                        // Negatives print in parentheses, e.g. -1234.5 becomes "( 1,234.50 )".
                        format = "{0:#,##0.00;( #,##0.00 )}";
                    }
                    else if (_Properties.Columns[i].FormatDate)
                    {
                        format = "{0:dd/MM/yyyy}"; // يمكنك تخصيص شكل التاريخ هنا حسب رغبتك
                    }

                    // ربط البيانات برص التقرير باستخدام التنسيق المحدد
                    if (!string.IsNullOrEmpty(format))
                    {
                        // A null data source binds the field against the report's own DataSource.
                        c.DataBindings.Add("Text", null, _Properties.Columns[i].Name, format);
                    }
                    else
                    {
                        c.DataBindings.Add("Text", null, _Properties.Columns[i].Name);
                    }
                    // Caption cell and data cell are added at the same index, so headers line up
                    // with their columns.
                    r.Text = _Properties.Columns[i].Caption;

                    xrTableRow1.Cells.Add(c);
                    xrTableRow2.Cells.Add(r);
                    c.BeforePrint += Cell_BeforePrint;
                    // The field name in Tag is how Cell_BeforePrint recognises merge columns.
                    c.Tag = _Properties.Columns[i].Name ;

                }
            }

        
            if (_Properties.summaryList is null ||_Properties.summaryList.Count == 0)
            {
                xrTable_Summary.Visible = false;
            }
            else
            {
                // Drops every row except the designer's first one, so repeated prints do not pile
                // up summary rows.
                for (int i = xrTable_Summary.Rows.Count - 1; i >= 0; i--)
                    if (xrTable_Summary.Rows[i] != xrTableRow_Summary1)
                        xrTable_Summary.Rows.Remove(xrTable_Summary.Rows[i]);
                foreach (var _item in _Properties.summaryList)
                {

                    XRTableRow _row = new XRTableRow();
                    // Each summary item becomes a two-cell row: a bold name and its data text.
                    _row.Cells.AddRange(new XRTableCell[] { 
                        new XRTableCell(){ Text= _item.Name, Font =  new System.Drawing.Font(this.Font.Name, this.Font.Size, System.Drawing.FontStyle.Bold) }
                        , new XRTableCell(){ Text = _item.Data}
                    });
                    xrTable_Summary.Rows.Add(_row);
                }

            }


            xrTable_CompanyInfo.EndInit();
            xrTable_Summary.EndInit();
            xrTable_data.EndInit();
            xrTable_Heder.EndInit();
            lbl_AppName.Text = "برنامج المسار لإدارة مصانع الغزل \n 01000000000 - 01000000001";
        }

        // 2) Fields to merge
        private HashSet<string> _mergeFields =>
              _Properties.MergedColumnNames.ToHashSet();

        // 3) Normalize value (string-safe) with culture-invariant dates
        private static string Normalize(object v)
        {
            if (v == null) return "";
            // Ticks are kept to four decimals, so times that differ by milliseconds give different
            // keys.
            if (v is DateTime dt) return dt.ToString("yyyy-MM-dd HH:mm:ss.ffff",
                      System.Globalization.CultureInfo.InvariantCulture);
            // Invariant culture makes numeric keys independent of the thread's number format.
            if (v is IFormattable f) return f.ToString(null, System
                      .Globalization.CultureInfo.InvariantCulture);
            return v.ToString()?.Trim() ?? "";
        }

        // 4) Build composite key: Field + (optional) Depends-On column
        private string BuildKey(string fieldName)
        {
            string val = Normalize(GetCurrentColumnValue(fieldName));
            // Optional dependency support:
            if (_Properties.DependsOn.TryGetValue(fieldName, out var dep) && !string.IsNullOrEmpty(dep))
            {
                string depVal = Normalize(GetCurrentColumnValue(dep));
                // A dependency restarts merging when its column changes, e.g. "A1||Customer=7"
                // differs from "A1||Customer=8" even though the field value is the same.
                return val + "||" + dep + "=" + depVal;
            }
            return val;
        }

        private void Cell_BeforePrint(object sender, CancelEventArgs e)
        {
            var xrTableCell1 = sender as XRTableCell;
            string fieldName = xrTableCell1?.Tag as string;
            // Cells outside the merge set always print their value.
            if (string.IsNullOrEmpty(fieldName) || !_mergeFields.Contains(fieldName))
            {
                xrTableCell1.ProcessDuplicatesMode = ProcessDuplicatesMode.Leave;
                return;
            }

            string key = BuildKey(fieldName);

            // An ordinally equal key means a repeat of the previous row, so the text is emptied
            // and the duplicate is suppressed and shrunk by value.
            if (_prevKey.TryGetValue(fieldName, out var prev) && string.Equals(prev, key, StringComparison.Ordinal))
            {
                xrTableCell1.Text = string.Empty;
                xrTableCell1.ProcessDuplicatesMode = ProcessDuplicatesMode.SuppressAndShrink;
                xrTableCell1.ProcessDuplicatesTarget = ProcessDuplicatesTarget.Value;
                return;
            }

            // A new value becomes the key that the following rows are compared against.
            _prevKey[fieldName] = key;
            xrTableCell1.ProcessDuplicatesMode = ProcessDuplicatesMode.Leave;
        }

        private void LoadCompanyInfo()
        {




        }



   



        private void Detail_BeforePrint(object sender, CancelEventArgs e)
        {
         // Non-string values yield null here.
         string total= GetCurrentColumnValue(_Properties.TotalColumnName) as string;
            System.Drawing.Color color = System.Drawing.Color.Transparent;
            System.Drawing.Font font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Regular);
            System.Drawing.Color colorText = System.Drawing.Color.Black;

            // Matches rows whose value equals the marker or contains it, e.g. "Total Sales"
            // contains "Total".
            if (total == _Properties.TotalColumnValue || (total != null && total.Contains(_Properties.TotalColumnValue)))
            {
                color = System.Drawing.Color.Gainsboro;
                font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold);
                colorText = System.Drawing.Color.DarkRed;

            }
            // The same cell objects print every row, so each row resets all cells to either the
            // highlight or the default style; otherwise a previous total row's colours would carry
            // over.
            foreach (XRTableCell row in xrTableRow1.Cells)
            {
                row.BackColor = color;
                row.Font = font;
                row.ForeColor = colorText;
                row.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
               
            }

        }

        private void GroupHeader1_BeforePrint(object sender, CancelEventArgs e)
        {

        }
    }


}
