/*
 * Holds the settings for one grid report: data source, columns, merged column names, title,
 * summaries, filter text, paper size and orientation.
 */
using DevExpress.Drawing.Printing;
using System.Collections.Generic;


namespace ReportBuilder
{
    public class StanderGrid_Report_ForeColor_Properties
    {
        public object Sourse { get; set; }
        public List<ReportColumns> Columns { get; set; }
        public List<string> MergedColumnNames { get; set; }
        public string Title { get; set; }
        public List<SummaryClass> summaryList { get; set; }

        public string FilterInfo { get; set; } = "";

        /// <summary>
        /// With IsLandscape left false, the report defaults to A4 portrait.
        /// </summary>
        public DXPaperKind PaperKind { get; set; } = DXPaperKind.A4;

        /// <summary>
        /// Both total fields default to empty strings, not null.
        /// </summary>
        public string TotalColumnName { get; set; } = "";
        public string TotalColumnValue { get; set; } = "";

       
        public bool IsLandscape { get; set; } = false;
    }
}
