namespace ReportBuilder
{
    partial class PurchaseOrderReport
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
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            lbl_Title = new DevExpress.XtraReports.UI.XRLabel();
            xrTable_Order = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow_Order = new DevExpress.XtraReports.UI.XRTableRow();
            cell_No_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_No = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Date_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Date = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Note_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Note = new DevExpress.XtraReports.UI.XRTableCell();
            ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            xrTable_Header = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow_Header = new DevExpress.XtraReports.UI.XRTableRow();
            cell_SparePartNo_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_SparePartName_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Unit_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Count_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Price_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_TotalAmount_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_LastPurchaseDate_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_VendorName_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_TechnicianName_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_StatusName_Header = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Notes_Header = new DevExpress.XtraReports.UI.XRTableCell();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            xrTable_Data = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow_Data = new DevExpress.XtraReports.UI.XRTableRow();
            cell_SparePartNo = new DevExpress.XtraReports.UI.XRTableCell();
            cell_SparePartName = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Unit = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Count = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Price = new DevExpress.XtraReports.UI.XRTableCell();
            cell_TotalAmount = new DevExpress.XtraReports.UI.XRTableCell();
            cell_LastPurchaseDate = new DevExpress.XtraReports.UI.XRTableCell();
            cell_VendorName = new DevExpress.XtraReports.UI.XRTableCell();
            cell_TechnicianName = new DevExpress.XtraReports.UI.XRTableCell();
            cell_StatusName = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Notes = new DevExpress.XtraReports.UI.XRTableCell();
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable_Footer = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow_Footer = new DevExpress.XtraReports.UI.XRTableRow();
            cell_Total_Caption = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Total = new DevExpress.XtraReports.UI.XRTableCell();
            cell_Footer_Rest = new DevExpress.XtraReports.UI.XRTableCell();
            ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            ((System.ComponentModel.ISupportInitialize)(xrTable_Order)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable_Header)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable_Data)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable_Footer)).BeginInit();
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
            lbl_Title.SizeF = new System.Drawing.SizeF(1125F, 30F);
            lbl_Title.StylePriority.UseFont = false;
            lbl_Title.StylePriority.UseTextAlignment = false;
            lbl_Title.Text = "أمر شراء";
            lbl_Title.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTable_Order
            // 
            xrTable_Order.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTable_Order.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F);
            xrTable_Order.LocationFloat = new DevExpress.Utils.PointFloat(0F, 40F);
            xrTable_Order.Name = "xrTable_Order";
            xrTable_Order.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow_Order });
            xrTable_Order.SizeF = new System.Drawing.SizeF(1125F, 25F);
            xrTable_Order.StylePriority.UseBorders = false;
            xrTable_Order.StylePriority.UseFont = false;
            xrTable_Order.StylePriority.UseTextAlignment = false;
            xrTable_Order.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow_Order
            // 
            xrTableRow_Order.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_No_Caption, cell_No, cell_Date_Caption, cell_Date, cell_Note_Caption, cell_Note });
            xrTableRow_Order.Name = "xrTableRow_Order";
            xrTableRow_Order.Weight = 1D;
            // 
            // cell_No_Caption
            // 
            cell_No_Caption.Name = "cell_No_Caption";
            cell_No_Caption.Text = "رقم الأمر";
            cell_No_Caption.Weight = 1D;
            // 
            // cell_No
            // 
            cell_No.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[No]") });
            cell_No.Name = "cell_No";
            cell_No.Weight = 1D;
            // 
            // cell_Date_Caption
            // 
            cell_Date_Caption.Name = "cell_Date_Caption";
            cell_Date_Caption.Text = "التاريخ";
            cell_Date_Caption.Weight = 1D;
            // 
            // cell_Date
            // 
            cell_Date.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Date]") });
            cell_Date.Name = "cell_Date";
            cell_Date.TextFormatString = "{0:dd/MM/yyyy}";
            cell_Date.Weight = 1D;
            // 
            // cell_Note_Caption
            // 
            cell_Note_Caption.Name = "cell_Note_Caption";
            cell_Note_Caption.Text = "ملاحظات";
            cell_Note_Caption.Weight = 1D;
            // 
            // cell_Note
            // 
            cell_Note.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Note]") });
            cell_Note.Name = "cell_Note";
            cell_Note.Weight = 3D;
            // 
            // ReportHeader
            // 
            ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { lbl_Title, xrTable_Order });
            ReportHeader.HeightF = 75F;
            ReportHeader.Name = "ReportHeader";
            // 
            // xrTable_Header
            // 
            xrTable_Header.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTable_Header.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTable_Header.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable_Header.Name = "xrTable_Header";
            xrTable_Header.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow_Header });
            xrTable_Header.SizeF = new System.Drawing.SizeF(1125F, 25F);
            xrTable_Header.StylePriority.UseBorders = false;
            xrTable_Header.StylePriority.UseFont = false;
            xrTable_Header.StylePriority.UseTextAlignment = false;
            xrTable_Header.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow_Header
            // 
            xrTableRow_Header.BackColor = System.Drawing.Color.Gainsboro;
            xrTableRow_Header.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_SparePartNo_Header, cell_SparePartName_Header, cell_Unit_Header, cell_Count_Header, cell_Price_Header, cell_TotalAmount_Header, cell_LastPurchaseDate_Header, cell_VendorName_Header, cell_TechnicianName_Header, cell_StatusName_Header, cell_Notes_Header });
            xrTableRow_Header.Name = "xrTableRow_Header";
            xrTableRow_Header.StylePriority.UseBackColor = false;
            xrTableRow_Header.Weight = 1D;
            // 
            // cell_SparePartNo_Header
            // 
            cell_SparePartNo_Header.Name = "cell_SparePartNo_Header";
            cell_SparePartNo_Header.Text = "رقم الصنف";
            cell_SparePartNo_Header.Weight = 1D;
            // 
            // cell_SparePartName_Header
            // 
            cell_SparePartName_Header.Name = "cell_SparePartName_Header";
            cell_SparePartName_Header.Text = "الصنف";
            cell_SparePartName_Header.Weight = 2.5D;
            // 
            // cell_Unit_Header
            // 
            cell_Unit_Header.Name = "cell_Unit_Header";
            cell_Unit_Header.Text = "الوحدة";
            cell_Unit_Header.Weight = 1D;
            // 
            // cell_Count_Header
            // 
            cell_Count_Header.Name = "cell_Count_Header";
            cell_Count_Header.Text = "الكمية";
            cell_Count_Header.Weight = 1D;
            // 
            // cell_Price_Header
            // 
            cell_Price_Header.Name = "cell_Price_Header";
            cell_Price_Header.Text = "السعر";
            cell_Price_Header.Weight = 1D;
            // 
            // cell_TotalAmount_Header
            // 
            cell_TotalAmount_Header.Name = "cell_TotalAmount_Header";
            cell_TotalAmount_Header.Text = "الإجمالي";
            cell_TotalAmount_Header.Weight = 1.2D;
            // 
            // cell_LastPurchaseDate_Header
            // 
            cell_LastPurchaseDate_Header.Name = "cell_LastPurchaseDate_Header";
            cell_LastPurchaseDate_Header.Text = "آخر شراء";
            cell_LastPurchaseDate_Header.Weight = 1.2D;
            // 
            // cell_VendorName_Header
            // 
            cell_VendorName_Header.Name = "cell_VendorName_Header";
            cell_VendorName_Header.Text = "المورد";
            cell_VendorName_Header.Weight = 1.5D;
            // 
            // cell_TechnicianName_Header
            // 
            cell_TechnicianName_Header.Name = "cell_TechnicianName_Header";
            cell_TechnicianName_Header.Text = "الفني";
            cell_TechnicianName_Header.Weight = 1.5D;
            // 
            // cell_StatusName_Header
            // 
            cell_StatusName_Header.Name = "cell_StatusName_Header";
            cell_StatusName_Header.Text = "الحالة";
            cell_StatusName_Header.Weight = 1D;
            // 
            // cell_Notes_Header
            // 
            cell_Notes_Header.Name = "cell_Notes_Header";
            cell_Notes_Header.Text = "ملاحظات";
            cell_Notes_Header.Weight = 2D;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable_Header });
            PageHeader.HeightF = 25F;
            PageHeader.Name = "PageHeader";
            // 
            // xrTable_Data
            // 
            xrTable_Data.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTable_Data.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F);
            xrTable_Data.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable_Data.Name = "xrTable_Data";
            xrTable_Data.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow_Data });
            xrTable_Data.SizeF = new System.Drawing.SizeF(1125F, 25F);
            xrTable_Data.StylePriority.UseBorders = false;
            xrTable_Data.StylePriority.UseFont = false;
            xrTable_Data.StylePriority.UseTextAlignment = false;
            xrTable_Data.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow_Data
            // 
            xrTableRow_Data.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_SparePartNo, cell_SparePartName, cell_Unit, cell_Count, cell_Price, cell_TotalAmount, cell_LastPurchaseDate, cell_VendorName, cell_TechnicianName, cell_StatusName, cell_Notes });
            xrTableRow_Data.Name = "xrTableRow_Data";
            xrTableRow_Data.Weight = 1D;
            // 
            // cell_SparePartNo
            // 
            cell_SparePartNo.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SparePartNo]") });
            cell_SparePartNo.Name = "cell_SparePartNo";
            cell_SparePartNo.Weight = 1D;
            // 
            // cell_SparePartName
            // 
            cell_SparePartName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SparePartName]") });
            cell_SparePartName.Name = "cell_SparePartName";
            cell_SparePartName.Weight = 2.5D;
            // 
            // cell_Unit
            // 
            cell_Unit.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Unit]") });
            cell_Unit.Name = "cell_Unit";
            cell_Unit.Weight = 1D;
            // 
            // cell_Count
            // 
            cell_Count.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Count]") });
            cell_Count.Name = "cell_Count";
            cell_Count.TextFormatString = "{0:N2}";
            cell_Count.Weight = 1D;
            // 
            // cell_Price
            // 
            cell_Price.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Price]") });
            cell_Price.Name = "cell_Price";
            cell_Price.TextFormatString = "{0:N2}";
            cell_Price.Weight = 1D;
            // 
            // cell_TotalAmount
            // 
            cell_TotalAmount.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[TotalAmount]") });
            cell_TotalAmount.Name = "cell_TotalAmount";
            cell_TotalAmount.TextFormatString = "{0:N2}";
            cell_TotalAmount.Weight = 1.2D;
            // 
            // cell_LastPurchaseDate
            // 
            cell_LastPurchaseDate.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[LastPurchaseDate]") });
            cell_LastPurchaseDate.Name = "cell_LastPurchaseDate";
            cell_LastPurchaseDate.TextFormatString = "{0:dd/MM/yyyy}";
            cell_LastPurchaseDate.Weight = 1.2D;
            // 
            // cell_VendorName
            // 
            cell_VendorName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[VendorName]") });
            cell_VendorName.Name = "cell_VendorName";
            cell_VendorName.Weight = 1.5D;
            // 
            // cell_TechnicianName
            // 
            cell_TechnicianName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[TechnicianName]") });
            cell_TechnicianName.Name = "cell_TechnicianName";
            cell_TechnicianName.Weight = 1.5D;
            // 
            // cell_StatusName
            // 
            cell_StatusName.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[StatusName]") });
            cell_StatusName.Name = "cell_StatusName";
            cell_StatusName.Weight = 1D;
            // 
            // cell_Notes
            // 
            cell_Notes.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Notes]") });
            cell_Notes.Name = "cell_Notes";
            cell_Notes.Weight = 2D;
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable_Data });
            Detail.HeightF = 25F;
            Detail.Name = "Detail";
            // 
            // xrTable_Footer
            // 
            xrTable_Footer.Borders = DevExpress.XtraPrinting.BorderSide.All;
            xrTable_Footer.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTable_Footer.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable_Footer.Name = "xrTable_Footer";
            xrTable_Footer.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow_Footer });
            xrTable_Footer.SizeF = new System.Drawing.SizeF(1125F, 25F);
            xrTable_Footer.StylePriority.UseBorders = false;
            xrTable_Footer.StylePriority.UseFont = false;
            xrTable_Footer.StylePriority.UseTextAlignment = false;
            xrTable_Footer.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow_Footer
            // 
            xrTableRow_Footer.BackColor = System.Drawing.Color.Gainsboro;
            xrTableRow_Footer.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { cell_Total_Caption, cell_Total, cell_Footer_Rest });
            xrTableRow_Footer.Name = "xrTableRow_Footer";
            xrTableRow_Footer.StylePriority.UseBackColor = false;
            xrTableRow_Footer.Weight = 1D;
            // 
            // cell_Total_Caption
            // 
            cell_Total_Caption.Name = "cell_Total_Caption";
            cell_Total_Caption.Text = "الإجمالي";
            cell_Total_Caption.Weight = 6.5D;
            // 
            // cell_Total
            // 
            cell_Total.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "sumSum([TotalAmount])") });
            cell_Total.Name = "cell_Total";
            xrSummary1.Running = DevExpress.XtraReports.UI.SummaryRunning.Report;
            cell_Total.Summary = xrSummary1;
            cell_Total.TextFormatString = "{0:N2}";
            cell_Total.Weight = 1.2D;
            // 
            // cell_Footer_Rest
            // 
            cell_Footer_Rest.Name = "cell_Footer_Rest";
            cell_Footer_Rest.Weight = 7.2D;
            // 
            // ReportFooter
            // 
            ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable_Footer });
            ReportFooter.HeightF = 30F;
            ReportFooter.Name = "ReportFooter";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(900F, 10F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.SizeF = new System.Drawing.SizeF(200F, 14F);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrPageInfo1 });
            PageFooter.HeightF = 30F;
            PageFooter.Name = "PageFooter";
            // 
            // PurchaseOrderReport
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { TopMargin, BottomMargin, ReportHeader, PageHeader, Detail, ReportFooter, PageFooter });
            DisplayName = "أمر شراء";
            Font = new DevExpress.Drawing.DXFont("Times New Roman", 10F);
            Landscape = true;
            Margins = new DevExpress.Drawing.DXMargins(20F, 20F, 15F, 19F);
            PageHeight = 827;
            PageWidth = 1169;
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            RightToLeft = DevExpress.XtraReports.UI.RightToLeft.Yes;
            RightToLeftLayout = DevExpress.XtraReports.UI.RightToLeftLayout.Yes;
            Version = "24.2";
            ((System.ComponentModel.ISupportInitialize)(xrTable_Order)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable_Header)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable_Data)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable_Footer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel lbl_Title;
        private DevExpress.XtraReports.UI.XRTable xrTable_Order;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Order;
        private DevExpress.XtraReports.UI.XRTableCell cell_No_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_No;
        private DevExpress.XtraReports.UI.XRTableCell cell_Date_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_Date;
        private DevExpress.XtraReports.UI.XRTableCell cell_Note_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_Note;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRTable xrTable_Header;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_SparePartNo_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_SparePartName_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_Unit_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_Count_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_Price_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_TotalAmount_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_LastPurchaseDate_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_VendorName_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_TechnicianName_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_StatusName_Header;
        private DevExpress.XtraReports.UI.XRTableCell cell_Notes_Header;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRTable xrTable_Data;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Data;
        private DevExpress.XtraReports.UI.XRTableCell cell_SparePartNo;
        private DevExpress.XtraReports.UI.XRTableCell cell_SparePartName;
        private DevExpress.XtraReports.UI.XRTableCell cell_Unit;
        private DevExpress.XtraReports.UI.XRTableCell cell_Count;
        private DevExpress.XtraReports.UI.XRTableCell cell_Price;
        private DevExpress.XtraReports.UI.XRTableCell cell_TotalAmount;
        private DevExpress.XtraReports.UI.XRTableCell cell_LastPurchaseDate;
        private DevExpress.XtraReports.UI.XRTableCell cell_VendorName;
        private DevExpress.XtraReports.UI.XRTableCell cell_TechnicianName;
        private DevExpress.XtraReports.UI.XRTableCell cell_StatusName;
        private DevExpress.XtraReports.UI.XRTableCell cell_Notes;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRTable xrTable_Footer;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow_Footer;
        private DevExpress.XtraReports.UI.XRTableCell cell_Total_Caption;
        private DevExpress.XtraReports.UI.XRTableCell cell_Total;
        private DevExpress.XtraReports.UI.XRTableCell cell_Footer_Rest;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
    }
}
