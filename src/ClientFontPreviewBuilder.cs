/*
 * Renders preview images of one OTF or TTF font at three sizes. One overload returns the images as
 * Base64 strings keyed by PNG file name; the other writes them as PNG files into a directory. Both
 * overloads follow the same plan: check the extension, refuse an OTF that has a sibling TTF of the
 * same name, then render eight variants per size (four sample texts, each in two colour orders).
 * OTF files are drawn by the glyph typeface manager field and TTF files by the iHawkFontLibrary
 * image builder field, and both fields are reused across calls on one instance. The in-memory
 * overload stops at the first failed render, while the file overload keeps going and collects
 * every failure message.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using iHawkFontLibrary;
using iHawkFontLibrary.ImageBuilder;

namespace EvdaRio
{
    /// <summary>
    /// Keeps no results between calls: each Build call starts from a fresh local dictionary or
    /// list, so repeated calls on one instance do not see each other's output.
    /// </summary>
    public class ClientFontPreviewBuilder
    {
        /// <summary>
        /// Fixed English sample behind every _E_ image; the file-writing overload also uses it in
        /// place of the caller's text in _S_ images of fonts it treats as Latin.
        /// </summary>
        private const string EnText = "the quick brown fox jumps over the lazy dog";
        private const string KoText = "동해 물과 백두산이 마르고 닳도록 하느님이 보우하사 우리나라 만세";
        /// <summary>
        /// Point sizes, rendered in this order, giving 8 images per size and 24 per call. The
        /// values must stay distinct: a repeat would build the same key twice, so Dictionary.Add in
        /// the first overload would throw ArgumentException and the second overload would target
        /// the same file name twice.
        /// </summary>
        private readonly List<int> _fontSizeList = new List<int> { 32, 48, 72 };
        /// <summary>
        /// Renderer used only for .otf input; its calls take one argument fewer than the TTF
        /// renderer's.
        /// </summary>
        private readonly GlyphTypefaceManager _glyphTypefaceManager = new GlyphTypefaceManager();
        /// <summary>
        /// Written with its namespace because, inside EvdaRio, the bare name FontImageBuilder
        /// resolves to this program's own class of that name. Used only for .ttf input.
        /// </summary>
        private readonly iHawkFontLibrary.ImageBuilder.FontImageBuilder _fontImgBuilder = new iHawkFontLibrary.ImageBuilder.FontImageBuilder();

        /// <summary>
        /// On success returns 24 entries keyed like Foo_F_W_32.png through Foo_S_B_72.png (for a
        /// font file Foo.ttf) and sets exceptionMessage to empty. On the first problem it returns
        /// null with exceptionMessage set, and the partially filled dictionary is discarded.
        /// </summary>
        public Dictionary<string, string> Build(string fontFileName, string previewText, out string exceptionMessage)
        {
            // Path.GetExtension yields an empty string when the name has no extension and null for
            // a null name; the whitespace check rejects both before any rendering.
            var extension = Path.GetExtension(fontFileName);
            if (string.IsNullOrWhiteSpace(extension))
            {
                exceptionMessage = fontFileName + " extension is null.";
                return null;
            }

            // An extension other than .otf or .ttf matches no case, so such a file returns this
            // dictionary empty with an empty exceptionMessage rather than null.
            var buf = new Dictionary<string, string>();
            // Lower-casing makes the match case-insensitive, so Foo.OTF and Foo.Ttf are handled
            // like their lower-case forms.
            switch (extension.ToLower())
            {
                case ".otf":
                    // Refuses an OTF when a TTF with the same path minus extension exists; for
                    // example, C:\f\Foo.otf checks for C:\f\Foo.ttf. LastIndexOf finds a dot here
                    // because a non-empty extension implies one.
                    if(File.Exists(fontFileName.Substring(0, fontFileName.LastIndexOf('.')) + ".ttf") == true)
                    {
                        exceptionMessage = fontFileName + " exist ttf.";
                        return null;
                    }

                    // Sizes run in list order and, within each size, the kinds run F, N, E, S,
                    // each first as W and then as B. A failure returns at once, so later images
                    // are never rendered.
                    foreach (var size in _fontSizeList)
                    {
                        // The key uses only the file name without directory or extension, so fonts
                        // with the same base name in different folders yield identical keys.
                        string key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_F_W_{size}.png";
                        // OTF fonts go through the glyph typeface manager and TTF fonts through
                        // the image builder, which also receives a DPI of 96. An empty
                        // sample text leaves the library to choose the content.
                        var val = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, "", Color.Black, Color.White, true, size);
                        // Failure is reported in-band: a returned string starting with "fail: " is
                        // an error text, and anything else is stored as the image.
                        if (val.StartsWith("fail: ") == true)
                        {
                            // The returned text already starts with "fail: ", so a result of
                            // "fail: x" for Foo.otf becomes "Foo.otf fail: fail: x".
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        // Plain Add is enough because each kind, colour order and size combination
                        // occurs once per call.
                        buf.Add(key, val);

                        // Same text as the F_W image, with the two colour arguments swapped.
                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_F_B_{size}.png";
                        val = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, "", Color.White, Color.Black, true, size);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        // Digit sample "1234567890", rendered in both colour orders.
                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_N_W_{size}.png";
                        val = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, "1234567890", Color.Black, Color.White, true, size);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_N_B_{size}.png";
                        val = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, "1234567890", Color.White, Color.Black, true, size);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_E_W_{size}.png";
                        val = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, EnText, Color.Black, Color.White, true, size);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_E_B_{size}.png";
                        val = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, EnText, Color.White, Color.Black, true, size);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_S_W_{size}.png";
                        // The text is trimmed before every render. A null previewText throws
                        // NullReferenceException here, after the F, N and E images of the first
                        // size are already rendered.
                        val = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, previewText.Trim(), Color.Black, Color.White, true, size);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_S_B_{size}.png";
                        val = _glyphTypefaceManager.BuildFontImageBase64String(fontFileName, previewText.Trim(), Color.White, Color.Black, true, size);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);
                    }
                    // Reaching this break means all 24 renders succeeded.
                    break;
                // Unlike the OTF case there is no sibling-file check, so a TTF is rendered even
                // when an OTF of the same name exists.
                case ".ttf":
                    // Same eight kinds, colour orders and key scheme as the OTF loop, so the keys
                    // alone do not show which renderer produced an image.
                    foreach (var size in _fontSizeList)
                    {
                        string key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_F_W_{size}.png";
                        var val = _fontImgBuilder.BuildFontImageBase64String(fontFileName, "", Color.Black, Color.White, true, size, 96);
                        // Same in-band "fail: " convention as the OTF renderer, with the same
                        // immediate return of null.
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_F_B_{size}.png";
                        val = _fontImgBuilder.BuildFontImageBase64String(fontFileName, "", Color.White, Color.Black, true, size, 96);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_N_W_{size}.png";
                        val = _fontImgBuilder.BuildFontImageBase64String(fontFileName, "1234567890", Color.Black, Color.White, true, size, 96);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_N_B_{size}.png";
                        val = _fontImgBuilder.BuildFontImageBase64String(fontFileName, "1234567890", Color.White, Color.Black, true, size, 96);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_E_W_{size}.png";
                        val = _fontImgBuilder.BuildFontImageBase64String(fontFileName, EnText, Color.Black, Color.White, true, size, 96);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_E_B_{size}.png";
                        val = _fontImgBuilder.BuildFontImageBase64String(fontFileName, EnText, Color.White, Color.Black, true, size, 96);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        // Same trimming and null-previewText behaviour as in the OTF loop.
                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_S_W_{size}.png";
                        val = _fontImgBuilder.BuildFontImageBase64String(fontFileName, previewText.Trim(), Color.Black, Color.White, true, size, 96);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);

                        key = $"{Path.GetFileNameWithoutExtension(fontFileName)}_S_B_{size}.png";
                        val = _fontImgBuilder.BuildFontImageBase64String(fontFileName, previewText.Trim(), Color.White, Color.Black, true, size, 96);
                        if (val.StartsWith("fail: ") == true)
                        {
                            exceptionMessage = fontFileName + " fail: " + val;
                            return null;
                        }
                        buf.Add(key, val);
                    }
                    break;
            }

            // An empty string, not null, marks success, and it is also what an unrecognised
            // extension gets, together with an empty dictionary.
            exceptionMessage = "";
            return buf;
        }

        /// <summary>
        /// Writes PNG files named "&lt;desDir&gt;&lt;font
        /// name&gt;_&lt;kind&gt;_&lt;W|B&gt;_&lt;size&gt;.png". desDir is prefixed as given, so it
        /// needs its own trailing separator. Returns the error messages, and an empty list means
        /// every render succeeded. Unlike the other overload, a failed render is recorded
        /// and the rest still run.
        /// </summary>
        public List<string> Build(string fontFileName, string desDir, string previewText, bool isLatinFont)
        {
            var extension = Path.GetExtension(fontFileName);
            if (string.IsNullOrWhiteSpace(extension))
            {
                // A null or extension-less name gets a one-message list, and no files are written.
                return new List<string> { fontFileName + " extension is null." };
            }

            // Holds one message per failed render. An extension other than .otf or .ttf also
            // returns it empty, with no files written.
            var buf = new List<string>();
            switch (extension.ToLower())
            {
                case ".otf":
                    // Same sibling-TTF check as the other overload; here the refusal comes back as
                    // a single-message list.
                    if (File.Exists(fontFileName.Substring(0, fontFileName.LastIndexOf('.')) + ".ttf") == true)
                    {
                        return new List<string> { fontFileName + " exist ttf." };
                    }

                    // A failed render does not stop the loop, so the list can hold up to 24
                    // messages, one per attempted image.
                    foreach (var size in _fontSizeList)
                    {
                        // desDir is joined by plain concatenation: "out\" with Foo.otf gives
                        // "out\Foo_F_W_32.png".
                        string imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_F_W_{size}.png";
                        var result = _glyphTypefaceManager.BuildFontImage(fontFileName, imgFileName, "", Color.Black, Color.White, true, size);
                        // Any result that is not empty or whitespace counts as a failure and is
                        // recorded with the font path in front.
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_F_B_{size}.png";
                        result = _glyphTypefaceManager.BuildFontImage(fontFileName, imgFileName, "", Color.White, Color.Black, true, size);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_N_W_{size}.png";
                        result = _glyphTypefaceManager.BuildFontImage(fontFileName, imgFileName, "1234567890", Color.Black, Color.White, true, size);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_N_B_{size}.png";
                        result = _glyphTypefaceManager.BuildFontImage(fontFileName, imgFileName, "1234567890", Color.White, Color.Black, true, size);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_E_W_{size}.png";
                        result = _glyphTypefaceManager.BuildFontImage(fontFileName, imgFileName, EnText, Color.Black, Color.White, true, size);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_E_B_{size}.png";
                        result = _glyphTypefaceManager.BuildFontImage(fontFileName, imgFileName, EnText, Color.White, Color.Black, true, size);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        // Overrides the caller's flag. A font file of at most 102400 bytes is
                        // treated as Latin even when isLatinFont is false, so a 90000-byte file
                        // gets EnText in its _S_ images. Once true, the flag stays true for later
                        // sizes. FileInfo.Length throws FileNotFoundException if the font file
                        // does not exist.
                        isLatinFont = new FileInfo(fontFileName).Length <= 102400 || isLatinFont;
                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_S_W_{size}.png";
                        // When isLatinFont is true the conditional never evaluates
                        // previewText.Trim(), so a null previewText throws only for fonts not
                        // treated as Latin.
                        result = _glyphTypefaceManager.BuildFontImage(fontFileName, imgFileName, isLatinFont ? EnText : previewText.Trim(), Color.Black, Color.White, true, size);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_S_B_{size}.png";
                        result = _glyphTypefaceManager.BuildFontImage(fontFileName, imgFileName, isLatinFont ? EnText : previewText.Trim(), Color.White, Color.Black, true, size);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }
                    }
                    break;
                case ".ttf":
                    // Mirrors the OTF loop using the iHawkFontLibrary renderer, including the
                    // file-size Latin rule, but without a sibling-file check.
                    foreach (var size in _fontSizeList)
                    {
                        string imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_F_W_{size}.png";
                        var result = _fontImgBuilder.BuildFontImage(fontFileName, imgFileName, "", Color.Black, Color.White, true, size, 96);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_F_B_{size}.png";
                        result = _fontImgBuilder.BuildFontImage(fontFileName, imgFileName, "", Color.White, Color.Black, true, size, 96);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_N_W_{size}.png";
                        result = _fontImgBuilder.BuildFontImage(fontFileName, imgFileName, "1234567890", Color.Black, Color.White, true, size, 96);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_N_B_{size}.png";
                        result = _fontImgBuilder.BuildFontImage(fontFileName, imgFileName, "1234567890", Color.White, Color.Black, true, size, 96);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_E_W_{size}.png";
                        result = _fontImgBuilder.BuildFontImage(fontFileName, imgFileName, EnText, Color.Black, Color.White, true, size, 96);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_E_B_{size}.png";
                        result = _fontImgBuilder.BuildFontImage(fontFileName, imgFileName, EnText, Color.White, Color.Black, true, size, 96);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        // Same 102400-byte rule as in the OTF loop.
                        isLatinFont = new FileInfo(fontFileName).Length <= 102400 || isLatinFont;
                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_S_W_{size}.png";
                        result = _fontImgBuilder.BuildFontImage(fontFileName, imgFileName, isLatinFont ? EnText : previewText.Trim(), Color.Black, Color.White, true, size, 96);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }

                        imgFileName = $"{desDir}{Path.GetFileNameWithoutExtension(fontFileName)}_S_B_{size}.png";
                        result = _fontImgBuilder.BuildFontImage(fontFileName, imgFileName, isLatinFont ? EnText : previewText.Trim(), Color.White, Color.Black, true, size, 96);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            buf.Add(fontFileName + " fail: " + result);
                        }
                    }
                    break;
            }

            // Empty when every image was written or when the extension matched neither case.
            return buf;
        }
    }
}
