/*
 * Exercises the two Build overloads of ClientFontPreviewBuilder. One returns a dictionary of
 * base64 pictures keyed by file name and passes a message through an out parameter. The other
 * writes PNG files into a folder and returns a list of messages. Good fonts are expected to give
 * 24 pictures. Bad input is expected to come back as a null or empty result or as failure text,
 * not as an exception.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace EvdaRio.Tests
{
    public class ClientFontPreviewBuilderTests
    {
        private const string PreviewText = " Preview text ";

        [Theory]
        [InlineData(Fonts.DejaVu)]
        [InlineData(Fonts.Garamond)]
        public void Base64GivesTheTwentyFourPictures(string fontFileName)
        {
            var result = new ClientFontPreviewBuilder().Build(fontFileName, PreviewText, out var message);

            Assert.Equal("", message);
            var name = Path.GetFileNameWithoutExtension(fontFileName);
            // The expected keys are four kinds times two colours times three sizes, 4 × 2 × 3 =
            // 24, each named as font_kind_colour_size.png.
            var keys = from kind in new[] { "F", "N", "E", "S" }
                       from colour in new[] { "W", "B" }
                       from size in new[] { 32, 48, 72 }
                       select $"{name}_{kind}_{colour}_{size}.png";
            // Both sides are sorted, so the check ignores dictionary order but still fails on any
            // missing or extra key.
            Assert.Equal(keys.OrderBy(key => key), result.Keys.OrderBy(key => key));
            // Every value must be valid base64 whose decoded bytes start with the same fixed
            // four-byte header.
            Assert.All(result.Values, value => Assert.Equal(new byte[] { 137, 80, 78, 71 }, Convert.FromBase64String(value).Take(4)));
            // Each white picture must differ from its black counterpart, so the colour letter has
            // to change what gets drawn.
            Assert.All(result.Keys.Where(key => key.Contains("_W_")), key => Assert.NotEqual(result[key], result[key.Replace("_W_", "_B_")]));
        }

        [Fact]
        public void Base64RejectsWhatItCannotPreview()
        {
            var builder = new ClientFontPreviewBuilder();

            Assert.Null(builder.Build("font", PreviewText, out var message));
            Assert.Equal("font extension is null.", message);

            // An extension it does not handle gives an empty dictionary and an empty message,
            // unlike the null results of the cases around it.
            Assert.Empty(builder.Build("font.woff", PreviewText, out message));
            Assert.Equal("", message);

            // The .otf copy sits beside a .ttf of the same base name that is not a font, and the
            // .otf is expected to be refused with a message ending in "exist ttf.".
            var ttf = Fonts.NotAFont("font.ttf");
            var otf = Path.ChangeExtension(ttf, ".otf");
            File.Copy(Fonts.SmallGaramond, otf);
            Assert.Null(builder.Build(otf, PreviewText, out message));
            Assert.EndsWith("exist ttf.", message);

            // A .ttf that is not a font yields null, with the renderer's "fail: " text carried
            // into the message.
            Assert.Null(builder.Build(ttf, PreviewText, out message));
            Assert.Contains("fail: ", message);
        }

        /// <summary>
        /// The S pictures show the pangram of the E pictures for a Latin font or a file of at most
        /// 100 KB, and the preview text otherwise.
        /// </summary>
        [Theory]
        [InlineData(Fonts.DejaVu, true, true)]
        [InlineData(Fonts.DejaVu, false, false)]
        [InlineData(Fonts.SmallGaramond, false, true)]
        public void FilesGiveTheTwentyFourPictures(string fontFileName, bool isLatinFont, bool pangramInS)
        {
            var dir = Fonts.NewFolder();

            Assert.Empty(new ClientFontPreviewBuilder().Build(fontFileName, dir, PreviewText, isLatinFont));

            Assert.Equal(24, Directory.GetFiles(dir, "*.png").Length);
            var name = dir + Path.GetFileNameWithoutExtension(fontFileName);
            // Byte equality of the S and E pictures at the same colour and size shows whether S
            // drew the pangram. The small OpenType file gets the pangram even with isLatinFont
            // false.
            Assert.Equal(pangramInS, File.ReadAllBytes(name + "_S_B_48.png").SequenceEqual(File.ReadAllBytes(name + "_E_B_48.png")));
        }

        [Theory]
        [InlineData("bad.otf")]
        [InlineData("bad.ttf")]
        public void FilesReportEachFailedPicture(string name)
        {
            var messages = new ClientFontPreviewBuilder().Build(Fonts.NotAFont(name), Fonts.NewFolder(), PreviewText, false);

            Assert.Equal(24, messages.Count);
            Assert.All(messages, message => Assert.Contains(" fail: fail: ", message));
        }
    }
}
