/*
 * Three EventArgs classes, each holding one readonly string that is set only in its constructor,
 * so handlers get a value that cannot change once the event is raised.
 */
using System;

namespace paperCMD
{
    public class OpenedScannerEventArgs : EventArgs
    {
        public readonly string TwainSource;

        public OpenedScannerEventArgs(string twainSource)
        {
            // Stored as given, with no check, so a null source reaches handlers unchanged.
            this.TwainSource = twainSource;
        }
    }

    public class ErrorOpenScannerEventArgs : EventArgs
    {
        public readonly string Message;

        public ErrorOpenScannerEventArgs(string message)
        {
            this.Message = message;
        }
    }

    public class WrongConfigureScannerEventArgs : EventArgs
    {
        public readonly string Message;

        public WrongConfigureScannerEventArgs(string message)
        {
            this.Message = message;
        }
    }
}
