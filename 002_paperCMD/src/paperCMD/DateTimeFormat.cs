namespace paperCMD
{
    /// <summary>
    /// A date or time format of the file name templates (a .NET format string).
    /// </summary>
    public class DateTimeFormat
    {
        /// <summary>No format chosen</summary>
        public static readonly DateTimeFormat Empty = new DateTimeFormat(string.Empty);

        public DateTimeFormat(string format)
        {
            this.Format = format;
        }

        public string Format { get; private set; }
    }
}
