using System;

namespace paperCMD
{
    /// <summary>EventArgs for the FileHandlingChanged event.</summary>
    public class FileHandlingChangedEventArgs : EventArgs
    {
        private int pageCount;
        private string name;
        private string directory;

        /// <summary>Initializes a new instance of the <see cref="FileHandlingChangedEventArgs" /> class.</summary>
        public FileHandlingChangedEventArgs(int pageCount, string name, string directory)
        {
            PageCount = pageCount;
            Name = name;
            Directory = directory;
        }

        /// <summary>Gets the PageCount.</summary>
        public int PageCount
        {
            get { return pageCount; }
            private set { pageCount = value; }
        }

        /// <summary>Gets the Name of the current document.</summary>
        public string Name
        {
            get { return name; }
            private set { name = value; }
        }

        /// <summary>Gets the directory of the current document.</summary>
        public string Directory
        {
            get { return directory; }
            private set { directory = value; }
        }
    }
}
