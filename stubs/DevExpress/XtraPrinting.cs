// Stand-in for DevExpress.XtraPrinting and DevExpress.XtraPrinting.Drawing (XtraReports 24.2):
// borders, alignment, padding, images and watermarks. These only carry layout settings here.
namespace DevExpress.XtraPrinting
{
    [Flags]
    public enum BorderSide { Left = 1, Right = 4, Bottom = 8, All = 15 }

    public enum TextAlignment { TopLeft, TopCenter, MiddleLeft, MiddleCenter, MiddleRight }

    public enum BorderDashStyle { Solid }

    public enum ImageSizeMode { StretchImage }

    // Layout only: nothing reads the padding back.
    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi) { }
    }
}

namespace DevExpress.XtraPrinting.Drawing
{
    public class ImageSource
    {
        // The designers pass the image kind and the image data read from the report's .resx file;
        // nothing draws it here.
        public ImageSource(string kind, string data) { }
    }

    public class Watermark
    {
        public string Id { get; set; }
    }
}
