/*
 * Checks FontImageBuilder and FontImageBuilder1 on real fonts and on a file that is not a font. A
 * good font must give a 600x400 PNG holding white glyph pixels and the expected background colour.
 * A bad font must give failure text or false and leave no file behind. FontImageBuilder takes the
 * font path in its constructor and records a load failure in ExceptionMessage before any picture
 * is asked for.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace EvdaRio.Tests
{
    public class FontImageBuilderTests
    {
        /// <summary>
        /// The background expected behind the Chinese sample, shared by both tests that draw it.
        /// </summary>
        private static readonly Color ChBackground = Color.FromArgb(41, 41, 41);

        /// <summary>
        /// A 600x400 PNG holding pixels of both the white glyphs and the background.
        /// </summary>
        private static void AssertSample(string imgFileName, Color background)
        {
            // The header is checked on the raw bytes before Bitmap opens the file.
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(imgFileName).Take(4));
            using (var img = new Bitmap(imgFileName))
            {
                Assert.Equal(new Size(600, 400), img.Size);
                var colours = new HashSet<int>();
                // Every pixel is read, so a 600x400 picture means 240000 GetPixel calls. Only
                // whether the two colours are present matters, not how often they appear.
                for (var x = 0; x < img.Width; x++)
                {
                    for (var y = 0; y < img.Height; y++)
                    {
                        colours.Add(img.GetPixel(x, y).ToArgb());
                    }
                }

                // Matching is on exact ARGB values, so antialiased edge pixels add other colours
                // to the set without affecting the check.
                Assert.Contains(Color.White.ToArgb(), colours);
                Assert.Contains(background.ToArgb(), colours);
            }
        }

        [Fact]
        public void BuildImageChDrawsTheChineseSample()
        {
            var img = Fonts.NewFolder() + "ch.png";
            Assert.Equal("success", new FontImageBuilder(Fonts.Droid).BuildImageCh(img));
            AssertSample(img, ChBackground);
        }

        [Fact]
        public void BuildImageEnDrawsTheAlphabet()
        {
            var img = Fonts.NewFolder() + "en.png";
            Assert.Equal("success", new FontImageBuilder(Fonts.DejaVu).BuildImageEn(img));
            // The English sample is drawn on a background of its own, different from the Chinese
            // one.
            AssertSample(img, Color.FromArgb(74, 92, 153));
        }

        [Fact]
        public void AFileThatIsNotAFontGivesNoPicture()
        {
            var builder = new FontImageBuilder(Fonts.NotAFont("bad.ttf"));
            var dir = Fonts.NewFolder();
            // The failure is already recorded by the constructor, before any BuildImage call is
            // made.
            Assert.StartsWith("fail: load font", builder.ExceptionMessage);
            Assert.Equal("fail: font is invalid", builder.BuildImageCh(dir + "ch.png"));
            Assert.Equal("fail: font is invalid", builder.BuildImageEn(dir + "en.png"));
            // Neither failed call may leave a file in the folder, not even an empty one.
            Assert.Empty(Directory.GetFiles(dir));
        }

        [Fact]
        public void BuildImageDrawsTheChineseSampleOfAGoodFontOnly()
        {
            var dir = Fonts.NewFolder();
            // FontImageBuilder1.BuildImage is static and reports success as a bool instead of
            // text. Its picture is checked against the same Chinese background.
            Assert.True(FontImageBuilder1.BuildImage(Fonts.Droid, dir + "ch.png"));
            AssertSample(dir + "ch.png", ChBackground);
            Assert.False(FontImageBuilder1.BuildImage(Fonts.NotAFont("bad.ttf"), dir + "bad.png"));
            Assert.False(File.Exists(dir + "bad.png"));
        }
    }
}
