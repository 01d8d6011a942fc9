using System;
using System.IO;

namespace EvdaRio.Example
{
    /// <summary>
    /// mono Example.exe &lt;font file&gt; &lt;output folder&gt; &lt;preview text&gt;: writes the 24
    /// preview pictures of the font into the folder.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Build prefixes the folder as given, so it needs its trailing separator.
            var desDir = args[1].TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(desDir);
            foreach (var message in new ClientFontPreviewBuilder().Build(args[0], desDir, args[2], false))
            {
                Console.WriteLine(message);
            }

            Console.WriteLine("{0} pictures in {1}", Directory.GetFiles(desDir, "*.png").Length, desDir);
        }
    }
}
