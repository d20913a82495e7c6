using System;

namespace paperCMD
{
    /// <summary>EventArgs for the FileHandlingProcessingChanged event.</summary>
    public class FileHandlingProcessingChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The private setters leave each instance read-only after construction, so the same values
        /// reach every handler of the event.
        /// </summary>
        private string currentActionText;
        private int currentFilingProgress;
        private string currentFilingName;
        private int overallFilingProgress;

        /// <summary>Initializes a new instance of the <see cref="FileHandlingProcessingChangedEventArgs" /> class.</summary>
        public FileHandlingProcessingChangedEventArgs(string currentActionText, int currentFilingProgress, string currentFilingName, int overallFilingProgress)
        {
            CurrentActionText = currentActionText;
            // The two progress values are stored as given; nothing here limits them to 0..100.
            CurrentFilingprogress = currentFilingProgress;
            CurrentFilingName = currentFilingName;
            OverallFilingProgress = overallFilingProgress;
        }

        /// <summary>Gets the description of the current action.</summary>
        public string CurrentActionText
        {
            get { return currentActionText; }
            private set { currentActionText = value; }
        }

        /// <summary>Gets the current filing progress in percent.</summary>
        public int CurrentFilingprogress
        {
            get { return currentFilingProgress; }
            private set { currentFilingProgress = value; }
        }

        /// <summary>Gets the current filing name.</summary>
        public string CurrentFilingName
        {
            get { return currentFilingName; }
            private set { currentFilingName = value; }
        }

        /// <summary>Gets the filing progress for all documents.</summary>
        public int OverallFilingProgress
        {
            get { return overallFilingProgress; }
            private set { overallFilingProgress = value; }
        }
    }
}
