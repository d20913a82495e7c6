/*
 * Files a document under its final name and then delivers it: a copy of the working file is made
 * under a free name, the OCR text file is written beside it, and the copy is optionally e-mailed
 * and uploaded to ProFile. SendDocument drives this path; PrepareTempFileForProcessing copies
 * m_TempFile, which Commit sets to the document's current location, so Commit must have run first.
 * After the copy, m_Directory and m_Name point at the new file, and the e-mail, the upload and the
 * thumbnails all work on it. Numbered names come from GetDocName for ordinary filings and from
 * GetDocName_ECM for names ending in ".initialize".
 */
using System;
using System.IO;
using System.Linq;
using paperCMD.Properties;

namespace paperCMD
{
    public partial class FileHandling
    {
        internal void SendDocument(string FileName, string filingName)
        {
            // A null or empty name does nothing at all: no copy, no mail, no upload and no
            // progress event.
            if (string.IsNullOrEmpty(FileName))
            {
                return;
            }

            if (!Path.IsPathRooted(FileName))
            {
                // Relative names land under the user's Documents folder in a "paperCMD" subfolder,
                // the same rule Commit applies.
                FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "paperCMD", FileName);
            }

            m_Directory = Path.GetDirectoryName(FileName);
            // The target directory is created up front so File.Copy in
            // PrepareTempFileForProcessing does not fail on a missing folder.
            System.IO.Directory.CreateDirectory(m_Directory);

            // ".initialize" names are numbered from the count of matching files already in the
            // folder; every other name is tried as given first.
            if (FileName.EndsWith(".initialize"))
            {
                ArchiveCopy(FileName);
            }
            else
            {
                NormalCopy(FileName);
            }

            if ("" != EmailRecipient)
            {
                string OutgoingFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Resources.CompanyFolderName, "paperCMD");
                string MailBodyTextFile = Path.Combine(OutgoingFolderPath, "mailbodytext.txt");
                string MailBodyHtmlFile = Path.Combine(OutgoingFolderPath, "mailbodyhtml.html");

                // Built-in texts are the fallback; a text or HTML template in the local
                // application data folder replaces them, with "{0}" set to Name, which includes
                // the extension.
                string mailBodyText = string.Format(Resources.GetString56(), Name);
                if (File.Exists(MailBodyTextFile))
                {
                    mailBodyText = File.ReadAllText(MailBodyTextFile).Replace("{0}", Name);
                }
                string mailBodyHtml = string.Format(Resources.GetString58(), Name);
                if (File.Exists(MailBodyHtmlFile))
                {
                    mailBodyHtml = File.ReadAllText(MailBodyHtmlFile).Replace("{0}", Name);
                }
                EmailDispatcher.SendDocumentByEmail(AppStartup.Config.MailSenderAdress, AppStartup.Config.MailServer,
                    AppStartup.Config.MailPort, AppStartup.Config.MailUser, null, EmailRecipient, mailBodyHtml, mailBodyText, this);
            }

            if (ProFileSettings != null && 0 < ProFileSettings.Count && null != ProFileSettings[0])
            {
                // The password is asked for every upload; a null dialog result skips the upload
                // but still reports the filing as complete below.
                CredentialsDialog PasswordDialog = CredentialsDialog.GetPassword(false, "", ProFileSettings[0].server, ProFileSettings[0].port, ProFileSettings[0].user);
                if (PasswordDialog != null)
                {
                    string PassWord = PasswordDialog.Password;

                    string documentFile = Path.Combine(m_Directory, m_Name + m_Extension);
                    string documentType = ProFileWrapper.documentMainType;
                    // TIFF documents are uploaded with type "TIF"; every other type uses the
                    // wrapper's main document type.
                    if (FileType.Tiff == Type)
                    {
                        documentType = "TIF";
                    }

                    ProFileWrapper uploader = new ProFileWrapper(ProFileSettings[0].server, ProFileSettings[0].port.ToString(), ProFileSettings[0].tenant, ProFileSettings[0].user, PassWord);

                    if (uploader.uploadDocument(documentFile, ProFileSettings[0].fields, documentType))
                    {
                        AppStartup.LogMessage("ProFile upload succeeded: " + documentFile + ".");
                        // Thumbnails are only recreated after a successful upload; a failure is
                        // only logged, with the connection details and no password.
                        CreateThumbnails();
                    }
                    else
                    {
                        AppStartup.LogMessage("ProFile upload failed: " + documentFile
                            + " (server: " + ProFileSettings[0].server
                            + ", port: " + ProFileSettings[0].port.ToString()
                            + ", tenant: " + ProFileSettings[0].tenant
                            + ", user: " + ProFileSettings[0].user + ").");
                    }
                }
            }

