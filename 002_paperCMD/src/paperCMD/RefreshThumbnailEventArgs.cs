using System;

namespace paperCMD
{
    /// <summary>Refresh thumbnail event args.</summary>
    public class RefreshThumbnailEventArgs : EventArgs
    {
        private int imageID;
        private int pageNumber;
        /// <summary>
        /// All three fields are written only by the constructor; handlers cannot change them.
        /// </summary>
        private bool insert;

        /// <summary>Gets the Image ID of the inserted page.</summary>
        public int ImageID
        {
            get { return imageID; }
            private set { imageID = value; }
        }

        /// <summary>Gets the Page number of the inserted page.</summary>
        public int PageNumber
        {
            get { return pageNumber; }
            private set { pageNumber = value; }
        }

        /// <summary>Gets the information whether the page is inserted or updated.</summary>
        public bool Insert {
            get { return insert; }
            private set { insert = value; }
        }

        /// <summary>Initializes the RefreshThumbnailEventArgs.</summary>
        /// <param name="imageID">Image ID</param>
        /// <param name="pageNumber">Page number</param>
        public RefreshThumbnailEventArgs(int imageID, int pageNumber, bool insert = false)
        {
            // Insert defaults to false, so a caller passing only the image ID and page number
            // reports an update rather than an insertion.
            ImageID = imageID;
            PageNumber = pageNumber;
            Insert = insert;
        }
    }
}
