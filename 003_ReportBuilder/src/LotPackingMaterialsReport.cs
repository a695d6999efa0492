/*
 * Builds the designed layout, then sets the caller's title and, when ShowCount is false, drops the
 * count column.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;

namespace ReportBuilder
{
    public partial class LotPackingMaterialsReport : DevExpress.XtraReports.UI.XtraReport
    {
        public LotPackingMaterialsReport(string Title, bool ShowCount)
        {
            InitializeComponent();

            lbl_Title.Text = Title; 
            if(!ShowCount)
            {
                // The count cell is removed from the data, header and footer rows together so
                // their columns stay lined up.
                xrTableRow_Data.Cells.Remove(cell_Count);
                xrTableRow_Header.Cells.Remove(cell_Count_Header);
                xrTableRow_Footer.Cells.Remove(cell_Count_Footer);
            }
        }
    }
}
