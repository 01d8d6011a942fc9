// Stand-in for FontParserEntity.CharsInfo, the decoded font that the font codec hands to the
// glyph painter: here the font family that SixLabors.Fonts read from the file.
using SixLabors.Fonts;

namespace FontParserEntity
{
    public class CharsInfo
    {
        internal CharsInfo(FontFamily family)
        {
            Family = family;
        }

        internal FontFamily Family { get; }
    }
}
