/*
 * Reads a file's size and deletes a file, treating a missing file as size 0 or as already deleted.
 */
using System.IO;

namespace paperCMD
{
    /// <summary>File operations that a missing file does not disturb.</summary>
    internal static class IOSupport
    {
        internal static long GetFileSize(string path)
        {
            FileInfo info = new FileInfo(path);
            return info.Exists ? info.Length : 0;
        }

        internal static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