            // The final progress event reports 100 for this filing and is raised whether or not
            // mail or upload took place.
            OnFileHandlingProcessingChanged(new FileHandlingProcessingChangedEventArgs(Resources.DocumentFiled, 100, filingName, 1));
        }

        /// <summary>
        /// Copies the working file to the first free numbered name, switches the document to that
        /// copy and writes its OCR text beside it.
        /// </summary>
        private void PrepareTempFileForProcessing(string filename, int index, Func<string, int, string> filenameFormat)
        {
            string tempFile = filenameFormat(filename, index);
            while (true)
            {
                try
                {
                    // File.Copy does not overwrite, so an existing target raises IOException and
                    // the loop moves on to the next index; the log file follows only once the copy
                    // has succeeded.
                    File.Copy(m_TempFile, tempFile);
                    CopyLogFile(m_TempFile, tempFile);
                    break;
                }
                catch (IOException)
                {
                    // If the source itself is gone, no index can succeed, so the exception is
                    // passed on instead of looping again.
                    if (!File.Exists(m_TempFile))
                    {
                        throw;
                    }
                    tempFile = filenameFormat(filename, ++index);
                }
            }
            SwitchToCopy(tempFile);
            WriteOcrTextFile();
        }

        /// <summary>The document is now its copy: the OCR text, the e-mail and the upload go with that file, its views show it.</summary>
        private void SwitchToCopy(string targetFile)
        {
            m_Directory = Path.GetDirectoryName(targetFile);
            m_Name = Path.GetFileNameWithoutExtension(targetFile);
            // FileHandlingChanged is raised on a thread-pool thread, so listeners may see the new
            // name after this method has already returned.
            OnFileHandlingChanged(new FileHandlingChangedEventArgs(m_PageCount, Name, Directory));
        }

        private void WriteOcrTextFile()
        {
            // Only TIFF documents that asked for full-text OCR get a UTF-8 ".txt" file with the
            // same base name, overwritten if present.
            if (NeedsFulltextOcr && FileType.Tiff == m_Type)
            {
                using (var txtFP = new StreamWriter(Path.Combine(m_Directory, m_Name + ".txt"), false, System.Text.Encoding.UTF8))
                {
                    txtFP.Write(OcrText);
                }
            }
        }

        /// <summary>
        /// Counts the entries of the file's folder that PathMatchesPattern accepts; ArchiveCopy
        /// uses the count as the first index to try.
        /// </summary>
        public static int GetCurrentNumberOfDocuments(string fileName)
        {
            var directory = Path.GetDirectoryName(fileName);

            return System.IO.Directory.EnumerateFiles(directory)
                .Count(path => PathMatchesPattern(path));
        }

        private static bool PathMatchesPattern(string path)
        {
            var filename = Path.GetFileName(path);

            // Extensions are peeled off only while the name left after one more removal still
            // contains a dot, so "a.b.c" ends as "a.b" and the suffix tests apply to that.
            while (Path.GetFileNameWithoutExtension(filename).Contains("."))
            {
                filename = Path.GetFileNameWithoutExtension(filename);
            }

            return !filename.EndsWith("-001") && filename.EndsWith("-0");
        }

        private string GetDocName_ECM(string filename, int index)
        {
            // The ".initialize" marker is replaced by the index formatted with the numbering
            // resource, so each retry in PrepareTempFileForProcessing gives a new name.
            return filename.Replace(Resources.InitializeExtension, string.Format(Resources.DocumentNumberFormat, index));
        }

        private void ArchiveCopy(string filename)
        {
            PrepareTempFileForProcessing(filename, GetCurrentNumberOfDocuments(filename), GetDocName_ECM);
        }

        private void NormalCopy(string filename)
        {
            PrepareTempFileForProcessing(filename, 0, GetDocName);
        }

        private string GetDocName(string filename, int index)
        {
            // Index 0 keeps the requested name unchanged; from 1 on, the number is placed between
            // the copy-number brackets before the extension, so the first retry gives name,
            // bracket, 1, bracket, extension.
            if (index == 0)
            {
                return filename;
            }

            return Path.Combine(Path.GetDirectoryName(filename),
                string.Concat(Path.GetFileNameWithoutExtension(filename), Resources.CopyNumberOpening, index.ToString(), Resources.CopyNumberClosing, Path.GetExtension(filename)));
        }

        private void CopyLogFile(string sourceFile, string targetFile)
        {
            // Log files are copied only when logging is on, and the copy is taken from the ".log"
            // beside the source file.
            if (!AppStartup.Config.WriteLog)
            {
                return;
            }

            string sourceLog = Path.Combine(Path.GetDirectoryName(sourceFile), Path.GetFileNameWithoutExtension(sourceFile) + ".log");
            string targetLog = Path.Combine(Path.GetDirectoryName(targetFile), Path.GetFileNameWithoutExtension(targetFile) + ".log");

            // A missing source log or an existing target log is silently ignored, so logging never
            // stops a filing.
            try
            {
                File.Copy(sourceLog, targetLog);
            }
            catch
            {
            }
        }
    }
}
