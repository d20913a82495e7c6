/*
 * Edits one Filing in a dialog. The caller sets EditedFiling before showing the form. Load copies
 * its fields into the controls, and OK validates them, writes them back into the same object and
 * closes with DialogResult.OK. The file-type list refills the subtype list through FillSubTypes.
 * The document-type and OCR-language lists keep their choices in private fields, which OK then
 * copies. An accepted name is reported to the owning FormSetupFilings, except while the dialog
 * closes with OK.
 */
using de.solleNix.paperCMD;
using de.solleNix.paperCMD.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace paperCMD
{
    public partial class FormFilingEditView : Form
    {
        private FilingType FilingExtractedType;

        private string FilingExtractedStringValue;

        /// <summary>
        /// Must be set before Load. Load fills the controls from it, and buttonOK_Click writes into
        /// the same object, so the caller sees the edits in place.
        /// </summary>
        public Filing EditedFiling;

        /// <summary>
        /// Seeded from the filing in Load, then replaced whenever the language list changes
        /// selection. OK stores it unchanged.
        /// </summary>
        private OCRLanguage EditedSelectedOcrLanguage;

        /// <summary>
        /// Holds 1, 8 or 24 once a document type is picked. If the filing's depth matches no entry,
        /// it keeps the filing's own value.
        /// </summary>
        private int EditedBitsPerPixel;

        /// <summary>
        /// Backs the OCR language list. Each call of the directory scan appends to it.
        /// </summary>
        private List<OcrLanguageDisplayValue> _ocrLanguageSource = new List<OcrLanguageDisplayValue>();

        private IContainer components;

        private Panel panelView;

        private TextBox filingTextRegEx;

        private Label labelFilingTextRegEx;

        private Label label1;

        private Button buttonOK;

        private Button buttonCancel;

        private GroupBox groupBoxFilingDetails;

        private CheckBox checkBoxFilingDetails;

        private ComboBox comboBoxFilingEditedSubType;

        private Label label6;

        private ComboBox comboBoxFilingEditedType;

        private Label labelSubType;

        private ErrorProvider errorProvider1;

        private Label label3;

        private ComboBox comboBoxRuleOrder;

        private ComboBox comboBoxDocumentType;

        private Label label4;

        private CheckBox checkBoxDocumentType;

        private Label label5;

        private HelpProvider helpProviderFilingTextRegEx;

        private CheckBox checkBox1;

        private Label label2;

        private NumericUpDown numericUpDownPriority;

        private ComboBox comboBoxSelectedOcrLanguage;

        private Label labelSelectedOcrLanguage;

        public FormFilingEditView()
        {
            InitializeComponent();
            // Any close other than OK, such as Cancel or the window's close box, therefore reports
            // Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.comboBoxFilingEditedType.Items.Add(FileType.EMAIL);
            this.comboBoxFilingEditedType.Items.Add(FileType.Tiff);
            // The type list's handler is already wired by InitializeComponent, so this selection
            // already runs FillSubTypes once.
            this.comboBoxFilingEditedType.SelectedIndex = 0;
            this.FillSubTypes(FileType.EMAIL);
            this.helpProviderFilingTextRegEx.HelpNamespace = AppStartup.GetLogFileName();
        }

        /// <summary>
        /// Clears the subtype list, then offers the subtypes of the given type and selects the
        /// first. For any other type the list stays empty with no selection, so OK keeps the
        /// filing's previous FileCompression.
        /// </summary>
        private void FillSubTypes(FileType fileType)
        {
            this.comboBoxFilingEditedSubType.Items.Clear();
            if (FileType.EMAIL == fileType)
            {
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.EMAIL);
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.EML);
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.MSG);
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.PDF);
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.RTF);
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.TXT);
                this.comboBoxFilingEditedSubType.SelectedIndex = 0;
            }
            else if (FileType.Tiff == fileType)
            {
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.File);
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.Page);
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.Barcode);
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.BlankPage);
                this.comboBoxFilingEditedSubType.Items.Add(FileSubType.PatchCode);
                this.comboBoxFilingEditedSubType.SelectedIndex = 0;
            }
        }

        private void getOcrLanguagesFromInstalledTesseractLanguagesDirectory()
        {
            // A file named x.traineddata contributes x, but only if OCRLanguageToStringConverter
            // maps x to something other than OCRLanguage.None.
            foreach (string item in from i in Directory.GetFiles(Setup.TessdataDirectory, "*.traineddata")
                                    where OCRLanguageToStringConverter.Convert(Path.GetFileNameWithoutExtension(i)) != OCRLanguage.None
                                    select Path.GetFileNameWithoutExtension(i))
            {
                _ocrLanguageSource.Add(new OcrLanguageDisplayValue(item));
            }
            // Binding a data source selects its first item. With the handler attached, that would
            // overwrite EditedSelectedOcrLanguage before the next lines reselect the filing's
            // language.
            this.comboBoxSelectedOcrLanguage.SelectedIndexChanged -= new EventHandler(comboBoxSelectedOcrLanguage_SelectedIndexChanged);
            this.comboBoxSelectedOcrLanguage.DataSource = _ocrLanguageSource;
            this.comboBoxSelectedOcrLanguage.DisplayMember = "Display";
            this.comboBoxSelectedOcrLanguage.ValueMember = "Value";
            this.comboBoxSelectedOcrLanguage.SelectedIndexChanged += new EventHandler(comboBoxSelectedOcrLanguage_SelectedIndexChanged);
            // The handler is back in place here, so a match updates the field to the same value.
            this.comboBoxSelectedOcrLanguage.SelectedValue = this.EditedSelectedOcrLanguage;
        }

        private void comboBoxSelectedOcrLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection SelectedValue is null, and the current language is kept.
            // ValueMember "Value" must yield an OCRLanguage for the cast.
            if (this.comboBoxSelectedOcrLanguage.SelectedValue != null)
                this.EditedSelectedOcrLanguage = (OCRLanguage)this.comboBoxSelectedOcrLanguage.SelectedValue;
        }

        private void comboBoxFilingEditedType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.FillSubTypes((FileType)this.comboBoxFilingEditedType.SelectedItem);
        }

        /// <summary>
        /// The panel then fills with its first control, which is this view when the panel was
        /// empty. The other Show methods work the same way.
        /// </summary>
        internal void ShowEmailView()
        {
            panelView.Controls.Add(new FilingEmailView());
            panelView.Controls[0].Dock = DockStyle.Fill;
        }

        internal void ShowFolderView()
        {
            panelView.Controls.Add(new FilingFolderView());
            panelView.Controls[0].Dock = DockStyle.Fill;
        }

        internal void ShowEloView()
        {
            panelView.Controls.Add(new FilingELOView());
            panelView.Controls[0].Dock = DockStyle.Fill;
        }

        internal void ShowProFileView()
        {
            panelView.Controls.Add(new FilingProFileView());
            panelView.Controls[0].Dock = DockStyle.Fill;
        }

        private void filingTextRegEx_Validating(object sender, CancelEventArgs e)
        {
            if (!this.CheckFilingName(filingTextRegEx.Text, out string strMessage))
            {
                // Cancelling keeps focus in the box and makes ValidateChildren in buttonOK_Click
                // return false, so the dialog stays open.
                e.Cancel = true;
                filingTextRegEx.Select(0, filingTextRegEx.Text.Length);
                errorProvider1.SetError(filingTextRegEx, strMessage);
            }
        }

        private void filingTextRegEx_Validated(object sender, EventArgs e)
        {
            // The message is read before it is cleared. The owner is therefore told only when no
            // error from an earlier failed check was showing. Owner must be a FormSetupFilings, or
            // the cast throws.
            string strMessage = errorProvider1.GetError(filingTextRegEx);
            errorProvider1.SetError(filingTextRegEx, "");
            // mono checks the name box again when the dialog closes: after OK the filing holds the new name, which the
            // filings' checks would overwrite with the row's old one
            if (strMessage == "" && this.DialogResult != DialogResult.OK)
                ((FormSetupFilings)this.Owner).EditedNameAccepted();
        }

        /// <summary>
        /// An empty name fails with one resource message. A name containing '*', '?', ':' or '@'
        /// fails with another. For example, "Inbox*" is rejected and "Inbox" passes.
        /// </summary>
        private bool CheckFilingName(string strText, out string strMessage)
        {
            strMessage = "";
            if (strText.Length == 0)
            {
                strMessage = paperCMD.Properties.Resources.GetString98();
                return false;
            }
            if (strText.Contains('*') || strText.Contains('?') || strText.Contains(':') || strText.Contains('@'))
            {
                strMessage = paperCMD.Properties.Resources.GetString71();
                return false;
            }
            return true;
        }

        private void FormFilingEditView_Load(object sender, EventArgs e)
        {
            if (EditedFiling == null)
                return;
            filingTextRegEx.Text = EditedFiling.FilingName;
            // The type is set before the subtype because a new type refills the subtype list and
            // resets it to index 0. The subtype check then runs against the refreshed list.
            if (comboBoxFilingEditedType.Items.Contains(EditedFiling.FileFormat))
                comboBoxFilingEditedType.SelectedItem = EditedFiling.FileFormat;
            if (comboBoxFilingEditedSubType.Items.Contains(EditedFiling.FileCompression))
                comboBoxFilingEditedSubType.SelectedItem = EditedFiling.FileCompression;
            checkBoxFilingDetails.Checked = EditedFiling.FulltextOCR;
            checkBox1.Checked = EditedFiling.SignDocuments;
            checkBoxDocumentType.Checked = EditedFiling.TopDown;
            // Called directly because assigning Checked its current value raises no event, which
            // would leave the enabled states out of step.
            checkBoxDocumentType_CheckedChanged(this, EventArgs.Empty);
            // Clamps into the control's range, since NumericUpDown throws on values outside it. A
            // resolution above Maximum shows as Maximum and is saved that way on OK.
            numericUpDownPriority.Value = Math.Max(numericUpDownPriority.Minimum, Math.Min(numericUpDownPriority.Maximum, EditedFiling.Resolution));
            // Seeded first because an unmatched depth gives index -1 and leaves this value. A
            // match fires UpdateDocumentType, which sets it from the table instead.
            EditedBitsPerPixel = EditedFiling.BitsPerPixel;
            comboBoxDocumentType.SelectedIndex = Array.IndexOf(BitsPerPixelOfDocumentType, EditedFiling.BitsPerPixel);
            // Seeded before the list is built so the list can select it.
            EditedSelectedOcrLanguage = EditedFiling.OcrLanguage;
            getOcrLanguagesFromInstalledTesseractLanguagesDirectory();
        }

        /// <summary>
        /// The colour depth of each document type offered: black and white, grey, colour.
        /// </summary>
        private static readonly int[] BitsPerPixelOfDocumentType = { 1, 8, 24 };

        private void UpdateDocumentType()
        {
            // Index -1 means no document type is chosen, so the stored depth stays. Otherwise the
            // index maps through the table, e.g. index 1 gives 8.
            if (EditedFiling != null && comboBoxDocumentType.SelectedIndex >= 0)
                EditedBitsPerPixel = BitsPerPixelOfDocumentType[comboBoxDocumentType.SelectedIndex];
        }

        private void checkBoxDocumentType_CheckedChanged(object sender, EventArgs e)
        {
            // Both controls are greyed out together. Their values are still written on OK.
            comboBoxDocumentType.Enabled = checkBoxDocumentType.Checked;
            numericUpDownPriority.Enabled = checkBoxDocumentType.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Runs the name box's Validating check again and leaves the dialog open if it fails.
            if (!ValidateChildren())
                return;
            EditedFiling.FilingName = filingTextRegEx.Text;
            // The pattern match skips a null selection, so the filing keeps its old format. The
            // same holds for the subtype.
            if (comboBoxFilingEditedType.SelectedItem is FileType fileFormat)
                EditedFiling.FileFormat = fileFormat;
            if (comboBoxFilingEditedSubType.SelectedItem is FileSubType fileCompression)
                EditedFiling.FileCompression = fileCompression;
            EditedFiling.FulltextOCR = checkBoxFilingDetails.Checked;
            EditedFiling.SignDocuments = checkBox1.Checked;
            EditedFiling.TopDown = checkBoxDocumentType.Checked;
            EditedFiling.Resolution = (int)numericUpDownPriority.Value;
            EditedFiling.OcrLanguage = EditedSelectedOcrLanguage;
            EditedFiling.BitsPerPixel = EditedBitsPerPixel;
            // Set before Close so a validation run during closing sees OK and skips notifying the
            // owner.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void comboBoxDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDocumentType();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handlers for name validation, both type lists, the check box and Load are wired
        /// here. The constructor relies on them once it selects the first file type.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFilingEditView));
            this.panelView = new System.Windows.Forms.Panel();
            this.filingTextRegEx = new System.Windows.Forms.TextBox();
            this.labelFilingTextRegEx = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxFilingDetails = new System.Windows.Forms.GroupBox();
            this.comboBoxSelectedOcrLanguage = new System.Windows.Forms.ComboBox();
            this.labelSelectedOcrLanguage = new System.Windows.Forms.Label();
            this.numericUpDownPriority = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxDocumentType = new System.Windows.Forms.CheckBox();
            this.comboBoxDocumentType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxRuleOrder = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxFilingDetails = new System.Windows.Forms.CheckBox();
            this.comboBoxFilingEditedSubType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxFilingEditedType = new System.Windows.Forms.ComboBox();
            this.labelSubType = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProviderFilingTextRegEx = new System.Windows.Forms.HelpProvider();
            this.groupBoxFilingDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelView
            // 
            resources.ApplyResources(this.panelView, "panelView");
            this.panelView.Name = "panelView";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.panelView, ((bool)(resources.GetObject("panelView.ShowHelp"))));
            // 
            // filingTextRegEx
            // 
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.filingTextRegEx, resources.GetString("filingTextRegEx.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.filingTextRegEx, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("filingTextRegEx.HelpNavigator"))));
            resources.ApplyResources(this.filingTextRegEx, "filingTextRegEx");
            this.filingTextRegEx.Name = "filingTextRegEx";
            this.filingTextRegEx.Validating += new System.ComponentModel.CancelEventHandler(this.filingTextRegEx_Validating);
            this.filingTextRegEx.Validated += new System.EventHandler(this.filingTextRegEx_Validated);
            this.helpProviderFilingTextRegEx.SetShowHelp(this.filingTextRegEx, ((bool)(resources.GetObject("filingTextRegEx.ShowHelp"))));
            // 
            // labelFilingTextRegEx
            // 
            resources.ApplyResources(this.labelFilingTextRegEx, "labelFilingTextRegEx");
            this.labelFilingTextRegEx.Name = "labelFilingTextRegEx";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.labelFilingTextRegEx, ((bool)(resources.GetObject("labelFilingTextRegEx.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.buttonOK, resources.GetString("buttonOK.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.buttonOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonOK.HelpNavigator"))));
            this.buttonOK.Name = "buttonOK";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.buttonOK, ((bool)(resources.GetObject("buttonOK.ShowHelp"))));
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.buttonCancel, resources.GetString("buttonCancel.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.buttonCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonCancel.HelpNavigator"))));
            this.buttonCancel.Name = "buttonCancel";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.buttonCancel, ((bool)(resources.GetObject("buttonCancel.ShowHelp"))));
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxFilingDetails
            // 
            resources.ApplyResources(this.groupBoxFilingDetails, "groupBoxFilingDetails");
            this.groupBoxFilingDetails.Controls.Add(this.comboBoxSelectedOcrLanguage);
            this.groupBoxFilingDetails.Controls.Add(this.labelSelectedOcrLanguage);
            this.groupBoxFilingDetails.Controls.Add(this.numericUpDownPriority);
            this.groupBoxFilingDetails.Controls.Add(this.label2);
            this.groupBoxFilingDetails.Controls.Add(this.checkBox1);
            this.groupBoxFilingDetails.Controls.Add(this.label5);
            this.groupBoxFilingDetails.Controls.Add(this.checkBoxDocumentType);
            this.groupBoxFilingDetails.Controls.Add(this.comboBoxDocumentType);
            this.groupBoxFilingDetails.Controls.Add(this.label4);
            this.groupBoxFilingDetails.Controls.Add(this.comboBoxRuleOrder);
            this.groupBoxFilingDetails.Controls.Add(this.label3);
            this.groupBoxFilingDetails.Controls.Add(this.checkBoxFilingDetails);
            this.groupBoxFilingDetails.Controls.Add(this.comboBoxFilingEditedSubType);
            this.groupBoxFilingDetails.Controls.Add(this.label6);
            this.groupBoxFilingDetails.Controls.Add(this.comboBoxFilingEditedType);
            this.groupBoxFilingDetails.Controls.Add(this.labelSubType);
            this.groupBoxFilingDetails.Name = "groupBoxFilingDetails";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.groupBoxFilingDetails, ((bool)(resources.GetObject("groupBoxFilingDetails.ShowHelp"))));
            this.groupBoxFilingDetails.TabStop = false;
            // 
            // comboBoxSelectedOcrLanguage
            // 
            this.comboBoxSelectedOcrLanguage.FormattingEnabled = true;
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.comboBoxSelectedOcrLanguage, resources.GetString("comboBoxSelectedOcrLanguage.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.comboBoxSelectedOcrLanguage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBoxSelectedOcrLanguage.HelpNavigator"))));
            resources.ApplyResources(this.comboBoxSelectedOcrLanguage, "comboBoxSelectedOcrLanguage");
            this.comboBoxSelectedOcrLanguage.Name = "comboBoxSelectedOcrLanguage";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.comboBoxSelectedOcrLanguage, ((bool)(resources.GetObject("comboBoxSelectedOcrLanguage.ShowHelp"))));
            // 
            // labelSelectedOcrLanguage
            // 
            resources.ApplyResources(this.labelSelectedOcrLanguage, "labelSelectedOcrLanguage");
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.labelSelectedOcrLanguage, resources.GetString("labelSelectedOcrLanguage.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.labelSelectedOcrLanguage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelSelectedOcrLanguage.HelpNavigator"))));
            this.labelSelectedOcrLanguage.Name = "labelSelectedOcrLanguage";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.labelSelectedOcrLanguage, ((bool)(resources.GetObject("labelSelectedOcrLanguage.ShowHelp"))));
            // 
            // numericUpDownPriority
            // 
            resources.ApplyResources(this.numericUpDownPriority, "numericUpDownPriority");
            this.numericUpDownPriority.Name = "numericUpDownPriority";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.numericUpDownPriority, ((bool)(resources.GetObject("numericUpDownPriority.ShowHelp"))));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.checkBox1, resources.GetString("checkBox1.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.checkBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBox1.HelpNavigator"))));
            this.checkBox1.Name = "checkBox1";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // checkBoxDocumentType
            // 
            resources.ApplyResources(this.checkBoxDocumentType, "checkBoxDocumentType");
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.checkBoxDocumentType, resources.GetString("checkBoxDocumentType.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.checkBoxDocumentType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxDocumentType.HelpNavigator"))));
            this.checkBoxDocumentType.Name = "checkBoxDocumentType";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.checkBoxDocumentType, ((bool)(resources.GetObject("checkBoxDocumentType.ShowHelp"))));
            this.checkBoxDocumentType.UseVisualStyleBackColor = true;
            this.checkBoxDocumentType.CheckedChanged += new System.EventHandler(this.checkBoxDocumentType_CheckedChanged);
            // 
            // comboBoxDocumentType
            // 
            resources.ApplyResources(this.comboBoxDocumentType, "comboBoxDocumentType");
            this.comboBoxDocumentType.FormattingEnabled = true;
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.comboBoxDocumentType, resources.GetString("comboBoxDocumentType.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.comboBoxDocumentType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBoxDocumentType.HelpNavigator"))));
            this.comboBoxDocumentType.Items.AddRange(new object[] {
            resources.GetString("comboBoxDocumentType.Items"),
            resources.GetString("comboBoxDocumentType.Items1"),
            resources.GetString("comboBoxDocumentType.Items2")});
            this.comboBoxDocumentType.Name = "comboBoxDocumentType";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.comboBoxDocumentType, ((bool)(resources.GetObject("comboBoxDocumentType.ShowHelp"))));
            this.comboBoxDocumentType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDocumentType_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            // 
            // comboBoxRuleOrder
            // 
            resources.ApplyResources(this.comboBoxRuleOrder, "comboBoxRuleOrder");
            this.comboBoxRuleOrder.FormattingEnabled = true;
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.comboBoxRuleOrder, resources.GetString("comboBoxRuleOrder.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.comboBoxRuleOrder, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBoxRuleOrder.HelpNavigator"))));
            this.comboBoxRuleOrder.Items.AddRange(new object[] {
            resources.GetString("comboBoxRuleOrder.Items"),
            resources.GetString("comboBoxRuleOrder.Items1"),
            resources.GetString("comboBoxRuleOrder.Items2"),
            resources.GetString("comboBoxRuleOrder.Items3"),
            resources.GetString("comboBoxRuleOrder.Items4"),
            resources.GetString("comboBoxRuleOrder.Items5"),
            resources.GetString("comboBoxRuleOrder.Items6")});
            this.comboBoxRuleOrder.Name = "comboBoxRuleOrder";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.comboBoxRuleOrder, ((bool)(resources.GetObject("comboBoxRuleOrder.ShowHelp"))));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            // 
            // checkBoxFilingDetails
            // 
            resources.ApplyResources(this.checkBoxFilingDetails, "checkBoxFilingDetails");
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.checkBoxFilingDetails, resources.GetString("checkBoxFilingDetails.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.checkBoxFilingDetails, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxFilingDetails.HelpNavigator"))));
            this.checkBoxFilingDetails.Name = "checkBoxFilingDetails";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.checkBoxFilingDetails, ((bool)(resources.GetObject("checkBoxFilingDetails.ShowHelp"))));
            this.checkBoxFilingDetails.UseVisualStyleBackColor = true;
            // 
            // comboBoxFilingEditedSubType
            // 
            this.comboBoxFilingEditedSubType.FormattingEnabled = true;
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.comboBoxFilingEditedSubType, resources.GetString("comboBoxFilingEditedSubType.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.comboBoxFilingEditedSubType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBoxFilingEditedSubType.HelpNavigator"))));
            resources.ApplyResources(this.comboBoxFilingEditedSubType, "comboBoxFilingEditedSubType");
            this.comboBoxFilingEditedSubType.Name = "comboBoxFilingEditedSubType";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.comboBoxFilingEditedSubType, ((bool)(resources.GetObject("comboBoxFilingEditedSubType.ShowHelp"))));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            // 
            // comboBoxFilingEditedType
            // 
            this.comboBoxFilingEditedType.FormattingEnabled = true;
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this.comboBoxFilingEditedType, resources.GetString("comboBoxFilingEditedType.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this.comboBoxFilingEditedType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBoxFilingEditedType.HelpNavigator"))));
            resources.ApplyResources(this.comboBoxFilingEditedType, "comboBoxFilingEditedType");
            this.comboBoxFilingEditedType.Name = "comboBoxFilingEditedType";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.comboBoxFilingEditedType, ((bool)(resources.GetObject("comboBoxFilingEditedType.ShowHelp"))));
            this.comboBoxFilingEditedType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilingEditedType_SelectedIndexChanged);
            // 
            // labelSubType
            // 
            resources.ApplyResources(this.labelSubType, "labelSubType");
            this.labelSubType.Name = "labelSubType";
            this.helpProviderFilingTextRegEx.SetShowHelp(this.labelSubType, ((bool)(resources.GetObject("labelSubType.ShowHelp"))));
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // helpProviderFilingTextRegEx
            // 
            resources.ApplyResources(this.helpProviderFilingTextRegEx, "helpProviderFilingTextRegEx");
            // 
            // FormFilingEditView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxFilingDetails);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelView);
            this.Controls.Add(this.filingTextRegEx);
            this.Controls.Add(this.labelFilingTextRegEx);
            this.HelpButton = true;
            this.helpProviderFilingTextRegEx.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProviderFilingTextRegEx.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFilingEditView";
            this.helpProviderFilingTextRegEx.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormFilingEditView_Load);
            this.groupBoxFilingDetails.ResumeLayout(false);
            this.groupBoxFilingDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
