// Stand-in for the PDF export of XtraReports 24.2: writes the printed pages as a small PDF 1.4 file,
// one uncompressed text operation per printed text, in print order, each after its colour:
//   r g b rg BT /F1 size Tf x y Td <UTF-16BE hex> Tj ET
// (a cell with a back colour first fills its box: r g b rg x y w h re f). The font is a Type0 font
// with a ToUnicode map, so the text, Arabic included, reads back; the font is not embedded.
using System.Drawing;
using System.Globalization;
using System.Text;

namespace DevExpress.XtraReports.UI
{
    internal static class PdfWriter
    {
        // Hundredths of an inch to points.
        private const float Scale = 0.72F;

        public static void Write(string path, List<PrintedPage> pages)
        {
            var objects = new List<string> { null, null };
            int Add(string body)
            {
                objects.Add(body);
                return objects.Count;
            }

            int toUnicode = Add(Stream(ToUnicodeMap()));
            int descriptor = Add("<< /Type /FontDescriptor /FontName /DejaVuSans /Flags 32 /FontBBox [-1021 -463 1793 1232] /ItalicAngle 0 /Ascent 928 /Descent -236 /CapHeight 729 /StemV 80 >>");
            int cidFont = Add($"<< /Type /Font /Subtype /CIDFontType2 /BaseFont /DejaVuSans /CIDSystemInfo << /Registry (Adobe) /Ordering (Identity) /Supplement 0 >> /FontDescriptor {descriptor} 0 R /CIDToGIDMap /Identity /DW 600 >>");
            int font = Add($"<< /Type /Font /Subtype /Type0 /BaseFont /DejaVuSans /Encoding /Identity-H /DescendantFonts [{cidFont} 0 R] /ToUnicode {toUnicode} 0 R >>");
            var kids = new List<int>();
            foreach (var page in pages)
            {
                int content = Add(Stream(Content(page)));
                kids.Add(Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {N(page.Width * Scale)} {N(page.Height * Scale)}] /Resources << /Font << /F1 {font} 0 R >> >> /Contents {content} 0 R >>"));
            }
            objects[0] = "<< /Type /Catalog /Pages 2 0 R >>";
            objects[1] = $"<< /Type /Pages /Kids [{string.Join(" ", kids.Select(k => k + " 0 R"))}] /Count {kids.Count} >>";

            // Every byte written is ASCII, so string lengths are byte offsets.
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllBytes(path, Encoding.ASCII.GetBytes(pdf.ToString()));
        }

        private static string Content(PrintedPage page)
        {
            var content = new StringBuilder();
            float pageHeight = page.Height * Scale;
            foreach (var line in page.Lines)
            {
                float top = pageHeight - (page.MarginTop + line.Y) * Scale;
                foreach (var item in line.Items)
                {
                    float x = (page.MarginLeft + item.X) * Scale;
                    if (!item.BackColor.IsEmpty && item.BackColor.A > 0)
                        content.Append($"{Rgb(item.BackColor)} rg {N(x)} {N(top - line.Height * Scale)} {N(item.Width * Scale)} {N(line.Height * Scale)} re f\n");
                    string[] parts = item.Text.Split('\n');
                    for (int i = 0; i < parts.Length; i++)
                    {
                        if (parts[i].Trim().Length == 0) continue;
                        float baseline = top - item.FontSize * 1.2F * (i + 1);
                        content.Append($"{Rgb(item.ForeColor)} rg BT /F1 {N(item.FontSize)} Tf {N(x)} {N(baseline)} Td <{Hex(parts[i].TrimEnd('\r'))}> Tj ET\n");
                    }
                }
            }
            return content.ToString();
        }

        private static string Rgb(Color color) =>
            color.IsEmpty ? "0 0 0" : $"{N(color.R / 255F)} {N(color.G / 255F)} {N(color.B / 255F)}";

        private static string N(float value) => value.ToString("0.####", CultureInfo.InvariantCulture);

        private static string Hex(string text)
        {
            var hex = new StringBuilder();
            foreach (char c in text) hex.Append(((int)c).ToString("X4", CultureInfo.InvariantCulture));
            return hex.ToString();
        }

        private static string Stream(string data) => $"<< /Length {data.Length} >>\nstream\n{data}\nendstream";

        /// <summary>Every two-byte code stands for the UTF-16 unit of the same value.</summary>
        private static string ToUnicodeMap()
        {
            var map = new StringBuilder("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n");
            map.Append("/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n");
            map.Append("/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n");
            map.Append("1 begincodespacerange\n<0000> <FFFF>\nendcodespacerange\n");
            for (int block = 0; block < 256; block += 100)
            {
                int count = Math.Min(100, 256 - block);
                map.Append(count).Append(" beginbfrange\n");
                for (int high = block; high < block + count; high++)
                    map.Append($"<{high:X2}00> <{high:X2}FF> <{high:X2}00>\n");
                map.Append("endbfrange\n");
            }
            map.Append("endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend");
            return map.ToString();
        }
    }
}
