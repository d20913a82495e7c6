using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace paperCMD
{
    public class ProgramSettings
    {
        /// <summary>
        /// Name of last selected setting
        /// </summary>
        public string CurrentSetting;

        /// <summary>
        /// List of saved settings
        /// </summary>
        public List<BatchSettings> Settings;

        public string CurrentSource;

        public bool WriteLog;
        public bool DontShowRecycledPaperInfo;
        public bool DontShowQuickStart;
        public bool DontShowScanningInfo;

        public string SignatureCertificateThumbPrint = "";
        public bool SignDocuments;

        public string MailSenderAdress = "";
        public string MailUser = "";
        public string MailServer = "";
        public int MailPort = 587;
        public string MailPassword = "";

        public List<Filing> Filings;

        public string Language = "";

        public bool UseELO;

        public string AutomaticProcessingFolder = string.Empty;
        public string AutomaticProcessingBackupFolder = string.Empty;
        public bool AutomaticProcessingCreateBackup;
        public SearchOption SearchOptions;
        public bool SilentProcessing = true;
        public bool AutomaticProcessingStartAtStartup;

        public OcrSetting OCRSetting = new OcrSetting();
        public bool DeleteBlankPages;
        public bool DeskewImages;

        /// <summary>
        /// List containing date formats used for automatic document splitting
        /// </summary>
        public List<string> DateFormats = new List<string>();

        /// <summary>
        /// List containing time formats used for automatic document splitting
        /// </summary>
        public List<string> TimeFormats = new List<string>();

        /// <summary>
        /// Gets the filing form by its unique name
        /// </summary>
        /// <param name="filingName">The filing name</param>
        /// <returns>The filing</returns>
        public Filing GetFilingFromName(string filingName)
        {
            return Filings.FirstOrDefault(f => f.FilingName == filingName);
        }

        internal string GetFilingAbsolutePath(string source)
        {
            Filing filing = this.GetFilingFromName(source);
            if (filing == null) return "";

            if (filing.IsFolderMode())
            {
                return filing.AbsolutePath;
            }
            else
            {
                return "";
            }
        }
    }
}
