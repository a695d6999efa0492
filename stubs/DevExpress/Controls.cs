// Stand-in for the controls and bands of DevExpress.XtraReports.UI (XtraReports 24.2), with only
// the members 003_ReportBuilder calls. Font, ForeColor and BackColor left unset are taken from the
// parent control, as in XtraReports; the print pass lives in DocumentBuilder.cs.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraReports.UI
{
    public delegate void BeforePrintEventHandler(object sender, CancelEventArgs e);

    public enum HorizontalAnchorStyles { Left, Right, Both }
    public enum VerticalAnchorStyles { Top }
    public enum RightToLeft { Yes }
    public enum RightToLeftLayout { Yes }
    public enum ProcessDuplicatesMode { Leave, SuppressAndShrink }
    public enum ProcessDuplicatesTarget { Value }
    public enum SummaryRunning { Page, Report }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UseBorderDashStyle { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
    }

    /// <summary>Child controls of a control; adding one makes this control its parent.</summary>
    public class XRControlList<T> : IEnumerable<T> where T : XRControl
    {
        private readonly XRControl owner;
        private readonly List<T> items = new List<T>();

        internal XRControlList(XRControl owner) { this.owner = owner; }

        public T this[int index] => items[index];
        public int Count => items.Count;

        public void Add(T item)
        {
            item.Parent = owner;
            items.Add(item);
        }

        public void AddRange(T[] range)
        {
            foreach (var item in range) Add(item);
        }

        public void Remove(T item)
        {
            if (items.Remove(item)) item.Parent = null;
        }

        public void Clear()
        {
            foreach (var item in items) item.Parent = null;
            items.Clear();
        }

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class XRBinding
    {
        internal XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; }
    }

    public class XRBindingCollection : List<XRBinding>
    {
        public void Add(string propertyName, object dataSource, string dataMember) =>
            Add(propertyName, dataSource, dataMember, null);

        public void Add(string propertyName, object dataSource, string dataMember, string formatString) =>
            Add(new XRBinding(propertyName, dataSource, dataMember, formatString));
    }

    public class ExpressionBinding
    {
        public ExpressionBinding(string eventName, string propertyName, string expression)
        {
            EventName = eventName;
            PropertyName = propertyName;
            Expression = expression;
        }

        public string EventName { get; }
        public string PropertyName { get; }
        public string Expression { get; }
    }

    public class XRControl : Component
    {
        private DXFont font;
        private Color foreColor;
        private Color backColor;

        public XRControl()
        {
            Controls = new XRControlList<XRControl>(this);
        }

        public string Name { get; set; }
        public string Text { get; set; } = "";
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public XRControl Parent { get; internal set; }

        public DXFont Font
        {
            get => font ?? Parent?.Font;
            set => font = value;
        }

        public Color ForeColor
        {
            get => foreColor.IsEmpty && Parent != null ? Parent.ForeColor : foreColor;
            set => foreColor = value;
        }

        public Color BackColor
        {
            get => backColor.IsEmpty && Parent != null ? Parent.BackColor : backColor;
            set => backColor = value;
        }

        public BorderSide Borders { get; set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();

        public float WidthF { get; set; }
        public float HeightF { get; set; }
        public PointF LocationF { get; set; }

        public SizeF SizeF
        {
            get => new SizeF(WidthF, HeightF);
            set { WidthF = value.Width; HeightF = value.Height; }
        }

        public PointFloat LocationFloat
        {
            get => new PointFloat(LocationF.X, LocationF.Y);
            set => LocationF = new PointF(value.X, value.Y);
        }

        public HorizontalAnchorStyles AnchorHorizontal { get; set; }
        public VerticalAnchorStyles AnchorVertical { get; set; }
        /// <summary>
        /// Stored only in this stub: a label prints at its HeightF whatever its text, while
        /// XtraReports grows a control set to CanGrow, or shrinks one set to CanShrink, to fit its
        /// content.
        /// </summary>
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        /// <summary>
        /// None of these three names is applied in this stub; XtraReports takes a control's look
        /// from the StyleSheet style of that name, and from the even and odd styles on alternate
        /// data rows.
        /// </summary>
        public string StyleName { get; set; }
        public string EvenStyleName { get; set; }
        public string OddStyleName { get; set; }
        public RightToLeft RightToLeft { get; set; }

        public XRControlList<XRControl> Controls { get; }
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        public List<ExpressionBinding> ExpressionBindings { get; } = new List<ExpressionBinding>();

        public event BeforePrintEventHandler BeforePrint;

        /// <summary>Raises BeforePrint; false when a handler cancelled printing.</summary>
        internal bool RaiseBeforePrint()
        {
            var e = new CancelEventArgs();
            BeforePrint?.Invoke(this, e);
            return !e.Cancel;
        }
    }

    public class XRSummary
    {
        public SummaryRunning Running { get; set; }
        public bool IgnoreNullValues { get; set; }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
        public string TextFormatString { get; set; }
        public XRSummary Summary { get; set; }
        /// <summary>
        /// Stored only here; in XtraReports, SuppressAndShrink hides a value equal to the one
        /// printed just above it and shrinks the label.
        /// </summary>
        public ProcessDuplicatesMode ProcessDuplicatesMode { get; set; }
        public ProcessDuplicatesTarget ProcessDuplicatesTarget { get; set; }
    }

    public class XRTableCell : XRLabel
    {
        public double Weight { get; set; }
        public XRTableRow Row => Parent as XRTableRow;
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow() { Cells = new XRControlList<XRTableCell>(this); }

        public XRControlList<XRTableCell> Cells { get; }
        public double Weight { get; set; }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable() { Rows = new XRControlList<XRTableRow>(this); }

        public XRControlList<XRTableRow> Rows { get; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Prints nothing in this stub, while XtraReports draws the line.
    /// </summary>
    public class XRLine : XRControl { }

    /// <summary>
    /// Starts no new page in this stub and prints nothing; in XtraReports the report goes on, on a
    /// new page, from this control's place.
    /// </summary>
    public class XRPageBreak : XRControl { }

    /// <summary>Prints the number of the page it is on.</summary>
    public class XRPageInfo : XRControl { }

    public class XRPictureBox : XRControl
    {
        /// <summary>
        /// Nothing draws the picture in this stub; XtraReports prints the image from ImageSource or
        /// ImageUrl.
        /// </summary>
        public ImageSource ImageSource { get; set; }
        public string ImageUrl { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    public class XRControlStyle
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public PaddingInfo Padding { get; set; }
    }

    public class Formatting
    {
        public BorderDashStyle BorderDashStyle { get; set; }
        public BorderSide Borders { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public DefaultBoolean Visible { get; set; }
    }

    public class FormattingRule
    {
        public string Name { get; set; }
        public Formatting Formatting { get; } = new Formatting();
    }

    public class XRWatermark : Watermark { }

    public class Band : XRControl { }
    public class DetailBand : Band { public bool KeepTogether { get; set; } }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class ReportHeaderBand : Band { }
    public class ReportFooterBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }
    public class GroupHeaderBand : Band { public bool RepeatEveryPage { get; set; } }

    /// <summary>A section printed, after each row of its parent, once over its own DataSource.</summary>
    public class DetailReportBand : Band
    {
        public DetailReportBand() { Bands = new XRControlList<Band>(this); }

        public object DataSource { get; set; }
        public XRControlList<Band> Bands { get; }
    }
}
