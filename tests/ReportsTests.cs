/*
 * Drives each export method of the report Builder with small in-memory rows shaped like repository
 * results. Each PDF is written into a temporary directory, and ReportsPdf reads it back to check
 * the printed texts, their x positions, colours and page widths. Expected numbers are formatted
 * with the same format strings and current culture the report is expected to use, so the checks do
 * not hang on one locale. xUnit creates a new instance for every test, so each test gets its own
 * directory, and Dispose removes it.
 */
using Xunit;
using System.Drawing;
using DomainServices.Dto;
using DomainServices.Dto.SparePart;
using DomainServices.Dto.Spinning;
using ReportBuilder;
using LotItemsDto = DomainServices.Dto.Spinning.LotItemsDto;
using LotReportDto = DomainServices.Dto.Spinning.LotReportDto;

namespace Tests;

/// <summary>
/// The Builder jobs, each with rows shaped as the repositories return them; the PDF is read back.
/// </summary>
public class ReportsTests : IDisposable
{
    /// <summary>
    /// This directory is created per test instance, so PDF names such as "grid" never collide
    /// between tests.
    /// </summary>
    private readonly string dir = Directory.CreateTempSubdirectory("reports").FullName;

    /// <summary>
    /// The delete is recursive, so it removes the written PDFs together with the directory.
    /// </summary>
    public void Dispose() => Directory.Delete(dir, true);

    /// <summary>
    /// Path for a named PDF inside this test's directory.
    /// </summary>
    private string Pdf(string name) => Path.Combine(dir, name + ".pdf");

    /// <summary>
    /// One row has a positive quantity and the other a negative one, so both number layouts get
    /// printed.
    /// </summary>
    private static List<RawMaterialsStockListDTO> Stock() => new()
    {
        new() { ItemName = "Cotton 30/1", CategoryName = "Raw", Quantity = 1234.5m, TotalAmount = 98765.25m, CountPercent = 0.25m },
        new() { ItemName = "Polyester", CategoryName = "Raw", Quantity = -40m, TotalAmount = 310m, CountPercent = 0.75m },
    };

    /// <summary>
    /// Each Name is a property of RawMaterialsStockListDTO and Caption is the header text. The
    /// three numeric columns set FormatNumber.
    /// </summary>
    private static List<ReportColumns> StockColumns() => new()
    {
        new() { Name = "ItemName", Caption = "Item", MinimumWidth = 40 },
        new() { Name = "Quantity", Caption = "Qty", FormatNumber = true, MinimumWidth = 20 },
        new() { Name = "TotalAmount", Caption = "Amount", FormatNumber = true, MinimumWidth = 20 },
        new() { Name = "CountPercent", Caption = "Share", FormatNumber = true, MinimumWidth = 20 },
    };

    [Fact]
    public void StandardReport_PrintsTitleCaptionsFormattedValuesAndSummaryTotals()
    {
        // The summary values arrive already formatted as text, and the later assertion expects
        // that same text on the page.
        new Builder().StansardReportExport(Pdf("grid"), Stock(), StockColumns(), "Stock list", "Warehouse: Main",
            new List<SummaryClass> { new("Total amount", 99075.25m.ToString("#,##0.00")), new("Items", "2") });

        var pdf = ReportsPdf.Read(Pdf("grid"));
        Assert.Contains("Stock list", pdf.Values);
        Assert.Contains("Warehouse: Main", pdf.Values);
        Assert.Contains("Item", pdf.Values);
        Assert.Contains("Share", pdf.Values);
        Assert.Contains("Cotton 30/1", pdf.Values);
        // A formatted number column prints 1234.5 with two decimals and grouping.
        Assert.Contains(1234.5m.ToString("#,##0.00"), pdf.Values);
        // A negative value prints as its absolute value wrapped in parentheses with inner spaces,
        // so -40 becomes "( 40.00 )" in the #,##0.00 layout.
        Assert.Contains("( " + 40m.ToString("#,##0.00") + " )", pdf.Values);
        // The share column is expected in the P format, so 0.75 shows as a percentage rather than
        // as 0.75.
        Assert.Contains(0.75m.ToString("P"), pdf.Values);
        Assert.Contains("Total amount", pdf.Values);
        Assert.Contains(99075.25m.ToString("#,##0.00"), pdf.Values);
    }

    [Fact]
    public void StandardReport_WithoutSummary_HidesTotalsAndLandscapeWidensTheTable()
    {
        var builder = new Builder();
        builder.StansardReportExport(Pdf("portrait"), Stock(), StockColumns(), "Stock list");
        builder.StansardReportExport(Pdf("landscape"), Stock(), StockColumns(), "Stock list", IsLandscape: true);

        var portrait = ReportsPdf.Read(Pdf("portrait"));
        var landscape = ReportsPdf.Read(Pdf("landscape"));
        // Without a summary argument, the totals label text checked here does not appear anywhere
        // on the page.
        Assert.DoesNotContain("المجموع", portrait.Values);
        // PageWidths come from each page's MediaBox, so the landscape page must be wider than the
        // portrait one.
        Assert.True(landscape.PageWidths[0] > portrait.PageWidths[0]);
        // Column widths are shares of the printable width, so the last column starts further right.
        Assert.True(landscape.Find("Share").X > portrait.Find("Share").X * 1.3f);
        // Item is the first column, so it starts at the same x in both orientations.
        Assert.Equal(portrait.Find("Item").X, landscape.Find("Item").X);
    }

