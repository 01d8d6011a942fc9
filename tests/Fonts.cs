using System;
using System.IO;

namespace EvdaRio.Tests
{
    /// <summary>
    /// The Debian packages' fonts that the README's install line brings, and a folder of a test's own.
    /// </summary>
    internal static class Fonts
    {
        public const string DejaVu = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
        public const string Droid = "/usr/share/fonts/truetype/droid/DroidSansFallbackFull.ttf";
        public const string Garamond = "/usr/share/fonts/opentype/ebgaramond/EBGaramond12-Regular.otf";
        public const string SmallGaramond = "/usr/share/fonts/opentype/ebgaramond/EBGaramond12-Bold.otf";

        public static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "EvdaRio.Tests", Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A file that is not a font, under the given name in a new folder.
        /// </summary>
        public static string NotAFont(string name)
        {
            var file = NewFolder() + name;
            File.WriteAllText(file, "not a font");
            return file;
        }
    }
}
