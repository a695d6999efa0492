using Xunit;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Tests;

/// <summary>
/// Reads back a PDF written by ExportToPdf: every text with its place and colour, and the page
/// widths. The stand-in writes one uncompressed "r g b rg BT /F1 size Tf x y Td &lt;UTF-16BE hex&gt; Tj ET"
/// line per printed text.
/// </summary>
internal sealed record ReportsPdf(List<ReportsPdf.Text> Texts, List<float> PageWidths)
{
    internal sealed record Text(string Value, float X, Color Color);

    private static readonly Regex TextOp = new(@"([\d.]+) ([\d.]+) ([\d.]+) rg BT /F1 [\d.]+ Tf (-?[\d.]+) (-?[\d.]+) Td <([0-9A-F]*)> Tj ET");
    private static readonly Regex MediaBox = new(@"/MediaBox \[0 0 ([\d.]+) ([\d.]+)\]");

    public static ReportsPdf Read(string path)
    {
        string pdf = File.ReadAllText(path, Encoding.ASCII);
        Assert.StartsWith("%PDF-1.4", pdf);
        Assert.EndsWith("%%EOF\n", pdf);
        var texts = TextOp.Matches(pdf).Select(m => new Text(
            Decode(m.Groups[6].Value),
            F(m.Groups[4].Value),
            Color.FromArgb(C(m.Groups[1].Value), C(m.Groups[2].Value), C(m.Groups[3].Value)))).ToList();
        var widths = MediaBox.Matches(pdf).Select(m => F(m.Groups[1].Value)).ToList();
        return new ReportsPdf(texts, widths);
    }

    public IEnumerable<string> Values => Texts.Select(t => t.Value);

    public Text Find(string value) => Texts.First(t => t.Value == value);

    private static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    private static int C(string s) => (int)Math.Round(F(s) * 255);

    private static string Decode(string hex) =>
        new string(Enumerable.Range(0, hex.Length / 4).Select(i => (char)Convert.ToInt32(hex.Substring(i * 4, 4), 16)).ToArray());
}