    [Fact]
    public void StandardReport_BlanksASectionNameThatRepeatsThePreviousRow()
    {
        // Two consecutive Spinning rows are followed by one Carding row, so only the second
        // Spinning is a repeat of the row above it.
        var rows = new List<ConsumptionReportDTO>
        {
            new() { SectionName = "Spinning", MachineName = "M1", Total = 10m },
            new() { SectionName = "Spinning", MachineName = "M2", Total = 20m },
            new() { SectionName = "Carding", MachineName = "M3", Total = 30m },
        };
        var columns = new List<ReportColumns>
        {
            new() { Name = "SectionName", Caption = "Section", MinimumWidth = 50 },
            new() { Name = "MachineName", Caption = "Machine", MinimumWidth = 50 },
        };

        new Builder().StansardReportExport(Pdf("sections"), rows, columns, "Consumption");

        var values = ReportsPdf.Read(Pdf("sections")).Values.ToList();
        // Single rather than Contains proves the repeat on the second row was blanked, while that
        // row's machine M2 still prints.
        Assert.Single(values, v => v == "Spinning");
        Assert.Single(values, v => v == "Carding");
        Assert.Contains("M2", values);
    }

    [Fact]
    public void ItemAtMinimum_MarksNegativeRowsRedAndOthersGreen()
    {
        // The negative Diff row should turn red and the positive one green.
        var rows = new List<ItemAtMinimumDTO2>
        {
            new() { CategoryName = "Cotton", Count = 2, MinimumOrder = 5, Diff = -3 },
            new() { CategoryName = "Polyester", Count = 9, MinimumOrder = 4, Diff = 5 },
        };
        var columns = new List<ReportColumns>
        {
            new() { Name = "CategoryName", Caption = "Category", MinimumWidth = 50 },
            new() { Name = "Diff", Caption = "Difference", FormatNumber = true, MinimumWidth = 50 },
        };

        // "Diff" names the column whose sign picks each row's colour.
        new Builder().ReportItemAtMinimumExport(Pdf("minimum"), rows, "Diff", columns, "Items at minimum");

        var pdf = ReportsPdf.Read(Pdf("minimum"));
        Assert.Contains("Items at minimum", pdf.Values);
        Assert.Contains("Difference", pdf.Values);
        // ReportsPdf turns each 0-1 colour component into 0-255 by multiplying by 255 and
        // rounding, so these RGB values must match exactly.
        Color red = Color.FromArgb(192, 57, 43), green = Color.FromArgb(10, 122, 5);
        Assert.Equal(red, pdf.Find("Cotton").Color);
        // The whole row takes the colour, so the negative difference, printed as "( 3.00 )", is
        // red like the category text.
        Assert.Equal(red, pdf.Find("( " + 3m.ToString("#,##0.00") + " )").Color);
        Assert.Equal(green, pdf.Find("Polyester").Color);
        Assert.Equal(green, pdf.Find(5m.ToString("#,##0.00")).Color);
    }

    [Fact]
    public void PurchaseOrder_PrintsHeaderLinesAndOrderTotal()
    {
        var date = new DateTime(2026, 3, 14);
        // Two lines of one order share No, date and note, and each carries its own vendor name.
        var rows = new List<PurchaseOrderReportDTO>
        {
            new() { No = 5021, Date = date, Note = "Urgent", SparePartNo = 11, SparePartName = "Bearing 6204", Unit = "pc", Count = 4, Price = 12.5m, TotalAmount = 50m, VendorName = "Delta Parts" },
            new() { No = 5021, Date = date, Note = "Urgent", SparePartNo = 12, SparePartName = "V-belt A42", Unit = "pc", Count = 2, Price = 30.25m, TotalAmount = 60.5m, VendorName = "Nile Supply" },
        };

        // The purchase-order export is called with only the rows; no column list or title is
        // passed.
        new Builder().PurchaseOrderExport(Pdf("po"), rows);

        var pdf = ReportsPdf.Read(Pdf("po"));
        Assert.Contains("أمر شراء", pdf.Values);
        Assert.Contains("الصنف", pdf.Values);
        Assert.Contains("5021", pdf.Values);
        // The date is expected in dd/MM/yyyy form.
        Assert.Contains(date.ToString("dd/MM/yyyy"), pdf.Values);
        Assert.Contains("Bearing 6204", pdf.Values);
        Assert.Contains("Nile Supply", pdf.Values);
        Assert.Contains(30.25m.ToString("N2"), pdf.Values);
        // The order total is the sum of the line totals, 50 + 60.5 = 110.5, printed with N2.
        Assert.Contains(110.5m.ToString("N2"), pdf.Values);
    }

