using System;

namespace paperCMD
{
    /// <summary>A page went through the splitter: its number in the stack and the document it went to.</summary>
    public class SplitterChangedEventArgs : EventArgs
    {
        public int PageNumber { get; private set; }

        public int DocumentNumber { get; private set; }

        public SplitterChangedEventArgs(int pageNumber, int documentNumber)
        {
            PageNumber = pageNumber;
            DocumentNumber = documentNumber;
        }
    }

    /// <summary>The splitter has finished a document: the next document started, or the stack ended.</summary>
    public class SplitterDocumentFinishedEventArgs : EventArgs
    {
        public FileHandling FileHandling { get; private set; }

        public SplitterDocumentFinishedEventArgs(FileHandling fileHandling)
        {
            FileHandling = fileHandling;
        }
    }
}
