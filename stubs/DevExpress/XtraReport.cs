// Stand-in for DevExpress.XtraReports.UI.XtraReport (XtraReports 24.2): data source, page
// settings, CreateDocument() and ExportToPdf(path). No real layout: see DocumentBuilder.cs.
using System.ComponentModel;
using System.Drawing;
using DevExpress.Drawing;
using DevExpress.Drawing.Printing;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : Band, ISupportInitialize
    {
        private DXPaperKind paperKind;
        private bool landscape;
        private List<PrintedPage> document;

        public XtraReport()
        {
            Bands = new XRControlList<Band>(this);
            Font = new DXFont("Arial", 9.75F);
            ForeColor = Color.Black;
        }

        /// <summary>A list of rows, or a single object printed as one row.</summary>
        public object DataSource { get; set; }

        public XRControlList<Band> Bands { get; }
        public List<XRControlStyle> StyleSheet { get; } = new List<XRControlStyle>();
        public List<Watermark> Watermarks { get; } = new List<Watermark>();

        public DXMargins Margins { get; set; } = new DXMargins(100F, 100F, 100F, 100F);

        /// <summary>Page size in hundredths of an inch.</summary>
        public int PageWidth { get; set; } = 827;
        public int PageHeight { get; set; } = 1169;

        public DXPaperKind PaperKind
        {
            get => paperKind;
            set
            {
                paperKind = value;
                // A4 is 827 x 1169, turned when the report is landscape.
                PageWidth = landscape ? 1169 : 827;
                PageHeight = landscape ? 827 : 1169;
            }
        }

        /// <summary>Turning the page swaps PageWidth and PageHeight.</summary>
        public bool Landscape
        {
            get => landscape;
            set
            {
                if (value != landscape)
                {
                    (PageWidth, PageHeight) = (PageHeight, PageWidth);
                    landscape = value;
                }
            }
        }

        public string DisplayName { get; set; }
        public RightToLeftLayout RightToLeftLayout { get; set; }
        public string Version { get; set; }
        public bool ShowPrintMarginsWarning { get; set; }

        /// <summary>The row being printed, while CreateDocument runs.</summary>
        internal object CurrentRow { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>A field of the current row; null when the name is empty or no such field.</summary>
        public object GetCurrentColumnValue(string columnName) => DocumentBuilder.GetValue(CurrentRow, columnName);

        /// <summary>
        /// Runs the report's BeforePrint, then prints its bands over the data source rows and
        /// keeps the printed pages for ExportToPdf.
        /// </summary>
        public void CreateDocument()
        {
            document = new DocumentBuilder(this).Run();
        }

        /// <summary>Writes the pages of the last CreateDocument() (creating them if none) as PDF.</summary>
        public void ExportToPdf(string path)
        {
            if (document == null) CreateDocument();
            PdfWriter.Write(path, document);
        }
    }
}
