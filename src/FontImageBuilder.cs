/*
 * Decodes a font file once with HYDecodeC and then draws fixed sample layouts from its glyph data
 * into 600×400 PNG files. The constructor keeps the decoded glyph set. On a failed decode or a
 * caught exception it leaves the glyph set null and records a message starting with "fail: load
 * font, ". Each build method first checks the glyph set: if it is missing, the method returns
 * "fail: font is invalid" without writing anything; otherwise it returns "success" after saving.
 * Exceptions raised while drawing or saving are not caught and reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using FontParserEntity;
using FontParserPainter;
using HYFontCodecCS;

namespace EvdaRio
{
    public class FontImageBuilder
    {
        /// <summary>
        /// Lines handed to DrawParagraph in list order; one static list is shared by all instances
        /// and never modified.
        /// </summary>
        private static readonly List<string> EnParagraph = new List<string>
        {
            "VWXYZ", "OPQRSTU", "FGHIJKLMN", "ABCDE"
        };

        private readonly CharsInfo _charsInfo;

        /// <summary>
        /// Decode failures and exceptions thrown by FontDecode are turned into ExceptionMessage
        /// instead of escaping the constructor.
        /// </summary>
        public FontImageBuilder(string fontFileName)
        {
            var decode = new HYDecodeC();
            try
            {
                var result = decode.FontDecode(fontFileName);
                if (result != HYRESULT.HY_SUCC)
                {
                    ExceptionMessage = string.Format("fail: load font, {0}", result);
                }
                else
                {
                    _charsInfo = decode.GlyphChars;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage = "fail: load font, " + ex.Message;
            }
        }

        /// <summary>
        /// Stays null after a successful decode; otherwise it holds the failure reason.
        /// </summary>
        public string ExceptionMessage { get; private set; }

        /// <summary>
        /// Draws one glyph in a 300×300 box at (50,50) and twelve 40×40 glyphs in a 3-column, 4-row
        /// grid to its right. The columns start at x=390 and are 60 px apart; the rows start at
        /// y=75 and are 70 px apart. The background is dark grey.
        /// </summary>
        public string BuildImageCh(string imgFileName)
        {
            if (_charsInfo == null)
            {
                return "fail: font is invalid";
            }

            var painter = new MainPainter(_charsInfo);
            {
                using (var img = new Bitmap(600, 400))
                {
                    using (var gh = Graphics.FromImage(img))
                    {
                        gh.SmoothingMode = SmoothingMode.HighQuality;
                        gh.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                        gh.Clear(Color.FromArgb(41, 41, 41));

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

            return "success";
        }

        /// <summary>
        /// Same checks and return values as BuildImageCh. It draws the EnParagraph lines over the
        /// whole bitmap on a blue-grey background, passing 80 and 64 to DrawParagraph as given.
        /// </summary>
        public string BuildImageEn(string imgFileName)
        {
            if (_charsInfo == null)
            {
                return "fail: font is invalid";
            }

            var painter = new MainPainter(_charsInfo);
            {
                using (var img = new Bitmap(600, 400))
                {
                    using (var gh = Graphics.FromImage(img))
                    {
                        gh.SmoothingMode = SmoothingMode.HighQuality;
                        gh.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                        gh.Clear(Color.FromArgb(74, 92, 153));

                        painter.DrawParagraph(gh, EnParagraph, new RectangleF(0, 0, 600, 400), 80, 64, Color.White);

                        gh.Save();
                    }

                    img.Save(imgFileName, ImageFormat.Png);
                }
            }

            return "success";
        }
    }
}
