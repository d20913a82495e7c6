using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using de.solleNix.paperCMD;
using de.solleNix.paperCMD.License;
using GdPicture14;
using paperCMD.Properties;

namespace paperCMD
{
    /// <summary>
    /// Splits a stack of pages into documents by the paper commands on them and routes each document to its filings.
    /// A page with a command (a marker stroke or a barcode that an area reads) starts a new document; the pages
    /// without one follow it. The command's area and marker (or barcode) name the filings (ColorSetting.Paths);
    /// a command whose area sets no filing for it is a wrong marker and goes to the WrongMarker filing, pages before
    /// any command go to the NotRecognized filing. A barcode page whose setting says DeletePageWithCode only
    /// separates. With SinglePageDocOnly each page is a document of its own, routed like the last command.
    /// Each document is a FileHandling in the batch's file type holding the pages, with one child per filing that
    /// files it (ProcessingItem commits the parent into its children); the callback shows it.
    /// </summary>
    public class DocumentProcessor
    {
        private readonly Func<string, string, FileHandling, DocumentView> m_NewFile;
        private readonly PaperCMDLicense m_License;
        private readonly bool m_SilentProcessing;
        private EventHandler<SplitterChangedEventArgs> m_SplitterChanged;
        private EventHandler m_SplitterFinished;

        private SplittedDocument m_Document;
        private AreaSetting m_Area;
        private List<Filing> m_Filings;
        private string m_Reference;
        private int m_PageNumber;
        private int m_DocumentNumber;

        public DocumentProcessor(Func<string, string, FileHandling, DocumentView> newFileMethod, PaperCMDLicense license, bool silentProcessing)
        {
            m_NewFile = newFileMethod;
            m_License = license;
            m_SilentProcessing = silentProcessing;
        }

        public void SplitterChanged(EventHandler<SplitterChangedEventArgs> handler)
        {
            m_SplitterChanged += handler;
        }

        /// <summary>The handler gets a SplitterDocumentFinishedEventArgs for each finished document.</summary>
        public void SplitterHasFinished(EventHandler handler)
        {
            m_SplitterFinished += handler;
        }

        public void AddPage(int imageId)
        {
            ReceiveImage(imageId);
        }

        public void AddImage(int imageId)
        {
            ReceiveImage(imageId);
        }

        /// <summary>Takes the next page of the stack (the image is handed on to its document).</summary>
        public virtual void ReceiveImage(int imageId)
        {
            BatchSettings batch = AppStartup.BatchConfig;
            m_PageNumber++;

            PageResult result = ReadCommands(batch, imageId);
            bool hasCommand = result.Markers.Count > 0 || result.Barcodes.Count > 0;
            if (hasCommand || m_Document == null)
            {
                if (hasCommand && batch.SearchForDocReference)
                {
                    result.OcrText = ReadText(imageId);
                }
                Finish();
                Route(batch, result);
            }
            else if (batch.SinglePageDocOnly && m_Document.File != null)
            {
                PageResult last = m_Document.Result;
                Finish();
                Route(batch, last);
            }

            if (IsSeparator(batch, result))
            {
                AppStartup.Imaging.ReleaseGdPictureImage(imageId);
            }
            else
            {
                if (m_Document.File == null)
                {
                    CreateDocument(batch);
                }
                m_Document.File.AddImages(new int[] { imageId }, true);
                m_Document.Filenames.Add(m_PageNumber.ToString("00000000"));
            }

            EventHandler<SplitterChangedEventArgs> handler = m_SplitterChanged;
            if (handler != null)
            {
                handler(this, new SplitterChangedEventArgs(m_PageNumber, m_DocumentNumber));
            }
        }

        /// <summary>Ends the current document: the stack has ended or the next document starts.</summary>
        public void Finish()
        {
            SplittedDocument document = m_Document;
            m_Document = null;
            if (document == null || document.File == null)
            {
                return;
            }

            EventHandler handler = m_SplitterFinished;
            if (handler != null)
            {
                handler(this, new SplitterDocumentFinishedEventArgs(document.File));
            }
        }

