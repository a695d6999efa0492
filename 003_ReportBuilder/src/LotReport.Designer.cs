namespace ReportBuilder
{
    partial class LotReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            lbl_Title = new DevExpress.XtraReports.UI.XRLabel();
            ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrTable_Lot = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow_Lot1 = new DevExpress.XtraReports.UI.XRTableRow();
            cell_No_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_No = new DevExpress.XtraReports.UI.XRTableCell();
            cell_CreatedAt_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_CreatedAt = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow_Lot2 = new DevExpress.XtraReports.UI.XRTableRow();
            cell_Quantity_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Quantity = new DevExpress.XtraReports.UI.XRTableCell();
            cell_ExpectedPerishedPercent_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_ExpectedPerishedPercent = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow_Lot3 = new DevExpress.XtraReports.UI.XRTableRow();
            cell_ExpectedPerishedweight_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_ExpectedPerishedweight = new DevExpress.XtraReports.UI.XRTableCell();
            cell_EstimatedTimeToProduceLot_Shift_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_EstimatedTimeToProduceLot_Shift = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow_Lot4 = new DevExpress.XtraReports.UI.XRTableRow();
            cell_EstimatedTimeToProduceLot_Day_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_EstimatedTimeToProduceLot_Day = new DevExpress.XtraReports.UI.XRTableCell();
            cell_ProduceStartDate_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_ProduceStartDate = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow_Lot5 = new DevExpress.XtraReports.UI.XRTableRow();
            cell_ProduceEndDate_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_ProduceEndDate = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Warehouse_InputName_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Warehouse_InputName = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableRow_Lot6 = new DevExpress.XtraReports.UI.XRTableRow();
            cell_Warehouse_OutputName_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Warehouse_OutputName = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Warehouse_PackingMaterialsName_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Warehouse_PackingMaterialsName = new DevExpress.XtraReports.UI.XRTableCell();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            ((System.ComponentModel.ISupportInitialize)(xrTable_Lot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 15F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 19F;
            BottomMargin.Name = "BottomMargin";
            // 
            // lbl_Title
            // 
            lbl_Title.Font = new DevExpress.Drawing.DXFont("Times New Roman", 16F, DevExpress.Drawing.DXFontStyle.Bold);
            lbl_Title.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            lbl_Title.Name = "lbl_Title";
            lbl_Title.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lbl_Title.SizeF = new System.Drawing.SizeF(783F, 30F);
            lbl_Title.StylePriority.UseFont = false;
            lbl_Title.StylePriority.UseTextAlignment = false;
            lbl_Title.Text = "تقرير اللوط";
            lbl_Title.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // ReportHeader
            // 
            ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { lbl_Title });
            ReportHeader.HeightF = 40F;
            ReportHeader.Name = "ReportHeader";
            // 
            // xrTable_Lot
            // 
            xrTable_Lot.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTable_Lot.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F);
            xrTable_Lot.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable_Lot.Name = "xrTable_Lot";
            xrTable_Lot.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow_Lot1, xrTableRow_Lot2, xrTableRow_Lot3, xrTableRow_Lot4, xrTableRow_Lot5, xrTableRow_Lot6 });
            xrTable_Lot.SizeF = new System.Drawing.SizeF(783F, 150F);
            xrTable_Lot.StylePriority.UseBorders = false;
            xrTable_Lot.StylePriority.UseFont = false;
            xrTable_Lot.StylePriority.UseTextAlignment = false;
            xrTable_Lot.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow_Lot1
            // 
            xrTableRow_Lot1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_No_Caption, cell_No, cell_CreatedAt_Caption, cell_CreatedAt });
            xrTableRow_Lot1.Name = "xrTableRow_Lot1";
            xrTableRow_Lot1.Weight = 1D;
            // 
            // cell_No_Caption
            // 
            cell_No_Caption.Name = "cell_No_Caption";
            cell_No_Caption.Text = "رقم اللوط";
            cell_No_Caption.Weight = 1D;
            // 
            // cell_No
            // 
            cell_No.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[No]") });
            cell_No.Name = "cell_No";
            cell_No.Weight = 1D;
            // 
            // cell_CreatedAt_Caption
            // 
            cell_CreatedAt_Caption.Name = "cell_CreatedAt_Caption";
            cell_CreatedAt_Caption.Text = "تاريخ الإنشاء";
            cell_CreatedAt_Caption.Weight = 1D;
            // 
            // cell_CreatedAt
            // 
            cell_CreatedAt.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[CreatedAt]") });
            cell_CreatedAt.Name = "cell_CreatedAt";
            cell_CreatedAt.TextFormatString = "{0:dd/MM/yyyy}";
            cell_CreatedAt.Weight = 1D;
            // 
            // xrTableRow_Lot2
            // 
            xrTableRow_Lot2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_Quantity_Caption, cell_Quantity, cell_ExpectedPerishedPercent_Caption, cell_ExpectedPerishedPercent });
            xrTableRow_Lot2.Name = "xrTableRow_Lot2";
            xrTableRow_Lot2.Weight = 1D;
            // 
            // cell_Quantity_Caption
            // 
            cell_Quantity_Caption.Name = "cell_Quantity_Caption";
            cell_Quantity_Caption.Text = "الكمية";
            cell_Quantity_Caption.Weight = 1D;
            // 
            // cell_Quantity
            // 
            cell_Quantity.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Quantity]") });
            cell_Quantity.Name = "cell_Quantity";
            cell_Quantity.TextFormatString = "{0:N2}";
            cell_Quantity.Weight = 1D;
            // 
            // cell_ExpectedPerishedPercent_Caption
            // 
            cell_ExpectedPerishedPercent_Caption.Name = "cell_ExpectedPerishedPercent_Caption";
            cell_ExpectedPerishedPercent_Caption.Text = "نسبة التالف المتوقع";
            cell_ExpectedPerishedPercent_Caption.Weight = 1D;
            // 
            // cell_ExpectedPerishedPercent
            // 
            cell_ExpectedPerishedPercent.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ExpectedPerishedPercent]") });
            cell_ExpectedPerishedPercent.Name = "cell_ExpectedPerishedPercent";
            cell_ExpectedPerishedPercent.TextFormatString = "{0:P}";
            cell_ExpectedPerishedPercent.Weight = 1D;
            // 
            // xrTableRow_Lot3
            // 
            xrTableRow_Lot3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_ExpectedPerishedweight_Caption, cell_ExpectedPerishedweight, cell_EstimatedTimeToProduceLot_Shift_Caption, cell_EstimatedTimeToProduceLot_Shift });
            xrTableRow_Lot3.Name = "xrTableRow_Lot3";
            xrTableRow_Lot3.Weight = 1D;
            // 
            // cell_ExpectedPerishedweight_Caption
            // 
            cell_ExpectedPerishedweight_Caption.Name = "cell_ExpectedPerishedweight_Caption";
            cell_ExpectedPerishedweight_Caption.Text = "التالف المتوقع";
            cell_ExpectedPerishedweight_Caption.Weight = 1D;
            // 
            // cell_ExpectedPerishedweight
            // 
            cell_ExpectedPerishedweight.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ExpectedPerishedweight]") });
            cell_ExpectedPerishedweight.Name = "cell_ExpectedPerishedweight";
            cell_ExpectedPerishedweight.TextFormatString = "{0:N2}";
            cell_ExpectedPerishedweight.Weight = 1D;
            // 
            // cell_EstimatedTimeToProduceLot_Shift_Caption
            // 
            cell_EstimatedTimeToProduceLot_Shift_Caption.Name = "cell_EstimatedTimeToProduceLot_Shift_Caption";
            cell_EstimatedTimeToProduceLot_Shift_Caption.Text = "الاشغال المتوقع بالوردية";
            cell_EstimatedTimeToProduceLot_Shift_Caption.Weight = 1D;
            // 
            // cell_EstimatedTimeToProduceLot_Shift
            // 
            cell_EstimatedTimeToProduceLot_Shift.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[EstimatedTimeToProduceLot_Shift]") });
            cell_EstimatedTimeToProduceLot_Shift.Name = "cell_EstimatedTimeToProduceLot_Shift";
            cell_EstimatedTimeToProduceLot_Shift.TextFormatString = "{0:N2}";
            cell_EstimatedTimeToProduceLot_Shift.Weight = 1D;
            // 
            // xrTableRow_Lot4
            // 
            xrTableRow_Lot4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_EstimatedTimeToProduceLot_Day_Caption, cell_EstimatedTimeToProduceLot_Day, cell_ProduceStartDate_Caption, cell_ProduceStartDate });
            xrTableRow_Lot4.Name = "xrTableRow_Lot4";
            xrTableRow_Lot4.Weight = 1D;
            // 
            // cell_EstimatedTimeToProduceLot_Day_Caption
            // 
            cell_EstimatedTimeToProduceLot_Day_Caption.Name = "cell_EstimatedTimeToProduceLot_Day_Caption";
            cell_EstimatedTimeToProduceLot_Day_Caption.Text = "الاشغال المتوقع باليوم";
            cell_EstimatedTimeToProduceLot_Day_Caption.Weight = 1D;
            // 
            // cell_EstimatedTimeToProduceLot_Day
            // 
            cell_EstimatedTimeToProduceLot_Day.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[EstimatedTimeToProduceLot_Day]") });
            cell_EstimatedTimeToProduceLot_Day.Name = "cell_EstimatedTimeToProduceLot_Day";
            cell_EstimatedTimeToProduceLot_Day.TextFormatString = "{0:N2}";
            cell_EstimatedTimeToProduceLot_Day.Weight = 1D;
            // 
            // cell_ProduceStartDate_Caption
            // 
            cell_ProduceStartDate_Caption.Name = "cell_ProduceStartDate_Caption";
            cell_ProduceStartDate_Caption.Text = "بداية الإنتاج";
            cell_ProduceStartDate_Caption.Weight = 1D;
            // 
            // cell_ProduceStartDate
            // 
            cell_ProduceStartDate.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProduceStartDate]") });
            cell_ProduceStartDate.Name = "cell_ProduceStartDate";
            cell_ProduceStartDate.TextFormatString = "{0:dd/MM/yyyy}";
            cell_ProduceStartDate.Weight = 1D;
            // 
            // xrTableRow_Lot5
            // 
            xrTableRow_Lot5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_ProduceEndDate_Caption, cell_ProduceEndDate, cell_Warehouse_InputName_Caption, cell_Warehouse_InputName });
            xrTableRow_Lot5.Name = "xrTableRow_Lot5";
            xrTableRow_Lot5.Weight = 1D;
            // 
            // cell_ProduceEndDate_Caption
            // 
            cell_ProduceEndDate_Caption.Name = "cell_ProduceEndDate_Caption";
            cell_ProduceEndDate_Caption.Text = "نهاية الإنتاج";
            cell_ProduceEndDate_Caption.Weight = 1D;
            // 
            // cell_ProduceEndDate
            // 
            cell_ProduceEndDate.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ProduceEndDate]") });
            cell_ProduceEndDate.Name = "cell_ProduceEndDate";
            cell_ProduceEndDate.TextFormatString = "{0:dd/MM/yyyy}";
            cell_ProduceEndDate.Weight = 1D;
            // 
            // cell_Warehouse_InputName_Caption
            // 
            cell_Warehouse_InputName_Caption.Name = "cell_Warehouse_InputName_Caption";
            cell_Warehouse_InputName_Caption.Text = "مخزن الخامات";
            cell_Warehouse_InputName_Caption.Weight = 1D;
            // 
            // cell_Warehouse_InputName
            // 
            cell_Warehouse_InputName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Warehouse_InputName]") });
            cell_Warehouse_InputName.Name = "cell_Warehouse_InputName";
            cell_Warehouse_InputName.Weight = 1D;
            // 
            // xrTableRow_Lot6
            // 
            xrTableRow_Lot6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_Warehouse_OutputName_Caption, cell_Warehouse_OutputName, cell_Warehouse_PackingMaterialsName_Caption, cell_Warehouse_PackingMaterialsName });
            xrTableRow_Lot6.Name = "xrTableRow_Lot6";
            xrTableRow_Lot6.Weight = 1D;
            // 
            // cell_Warehouse_OutputName_Caption
            // 
            cell_Warehouse_OutputName_Caption.Name = "cell_Warehouse_OutputName_Caption";
            cell_Warehouse_OutputName_Caption.Text = "مخزن الإنتاج";
            cell_Warehouse_OutputName_Caption.Weight = 1D;
            // 
            // cell_Warehouse_OutputName
            // 
            cell_Warehouse_OutputName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Warehouse_OutputName]") });
            cell_Warehouse_OutputName.Name = "cell_Warehouse_OutputName";
            cell_Warehouse_OutputName.Weight = 1D;
            // 
            // cell_Warehouse_PackingMaterialsName_Caption
            // 
            cell_Warehouse_PackingMaterialsName_Caption.Name = "cell_Warehouse_PackingMaterialsName_Caption";
            cell_Warehouse_PackingMaterialsName_Caption.Text = "مخزن مواد التعبئة";
            cell_Warehouse_PackingMaterialsName_Caption.Weight = 1D;
            // 
            // cell_Warehouse_PackingMaterialsName
            // 
            cell_Warehouse_PackingMaterialsName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Warehouse_PackingMaterialsName]") });
            cell_Warehouse_PackingMaterialsName.Name = "cell_Warehouse_PackingMaterialsName";
            cell_Warehouse_PackingMaterialsName.Weight = 1D;
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable_Lot });
            Detail.HeightF = 160F;
            Detail.Name = "Detail";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(300F, 10F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.SizeF = new System.Drawing.SizeF(183F, 14F);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrPageInfo1 });
            PageFooter.HeightF = 30F;
            PageFooter.Name = "PageFooter";
            // 
            // LotReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, ReportHeader, Detail, PageFooter });
            DisplayName = "تقرير اللوط";
            Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F);
            Margins = new DevExpress.Drawing.DXMargins(20F, 20F, 15F, 19F);
            PageHeight = 1169;
            PageWidth = 827;
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            RightToLeft = DevExpress.XtraReports.UI.RightToLeft.Yes;
            RightToLeftLayout = DevExpress.XtraReports.UI.RightToLeftLayout.Yes;
            Version = "24.2";
            ((System.ComponentModel.ISupportInitialize)(xrTable_Lot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel lbl_Title;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRTable xrTable_Lot;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Lot1;
        private DevExpress.XtraReports.UI.XRTableCell cell_No_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_No;
        private DevExpress.XtraReports.UI.XRTableCell cell_CreatedAt_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_CreatedAt;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Lot2;
        private DevExpress.XtraReports.UI.XRTableCell cell_Quantity_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_Quantity;
        private DevExpress.XtraReports.UI.XRTableCell cell_ExpectedPerishedPercent_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_ExpectedPerishedPercent;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Lot3;
        private DevExpress.XtraReports.UI.XRTableCell cell_ExpectedPerishedweight_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_ExpectedPerishedweight;
        private DevExpress.XtraReports.UI.XRTableCell cell_EstimatedTimeToProduceLot_Shift_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_EstimatedTimeToProduceLot_Shift;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Lot4;
        private DevExpress.XtraReports.UI.XRTableCell cell_EstimatedTimeToProduceLot_Day_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_EstimatedTimeToProduceLot_Day;
        private DevExpress.XtraReports.UI.XRTableCell cell_ProduceStartDate_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_ProduceStartDate;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Lot5;
        private DevExpress.XtraReports.UI.XRTableCell cell_ProduceEndDate_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_ProduceEndDate;
        private DevExpress.XtraReports.UI.XRTableCell cell_Warehouse_InputName_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_Warehouse_InputName;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Lot6;
        private DevExpress.XtraReports.UI.XRTableCell cell_Warehouse_OutputName_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_Warehouse_OutputName;
        private DevExpress.XtraReports.UI.XRTableCell cell_Warehouse_PackingMaterialsName_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_Warehouse_PackingMaterialsName;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
    }
}
