// Stand-in for DevExpress.XtraPrinting and DevExpress.XtraPrinting.Drawing (XtraReports 24.2):
// borders, alignment, padding, images and watermarks. These only carry layout settings here.
namespace DevExpress.XtraPrinting
{
    [Flags]
    public enum BorderSide { Left = 1, Right = 4, Bottom = 8, All = 15 }

    public enum TextAlignment { TopLeft, TopCenter, MiddleLeft, MiddleCenter, MiddleRight }

    public enum BorderDashStyle { Solid }

    public enum ImageSizeMode { StretchImage }

    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
            Dpi = dpi;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
        public float Dpi { get; }
    }
}

namespace DevExpress.XtraPrinting.Drawing
{
    public class ImageSource
    {
        // The designers pass the image kind and the image data read from the report's .resx file.
        public ImageSource(string kind, string data)
        {
            Kind = kind;
            Data = data;
        }

        public string Kind { get; }
        public string Data { get; }
    }

    public class Watermark
    {
        public string Id { get; set; }
    }
}
