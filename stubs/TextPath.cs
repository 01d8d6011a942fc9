// Shared by the stand-ins of stubs/: reads a TrueType or OpenType file with SixLabors.Fonts and
// turns text in that font into a System.Drawing GraphicsPath.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Numerics;
using SixLabors.Fonts;
using FontFamily = SixLabors.Fonts.FontFamily;

namespace Stubs
{
    internal static class TextPath
    {
        /// <summary>
        /// Throws when the file is missing or is not a font.
        /// </summary>
        public static FontFamily Load(string fontFileName)
        {
            return new FontCollection().Add(fontFileName);
        }

        /// <summary>
        /// The outlines of text at size pixels, its line starting at 0,0, filled by the nonzero rule.
        /// </summary>
        public static GraphicsPath Build(FontFamily family, string text, float size)
        {
            var renderer = new PathRenderer();
            TextRenderer.RenderTextTo(renderer, text, new TextOptions(family.CreateFont(size)));
            return renderer.Path;
        }

        private class PathRenderer : IGlyphRenderer
        {
            private PointF _current;

            public GraphicsPath Path { get; } = new GraphicsPath(FillMode.Winding);

            public void BeginFigure()
            {
                Path.StartFigure();
            }

            public void MoveTo(Vector2 point)
            {
                _current = new PointF(point.X, point.Y);
            }

            public void LineTo(Vector2 point)
            {
                var next = new PointF(point.X, point.Y);
                Path.AddLine(_current, next);
                _current = next;
            }

            public void QuadraticBezierTo(Vector2 secondControlPoint, Vector2 point)
            {
                // The same curve as a cubic: its control points lie two thirds of the way from each
                // end to the quadratic's one.
                var start = new Vector2(_current.X, _current.Y);
                CubicBezierTo(start + (secondControlPoint - start) * 2 / 3, point + (secondControlPoint - point) * 2 / 3, point);
            }

            public void CubicBezierTo(Vector2 secondControlPoint, Vector2 thirdControlPoint, Vector2 point)
            {
                var next = new PointF(point.X, point.Y);
                Path.AddBezier(_current, new PointF(secondControlPoint.X, secondControlPoint.Y), new PointF(thirdControlPoint.X, thirdControlPoint.Y), next);
                _current = next;
            }

            public void EndFigure()
            {
                Path.CloseFigure();
            }

            public bool BeginGlyph(in FontRectangle bounds, in GlyphRendererParameters parameters)
            {
                return true;
            }

            public void EndGlyph()
            {
            }

            public void BeginText(in FontRectangle bounds)
            {
            }

            public void EndText()
            {
            }

            public TextDecorations EnabledDecorations()
            {
                return TextDecorations.None;
            }

            public void SetDecoration(TextDecorations textDecorations, Vector2 start, Vector2 end, float thickness)
            {
            }
        }
    }
}
