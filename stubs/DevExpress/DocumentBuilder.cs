// Stand-in for the document engine of XtraReports 24.2: a plain print pass, with no real layout.
// Bands print top to bottom: ReportHeader once, then PageHeader and the GroupHeaders that repeat on
// every page, Detail once per data row (each row followed by the DetailReportBand sections, over
// their own data), ReportFooter once, and PageFooter at the foot of each page. A control's data and
// expression bindings set its Text before its BeforePrint runs; a band's BeforePrint runs before
// its tables', a row's before its cells'. Each printed text is kept with its place and colours.
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.XtraReports.UI
{
    internal sealed class PrintedText
    {
        public string Text;
        public float X;
        public float Width;
        public float FontSize;
        public Color ForeColor;
        public Color BackColor;
    }

    internal sealed class PrintedLine
    {
        public float Y;
        public float Height;
        public List<PrintedText> Items = new List<PrintedText>();
    }

    /// <summary>One page; sizes and places are in hundredths of an inch.</summary>
    internal sealed class PrintedPage
    {
        public int Width;
        public int Height;
        public float MarginLeft;
        public float MarginTop;
        public List<PrintedLine> Lines = new List<PrintedLine>();
    }

    internal sealed class DocumentBuilder
    {
        /// <summary>The rows of one data source being printed.</summary>
        private sealed class Scope
        {
            public List<object> Rows;
            public object Current;
            public List<object> PrintedRows = new List<object>();
            public List<object> PageRows = new List<object>();
        }

        private readonly XtraReport report;
        private readonly List<PrintedPage> pages = new List<PrintedPage>();
        private readonly List<Scope> scopes = new List<Scope>();
        private readonly List<Band> pageHeaders = new List<Band>();
        private PageFooterBand pageFooter;
        private PrintedPage page;
        private float y;
        private float bottom;
        private float bodyTop;

        public DocumentBuilder(XtraReport report)
        {
            this.report = report;
        }

        public List<PrintedPage> Run()
        {
            if (!report.RaiseBeforePrint()) return pages;
            pageHeaders.AddRange(report.Bands.OfType<PageHeaderBand>());
            pageHeaders.AddRange(report.Bands.OfType<GroupHeaderBand>().Where(g => g.RepeatEveryPage));
            pageFooter = report.Bands.OfType<PageFooterBand>().FirstOrDefault();
            NewPage(false);
            PrintScope(report.DataSource, report.Bands, true);
            FinishPage();
            return pages;
        }

        public static object GetValue(object row, string name)
        {
            if (row == null || string.IsNullOrEmpty(name)) return null;
            var property = row.GetType().GetProperties()
                .FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
            return property?.GetValue(row);
        }

        private static List<object> Rows(object dataSource)
        {
            if (dataSource is IEnumerable rows && dataSource is not string) return rows.Cast<object>().ToList();
            // A single object is one row; no data source at all still prints the detail once.
            return new List<object> { dataSource };
        }

        private void PrintScope(object dataSource, IEnumerable<Band> bands, bool root)
        {
            var scope = new Scope { Rows = Rows(dataSource) };
            // Headers show the first row's fields.
            scope.Current = scope.Rows.FirstOrDefault();
            if (root) report.CurrentRow = scope.Current;
            scopes.Add(scope);
            foreach (var band in bands.OfType<ReportHeaderBand>()) PrintBand(band);
            if (root) foreach (var band in pageHeaders) PrintBand(band);
            foreach (var band in bands.OfType<GroupHeaderBand>().Where(g => !root || !g.RepeatEveryPage)) PrintBand(band);
            bodyTop = y;
            foreach (var row in scope.Rows)
            {
                scope.Current = row;
                if (root) report.CurrentRow = row;
                foreach (var band in bands.OfType<DetailBand>())
                    if (PrintBand(band))
                    {
                        scope.PrintedRows.Add(row);
                        scope.PageRows.Add(row);
                    }
                foreach (var section in bands.OfType<DetailReportBand>())
                    if (section.Visible && section.RaiseBeforePrint() && section.Visible)
                        PrintScope(section.DataSource, section.Bands, false);
            }
            foreach (var band in bands.OfType<ReportFooterBand>()) PrintBand(band);
            scopes.Remove(scope);
        }

        private void NewPage(bool withHeaders)
        {
            page = new PrintedPage
            {
                Width = report.PageWidth,
                Height = report.PageHeight,
                MarginLeft = report.Margins.Left,
                MarginTop = report.Margins.Top,
            };
            pages.Add(page);
            y = 0;
            bodyTop = float.MaxValue;
            bottom = report.PageHeight - report.Margins.Top - report.Margins.Bottom - (pageFooter?.HeightF ?? 0);
            foreach (var scope in scopes) scope.PageRows.Clear();
            if (withHeaders) foreach (var band in pageHeaders) PrintBand(band);
            bodyTop = y;
        }

        private void FinishPage()
        {
            var lines = new List<PrintedLine>();
            if (pageFooter != null && PrintControl(pageFooter, 0, 0, lines)) Place(lines, bottom);
        }

        /// <summary>Prints a band below the last one, on a new page when it does not fit.</summary>
        private bool PrintBand(Band band)
        {
            var lines = new List<PrintedLine>();
            if (!PrintControl(band, 0, 0, lines)) return false;
            float height = Math.Max(band.HeightF, lines.Count == 0 ? 0 : lines.Max(l => l.Y + l.Height));
            // A band that does not fit moves whole to a new page, and one taller than the page
            // space still prints past its foot; XtraReports splits a band's content across pages
            // unless KeepTogether is set.
            if (y + height > bottom && y > bodyTop)
            {
                FinishPage();
                NewPage(true);
            }
            Place(lines, y);
            y += height;
            return true;
        }

        private void Place(List<PrintedLine> lines, float top)
        {
            foreach (var line in lines)
            {
                line.Y += top;
                page.Lines.Add(line);
            }
        }

        private bool PrintControl(XRControl control, float left, float top, List<PrintedLine> lines)
        {
            if (!control.Visible) return false;
            ApplyBindings(control);
            if (!control.RaiseBeforePrint() || !control.Visible) return false;
            float x = left + control.LocationF.X;
            float controlTop = top + control.LocationF.Y;
            switch (control)
            {
                case XRTable table:
                    PrintTable(table, x, controlTop, lines);
                    break;
                case XRLabel label:
                    lines.Add(Line(controlTop, label.HeightF, Text(label, label.Text, x, label.WidthF)));
                    break;
                case XRPageInfo info:
                    lines.Add(Line(controlTop, info.HeightF, Text(info, pages.Count.ToString(CultureInfo.InvariantCulture), x, info.WidthF)));
                    break;
                default:
                    foreach (var child in control.Controls.ToList()) PrintControl(child, x, controlTop, lines);
                    break;
            }
            return true;
        }

        /// <summary>
        /// One line per row. A cell is as wide as its WidthF, or else takes its Weight's share of
        /// the table width.
        /// </summary>
        private void PrintTable(XRTable table, float x, float top, List<PrintedLine> lines)
        {
            float share = table.HeightF / Math.Max(1, table.Rows.Count);
            foreach (var row in table.Rows.ToList())
            {
                if (!row.Visible) continue;
                ApplyBindings(row);
                if (!row.RaiseBeforePrint() || !row.Visible) continue;
                var line = new PrintedLine { Y = top, Height = Math.Max(share, (row.Font?.Size ?? 10F) * 2F) };
                var cells = row.Cells.ToList();
                double weights = cells.Sum(c => c.Weight);
                float cellX = x;
                foreach (var cell in cells)
                {
                    float width = cell.WidthF > 0 ? cell.WidthF
                        : weights > 0 ? (float)(table.WidthF * cell.Weight / weights)
                        : table.WidthF / cells.Count;
                    if (cell.Visible)
                    {
                        ApplyBindings(cell);
                        if (cell.RaiseBeforePrint() && cell.Visible) line.Items.Add(Text(cell, cell.Text, cellX, width));
                    }
                    cellX += width;
                }
                lines.Add(line);
                top += line.Height;
            }
        }

        private static PrintedLine Line(float top, float height, PrintedText text)
        {
            var line = new PrintedLine { Y = top, Height = height };
            line.Items.Add(text);
            return line;
        }

        private static PrintedText Text(XRControl control, string text, float x, float width) => new PrintedText
        {
            Text = text ?? "",
            X = x,
            Width = width,
            FontSize = control.Font?.Size ?? 9.75F,
            ForeColor = control.ForeColor,
            BackColor = control.BackColor,
        };

        private void ApplyBindings(XRControl control)
        {
            foreach (var binding in control.DataBindings)
            {
                // Only Text can take a data binding in this stub, and any other property throws
                // NotSupportedException, while XtraReports also binds other properties, such as
                // Tag.
                if (binding.PropertyName != "Text") throw new NotSupportedException("Binding of " + binding.PropertyName);
                // A null data source means the data being printed.
                object value = GetValue(binding.DataSource ?? scopes[^1].Current, binding.DataMember);
                control.Text = Format(binding.FormatString, value);
            }
            foreach (var binding in control.ExpressionBindings)
            {
                // Only a BeforePrint binding of Text is evaluated here, and any other throws,
                // while XtraReports expression bindings can also set other properties, such as
                // Visible or ForeColor, and can run on other events.
                if (binding.EventName != "BeforePrint" || binding.PropertyName != "Text")
                    throw new NotSupportedException("Expression binding of " + binding.EventName + "/" + binding.PropertyName);
                var label = control as XRLabel;
                control.Text = Format(label?.TextFormatString, Evaluate(binding.Expression, label?.Summary));
            }
        }

        private static string Format(string format, object value) =>
            string.IsNullOrEmpty(format) ? Convert.ToString(value, CultureInfo.CurrentCulture) ?? ""
                                         : string.Format(CultureInfo.CurrentCulture, format, value);

        private static readonly Regex Expression = new Regex(@"^(?:\[(?<field>\w+)\]|(?<fn>sumSum|Sum)\(\[(?<field>\w+)\]\))$");

        /// <summary>
        /// [Field] is the current row's field; sumSum([Field]) the running summary of the label's
        /// Summary (rows printed so far on this page, or in the report); Sum([Field]) the total over
        /// the whole data source. Nothing else is read.
        /// </summary>
        private object Evaluate(string expression, XRSummary summary)
        {
            var match = Expression.Match(expression.Trim());
            // An expression in any other form throws here, while the XtraReports expression
            // language also has operators, literals and many more functions.
            if (!match.Success) throw new NotSupportedException("Expression " + expression);
            var scope = scopes[^1];
            string field = match.Groups["field"].Value;
            switch (match.Groups["fn"].Value)
            {
                case "sumSum": return Sum(summary?.Running == SummaryRunning.Report ? scope.PrintedRows : scope.PageRows, field);
                case "Sum": return Sum(scope.Rows, field);
                default: return GetValue(scope.Current, field);
            }
        }

        private static object Sum(List<object> rows, string field)
        {
            var values = rows.Select(r => GetValue(r, field)).Where(v => v != null).ToList();
            if (values.Count == 0) return null;
            return values.Sum(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture));
        }
    }
}
