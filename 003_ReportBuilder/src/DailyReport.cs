/*
 * Builds a report whose content bands are picked at run time. Each list passed to the constructor
 * is matched, by its element type, to a title and a column set in Sections. ReportSection.Create
 * then turns that list into one band, sized to the printable width.
 */
using DevExpress.XtraReports.UI;
using DomainServices.Dto;

namespace ReportBuilder
{
    /// <summary>
    /// Daily report: each entry of the list is one list the daily repository returns (item
    /// statement, spare-part statement, stock list) and prints as a section, in the list's order.
    /// </summary>
    public partial class DailyReport : DevExpress.XtraReports.UI.XtraReport
    {
        // The section of each daily list, by the row type IDailySpiningRepository returns.
        private static readonly Dictionary<Type, (string Title, (string, string, string)[] Columns)> Sections = new()
        {
            [typeof(RawMaterialsItemStatmentDTO)] = ("حركة الأصناف", new (string, string, string)[]
            {
                ("No", "رقم الحركة", null), ("MovementDate", "التاريخ", "{0:dd/MM/yyyy}"), ("OperationType", "العملية", null),
                ("ItemName", "الصنف", null), ("CategoryItemName", "المجموعة", null), ("EnterQuantity", "وارد", "{0:N2}"),
                ("ExitQuantity", "منصرف", "{0:N2}"), ("Balance", "الرصيد", "{0:N2}"), ("LotNO", "اللوط", null),
            }),
            [typeof(SparePartStatmentDTO_Daily)] = ("حركة قطع الغيار", new (string, string, string)[]
            {
                ("No", "رقم الحركة", null), ("MovementDate", "التاريخ", "{0:dd/MM/yyyy}"), ("OperationType", "العملية", null),
                ("ItemName", "الصنف", null), ("CategoryItemName", "المجموعة", null), ("EnterCount", "وارد", "{0:N2}"),
                ("ExitCount", "منصرف", "{0:N2}"), ("Balance", "الرصيد", "{0:N2}"),
            }),
            [typeof(RawMaterialsStockListDTO)] = ("أرصدة الأصناف", new (string, string, string)[]
            {
                ("CategoryName", "المجموعة", null), ("ItemName", "الصنف", null), ("Quantity", "الكمية", "{0:N2}"),
                ("Count", "العدد", "{0:N2}"), ("Price", "السعر", "{0:N2}"), ("TotalAmount", "الإجمالي", "{0:N2}"),
            }),
        };

        /// <summary>
        /// Each element must be a sequence whose element type is a key of Sections. Any other row
        /// type throws KeyNotFoundException. An object with no IEnumerable&lt;T&gt; interface makes
        /// First throw InvalidOperationException. An empty list adds no bands.
        /// </summary>
        public DailyReport(List<object> reports)
        {
            InitializeComponent();
            // Stops the print-time message about controls that lie outside the page margins.
            ShowPrintMarginsWarning = false;
            // Computed after InitializeComponent, so it uses the report's configured page size and
            // margins.
            float width = PageWidth - Margins.Left - Margins.Right - 4;
            foreach (object rows in reports)
            {
                // The element type comes from the runtime type, so a
                // List<SparePartStatmentDTO_Daily> yields SparePartStatmentDTO_Daily. A list
                // declared with a base or object element type matches no key.
                Type rowType = rows.GetType().GetInterfaces()
                    .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
                var section = Sections[rowType];
                // Every column tuple holds a property name, a caption, and a format string or
                // null.
                Bands.Add(ReportSection.Create(section.Title, rows, width, section.Columns));
            }
        }
    }
}
