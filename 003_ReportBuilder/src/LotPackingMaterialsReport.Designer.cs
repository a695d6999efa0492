namespace ReportBuilder
{
    partial class LotPackingMaterialsReport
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
            components = new System.ComponentModel.Container();
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary4 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRWatermark Watermark1 = new DevExpress.XtraReports.UI.XRWatermark();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow_Data = new DevExpress.XtraReports.UI.XRTableRow();
            cell_Total = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Price = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Count = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Unit = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Qty = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Name = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Category = new DevExpress.XtraReports.UI.XRTableCell();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow_Header = new DevExpress.XtraReports.UI.XRTableRow();
            cell_Total_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Price_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Count_Header = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell10 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell15 = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Name_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Category_Header = new DevExpress.XtraReports.UI.XRTableCell();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            lbl_Title = new DevExpress.XtraReports.UI.XRLabel();
            ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow_Footer = new DevExpress.XtraReports.UI.XRTableRow();
            cell_Total_footer = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Price_Footer = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Count_Footer = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            cell_TotalFooter = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 0F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 0F;
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            Detail.HeightF = 27.71F;
            Detail.KeepTogether = true;
            Detail.Name = "Detail";
            // 
            // xrTable1
            // 
            xrTable1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTable1.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.RightToLeft = DevExpress.XtraReports.UI.RightToLeft.Yes;
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow_Data });
            xrTable1.SizeF = new System.Drawing.SizeF(797F, 27.70834F);
            xrTable1.StylePriority.UseBorders = false;
            xrTable1.StylePriority.UseFont = false;
            // 
            // xrTableRow_Data
            // 
            xrTableRow_Data.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_Total, cell_Price, cell_Count, cell_Unit, cell_Qty, cell_Name, cell_Category });
            xrTableRow_Data.Name = "xrTableRow_Data";
            xrTableRow_Data.Weight = 6.272721834423902D;
            // 
            // cell_Total
            // 
            cell_Total.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_Total.CanGrow = false;
            cell_Total.CanShrink = true;
            cell_Total.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Total]") });
            cell_Total.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_Total.Multiline = true;
            cell_Total.Name = "cell_Total";
            cell_Total.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Total.StylePriority.UseBorders = false;
            cell_Total.StylePriority.UseFont = false;
            cell_Total.StylePriority.UseTextAlignment = false;
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Page;
            cell_Total.Summary = xrSummary1;
            cell_Total.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Total.TextFormatString = "{0:N2}";
            cell_Total.Weight = 625.28323057739256D;
            // 
            // cell_Price
            // 
            cell_Price.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_Price.CanGrow = false;
            cell_Price.CanShrink = true;
            cell_Price.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Price]") });
            cell_Price.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_Price.Multiline = true;
            cell_Price.Name = "cell_Price";
            cell_Price.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Price.StylePriority.UseBorders = false;
            cell_Price.StylePriority.UseFont = false;
            cell_Price.StylePriority.UseTextAlignment = false;
            cell_Price.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Price.TextFormatString = "{0:N2}";
            cell_Price.Weight = 329.87707663125434D;
            // 
            // cell_Count
            // 
            cell_Count.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_Count.CanGrow = false;
            cell_Count.CanShrink = true;
            cell_Count.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Count]") });
            cell_Count.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_Count.Multiline = true;
            cell_Count.Name = "cell_Count";
            cell_Count.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Count.StylePriority.UseBorders = false;
            cell_Count.StylePriority.UseFont = false;
            cell_Count.StylePriority.UseTextAlignment = false;
            cell_Count.Text = "cell_Count";
            cell_Count.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Count.TextFormatString = "{0:N2}";
            cell_Count.Weight = 329.87707663125434D;
            // 
            // cell_Unit
            // 
            cell_Unit.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_Unit.CanGrow = false;
            cell_Unit.CanShrink = true;
            cell_Unit.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ItemUnit]") });
            cell_Unit.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_Unit.Multiline = true;
            cell_Unit.Name = "cell_Unit";
            cell_Unit.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Unit.StylePriority.UseBorders = false;
            cell_Unit.StylePriority.UseFont = false;
            cell_Unit.StylePriority.UseTextAlignment = false;
            cell_Unit.Text = "cell_Unit";
            cell_Unit.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Unit.Weight = 295.27703522371709D;
            // 
            // cell_Qty
            // 
            cell_Qty.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_Qty.CanGrow = false;
            cell_Qty.CanShrink = true;
            cell_Qty.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Quantity]") });
            cell_Qty.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_Qty.Multiline = true;
            cell_Qty.Name = "cell_Qty";
            cell_Qty.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Qty.StylePriority.UseBorders = false;
            cell_Qty.StylePriority.UseFont = false;
            cell_Qty.StylePriority.UseTextAlignment = false;
            cell_Qty.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Qty.TextFormatString = "{0:N2}";
            cell_Qty.Weight = 319.80172488669217D;
            // 
            // cell_Name
            // 
            cell_Name.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_Name.CanShrink = true;
            cell_Name.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ItemName]") });
            cell_Name.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_Name.Multiline = true;
            cell_Name.Name = "cell_Name";
            cell_Name.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Name.StylePriority.UseBorders = false;
            cell_Name.StylePriority.UseFont = false;
            cell_Name.StylePriority.UseTextAlignment = false;
            cell_Name.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            cell_Name.Weight = 627.76070021459263D;
            // 
            // cell_Category
            // 
            cell_Category.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_Category.CanShrink = true;
            cell_Category.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ItemCategoryName]") });
            cell_Category.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_Category.Multiline = true;
            cell_Category.Name = "cell_Category";
            cell_Category.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Category.StylePriority.UseBorders = false;
            cell_Category.StylePriority.UseFont = false;
            cell_Category.StylePriority.UseTextAlignment = false;
            cell_Category.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Category.Weight = 509.38257428387783D;
            // 
            // xrTable2
            // 
            xrTable2.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTable2.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10.00001F);
            xrTable2.Name = "xrTable2";
            xrTable2.RightToLeft = DevExpress.XtraReports.UI.RightToLeft.Yes;
            xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow_Header });
            xrTable2.SizeF = new System.Drawing.SizeF(796.9999F, 27.70834F);
            xrTable2.StylePriority.UseBorders = false;
            xrTable2.StylePriority.UseFont = false;
            // 
            // xrTableRow_Header
            // 
            xrTableRow_Header.BackColor = System.Drawing.Color.Gainsboro;
            xrTableRow_Header.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_Total_Header, cell_Price_Header, cell_Count_Header, xrTableCell10, xrTableCell15, cell_Name_Header, cell_Category_Header });
            xrTableRow_Header.Name = "xrTableRow_Header";
            xrTableRow_Header.StylePriority.UseBackColor = false;
            xrTableRow_Header.Weight = 1D;
            // 
            // cell_Total_Header
            // 
            cell_Total_Header.CanGrow = false;
            cell_Total_Header.CanShrink = true;
            cell_Total_Header.Multiline = true;
            cell_Total_Header.Name = "cell_Total_Header";
            cell_Total_Header.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Total_Header.StylePriority.UseTextAlignment = false;
            cell_Total_Header.Text = "الاجمالي";
            cell_Total_Header.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Total_Header.Weight = 1025.8945089788638D;
            // 
            // cell_Price_Header
            // 
            cell_Price_Header.CanGrow = false;
            cell_Price_Header.CanShrink = true;
            cell_Price_Header.Multiline = true;
            cell_Price_Header.Name = "cell_Price_Header";
            cell_Price_Header.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Price_Header.StylePriority.UseTextAlignment = false;
            cell_Price_Header.Text = "السعر";
            cell_Price_Header.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Price_Header.Weight = 541.225514696514D;
            // 
            // cell_Count_Header
            // 
            cell_Count_Header.CanGrow = false;
            cell_Count_Header.CanShrink = true;
            cell_Count_Header.Multiline = true;
            cell_Count_Header.Name = "cell_Count_Header";
            cell_Count_Header.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Count_Header.StylePriority.UseTextAlignment = false;
            cell_Count_Header.Text = "العدد";
            cell_Count_Header.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Count_Header.Weight = 541.225514696514D;
            // 
            // xrTableCell10
            // 
            xrTableCell10.CanGrow = false;
            xrTableCell10.CanShrink = true;
            xrTableCell10.Multiline = true;
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell10.StylePriority.UseTextAlignment = false;
            xrTableCell10.Text = "الوحدة";
            xrTableCell10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell10.Weight = 484.45746140540553D;
            // 
            // xrTableCell15
            // 
            xrTableCell15.CanGrow = false;
            xrTableCell15.CanShrink = true;
            xrTableCell15.Multiline = true;
            xrTableCell15.Name = "xrTableCell15";
            xrTableCell15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell15.StylePriority.UseTextAlignment = false;
            xrTableCell15.Text = "الكمية";
            xrTableCell15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell15.Weight = 524.694889805009D;
            // 
            // cell_Name_Header
            // 
            cell_Name_Header.CanShrink = true;
            cell_Name_Header.Multiline = true;
            cell_Name_Header.Name = "cell_Name_Header";
            cell_Name_Header.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Name_Header.StylePriority.UseTextAlignment = false;
            cell_Name_Header.Text = "المادة";
            cell_Name_Header.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Name_Header.Weight = 1029.9593963777472D;
            // 
            // cell_Category_Header
            // 
            cell_Category_Header.CanShrink = true;
            cell_Category_Header.Multiline = true;
            cell_Category_Header.Name = "cell_Category_Header";
            cell_Category_Header.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Category_Header.StylePriority.UseTextAlignment = false;
            cell_Category_Header.Text = "المجموعة";
            cell_Category_Header.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Category_Header.Weight = 835.73763389610784D;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            PageHeader.HeightF = 37.70835F;
            PageHeader.Name = "PageHeader";
            // 
            // ReportHeader
            // 
            ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { lbl_Title });
            ReportHeader.HeightF = 40.27777F;
            ReportHeader.Name = "ReportHeader";
            // 
            // lbl_Title
            // 
            lbl_Title.BackColor = System.Drawing.Color.Gainsboro;
            lbl_Title.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            lbl_Title.LocationFloat = new DevExpress.Utils.PointFloat(528.9444F, 17F);
            lbl_Title.Multiline = true;
            lbl_Title.Name = "lbl_Title";
            lbl_Title.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lbl_Title.SizeF = new System.Drawing.SizeF(268.0555F, 23F);
            lbl_Title.StylePriority.UseBackColor = false;
            lbl_Title.StylePriority.UseFont = false;
            lbl_Title.StylePriority.UseTextAlignment = false;
            lbl_Title.Text = "مواد التعبئة";
            lbl_Title.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // ReportFooter
            // 
            ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable3 });
            ReportFooter.HeightF = 28.05557F;
            ReportFooter.Name = "ReportFooter";
            // 
            // xrTable3
            // 
            xrTable3.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            xrTable3.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTable3.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable3.Name = "xrTable3";
            xrTable3.RightToLeft = DevExpress.XtraReports.UI.RightToLeft.Yes;
            xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow_Footer });
            xrTable3.SizeF = new System.Drawing.SizeF(796.9999F, 27.70834F);
            xrTable3.StylePriority.UseBorders = false;
            xrTable3.StylePriority.UseFont = false;
            // 
            // xrTableRow_Footer
            // 
            xrTableRow_Footer.BackColor = System.Drawing.Color.Gainsboro;
            xrTableRow_Footer.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_Total_footer, cell_Price_Footer, cell_Count_Footer, xrTableCell3, xrTableCell6, cell_TotalFooter });
            xrTableRow_Footer.Name = "xrTableRow_Footer";
            xrTableRow_Footer.StylePriority.UseBackColor = false;
            xrTableRow_Footer.Weight = 6.272721834423902D;
            // 
            // cell_Total_footer
            // 
            cell_Total_footer.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_Total_footer.CanGrow = false;
            cell_Total_footer.CanShrink = true;
            cell_Total_footer.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "sumSum([Total])") });
            cell_Total_footer.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_Total_footer.Multiline = true;
            cell_Total_footer.Name = "cell_Total_footer";
            cell_Total_footer.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Total_footer.StylePriority.UseBorders = false;
            cell_Total_footer.StylePriority.UseFont = false;
            cell_Total_footer.StylePriority.UseTextAlignment = false;
            xrSummary2.IgnoreNullValues = true;
            xrSummary2.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
            cell_Total_footer.Summary = xrSummary2;
            cell_Total_footer.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Total_footer.TextFormatString = "{0:N2}";
            cell_Total_footer.Weight = 625.28323057739256D;
            // 
            // cell_Price_Footer
            // 
            cell_Price_Footer.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_Price_Footer.CanGrow = false;
            cell_Price_Footer.CanShrink = true;
            cell_Price_Footer.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_Price_Footer.Multiline = true;
            cell_Price_Footer.Name = "cell_Price_Footer";
            cell_Price_Footer.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Price_Footer.StylePriority.UseBorders = false;
            cell_Price_Footer.StylePriority.UseFont = false;
            cell_Price_Footer.StylePriority.UseTextAlignment = false;
            cell_Price_Footer.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Price_Footer.TextFormatString = "{0:N2}";
            cell_Price_Footer.Weight = 329.87707663125434D;
            // 
            // cell_Count_Footer
            // 
            cell_Count_Footer.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_Count_Footer.CanGrow = false;
            cell_Count_Footer.CanShrink = true;
            cell_Count_Footer.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "sumSum([Count])") });
            cell_Count_Footer.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_Count_Footer.Multiline = true;
            cell_Count_Footer.Name = "cell_Count_Footer";
            cell_Count_Footer.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_Count_Footer.StylePriority.UseBorders = false;
            cell_Count_Footer.StylePriority.UseFont = false;
            cell_Count_Footer.StylePriority.UseTextAlignment = false;
            xrSummary3.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
            cell_Count_Footer.Summary = xrSummary3;
            cell_Count_Footer.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_Count_Footer.TextFormatString = "{0:N2}";
            cell_Count_Footer.Weight = 329.87707663125434D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell3.CanGrow = false;
            xrTableCell3.CanShrink = true;
            xrTableCell3.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            xrTableCell3.Multiline = true;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell3.StylePriority.UseBorders = false;
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell3.Weight = 295.27686027728359D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell6.CanGrow = false;
            xrTableCell6.CanShrink = true;
            xrTableCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "sumSum([Quantity])") });
            xrTableCell6.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            xrTableCell6.Multiline = true;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell6.StylePriority.UseBorders = false;
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrSummary4.IgnoreNullValues = true;
            xrSummary4.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
            xrTableCell6.Summary = xrSummary4;
            xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            xrTableCell6.TextFormatString = "{0:N2}";
            xrTableCell6.Weight = 319.80242901721397D;
            // 
            // cell_TotalFooter
            // 
            cell_TotalFooter.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            cell_TotalFooter.CanShrink = true;
            cell_TotalFooter.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            cell_TotalFooter.Multiline = true;
            cell_TotalFooter.Name = "cell_TotalFooter";
            cell_TotalFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            cell_TotalFooter.StylePriority.UseBorders = false;
            cell_TotalFooter.StylePriority.UseFont = false;
            cell_TotalFooter.StylePriority.UseTextAlignment = false;
            cell_TotalFooter.Text = "الإجمالي";
            cell_TotalFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            cell_TotalFooter.Weight = 1137.1427577407933D;
            // 
            // LotPackingMaterialsReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, Detail, PageHeader, ReportHeader, ReportFooter });
            Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            Margins = new DevExpress.Drawing.DXMargins(20F, 9F, 0F, 0F);
            PageHeight = 1169;
            PageWidth = 827;
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            Version = "24.2";
            Watermark1.Id = "Watermark1";
            Watermarks.AddRange(new DevExpress.XtraPrinting.Drawing.Watermark[] { Watermark1 });
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Data;
        private DevExpress.XtraReports.UI.XRTableCell cell_Price;
        private DevExpress.XtraReports.UI.XRTableCell cell_Category;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_Price_Header;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRTableCell cell_Total;
        private DevExpress.XtraReports.UI.XRTableCell cell_Total_Header;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell cell_Name_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_Category_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_Unit;
        private DevExpress.XtraReports.UI.XRTableCell cell_Qty;
        private DevExpress.XtraReports.UI.XRTableCell cell_Name;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel lbl_Title;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Footer;
        private DevExpress.XtraReports.UI.XRTableCell cell_Total_footer;
        private DevExpress.XtraReports.UI.XRTableCell cell_Price_Footer;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell cell_TotalFooter;
        private DevExpress.XtraReports.UI.XRTableCell cell_Count;
        private DevExpress.XtraReports.UI.XRTableCell cell_Count_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_Count_Footer;

    }
}
