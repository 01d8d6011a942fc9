// Stand-in for the HYFontCodecCS font codec: decodes a TrueType or OpenType file through
// Stubs.TextPath and reports the outcome as a result code rather than throwing.
using System;
using System.IO;
using FontParserEntity;
using Stubs;

namespace HYFontCodecCS
{
    public enum HYRESULT
    {
        HY_SUCC,
        HY_ERR_FILE_NOT_FOUND,
        HY_ERR_FONT_FORMAT
    }

    public class HYDecodeC
    {
        /// <summary>
        /// Set by a successful FontDecode, else null.
        /// </summary>
        public CharsInfo GlyphChars { get; private set; }

        public HYRESULT FontDecode(string fontFileName)
        {
            if (!File.Exists(fontFileName))
            {
                return HYRESULT.HY_ERR_FILE_NOT_FOUND;
            }

            try
            {
                GlyphChars = new CharsInfo(TextPath.Load(fontFileName));
                return HYRESULT.HY_SUCC;
            }
            catch (Exception)
            {
                return HYRESULT.HY_ERR_FONT_FORMAT;
            }
        }
    }
}
