// Stand-in for iHawkFontLibrary.ImageBuilder.FontImageBuilder, the preview library's renderer of
// TrueType files: draws through Stubs.PreviewImage, dpi being the PNG's resolution.
using System.Drawing;
using Stubs;

namespace iHawkFontLibrary.ImageBuilder
{
    public class FontImageBuilder
    {
        public string BuildFontImageBase64String(string fontFileName, string text, Color foreColor, Color backColor, bool antiAlias, int size, int dpi)
        {
            return PreviewImage.Base64(fontFileName, text, foreColor, backColor, antiAlias, size, dpi);
        }

        public string BuildFontImage(string fontFileName, string imgFileName, string text, Color foreColor, Color backColor, bool antiAlias, int size, int dpi)
        {
            return PreviewImage.Save(fontFileName, imgFileName, text, foreColor, backColor, antiAlias, size, dpi);
        }
    }
}
