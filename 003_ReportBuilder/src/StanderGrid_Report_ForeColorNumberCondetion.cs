/*
 * Builds a printable grid report at run time from a properties object that supplies the page
 * setup, data source, title, column list, summary rows and a colour condition. The constructor
 * applies the page settings and measures the usable width. Load then runs once, on the first
 * BeforePrint, and creates one header cell and one bound data cell for each column. While
 * printing, each data row is coloured red or green by the condition, and each detail band redraws
 * its cell borders.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Drawing;

namespace ReportBuilder
{
    public partial class StanderGrid_Report_ForeColorNumberCondetion : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Holds the report's configuration, and it is read again on every row print to get the
        /// condition column and predicate.
        /// </summary>
        StanderGrid_Report_ForeColorNumberCondetion_Properties _Properties;

        /// <summary>
        /// Usable width between the margins, less 5. For example, a page 827 wide with 17-unit side
        /// margins gives 788.
        /// </summary>
        int _Width;
        int ColumsCount;
        /// <summary>
        /// Guards Load, because BeforePrint can be raised more than once, and a second run would
        /// add duplicate summary rows.
        /// </summary>
        bool _Loaded;

        public StanderGrid_Report_ForeColorNumberCondetion(StanderGrid_Report_ForeColorNumberCondetion_Properties Properties)
        {
            this.InitializeComponent();
            _Properties = Properties;

            ShowPrintMarginsWarning = false;
            this.PaperKind = _Properties.PaperKind;
            this.Landscape = _Properties.IsLandscape;
            this.DataSource = _Properties.Sourse;
            this.DisplayName = xrLabel_ReportTitle.Text = _Properties.Title;
            xrLabel_FilterInfo.Text = _Properties.FilterInfo;

            // Measured after PaperKind and Landscape are applied, so the width follows the chosen
            // page.
            _Width = System.Convert.ToInt32(PageWidth - Margins.Left - Margins.Right - 5);
            ColumsCount = _Properties.Columns.Count;
        }

        private void CashStatment_Report_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_Loaded)
                return;
            // The flag is set before Load runs, so a Load that throws is not retried.
            _Loaded = true;
            Load();
        }

        private void Load()
        {
            // BeginInit and EndInit bracket all the size and cell changes so that each table is
            // laid out once at the end.
            xrTable_data.BeginInit();
            xrTable_Heder.BeginInit();
            xrTable_Summary.BeginInit();
            xrTable_CompanyInfo.BeginInit();

            xrLabel_ReportTitle.WidthF = xrLabel_ComanyName.WidthF = _Width;
            xrLabel_FilterInfo.WidthF = _Width;

            xrTableRow1.WidthF = xrTable_data.WidthF = _Width;
            xrTableRow2.WidthF = xrTable_Heder.WidthF = _Width;

            xrTable_data.LocationF = new PointF(0, xrTable_data.LocationF.Y);
            xrTable_Heder.LocationF = new PointF(0, xrTable_Heder.LocationF.Y);

            // The company table fills the space to the right of the summary table. With a width of
            // 788 and a summary 302.08 wide, it gets 485.92.
            xrTable_CompanyInfo.WidthF = _Width - xrTable_Summary.WidthF;
            xrTable_CompanyInfo.LocationF = new PointF(xrTable_Summary.WidthF, xrTable_Summary.LocationF.Y);

            xrTableCell1.WidthF = xrTable_data.WidthF / ColumsCount;
            xrTableCell1_Heder.WidthF = xrTable_data.WidthF / ColumsCount;

            // Removes the designer's placeholder cells before the cells for each column are added.
            xrTableRow2.Cells.Clear();
            xrTableRow1.Cells.Clear();
            for (int i = 0; i < _Properties.Columns.Count; i++)
            {
                // A column named "ShowImage" gets no cell, so its MinimumWidth takes no share of
                // the table.
                if (_Properties.Columns[i].Name != "ShowImage")
                {
                    XRTableCell C = new XRTableCell();
                    XRTableCell C_Heder = new XRTableCell();
                    // MinimumWidth is treated as a percentage of the table width. For example, 25
                    // on a 788 table gives 197.
                    C.WidthF = xrTable_data.WidthF * (_Properties.Columns[i].MinimumWidth / 100f);
                    C_Heder.WidthF = xrTable_data.WidthF * (_Properties.Columns[i].MinimumWidth / 100f);

                    string format = "";
                    // The first matching rule wins: a name containing "percent" in any case, then
                    // FormatDate, then FormatNumber. The number format shows negatives in
                    // parentheses.
                    if (_Properties.Columns[i].Name.ToLower().Contains("percent"))
                    {
                        format = "{0:P}";
                    }
                    else if (_Properties.Columns[i].FormatDate)
                    {
                        format = "{0:dd/MM/yyyy}";
                    }
                    else if (_Properties.Columns[i].FormatNumber)
                    {
                        format = "{0:#,##0.00;( #,##0.00 )}";
                    }

                    if (!string.IsNullOrEmpty(format))
                    {
                        // A null data source binds the cell to the report's DataSource, by column
                        // name.
                        C.DataBindings.Add("Text", null, _Properties.Columns[i].Name, format);
                    }
                    else
                    {
                        C.DataBindings.Add("Text", null, _Properties.Columns[i].Name);
                    }

                    C_Heder.Text = _Properties.Columns[i].Caption;

                    xrTableRow1.Cells.Add(C);
                    xrTableRow2.Cells.Add(C_Heder);

                    C.Tag = _Properties.Columns[i].Name;
                    xrTableRow1.BeforePrint += XrTableRow1_BeforePrint;
                }
            }

            // With no summaries, the whole summary table is hidden, including its designer row.
            if (_Properties.summaryList == null || _Properties.summaryList.Count == 0)
            {
                xrTable_Summary.Visible = false;
            }
            else
            {
                foreach (var S in _Properties.summaryList)
                {
                    XRTableRow xrTableRow_Summary = new XRTableRow();
                    xrTableRow_Summary.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
                                                                            new DevExpress.XtraReports.UI.XRTableCell() { Text = S.Name,Font=(DevExpress.Drawing.DXFont)new Font(Font.Name,Font.Size,FontStyle.Bold)},
                                                                            new DevExpress.XtraReports.UI.XRTableCell() { Text = S.Data}});

                    this.xrTable_Summary.Rows.Add(xrTableRow_Summary);
                }
            }

            xrTable_CompanyInfo.EndInit();
            xrTable_Summary.EndInit();
            xrTable_data.EndInit();
            xrTable_Heder.EndInit();


            lbl_AppName.Text = "برنامج المسار لإدارة مصانع الغزل \n 01000000000 - 01000000001";

        }

        private void XrTableRow1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            XRTableRow XR = sender as XRTableRow;

            object value = GetCurrentColumnValue(_Properties.ConditionColumnName);

            // A missing Condition counts as false, so every row prints green.
            bool ShowIt = _Properties.Condition != null && _Properties.Condition(value);

            foreach (XRTableCell xRTableCell in XR.Cells)
            {
                // All cells in the row share one colour, red when the condition holds and green
                // otherwise.
                xRTableCell.ForeColor = ShowIt ? Color.FromArgb(192, 57, 43) : Color.FromArgb(10, 122, 5);
            }
        }


        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs for each detail band, so every data cell gets left, right and bottom borders.
            foreach (XRTableCell xRTableCell in xrTableRow1.Cells)
            {
                xRTableCell.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            }
        }
    }
}
