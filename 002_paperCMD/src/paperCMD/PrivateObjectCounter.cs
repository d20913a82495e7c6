using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace paperCMD
{
    public static class PrivateObjectCounter
    {
        [DllImport("User32", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern int GetGuiResources(IntPtr hProcess, int uiFlags);
        /// <summary>
        /// Zählt die momentan geöffneten Objekte von paperCMD. 
        /// (Öffentliche Methode, die das Zählen einer einzelnen Instanz übernimmt)
        /// </summary>
        /// <returns>int, Anzahl der Handles des aktuellen Prozesses (paperCMD)</returns>
        public static int Count()
        {
            Process process = Process.GetCurrentProcess();
            try
            {
                return GetGuiResources(process.Handle, 1);
            }
            finally
            {
                if (process != null)
                {
                    process.Dispose();
                }
            }
        }
    }
}
