// Shared by the preview stand-ins GlyphTypefaceManager and ImageBuilder.FontImageBuilder: a PNG
// of text drawn through Stubs.TextPath, sized to the text, any failure told as "fail: " text.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Hashing;
using System.Linq;
using System.Text;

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
            try
            {
                return Convert.ToBase64String(Png(fontFileName, text, foreColor, backColor, antiAlias, size, dpi));
            }
            catch (Exception ex)
            {
                return "fail: " + ex.Message;
            }
        }

        /// <summary>
        /// Returns null when the PNG is written, else the error text.
        /// </summary>
        public static string Save(string fontFileName, string imgFileName, string text, Color foreColor, Color backColor, bool antiAlias, int size, int dpi)
        {
            try
            {
                File.WriteAllBytes(imgFileName, Png(fontFileName, text, foreColor, backColor, antiAlias, size, dpi));
                return null;
            }
            catch (Exception ex)
            {
                return "fail: " + ex.Message;
            }
        }

        private static byte[] Png(string fontFileName, string text, Color foreColor, Color backColor, bool antiAlias, int size, int dpi)
        {
            using (var path = TextPath.Build(TextPath.Load(fontFileName), string.IsNullOrEmpty(text) ? Sample : text, size))
            {
                var bounds = path.GetBounds();
                using (var img = new Bitmap((int)Math.Ceiling(bounds.Width) + 2 * Margin, (int)Math.Ceiling(bounds.Height) + 2 * Margin))
                using (var stream = new MemoryStream())
                {
                    using (var graphics = Graphics.FromImage(img))
                    using (var brush = new SolidBrush(foreColor))
                    {
                        graphics.SmoothingMode = antiAlias ? SmoothingMode.AntiAlias : SmoothingMode.None;
                        graphics.Clear(backColor);
                        graphics.TranslateTransform(Margin - bounds.X, Margin - bounds.Y);
                        graphics.FillPath(brush, path);
                    }

                    img.Save(stream, ImageFormat.Png);
                    return WithResolution(stream.ToArray(), dpi);
                }
            }
        }

        /// <summary>
        /// libgdiplus writes no resolution into a PNG, so a pHYs chunk of dpi in pixels a metre goes
        /// in after the signature and the IHDR chunk, the first 33 bytes.
        /// </summary>
        private static byte[] WithResolution(byte[] png, int dpi)
        {
            var pixelsPerMetre = BigEndian((uint)Math.Round(dpi / 0.0254));
            var chunk = Encoding.ASCII.GetBytes("pHYs").Concat(pixelsPerMetre).Concat(pixelsPerMetre).Concat(new byte[] { 1 }).ToArray();
            return png.Take(33).Concat(BigEndian(9)).Concat(chunk).Concat(BigEndian(Crc32.HashToUInt32(chunk))).Concat(png.Skip(33)).ToArray();
        }

        private static byte[] BigEndian(uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
