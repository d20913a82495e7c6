using System;

namespace paperCMD
{
    /// <summary>PageCount changed event args.</summary>
    public class PageCountEventArgs : EventArgs
    {
        private int pageCount;

        /// <summary>Gets the page count of the current document.</summary>
        public int PageCount
        {
            get { return pageCount; }
            // The setter is private, so the count is fixed at construction; no range check is
            // made, so zero or negative values pass through.
            private set { pageCount = value; }
        }

        /// <summary>Initializes the Event Args with the PageCount.</summary>
        /// <param name="pageCount">Page count</param>
        public PageCountEventArgs(int pageCount)
        {
            PageCount = pageCount;
        }

    }
}
