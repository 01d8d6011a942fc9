// Shared by the preview stand-ins GlyphTypefaceManager and ImageBuilder.FontImageBuilder: a PNG
// of text drawn through Stubs.TextPath, sized to the text, any failure told as "fail: " text.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Stubs
{
    internal static class PreviewImage
    {
        /// <summary>
        /// What an empty text draws.
        /// </summary>
        private const string Sample = "ABCDEFGHIJKLMNOPQRSTUVWXYZ abcdefghijklmnopqrstuvwxyz 0123456789";

        private const int Margin = 8;

        public static string Base64(string fontFileName, string text, Color foreColor, Color backColor, bool antiAlias, int size, int dpi)
        {
            using (var stream = new MemoryStream())
            {
                var error = Draw(fontFileName, text, foreColor, backColor, antiAlias, size, dpi, img => img.Save(stream, ImageFormat.Png));
                return error ?? Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// Returns null when the PNG is written, else the error text.
        /// </summary>
        public static string Save(string fontFileName, string imgFileName, string text, Color foreColor, Color backColor, bool antiAlias, int size, int dpi)
        {
            return Draw(fontFileName, text, foreColor, backColor, antiAlias, size, dpi, img => img.Save(imgFileName, ImageFormat.Png));
        }

        private static string Draw(string fontFileName, string text, Color foreColor, Color backColor, bool antiAlias, int size, int dpi, Action<Bitmap> save)
        {
            try
            {
                using (var path = TextPath.Build(TextPath.Load(fontFileName), string.IsNullOrEmpty(text) ? Sample : text, size))
                {
                    var bounds = path.GetBounds();
                    using (var img = new Bitmap((int)Math.Ceiling(bounds.Width) + 2 * Margin, (int)Math.Ceiling(bounds.Height) + 2 * Margin))
                    {
                        img.SetResolution(dpi, dpi);
                        using (var graphics = Graphics.FromImage(img))
                        using (var brush = new SolidBrush(foreColor))
                        {
                            graphics.SmoothingMode = antiAlias ? SmoothingMode.AntiAlias : SmoothingMode.None;
                            graphics.Clear(backColor);
                            graphics.TranslateTransform(Margin - bounds.X, Margin - bounds.Y);
                            graphics.FillPath(brush, path);
                        }

                        save(img);
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                return "fail: " + ex.Message;
            }
        }
    }
}
