using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace paperCMD
{
    /// <summary>
    /// Where the installation keeps what it brings along.
    /// </summary>
    internal static class Setup
    {
        /// <summary>
        /// The tesseract language folder: "tessdata" beside the program, else TESSDATA_PREFIX, else the one the system's tesseract installed.
        /// </summary>
        public static string TessdataDirectory
        {
            get
            {
                string folder = Path.Combine(Application.StartupPath, StringResolver.LookupString(33810));
                if (Directory.Exists(folder))
                    return folder;
                folder = Environment.GetEnvironmentVariable("TESSDATA_PREFIX");
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                    return folder;
                string system = "/usr/share/tesseract-ocr";
                // The tessdata folder is taken from the last subfolder, in the order
                // GetDirectories returns, that has one. If none has it, the fallback is the
                // startup folder.
                folder = Directory.Exists(system) ? Directory.GetDirectories(system).Select(d => Path.Combine(d, StringResolver.LookupString(33810))).LastOrDefault(Directory.Exists) : null;
                return folder ?? Application.StartupPath;
            }
        }
    }
}