        /// <summary>The marker strokes of the batch's three colours and the barcodes the areas read.</summary>
        private static PageResult ReadCommands(BatchSettings batch, int imageId)
        {
            int firstMarker = StaticDataAccess.IntAt(45), markerEnd = StaticDataAccess.IntAt(6);
            AreaConfig areaConfig = default(AreaConfig);
            areaConfig.Area = new MarkerConfig[markerEnd];
            for (int markerType = firstMarker; markerType < markerEnd; markerType++)
            {
                areaConfig.Area[markerType].MarkerColor = batch.MarkerColors[markerType - firstMarker];
            }

            PaperCMDSetting setting = new PaperCMDSetting(batch.MarkerColors, batch.DetectionMaxLength, batch.DetectionMinLength,
                batch.DetectionMaxThickness, batch.DetectionMinThickness, batch.DetectionAspectRatio, areaConfig,
                batch.EraseMarker, AppStartup.Config.WriteLog, batch.DetectionFillRatio, AppStartup.Config.OCRSetting);
            PaperCOMMAND command = new PaperCOMMAND(new ImageProcessor(AppStartup.Imaging), imageId, setting);
            PageResult result = new PageResult();
            for (byte markerType = (byte)firstMarker; markerType < markerEnd; markerType++)
            {
                command.DetectMarker(markerType, ref result);
            }
            for (int area = 0; area < batch.areas.Length; area++)
            {
                BarCodeSetting barcode = batch.areas[area].barcode.BarCodeSetup;
                if (barcode != null && barcode.Type != Barcode1DReaderType.Barcode1DReaderNone)
                {
                    command.ReadBarcodes(area, barcode, ref result);
                }
            }
            return result;
        }

