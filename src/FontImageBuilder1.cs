/*
 * Offers a single static variant of the CJK sample layout. It decodes the font, draws one large
 * glyph and a 3×4 grid of small glyphs on a dark grey background, and saves a 600×400 PNG. Unlike
 * the instance-based builder it keeps no state, reports failure only as a bool, and catches no
 * exceptions.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using FontParserPainter;
using HYFontCodecCS;

namespace EvdaRio
{
    public class FontImageBuilder1
    {
        /// <summary>
        /// Returns false after writing the result code to the console when decoding does not report
        /// HY_SUCC. An exception from decoding, drawing or saving propagates instead of producing
        /// false.
        /// </summary>
        public static bool BuildImage(string fontFileName, string imgFileName)
        {
            var decode = new HYDecodeC();
            var result = decode.FontDecode(fontFileName);
            if (result != HYRESULT.HY_SUCC)
            {
                System.Console.Write(result);
                return false;
            }

            // The decoded glyph set goes straight to the painter; the only guard before it is the
            // HY_SUCC check above.
            var painter = new MainPainter(decode.GlyphChars);
            {
                using (var img = new Bitmap(600, 400))
                {
                    using (var gh = Graphics.FromImage(img))
                    {
                        gh.SmoothingMode = SmoothingMode.HighQuality;
                        gh.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                        gh.Clear(Color.FromArgb(41, 41, 41));

                        // Large glyph in a 300×300 box on the left; the grid to its right uses
                        // 40×40 cells, stepped 60 px across from x=390 and 70 px down from y=75.
                        painter.DrawChar(gh, "永", new RectangleF(50, 50, 300, 300), Color.White);

                        painter.DrawChar(gh, "东", new RectangleF(390, 75, 40, 40), Color.White);
                        painter.DrawChar(gh, "国", new RectangleF(450, 75, 40, 40), Color.White);
                        painter.DrawChar(gh, "三", new RectangleF(510, 75, 40, 40), Color.White);
                        painter.DrawChar(gh, "力", new RectangleF(390, 145, 40, 40), Color.White);
                        painter.DrawChar(gh, "今", new RectangleF(450, 145, 40, 40), Color.White);
                        painter.DrawChar(gh, "书", new RectangleF(510, 145, 40, 40), Color.White);
                        painter.DrawChar(gh, "鹰", new RectangleF(390, 215, 40, 40), Color.White);
                        painter.DrawChar(gh, "酬", new RectangleF(450, 215, 40, 40), Color.White);
                        painter.DrawChar(gh, "鬣", new RectangleF(510, 215, 40, 40), Color.White);
                        painter.DrawChar(gh, "爱", new RectangleF(390, 285, 40, 40), Color.White);
                        painter.DrawChar(gh, "袋", new RectangleF(450, 285, 40, 40), Color.White);
                        painter.DrawChar(gh, "永", new RectangleF(510, 285, 40, 40), Color.White);

                        gh.Save();
                    }

                    img.Save(imgFileName, ImageFormat.Png);
                }
            }

            return true;
        }
    }
}
