using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
namespace ReportBuilder

{
   public class StanderGrid_Report_ForeColor : XtraReport
   {
        StanderGrid_Report_ForeColor_Properties _Properties;
        int _Width;
        int ColumsCount;

        #region X_Designer 
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRControlStyle xrControlStyle1;
        private FormattingRule formattingRuleDate;
        private XRTable xrTable_data;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRControlStyle xrControlStyle2;
        private XRControlStyle xrControlStyle3;
        private XRTable xrTable_Summary;
        private XRTableRow xrTableRow_Summary1;
        private XRTableCell xrTableCell_Summary1;
        private XRLabel xrLabel_ComanyName;
        private XRLabel xrLabel_ReportTitle;
        private ReportFooterBand ReportFooter;
        private PageFooterBand PageFooter;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel_FilterInfo;
        private XRTable xrTable_CompanyInfo;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell2;
        private ReportHeaderBand ReportHeader;
        private GroupHeaderBand GroupHeader1;
        private XRTable xrTable_Heder;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell1_Heder;
        private XRLabel lbl_AppName;
        private XRPageBreak xrPageBreak1;
        private XRPictureBox xrPictureBox1;
        #endregion
        public StanderGrid_Report_ForeColor(StanderGrid_Report_ForeColor_Properties Properties)
      {
         InitializeComponent();
            _Properties = Properties;
            this.ShowPrintMarginsWarning = false;
            PaperKind = _Properties.PaperKind;
            Landscape = _Properties.IsLandscape;
            this.DataSource = _Properties.Sourse;
            DisplayName = xrLabel_ReportTitle.Text = _Properties.Title;
            xrLabel_FilterInfo.Text = _Properties.FilterInfo;
            this._Width = Convert.ToInt32(this.PageWidth - Margins.Left - Margins.Right - 5);
        ColumsCount = _Properties.Columns.Count;
        LoadCompanyInfo();
      }

        private void CashStatment_Report_BeforePrint(object sender, CancelEventArgs e)
        {
            Load();

        }
        void Load()
        {
            #region Begin

            xrTable_data.BeginInit();
            xrTable_Heder.BeginInit();
            xrTable_Summary.BeginInit();
            xrTable_CompanyInfo.BeginInit();
            #endregion

            #region Resize

            xrLabel_ReportTitle.WidthF = xrLabel_ComanyName.WidthF = xrLabel_FilterInfo.WidthF = xrTableRow1.WidthF = xrTable_data.WidthF = xrTableRow2.WidthF = xrTable_Heder.WidthF = this._Width;
            xrTable_data.LocationF = new PointF(0, xrTable_data.LocationF.Y);
            xrTable_Heder.LocationF = new PointF(0, xrTable_Heder.LocationF.Y);

            xrTable_CompanyInfo.WidthF = _Width - xrTable_Summary.WidthF;
            xrTable_CompanyInfo.LocationF = new PointF(xrTable_Summary.WidthF, xrTable_Summary.LocationF.Y);

            this.xrTableCell1.WidthF = this.xrTable_data.WidthF / ColumsCount;
            this.xrTableCell1_Heder.WidthF = this.xrTable_data.WidthF / ColumsCount;

            #endregion
            #region Columns
            xrTableRow2.Cells.Clear();
            xrTableRow1.Cells.Clear();
            for (int i = 0; i < _Properties.Columns.Count; i++)
            {
                if (_Properties.Columns[i].Name != "ShowImage")
                {
                    XRTableCell cel = new XRTableCell();
                    XRTableCell ceh = new XRTableCell();
                    cel.WidthF = this.xrTable_data.WidthF * (this._Properties.Columns[i].MinimumWidth / 100f);
                    ceh.WidthF = this.xrTable_data.WidthF * (this._Properties.Columns[i].MinimumWidth / 100f);
                    string dataFormat = "";
                    if (_Properties.Columns[i].Name.ToLower().Contains("percent"))
                    {
                        dataFormat = "{0:P}";
                    }
                    else if (_Properties.Columns[i].FormatNumber)
                    {
                        dataFormat = "{0:#,##0.00;( #,##0.00 )}";
                    }
                    else if (_Properties.Columns[i].FormatDate)
                    {
                        dataFormat = "{0:dd/MM/yyyy}";

                    }
                    if (!string.IsNullOrEmpty(dataFormat))
                        cel.DataBindings.Add("Text", null, _Properties.Columns[i].Name, dataFormat);
                    else
                        cel.DataBindings.Add("Text", null, _Properties.Columns[i].Name);
                    ceh.Text = this._Properties.Columns[i].Caption;

                    xrTableRow1.Cells.Add(cel);
                    xrTableRow2.Cells.Add(ceh);
    
                    cel.BeforePrint += Cell_BeforePrint;
                    cel.Tag = _Properties.Columns[i].Name;
     

                }
            }

          
            #endregion
            //summary
            if (_Properties.summaryList == null || _Properties.summaryList.Count == 0)
            {
                xrTable_Summary.Visible = false;
            }
            else
            {
                for (int i = xrTable_Summary.Rows.Count - 1; i >= 0; i--)
                    if (xrTable_Summary.Rows[i] != xrTableRow_Summary1)
                        xrTable_Summary.Rows.Remove(xrTable_Summary.Rows[i]);
                foreach (SummaryClass Row in _Properties.summaryList)
                {
                    XRTableRow r = new XRTableRow();
                    r.Cells.AddRange(new XRTableCell[]{
                new XRTableCell{Text = Row.Name, Font = new Font(this.Font.Name, this.Font.Size, FontStyle.Bold)},
            new XRTableCell{Text = Row.Data},

            });

                    xrTable_Summary.Rows.Add(r);
                }
            }
           xrTable_CompanyInfo.EndInit();
            xrTable_Summary.EndInit();
            xrTable_data.EndInit();
            xrTable_Heder.EndInit();
            lbl_AppName.Text = "برنامج المسار لإدارة مصانع الغزل \n 01000000000 - 01000000001";
        }