        private static bool IsSeparator(BatchSettings batch, PageResult result)
        {
            foreach (KeyValuePair<int, string> barcode in result.Barcodes)
            {
                if (batch.areas[barcode.Key].barcode.BarCodeSetup.DeletePageWithCode)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The settings of the commands found on a page: per stroke its area's marker, per barcode its area's barcode.</summary>
        private static List<KeyValuePair<AreaSetting, ColorSetting>> Commands(BatchSettings batch, PageResult result)
        {
            List<KeyValuePair<AreaSetting, ColorSetting>> commands = new List<KeyValuePair<AreaSetting, ColorSetting>>();
            foreach (KeyValuePair<byte, MarkerStroke> marker in result.Markers)
            {
                AreaSetting area = batch.areas[marker.Value.Area];
                ColorSetting[] markers = new ColorSetting[] { area.marker1, area.marker2, area.marker3 };
                commands.Add(new KeyValuePair<AreaSetting, ColorSetting>(area, markers[marker.Key - StaticDataAccess.IntAt(45)]));
            }
            foreach (KeyValuePair<int, string> barcode in result.Barcodes)
            {
                commands.Add(new KeyValuePair<AreaSetting, ColorSetting>(batch.areas[barcode.Key], batch.areas[barcode.Key].barcode));
            }
            return commands;
        }

        /// <summary>Starts a document routed by the commands of a page.</summary>
        private void Route(BatchSettings batch, PageResult result)
        {
            m_Document = new SplittedDocument();
            m_Document.DocumentNumber = ++m_DocumentNumber;
            m_Document.Result = result;
            m_Filings = new List<Filing>();
            m_Reference = "";

            List<KeyValuePair<AreaSetting, ColorSetting>> commands = Commands(batch, result);
            m_Area = commands.Count > 0 ? commands[0].Key : new AreaSetting();
            foreach (KeyValuePair<AreaSetting, ColorSetting> command in commands)
            {
                foreach (string path in command.Value.Paths)
                {
                    Filing filing = AppStartup.Config.GetFilingFromName(path);
                    if (filing != null)
                    {
                        m_Filings.Add(filing);
                    }
                }
                if (command.Value.ELO != null)
                {
                    m_Filings.Add(new Filing(command.Value.ELO));
                }
                if (command.Value.proFile != null)
                {
                    m_Filings.Add(new Filing(command.Value.proFile));
                }
            }

            if (commands.Count == 0)
            {
                m_Filings.Add(SpecialFiling(batch.NotRecognizedPath, batch.ResolveNotRecognizedPath(), Resources.GetString141()));
            }
            else if (m_Filings.Count == 0)
            {
                m_Filings.Add(SpecialFiling(batch.WrongMarkerPath, batch.ResolveWrongMarkerPath(), Resources.GetString207()));
            }
            else if (batch.SearchForDocReference)
            {
                if (m_Area.DocumentReferenceValidator.Validate(result))
                {
                    m_Reference = m_Area.DocumentReferenceValidator.ExtractValue(result);
                }
                else if (m_Area.ValidationSetting != null && AppStartup.Config.GetFilingFromName(m_Area.ValidationFailureFilingName) != null)
                {
                    m_Filings.Clear();
                    m_Filings.Add(AppStartup.Config.GetFilingFromName(m_Area.ValidationFailureFilingName));
                    if (m_Area.ValidationSetting.ValidationActionFor == OCRValidationAction.Alert && !m_SilentProcessing)
                    {
                        AppStartup.MainView.ShowMessageBox(string.Format("The reference of document {0} was not found in its text: it goes to {1}.", DocumentName(m_Area.ValidationFailureFilingName), m_Area.ValidationFailureFilingName),
                            "paperCMD", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>The NotRecognized or WrongMarker filing: the filing the batch names, else a folder.</summary>
        private static Filing SpecialFiling(string filingName, string folder, string name)
        {
            Filing filing = AppStartup.Config.GetFilingFromName(filingName);
            if (filing != null)
            {
                return filing;
            }
            return new Filing(FilingType.Folder, folder, name);
        }

        /// <summary>Creates the document with its first page: a parent in the batch's file type and a child per filing.</summary>
        private void CreateDocument(BatchSettings batch)
        {
            string extension = batch.FileFormat == FileType.PDF ? ".pdf" : ".tif";
            FileHandling document = FileHandling.Create(AppStartup.Imaging, FileHandling.GetTempFileName(extension), batch.FileFormat, batch.FileCompression, 0, 0);
            foreach (Filing filing in m_Filings)
            {
                string name = DocumentName(filing.FilingName) + extension;
                FileHandling child = FileHandling.Create(AppStartup.Imaging, FileHandling.GetTempFileName(extension), batch.FileFormat, batch.FileCompression,
                    filing.Resolution, filing.BitsPerPixel, filing.SignDocuments, filing.FulltextOCR, filing.FilingName, filing.Threshold);
                child.DocumentTitle = Path.Combine(filing.IsFolderMode() ? filing.AbsolutePath : batch.ResolveEmailCachePath(), name);
                if (filing.IsRecipientMode())
                {
                    child.EmailRecipient = filing.RecipientAdress;
                }
                if (filing.IsEloMode())
                {
                    ELOSetting elo = filing.ELOSetting.Clone();
                    elo.shortDesc = Resolve(elo.shortDesc, filing.FilingName);
                    for (int i = 0; i < elo.values.Count; i++)
                    {
                        elo.values[i] = Resolve(elo.values[i], filing.FilingName);
                    }
                    child.EloSettings = new List<ELOSetting> { elo };
                    m_Document.ELOSettings.Add(elo);
                }
                if (filing.IsProFileMode())
                {
                    ProFileSetting proFile = filing.ProFileSetting.Clone();
                    foreach (ProFileFieldSetting field in proFile.fields)
                    {
                        field.value = Resolve(field.value, filing.FilingName);
                    }
                    child.ProFileSettings = new List<ProFileSetting> { proFile };
                    m_Document.proFileSettings.Add(proFile);
                }
                document.AddChild(child);
            }

            Filing first = m_Filings[0];
            document.PreviewName = DocumentName(first.FilingName);
            m_Document.File = document;
            if (m_NewFile != null)
            {
                m_NewFile(document.PreviewName, first.DestinationString, document);
            }
        }

        /// <summary>The document's name from its area's template.</summary>
        private string DocumentName(string filingName)
        {
            string name = Resolve(m_Area.BaseName, filingName);
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, AppStartup.Config.OCRSetting.IlligalPathCharsReplacement);
            }
            return name;
        }

        /// <summary>Fills in the tokens that FormSetuppaperCMD writes into templates (file names, ELO and ProFile values).</summary>
        private string Resolve(string template, string filingName)
        {
            if (template == null)
            {
                return null;
            }
            DateTime now = DateTime.Now;
            return template.Replace(StringResolver.LookupString(62435), now.ToString(m_Area.SelectedDateFormat))
                .Replace(StringResolver.LookupString(62416), now.ToString(m_Area.SelectedTimeFormat))
                .Replace(StringResolver.LookupString(62397), m_Reference)
                .Replace(StringResolver.LookupString(62359), filingName)
                .Replace(StringResolver.LookupString(62455), m_Document.DocumentNumber.ToString());
        }

        /// <summary>The OCR text of a page (through a one-page PDF, as the documents are read).</summary>
        private static string ReadText(int imageId)
        {
            using (GdPicturePDF pdf = new GdPicturePDF())
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                pdf.OcrPagesDone += status => done.Set();
                pdf.NewPDF(PdfConformance.PDF);
                if (pdf.AppendPageFromGdPictureImage(imageId, PdfAdvancedImageCompression.PdfAdvancedImageCompressionNone) != GdPictureStatus.OK
                    || pdf.OcrPages("*", 1, OCRLanguageToStringConverter.ConvertBack(AppStartup.Config.OCRSetting.GetOcrLanguage()), "", "", AppStartup.Imaging.GetHorizontalResolution(imageId)) != GdPictureStatus.OK)
                {
                    return "";
                }
                done.WaitOne();
                pdf.SelectPage(1);
                return pdf.GetPageText();
            }
        }
    }
}
