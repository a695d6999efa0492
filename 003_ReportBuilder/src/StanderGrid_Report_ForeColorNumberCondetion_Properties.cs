/*
 * Holds the settings for a grid report whose text color depends on a condition: data source,
 * columns, title, paper setup and a predicate, plus name-and-data summary pairs and a two-value
 * lot declaration type. The classes only store values, and nothing here builds the report.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using DevExpress.Drawing.Printing;
namespace ReportBuilder
{
    public class StanderGrid_Report_ForeColorNumberCondetion_Properties
    {
        public string FilterInfo { get; set; } = "";
        /// <summary>
        /// Typed as object, so any data source can be assigned, and nothing here checks it.
        /// </summary>
        public object Sourse { get; set; }
        public List<ReportColumns> Columns { get; set; } //Columns
        public List<string> MergedColumnNames { get; set; } //Gruplanmışvekolayokunasütunlar


        public string Title { get; set; }//RaporBaşlığı
        public List<SummaryClass> summaryList { get; set; }//Tablonunaltına yazılacakKişi bilgileri.
        public bool IsLandscape { get; set; }
        /// <summary>
        /// Starts as A4 when not set.
        /// </summary>
        public DXPaperKind PaperKind { get; set; } = DXPaperKind.A4; //KağıtBoyutu
        /// <summary>
        /// Empty by default, like FilterInfo, instead of null. Condition has no default and stays
        /// null until set.
        /// </summary>
        public string ConditionColumnName { get; set; } = "";//Koşuluneklenecekcolumnismi
        public Predicate<object> Condition { get; set; }//NasılBoyamadekoşulu.
    }

    public class SummaryClass
    {
        /// <summary>
        /// Arguments come name first, then data.
        /// </summary>
        public SummaryClass(string name, string data)
        {
            Data = data;
            Name = name;
        }
        public string Name { get; set; }
        public string Data { get; set; }
    }
    public enum LotDelcareType
    {
        /// <summary>
        /// ByRowMaterials is 0, so it is this enum's default value.
        /// </summary>
        ByRowMaterials, ByReadyMaterials
    }

}