        private void Cell_BeforePrint(object sender, CancelEventArgs e)
        {
            XRTableCell cell = sender as XRTableCell;
            string columnName = cell?.Tag as string;

            if (!string.IsNullOrEmpty(columnName) && _Properties.TotalColumnName == columnName)
            {
                if (GetCurrentColumnValue(columnName).ToString().Contains(_Properties.TotalColumnValue))
                {
                    cell.Row.ForeColor = Color.DodgerBlue;
                    cell.Row.Font = new Font("Times New Roman", 10F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                }
                else
                {
                    cell.Row.ForeColor = Color.Black;
                    cell.Row.Font = new Font("Times New Roman", 10F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
                }
            }
        }

        void LoadCompanyInfo()
        {
            
        }

        private void Detail_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (XRTableCell xrc in xrTableRow1.Cells)
            {

                xrc.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom | DevExpress.XtraPrinting.BorderSide.Right;
            }

        }

        private void GroupHeader1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
           
        }

        protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
            components.Dispose();

         base.Dispose(disposing);
      }

      #region Designer generated code

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StanderGrid_Report_ForeColor));
         DevExpress.XtraReports.UI.XRWatermark watermark1 = new DevExpress.XtraReports.UI.XRWatermark();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable_data = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.xrTable_Summary = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow_Summary1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell_Summary1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrControlStyle1 = new DevExpress.XtraReports.UI.XRControlStyle();
            this.formattingRuleDate = new DevExpress.XtraReports.UI.FormattingRule();
            this.xrControlStyle2 = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrControlStyle3 = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrLabel_ComanyName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_ReportTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel_FilterInfo = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.xrPageBreak1 = new DevExpress.XtraReports.UI.XRPageBreak();
            this.xrTable_CompanyInfo = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.lbl_AppName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrTable_Heder = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1_Heder = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable_data)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable_Summary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable_CompanyInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable_Heder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.Detail_BeforePrint);
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable_data});
            this.Detail.Font = new DevExpress.Drawing.DXFont("Tahoma", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.Detail.HeightF = 28.125F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UseFont = false;
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable_data
            // 
            this.xrTable_data.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right;
            this.xrTable_data.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.5F);
            this.xrTable_data.LocationFloat = new DevExpress.Utils.PointFloat(0.6249984F, 0F);
            this.xrTable_data.Name = "xrTable_data";
            this.xrTable_data.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.xrTable_data.SizeF = new System.Drawing.SizeF(794.3751F, 26.54165F);
            this.xrTable_data.StyleName = "xrControlStyle3";
            this.xrTable_data.StylePriority.UseBorders = false;
            this.xrTable_data.StylePriority.UseFont = false;
            this.xrTable_data.StylePriority.UseTextAlignment = false;
            this.xrTable_data.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1});
            this.xrTableRow1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.5F);
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.StylePriority.UseBorderDashStyle = false;
            this.xrTableRow1.StylePriority.UseFont = false;
            this.xrTableRow1.Weight = 0.51666641235351563D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right)));
            this.xrTableCell1.CanShrink = true;
            this.xrTableCell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.5F);
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.StylePriority.UseBorders = false;
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.Text = "xrTableCell1";
            this.xrTableCell1.Weight = 3D;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 15F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 19.00005F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable_Summary
            // 
            this.xrTable_Summary.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable_Summary.LocationFloat = new DevExpress.Utils.PointFloat(1.041667F, 4.166667F);
            this.xrTable_Summary.Name = "xrTable_Summary";
            this.xrTable_Summary.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow_Summary1});
            this.xrTable_Summary.SizeF = new System.Drawing.SizeF(302.0833F, 22.04165F);
            this.xrTable_Summary.StylePriority.UseBorders = false;
            this.xrTable_Summary.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow_Summary1
            // 
            this.xrTableRow_Summary1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableRow_Summary1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell_Summary1});
            this.xrTableRow_Summary1.Name = "xrTableRow_Summary1";
            this.xrTableRow_Summary1.StylePriority.UseBorders = false;
            this.xrTableRow_Summary1.Weight = 1D;
            // 
            // xrTableCell_Summary1
            // 
            this.xrTableCell_Summary1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell_Summary1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 11F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell_Summary1.Name = "xrTableCell_Summary1";
            this.xrTableCell_Summary1.StylePriority.UseBorders = false;
            this.xrTableCell_Summary1.StylePriority.UseFont = false;
            this.xrTableCell_Summary1.Text = "المجموع";
            this.xrTableCell_Summary1.Weight = 3D;
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.xrControlStyle1.Name = "xrControlStyle1";
            this.xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // formattingRuleDate
            // 
            this.formattingRuleDate.Formatting.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            this.formattingRuleDate.Formatting.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.formattingRuleDate.Formatting.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.formattingRuleDate.Formatting.Visible = DevExpress.Utils.DefaultBoolean.True;
            this.formattingRuleDate.Name = "formattingRuleDate";
            // 
            // xrControlStyle2
            // 
            this.xrControlStyle2.BackColor = System.Drawing.Color.White;
            this.xrControlStyle2.Name = "xrControlStyle2";
            this.xrControlStyle2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // xrControlStyle3
            // 
            this.xrControlStyle3.Name = "xrControlStyle3";
            this.xrControlStyle3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // xrLabel_ComanyName
            // 
            this.xrLabel_ComanyName.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            this.xrLabel_ComanyName.Font = new DevExpress.Drawing.DXFont("Times New Roman", 20.25F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel_ComanyName.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel_ComanyName.Name = "xrLabel_ComanyName";
            this.xrLabel_ComanyName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel_ComanyName.SizeF = new System.Drawing.SizeF(781F, 43.83334F);
            this.xrLabel_ComanyName.StylePriority.UseFont = false;
            this.xrLabel_ComanyName.StylePriority.UseTextAlignment = false;
            this.xrLabel_ComanyName.Text = "xrLabel_ComanyName";
            this.xrLabel_ComanyName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLabel_ComanyName.Visible = false;
            // 
            // xrLabel_ReportTitle
            // 
            this.xrLabel_ReportTitle.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            this.xrLabel_ReportTitle.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel_ReportTitle.LocationFloat = new DevExpress.Utils.PointFloat(0F, 58.62497F);
            this.xrLabel_ReportTitle.Name = "xrLabel_ReportTitle";
            this.xrLabel_ReportTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel_ReportTitle.SizeF = new System.Drawing.SizeF(781.0001F, 23F);
            this.xrLabel_ReportTitle.StylePriority.UseFont = false;
            this.xrLabel_ReportTitle.StylePriority.UseTextAlignment = false;
            this.xrLabel_ReportTitle.Text = "xrLabel_ReportTitle";
            this.xrLabel_ReportTitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel_ComanyName,
            this.xrLabel_ReportTitle,
            this.xrLabel_FilterInfo});
            this.ReportHeader.HeightF = 126.3333F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrLabel_FilterInfo
            // 
            this.xrLabel_FilterInfo.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Both;
            this.xrLabel_FilterInfo.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F);
            this.xrLabel_FilterInfo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 82.45831F);
            this.xrLabel_FilterInfo.Multiline = true;
            this.xrLabel_FilterInfo.Name = "xrLabel_FilterInfo";
            this.xrLabel_FilterInfo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel_FilterInfo.SizeF = new System.Drawing.SizeF(781F, 23F);
            this.xrLabel_FilterInfo.StylePriority.UseFont = false;
            this.xrLabel_FilterInfo.StylePriority.UseTextAlignment = false;
            this.xrLabel_FilterInfo.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPageBreak1,
            this.xrTable_CompanyInfo,
            this.xrTable_Summary});
            this.ReportFooter.HeightF = 30.09724F;
            this.ReportFooter.Name = "ReportFooter";
            // 
            // xrPageBreak1
            // 
            this.xrPageBreak1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 26.20832F);
            this.xrPageBreak1.Name = "xrPageBreak1";
            // 
            // xrTable_CompanyInfo
            // 
            this.xrTable_CompanyInfo.LocationFloat = new DevExpress.Utils.PointFloat(304.1251F, 4.166667F);
            this.xrTable_CompanyInfo.Name = "xrTable_CompanyInfo";
            this.xrTable_CompanyInfo.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3});
            this.xrTable_CompanyInfo.SizeF = new System.Drawing.SizeF(490.875F, 22.04164F);
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.StylePriority.UseTextAlignment = false;
            this.xrTableRow3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrTableRow3.Visible = false;
            this.xrTableRow3.Weight = 1D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Text = "CompanyInfo";
            this.xrTableCell2.Weight = 3D;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPictureBox1,
            this.lbl_AppName,
            this.xrPageInfo1});
            this.PageFooter.HeightF = 59.00001F;
            this.PageFooter.Name = "PageFooter";
            // 
            // lbl_AppName
            // 
            this.lbl_AppName.Font = new DevExpress.Drawing.DXFont("Segoe UI", 10F);
            this.lbl_AppName.LocationFloat = new DevExpress.Utils.PointFloat(67.92987F, 11.04167F);
            this.lbl_AppName.Multiline = true;
            this.lbl_AppName.Name = "lbl_AppName";
            this.lbl_AppName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.lbl_AppName.SizeF = new System.Drawing.SizeF(250F, 39F);
            this.lbl_AppName.StylePriority.UseFont = false;
            this.lbl_AppName.StylePriority.UseTextAlignment = false;
            this.lbl_AppName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.AnchorHorizontal = DevExpress.XtraReports.UI.HorizontalAnchorStyles.Right;
            this.xrPageInfo1.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Top;
            this.xrPageInfo1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(595.2917F, 11.04167F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(168.9584F, 13.95833F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.GroupHeader1_BeforePrint);
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable_Heder});
            this.GroupHeader1.HeightF = 23.95833F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatEveryPage = true;
            // 
            // xrTable_Heder
            // 
            this.xrTable_Heder.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable_Heder.EvenStyleName = "xrControlStyle1";
            this.xrTable_Heder.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.5F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTable_Heder.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable_Heder.Name = "xrTable_Heder";
            this.xrTable_Heder.OddStyleName = "xrControlStyle2";
            this.xrTable_Heder.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            this.xrTable_Heder.SizeF = new System.Drawing.SizeF(793.5417F, 23.95833F);
            this.xrTable_Heder.StyleName = "xrControlStyle3";
            this.xrTable_Heder.StylePriority.UseBorders = false;
            this.xrTable_Heder.StylePriority.UseFont = false;
            this.xrTable_Heder.StylePriority.UseTextAlignment = false;
            this.xrTable_Heder.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1_Heder});
            this.xrTableRow2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.5F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.StylePriority.UseFont = false;
            this.xrTableRow2.Weight = 0.51666641235351563D;
            // 
            // xrTableCell1_Heder
            // 
            this.xrTableCell1_Heder.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTableCell1_Heder.CanShrink = true;
            this.xrTableCell1_Heder.Font = new DevExpress.Drawing.DXFont("Times New Roman", 10.5F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrTableCell1_Heder.Name = "xrTableCell1_Heder";
            this.xrTableCell1_Heder.StylePriority.UseBorders = false;
            this.xrTableCell1_Heder.StylePriority.UseFont = false;
            this.xrTableCell1_Heder.Text = "xrTableCell1";
            this.xrTableCell1_Heder.Weight = 3D;
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox1.ImageSource"));
            this.xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(1.041687F, 0F);
            this.xrPictureBox1.Name = "xrPictureBox1";
            this.xrPictureBox1.SizeF = new System.Drawing.SizeF(57.51309F, 55.08149F);
            this.xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // 
            // StanderGrid_Report_ForeColor
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.ReportFooter,
            this.PageFooter,
            this.GroupHeader1});
            this.DisplayName = " ";
            this.Margins = new DevExpress.Drawing.DXMargins(17F, 17F, 15F, 19.00005F);
            this.PageHeight = 1169;
            this.PageWidth = 827;
            this.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            this.RightToLeft = DevExpress.XtraReports.UI.RightToLeft.Yes;
            this.RightToLeftLayout = DevExpress.XtraReports.UI.RightToLeftLayout.Yes;
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.xrControlStyle1,
            this.xrControlStyle2,
            this.xrControlStyle3});
            this.Version = "24.2";
            watermark1.Id = "Watermark1";
            this.Watermarks.AddRange(new DevExpress.XtraPrinting.Drawing.Watermark[] {
            watermark1});
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.CashStatment_Report_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable_data)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable_Summary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable_CompanyInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable_Heder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

      }

      #endregion

    }
}
