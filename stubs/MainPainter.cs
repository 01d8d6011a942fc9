// Stand-in for FontParserPainter.MainPainter, the glyph painter: fills the outlines of a decoded
// font, taken from Stubs.TextPath, on a System.Drawing surface.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using FontParserEntity;
using Stubs;

namespace FontParserPainter
{
    public class MainPainter
    {
        private readonly CharsInfo _charsInfo;

        public MainPainter(CharsInfo charsInfo)
        {
            _charsInfo = charsInfo;
        }

        /// <summary>
        /// Fills the outline of text, scaled evenly to fit rect and centred in it.
        /// </summary>
        public void DrawChar(Graphics graphics, string text, RectangleF rect, Color color)
        {
            using (var path = TextPath.Build(_charsInfo.Family, text, rect.Height))
            {
                var bounds = path.GetBounds();
                var scale = Math.Min(rect.Width / bounds.Width, rect.Height / bounds.Height);
                using (var matrix = new Matrix())
                {
                    matrix.Translate(rect.X + (rect.Width - bounds.Width * scale) / 2, rect.Y + (rect.Height - bounds.Height * scale) / 2);
                    matrix.Scale(scale, scale);
                    matrix.Translate(-bounds.X, -bounds.Y);
                    path.Transform(matrix);
                }

                Fill(graphics, path, color);
            }
        }

        /// <summary>
        /// Draws each line at glyphSize pixels, centred across rect in a band lineHeight high. The
        /// first line takes the lowest band and the others stack upward.
        /// </summary>
        public void DrawParagraph(Graphics graphics, List<string> lines, RectangleF rect, float lineHeight, float glyphSize, Color color)
        {
            for (var i = 0; i < lines.Count; i++)
            {
                using (var path = TextPath.Build(_charsInfo.Family, lines[i], glyphSize))
                {
                    var bounds = path.GetBounds();
                    using (var matrix = new Matrix())
                    {
                        matrix.Translate(rect.X + (rect.Width - bounds.Width) / 2 - bounds.X, rect.Bottom - (i + 1) * lineHeight + (lineHeight - glyphSize) / 2);
                        path.Transform(matrix);
                    }

                    Fill(graphics, path, color);
                }
            }
        }

        private static void Fill(Graphics graphics, GraphicsPath path, Color color)
        {
            using (var brush = new SolidBrush(color))
            {
                graphics.FillPath(brush, path);
            }
        }
    }
}
