/*
 * Builds a DetailReportBand that prints a titled table over its own data source: a report header
 * with the title and a caption row, a detail band with one bound row per item, and a report footer
 * with per-column sums. Create fills three parallel rows, adding one cell per column to each, so
 * the three tables line up column for column. Table wraps each row in a bordered table of the
 * given width at a given top offset.
 */
using DevExpress.XtraReports.UI;

namespace ReportBuilder
{
    /// <summary>
    /// A titled table over a list of its own, printed below its report's detail: a caption row,
    /// one row per item bound to the named fields, and a totals row when total fields are given.
    /// LotReport and DailyReport print their lists this way.
    /// </summary>
    internal static class ReportSection
    {
        public static DetailReportBand Create(string title, object dataSource, float width,
            (string Field, string Caption, string Format)[] columns, params string[] totals)
        {
            // The header and footer rows share the same grey background and bold font, so the
            // caption and totals rows match.
            XRTableRow header = new XRTableRow { BackColor = System.Drawing.Color.Gainsboro, Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F, DevExpress.Drawing.DXFontStyle.Bold) };
            XRTableRow data = new XRTableRow();
            XRTableRow footer = new XRTableRow { BackColor = System.Drawing.Color.Gainsboro, Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F, DevExpress.Drawing.DXFontStyle.Bold) };
            // Each column adds exactly one cell of weight 1 to every row, so all columns are
            // equally wide and aligned in the header, data and footer tables.
            foreach (var column in columns)
            {
                header.Cells.Add(new XRTableCell { Text = column.Caption, Weight = 1D });

                XRTableCell cell = new XRTableCell { Weight = 1D };
                // A null data source makes the cell bind to the band's own data source; Format is
                // applied to the field's value.
                cell.DataBindings.Add("Text", null, column.Field, column.Format);
                data.Cells.Add(cell);

                XRTableCell total = new XRTableCell { Weight = 1D };
                // Totals are matched to columns by exact field name, and a column without a total
                // leaves an empty cell.
                if (totals.Contains(column.Field))
                {
                    // A report-wide running summary with sumSum adds the field over every row of
                    // this section, and N2 prints the sum with two decimals, so 1234.5 shows as
                    // 1,234.50 under a culture that groups thousands with commas.
                    total.Summary = new XRSummary { Running = SummaryRunning.Report };
                    total.ExpressionBindings.AddRange(new[] { new ExpressionBinding("BeforePrint", "Text", "sumSum([" + column.Field + "])") });
                    total.TextFormatString = "{0:N2}";
                }
                footer.Cells.Add(total);
            }
            // The first footer cell always carries a fixed caption, so columns must hold at least
            // one entry.
            footer.Cells[0].Text = "الإجمالي";

            DetailReportBand section = new DetailReportBand { DataSource = dataSource };
            section.Bands.AddRange(new Band[]
            {
                new ReportHeaderBand
                {
                    // The title label spans 5 to 30 and the caption table 33 to 58, which fills
                    // the 58-point header.
                    HeightF = 58F,
                    Controls =
                    {
                        new XRLabel
                        {
                            Text = title,
                            Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold),
                            LocationFloat = new DevExpress.Utils.PointFloat(0F, 5F),
                            SizeF = new System.Drawing.SizeF(width, 25F),
                            TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight,
                        },
                        Table(header, width, 33F),
                    },
                },
                new DetailBand { HeightF = 25F, Controls = { Table(data, width, 0F) } },
                new ReportFooterBand { HeightF = 25F, Visible = totals.Length > 0, Controls = { Table(footer, width, 0F) } },
            });
            return section;
        }

        private static XRTable Table(XRTableRow row, float width, float top)
        {
            XRTable table = new XRTable
            {
                Borders = DevExpress.XtraPrinting.BorderSide.All,
                Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F),
                LocationFloat = new DevExpress.Utils.PointFloat(0F, top),
                SizeF = new System.Drawing.SizeF(width, 25F),
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter,
            };
            table.Rows.Add(row);
            return table;
        }
    }
}
