/*
 * Carries the settings for building a grid report as plain settable properties, with defaults for
 * paper size, filter text, the total label and value, and dependencies.
 */
using System.Collections.Generic;
using DevExpress.Drawing.Printing;

namespace ReportBuilder
{
    public class StanderGrid_Report_CustomDesign_Properties
    {
        public object Sourse { get; set; }
        public List<ReportColumns> Columns { get; set; } 
        public List<string> MergedColumnNames { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// A4 unless a caller sets another kind.
        /// </summary>
        public DXPaperKind PaperKind { get; set; }=DXPaperKind.A4;
        public List<SummaryClass> summaryList { get; set; }
        public bool IsLandscape { get; set; }
        public string FilterInfo { get; set; } = "";
        public string TotalColumnName { get; set; } = string.Empty;
        public string TotalColumnValue { get; set; } = string.Empty;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public Dictionary<string, string> DependsOn { get; set; } = new Dictionary<string, string>();

    }
}
