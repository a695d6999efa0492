/*
 * Plain settable properties for one report column, with no validation or defaults.
 */
namespace ReportBuilder
{
    public class ReportColumns
    {
        public string Name { get; set; }

        public string Caption { get; set; }

        public bool FormatNumber { get; set; }

        public bool FormatDate { get; set; }

        public float MinimumWidth { get; set; }
    }
}