    [Fact]
    public void DailyReport_PrintsEachStatementAsASection()
    {
        var day = new DateTime(2026, 3, 15);
        // Each inner list is one statement, and sections are expected to print in this list's
        // order.
        var reports = new List<object>
        {
            new List<RawMaterialsItemStatmentDTO>
            {
                new() { No = 301, MovementDate = day, ItemName = "Cotton 30/1", EnterQuantity = 500m, Balance = 1500m },
                new() { No = 302, MovementDate = day, ItemName = "Viscose", ExitQuantity = 120m, Balance = 80m, LotNO = 77 },
            },
            new List<SparePartStatmentDTO_Daily>
            {
                new() { No = 41, MovementDate = day, ItemName = "Spindle", EnterCount = 6m, Balance = 16m },
                new() { No = 42, MovementDate = day, ItemName = "Ring", ExitCount = 3m, Balance = 9m },
            },
        };

        new Builder().DailyReportExport(Pdf("daily"), reports);

        var values = ReportsPdf.Read(Pdf("daily")).Values.ToList();
        Assert.Contains("التقرير اليومي", values);
        Assert.Contains("حركة الأصناف", values);
        Assert.Contains("حركة قطع الغيار", values);
        Assert.Contains("Viscose", values);
        // LotNO 77, set only on the second raw-material row, must print as its own text.
        Assert.Contains("77", values);
        Assert.Contains("Spindle", values);
        Assert.Contains(16m.ToString("N2"), values);
        // A raw-material row comes before the heading of the spare-parts section, which proves the
        // sections keep list order.
        Assert.True(values.IndexOf("Viscose") < values.IndexOf("حركة قطع الغيار"));
    }

    [Fact]
    public void LotReport_PrintsHeaderAndItsFourSections()
    {
        var lot = new LotReportDto
        {
            No = 904, Quantity = 2000m, ExpectedPerishedPercent = 0.05m, Warehouse_InputName = "Raw store",
            ProduceStartDate = new DateTime(2026, 2, 1), ProduceEndDate = new DateTime(2026, 2, 9),
            LotItems = new List<LotItemsDto>
            {
                new() { ItemCategoryName = "Cotton", ItemName = "Giza 86", MixingRatio = 0.6m, TotalAmount = 600m },
                new() { ItemCategoryName = "Polyester", ItemName = "PSF 1.4D", MixingRatio = 0.4m, TotalAmount = 250m },
            },
            ManufacturingItemResults = new List<ManufacturingItemResultReportDto>
            {
                new() { ItemCategoryName = "Yarn", ItemName = "Ne 30/1", Quantity = 1900m, ReelsName = "Cone" },
                new() { ItemCategoryName = "Yarn", ItemName = "Ne 20/1", Quantity = 50m },
            },
            lot_PackingMaterials = new List<Lot_PackingMaterialsDto>
            {
                new() { ItemCategoryName = "Packing", ItemName = "Carton", ItemUnit = "box", Quantity = 40m, Price = 2m, Total = 80m },
                new() { ItemCategoryName = "Packing", ItemName = "Bag", ItemUnit = "pc", Quantity = 100m, Price = 0.5m, Total = 50m },
            },
            Lot_MixingRatio = new List<Lot_MixingRatioReportDTO>
            {
                new() { ItemCategoryName = "Cotton", Percent = 0.6m },
                new() { ItemCategoryName = "Polyester", Percent = 0.4m },
            },
        };

        // The header list and its four child lists are passed separately, even though here they
        // are the same lists the header holds.
        new Builder().LotReporExport(Pdf("lot"), new List<LotReportDto> { lot }, lot.LotItems, lot.ManufacturingItemResults, lot.lot_PackingMaterials, lot.Lot_MixingRatio);

        var values = ReportsPdf.Read(Pdf("lot")).Values.ToList();
        Assert.Contains("تقرير اللوط", values);
        Assert.Contains("904", values);
        Assert.Contains("Raw store", values);
        // ExpectedPerishedPercent 0.05 prints in the P format.
        Assert.Contains(0.05m.ToString("P"), values);
        Assert.Contains(new DateTime(2026, 2, 9).ToString("dd/MM/yyyy"), values);
        Assert.Contains("Giza 86", values);
        // The lot items' total prints as 600 + 250 = 850.
        Assert.Contains(850m.ToString("N2"), values);
        Assert.Contains("Ne 30/1", values);
        Assert.Contains("Cone", values);
        Assert.Contains("مواد التعبئة", values);
        // The packing materials' total prints as 80 + 50 = 130.
        Assert.Contains(130m.ToString("N2"), values);
        // The mixing ratio percent 0.4 prints in the P format.
        Assert.Contains(0.4m.ToString("P"), values);
    }
}
