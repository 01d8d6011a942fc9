// Stand-in for iHawkFontLibrary.GlyphTypefaceManager, the preview library's renderer of OpenType
// files: draws through Stubs.PreviewImage at 96 dpi.
using System.Drawing;
using Stubs;

namespace iHawkFontLibrary
{
    public class GlyphTypefaceManager
    {
        /// <summary>
        /// The base64 of a PNG of text at size pixels, foreColor on backColor; an empty text draws
        /// the letters and digits. A failure gives text starting "fail: ".
        /// </summary>
        public string BuildFontImageBase64String(string fontFileName, string text, Color foreColor, Color backColor, bool antiAlias, int size)
        {
            return PreviewImage.Base64(fontFileName, text, foreColor, backColor, antiAlias, size, 96);
        }

        /// <summary>
        /// Writes that PNG to imgFileName and returns null, or returns the error text.
        /// </summary>
        public string BuildFontImage(string fontFileName, string imgFileName, string text, Color foreColor, Color backColor, bool antiAlias, int size)
        {
            return PreviewImage.Save(fontFileName, imgFileName, text, foreColor, backColor, antiAlias, size, 96);
        }
    }
}
