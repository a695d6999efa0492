// Stand-in for DevExpress.Drawing, DevExpress.Drawing.Printing, DevExpress.Utils and
// DevExpress.Data (XtraReports 24.2): fonts, margins, paper kind and points, as the reports use them.
namespace DevExpress.Data
{
    // Builder.cs imports this namespace and uses nothing from it.
    internal static class NamespaceMarker { }
}

namespace DevExpress.Utils
{
    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; }
        public float Y { get; }
    }

    public enum DefaultBoolean { True }
}

namespace DevExpress.Drawing
{
    public enum DXFontStyle { Regular, Bold }

    public enum DXGraphicsUnit { Point }

    public class DXFontAdditionalProperty
    {
        public DXFontAdditionalProperty(string name, object value) { }
    }

    public class DXFont
    {
        public DXFont(string name, float size) : this(name, size, DXFontStyle.Regular) { }

        public DXFont(string name, float size, DXFontStyle style)
        {
            Name = name;
            Size = size;
        }

        public DXFont(string name, float size, DXFontStyle style, DXGraphicsUnit unit, DXFontAdditionalProperty[] additionalProperties)
            : this(name, size, style) { }

        public string Name { get; }
        public float Size { get; }

        // The reports assign System.Drawing.Font values to Font properties, with and without a cast.
        public static implicit operator DXFont(System.Drawing.Font font) =>
            new DXFont(font.Name, font.Size, font.Bold ? DXFontStyle.Bold : DXFontStyle.Regular);
    }

    public class DXMargins
    {
        public DXMargins(float left, float right, float top, float bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public float Left { get; }
        public float Right { get; }
        public float Top { get; }
        public float Bottom { get; }
    }
}

namespace DevExpress.Drawing.Printing
{
    public enum DXPaperKind { A4 }
}
