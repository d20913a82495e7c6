using System;

namespace paperCMD
{
    /// <summary>Page deleted event args.</summary>
    public class PageDeletedEventArgs : EventArgs
    {
        private int pageNumber;

        /// <summary>Gets the page number of the deleted page.</summary>
        public int PageNumber
        {
            get { return pageNumber; }
            // Set only by the constructor, which accepts any int unchecked, so handlers see the
            // number exactly as the raiser passed it.
            private set { pageNumber = value; }
        }

        /// <summary>Initializes the Event Args with the PageNumber.</summary>
        /// <param name="pageNumber">Page number</param>
        public PageDeletedEventArgs(int pageNumber)
        {
            PageNumber = pageNumber;
        }

    }
}
