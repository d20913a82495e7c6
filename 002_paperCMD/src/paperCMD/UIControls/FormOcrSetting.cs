/*
 * A settings dialog that lets the user edit OCR options held in an IOCRSetting. The constructor
 * that takes a setting builds a new OcrSetting from it and fills every control from that value.
 * From then on, each control's event handler writes its value straight into that object, which is
 * exposed through OcrSetting. OK and Cancel only set DialogResult and close the form, so nothing
 * is committed or rolled back at that point. The combo boxes are bound in the parameterless
 * constructor before any stored value is selected. Handlers must be attached before the controls
 * are set, so that loading also writes each value through its handler.
 */
using de.solleNix.paperCMD;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace paperCMD
{
    /// <summary>
    /// OCR-Optionen
    /// </summary>
    public partial class FormOcrSetting : Form
    {
        /// <summary>
        /// Only the constructor taking an IOCRSetting assigns this, and every event handler
        /// dereferences it through OcrSetting. A form built with the parameterless constructor
        /// therefore has no setting for the handlers to write into.
        /// </summary>
        private readonly IOCRSetting _ocrSetting;

        /// <summary>
        /// Designer-created controls. Their layout, texts and help entries come from the form's
        /// resources in InitializeComponent.
        /// </summary>
        private IContainer components;
        private GroupBox groupBoxOcrLanguage;
        private ComboBox comboBoxOcrLanguage;
        private Label labelOcrLanguage;
        private ComboBox comboBoxOcrMode;
        private Label labelOcrMode;
        private GroupBox groupBoxOcrAxis;
        private TextBox txtAxis;
        private RadioButton radioAxis;
        private RadioButton radioNoAxis;
        private GroupBox groupBoxOcrRegionSearch;
        private TextBox txtRegionSearch;
        private RadioButton radioRegionSearch;
        private RadioButton radioNoRegionSearch;
        private GroupBox groupBoxGeneral;
        private ComboBox comboBoxMinimalOcrHeight;
        private CheckBox chbxMinimalOcrHeight;
        private Label labelMinimalOcrHeight;
        private Label labelMinimalOcrHeightUnit;
        private CheckBox chbxIgnoreOcrLowerCase;
        private Label labelIgnoreOcrLowerCase;
        private CheckBox chbxRecognizeCodeScrambled;
        private Label labelRecognizeCodeScrambled;
        private Button cmdOK;
        private Button cmdCancel;
        private GroupBox groupBoxOcrTextReplacements;
        private RadioButton radioOcrTextReplacementsAll;
        private RadioButton radioOcrTextReplacementsPossibly;
        private RadioButton radioOcrTextReplacementsNoReplacements;
        private RadioButton radioOcrTextReplacementsNormal;
        private Label lblSplitChar;
        private ComboBox cbxSplitChar;
        private HelpProvider helpProvider;

        /// <summary>
        ///Beinhaltet OCR-Settings
        /// </summary>
        public IOCRSetting OcrSetting { get { return this._ocrSetting; } }

        /// <summary>
        /// List from OcrMode
        /// </summary>
        private List<OcrModeType> lstOcrMode = OcrModeType.GetList();

        /// <summary>
        /// List from OcrOrientationDetection
        /// </summary>
        private List<OcrOrientationDetectionAccuracy> lstOrientationDetection = OcrOrientationDetectionAccuracy.GetList();

        /// <summary>
        /// List from Ocrlanguages
        /// </summary>
        private List<OcrLanguageDisplayValue> lstLanguages = OcrLanguageDisplayValue.GetList();

        /// <summary>
        /// List from ComboboxValues for Char value (Split Char)
        /// </summary>
        private List<ComboboxDisplayValueAsChar> lstComboboxChars = ComboboxDisplayValueAsChar.GetList();

        /// <summary>
        /// Builds and binds the controls but loads no setting. The overload that takes a setting
        /// chains to this first, so the combo boxes already have their lists when values are
        /// selected.
        /// </summary>
        public FormOcrSetting()
        {
            InitializeComponent();
            // Any exception while filling the lists or texts is discarded, and the form still
            // opens with whatever was set up before the failure.
            try
            {
                InitializeComboBoxes();
                InitializeTexts();
            }
            catch (Exception)
            {
            }
            // Runs outside the try, so an exception from this call reaches the caller.
            this.helpProvider.HelpNamespace = AppStartup.GetLogFileName();
        }

        /// <summary>
        /// OCR-Optionen
        /// </summary>
        /// <param name="ocrSetting"></param>
        public FormOcrSetting(IOCRSetting ocrSetting)
            : this()
        {
            // One empty catch covers all the loading below. An exception at any step skips every
            // later step, and those controls keep their default state.
            try
            {
                this._ocrSetting = new OcrSetting(ocrSetting);

                // The axis radios are hooked here rather than in InitializeComponent, so that the
                // Checked assignments just below run their handlers.
                this.radioAxis.CheckedChanged += radioAxis_CheckedChanged;
                this.radioNoAxis.CheckedChanged += radioNoAxis_CheckedChanged;

                // An empty or null axis selects "no axis". Otherwise the radio is checked before
                // the text is set. Tracing "X": radioAxis_CheckedChanged first stores the
                // still-empty text box value and enables the box. Setting Text then fires
                // txtAxis_TextChanged, which stores "X".
                string szAxis = this.OcrSetting.GetAxis();

                if (szAxis == null || szAxis.Length == 0)
                {
                    this.radioNoAxis.Checked = true;
                }
                else
                {
                    this.radioAxis.Checked = true;
                    this.txtAxis.Text = szAxis;
                }

                // The text is set before the radio here, the reverse of the axis case. Both the
                // text-changed and the checked handlers write the same string, so the stored value
                // ends as szRegionSearch either way.
                string szRegionSearch = this.OcrSetting.GetRegionSearch();
                if (szRegionSearch == null || szRegionSearch.Length == 0)
                {
                    this.radioNoRegionSearch.Checked = true;
                }
                else
                {
                    this.txtRegionSearch.Text = szRegionSearch;
                    this.radioRegionSearch.Checked = true;
                }

                // These read from the passed-in setting. Because the checkbox handlers are wired
                // in InitializeComponent, each Checked change also writes the value into the new
                // setting.
                this.chbxRecognizeCodeScrambled.Checked = ocrSetting.GetRecCodeScrambled();
                this.chbxIgnoreOcrLowerCase.Checked = ocrSetting.GetIgnoreLowerCase();
                this.chbxMinimalOcrHeight.Checked = ocrSetting.GetCharSizeSmallerCaseIgnored();

                // Maps each stored value to its radio: NotSet goes to "no replacements" and
                // Maximal goes to the "possibly" radio. A value outside these four cases leaves
                // all four radios as they were.
                switch (ocrSetting.GetOCRTextReplacements())
                {
                    case OCRTextReplacements.NotSet:
                        radioOcrTextReplacementsNoReplacements.Checked = true;
                        break;
                    case OCRTextReplacements.Normal:
                        radioOcrTextReplacementsNormal.Checked = true;
                        break;
                    case OCRTextReplacements.Maximal:
                        radioOcrTextReplacementsPossibly.Checked = true;
                        break;
                    case OCRTextReplacements.All:
                        radioOcrTextReplacementsAll.Checked = true;
                        break;
                }

                // Each combo handler is attached before its SelectedValue is set, so a change of
                // selection writes the value back through the handler.
                comboBoxMinimalOcrHeight.SelectedIndexChanged += comboBoxMinimalOcrHeight_SelectedIndexChanged;
                comboBoxMinimalOcrHeight.SelectedValue = ocrSetting.GetMinimalOcrHeight();

                comboBoxOcrLanguage.SelectedIndexChanged += comboBoxOcrLanguage_SelectedIndexChanged;
                comboBoxOcrLanguage.SelectedValue = ocrSetting.GetOcrLanguage();

                comboBoxOcrMode.SelectedIndexChanged += comboBoxOcrMode_SelectedIndexChanged;
                comboBoxOcrMode.SelectedValue = ocrSetting.GetOcrMode();

                cbxSplitChar.SelectedIndexChanged += cbxSplitChar_SelectedIndexChanged;
                cbxSplitChar.SelectedValue = ocrSetting.GetSplitChar();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the combo boxes: the installed OCR languages, the OCR modes, the minimal heights and the split characters
        /// </summary>
        private void InitializeComboBoxes()
        {
            InitializeComboBox(comboBoxOcrLanguage, "Display", lstLanguages);
            InitializeComboBox(comboBoxOcrMode, "Display", lstOcrMode);
            // Each height becomes a KeyValuePair with its text as Key, shown in the list, and the
            // float as Value. For example, picking "12" yields SelectedValue 12f, which the float
            // casts in the height handlers unbox.
            InitializeComboBox(comboBoxMinimalOcrHeight, "Key", new[] { 6f, 8f, 10f, 12f, 14f, 16f, 20f, 24f }.Select(height => new KeyValuePair<string, float>(height.ToString(), height)).ToList());
            InitializeComboBox(cbxSplitChar, "Display", lstComboboxChars);
        }

        /// <summary>
        /// All four combos use "Value" as ValueMember. Every item in a data source needs that
        /// property, and its type must match the cast in that combo's handler: OCRLanguage,
        /// OCRMode, float or char.
        /// </summary>
        private static void InitializeComboBox(ComboBox comboBox, string displayMember, object dataSource)
        {
            // DropDownList stops typed text, so SelectedValue can only come from a list item.
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.DisplayMember = displayMember;
            comboBox.ValueMember = "Value";
            // DataSource is assigned last so that the binding uses the display and value members
            // set just above.
            comboBox.DataSource = dataSource;
        }

        /// <summary>
        /// The texts that name values known at run time: where the OCR languages come from
        /// </summary>
        private void InitializeTexts()
        {
            // Runs after InitializeComponent, so it replaces the resource help string for the
            // language combo with one naming the tessdata folder found at run time.
            this.helpProvider.SetHelpString(this.comboBoxOcrLanguage, string.Format("The languages of the OCR data installed in {0}", OcrLanguageDisplayValue.TessdataFolder()));
        }

        #region Events

        /// <summary>
        /// Event click for button cmdCancel, close this window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The designer also sets this button's DialogResult and makes it the CancelButton, so
            // Escape takes the same path. Edits already written into OcrSetting stay there.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Event click for button cmdOK, close this window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // No validation or saving happens here. Every value was already written into
            // OcrSetting when its control changed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Checkbox checked changed, update _ocrSetting RecCodeScrambled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbxRecognizeCodeScrambled_CheckedChanged(object sender, EventArgs e)
        {
            this.OcrSetting.SetRecCodeScrambled(this.chbxRecognizeCodeScrambled.Checked);
        }

        /// <summary>
        /// Checkbox checked changed, update _ocrSetting IgnoreLowerCase
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbxIgnoreOcrLowerCase_CheckedChanged(object sender, EventArgs e)
        {
            this.OcrSetting.SetIgnoreLowerCase(this.chbxIgnoreOcrLowerCase.Checked);
        }

        /// <summary>
        /// Event for checkbox chbxMinimalOcrHeight if changed, update _ocrSetting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbxMinimalOcrHeight_CheckedChanged(object sender, EventArgs e)
        {
            // The combo's Enabled state is read back from the setting, so it follows what was
            // stored.
            this.OcrSetting.SetCharSizeSmallerCaseIgnored(this.chbxMinimalOcrHeight.Checked);
            this.comboBoxMinimalOcrHeight.Enabled = this.OcrSetting.GetCharSizeSmallerCaseIgnored();
            // A height is only written when the option is on. Unchecking leaves the last stored
            // height in place and only disables the combo.
            if (this.OcrSetting.GetCharSizeSmallerCaseIgnored())
                this.OcrSetting.SetMinimalOcrHeight((float)this.comboBoxMinimalOcrHeight.SelectedValue);
        }

        /// <summary>
        /// Event for combobox cbxSplitChar if changed, update _ocrSetting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxSplitChar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unboxes to char, so the Value of each split-character item must be a char.
            this.OcrSetting.SetSplitChar((char)this.cbxSplitChar.SelectedValue);
        }

        /// <summary>
        /// Event for combobox comboBoxOcrMode if changed, update _ocrSetting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxOcrMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast requires the mode list's Value to be an OCRMode.
            this.OcrSetting.SetOcrMode((OCRMode)this.comboBoxOcrMode.SelectedValue);
        }

        /// <summary>
        /// Event for combobox comboBoxOcrLanguage if changed, update _ocrSetting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxOcrLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OcrSetting.SetOcrLanguage((OCRLanguage)this.comboBoxOcrLanguage.SelectedValue);
        }

        /// <summary>
        /// Event for combobox comboBoxMinimalOcrHeight if changed, update _ocrSetting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxMinimalOcrHeight_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OcrSetting.SetMinimalOcrHeight((float)this.comboBoxMinimalOcrHeight.SelectedValue);
        }

        /// <summary>
        /// Checked change, reset _ocrSetting Axis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioNoAxis_CheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons in one group raise CheckedChanged both when checked and when
            // unchecked. Only the checked case clears the axis.
            if (this.radioNoAxis.Checked)
                this.OcrSetting.SetAxis(string.Empty);
        }

        /// <summary>
        /// Checked change, update _ocrSetting Axis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioAxis_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the typed axis only when this radio becomes checked. Enabled is updated on
            // both check and uncheck, so the text box is locked whenever "no axis" is chosen.
            if (this.radioAxis.Checked)
                this.OcrSetting.SetAxis(this.txtAxis.Text);
            this.txtAxis.Enabled = this.radioAxis.Checked;
        }

        /// <summary>
        /// Checked change, reset _ocrSetting RegionSearch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioNoRegionSearch_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioNoRegionSearch.Checked)
                this.OcrSetting.SetRegionSearch(string.Empty);
        }

        /// <summary>
        /// Checked change, update _ocrSetting RegionSearch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioRegionSearch_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioRegionSearch.Checked)
                this.OcrSetting.SetRegionSearch(this.txtRegionSearch.Text);
            this.txtRegionSearch.Enabled = this.radioRegionSearch.Checked;
        }

        /// <summary>
        /// Writes without checking the radios. A text change while "no axis" is selected would
        /// still store the text, so this relies on the box being disabled then.
        /// </summary>
        private void txtAxis_TextChanged(object sender, EventArgs e)
        {
            this.OcrSetting.SetAxis(this.txtAxis.Text);
        }

        private void txtRegionSearch_TextChanged(object sender, EventArgs e)
        {
            this.OcrSetting.SetRegionSearch(this.txtRegionSearch.Text);
        }

        /// <summary>
        /// Checked change, update _ocrSetting OCRTextReplacements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioOcrTextReplacementsNoReplacements_CheckedChanged(object sender, EventArgs e)
        {
            // Each replacement radio stores its own enum value when it becomes checked. The
            // mapping mirrors the constructor's switch, with "possibly" stored as Maximal.
            if (this.radioOcrTextReplacementsNoReplacements.Checked)
                this.OcrSetting.SetOCRTextReplacements(OCRTextReplacements.NotSet);
        }

        /// <summary>
        /// Checked change, update _ocrSetting OCRTextReplacements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioOcrTextReplacementsNormal_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioOcrTextReplacementsNormal.Checked)
                this.OcrSetting.SetOCRTextReplacements(OCRTextReplacements.Normal);
        }

        /// <summary>
        /// Checked change, update _ocrSetting OCRTextReplacements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioOcrTextReplacementsPossibly_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioOcrTextReplacementsPossibly.Checked)
                this.OcrSetting.SetOCRTextReplacements(OCRTextReplacements.Maximal);
        }

        /// <summary>
        /// Checked change, update _ocrSetting OCRTextReplacements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioOcrTextReplacementsAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioOcrTextReplacementsAll.Checked)
                this.OcrSetting.SetOCRTextReplacements(OCRTextReplacements.All);
        }
        #endregion Events

        /// <summary>
        /// Disposes the designer container, if one exists, before the base form releases its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies layout, texts and help data from the form's resources, and
        /// wires the text boxes, checkboxes, region-search radios, replacement radios and buttons.
        /// The axis radios and combo boxes are wired in the constructor instead. Layout is
        /// suspended while the controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormOcrSetting));
            this.groupBoxOcrLanguage = new GroupBox();
            this.comboBoxOcrMode = new ComboBox();
            this.labelOcrMode = new Label();
            this.comboBoxOcrLanguage = new ComboBox();
            this.labelOcrLanguage = new Label();
            this.groupBoxOcrAxis = new GroupBox();
            this.txtAxis = new TextBox();
            this.radioAxis = new RadioButton();
            this.radioNoAxis = new RadioButton();
            this.groupBoxOcrRegionSearch = new GroupBox();
            this.txtRegionSearch = new TextBox();
            this.radioRegionSearch = new RadioButton();
            this.radioNoRegionSearch = new RadioButton();
            this.groupBoxGeneral = new GroupBox();
            this.comboBoxMinimalOcrHeight = new ComboBox();
            this.chbxMinimalOcrHeight = new CheckBox();
            this.labelMinimalOcrHeight = new Label();
            this.labelMinimalOcrHeightUnit = new Label();
            this.chbxIgnoreOcrLowerCase = new CheckBox();
            this.labelIgnoreOcrLowerCase = new Label();
            this.chbxRecognizeCodeScrambled = new CheckBox();
            this.labelRecognizeCodeScrambled = new Label();
            this.cmdOK = new Button();
            this.cmdCancel = new Button();
            this.groupBoxOcrTextReplacements = new GroupBox();
            this.cbxSplitChar = new ComboBox();
            this.lblSplitChar = new Label();
            this.radioOcrTextReplacementsNormal = new RadioButton();
            this.radioOcrTextReplacementsAll = new RadioButton();
            this.radioOcrTextReplacementsPossibly = new RadioButton();
            this.radioOcrTextReplacementsNoReplacements = new RadioButton();
            this.helpProvider = new HelpProvider();
            this.groupBoxOcrLanguage.SuspendLayout();
            this.groupBoxOcrAxis.SuspendLayout();
            this.groupBoxOcrRegionSearch.SuspendLayout();
            this.groupBoxGeneral.SuspendLayout();
            this.groupBoxOcrTextReplacements.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxOcrLanguage
            // 
            this.groupBoxOcrLanguage.Controls.Add(this.comboBoxOcrMode);
            this.groupBoxOcrLanguage.Controls.Add(this.labelOcrMode);
            this.groupBoxOcrLanguage.Controls.Add(this.comboBoxOcrLanguage);
            this.groupBoxOcrLanguage.Controls.Add(this.labelOcrLanguage);
            this.helpProvider.SetHelpString(this.groupBoxOcrLanguage, resources.GetString("groupBoxOcrLanguage.HelpString"));
            this.helpProvider.SetHelpNavigator(this.groupBoxOcrLanguage, (HelpNavigator)resources.GetObject("groupBoxOcrLanguage.HelpNavigator"));
            resources.ApplyResources(this.groupBoxOcrLanguage, "groupBoxOcrLanguage");
            this.groupBoxOcrLanguage.Name = "groupBoxOcrLanguage";
            this.helpProvider.SetShowHelp(this.groupBoxOcrLanguage, (bool)resources.GetObject("groupBoxOcrLanguage.ShowHelp"));
            this.groupBoxOcrLanguage.TabStop = false;
            // 
            // comboBoxOcrMode
            // 
            this.comboBoxOcrMode.FormattingEnabled = true;
            this.helpProvider.SetHelpString(this.comboBoxOcrMode, resources.GetString("comboBoxOcrMode.HelpString"));
            this.helpProvider.SetHelpNavigator(this.comboBoxOcrMode, (HelpNavigator)resources.GetObject("comboBoxOcrMode.HelpNavigator"));
            resources.ApplyResources(this.comboBoxOcrMode, "comboBoxOcrMode");
            this.comboBoxOcrMode.Name = "comboBoxOcrMode";
            this.helpProvider.SetShowHelp(this.comboBoxOcrMode, (bool)resources.GetObject("comboBoxOcrMode.ShowHelp"));
            // 
            // labelOcrMode
            // 
            resources.ApplyResources(this.labelOcrMode, "labelOcrMode");
            this.helpProvider.SetHelpString(this.labelOcrMode, resources.GetString("labelOcrMode.HelpString"));
            this.helpProvider.SetHelpNavigator(this.labelOcrMode, (HelpNavigator)resources.GetObject("labelOcrMode.HelpNavigator"));
            this.labelOcrMode.Name = "labelOcrMode";
            this.helpProvider.SetShowHelp(this.labelOcrMode, (bool)resources.GetObject("labelOcrMode.ShowHelp"));
            // 
            // comboBoxOcrLanguage
            // 
            this.comboBoxOcrLanguage.FormattingEnabled = true;
            this.helpProvider.SetHelpString(this.comboBoxOcrLanguage, resources.GetString("comboBoxOcrLanguage.HelpString"));
            this.helpProvider.SetHelpNavigator(this.comboBoxOcrLanguage, (HelpNavigator)resources.GetObject("comboBoxOcrLanguage.HelpNavigator"));
            resources.ApplyResources(this.comboBoxOcrLanguage, "comboBoxOcrLanguage");
            this.comboBoxOcrLanguage.Name = "comboBoxOcrLanguage";
            this.helpProvider.SetShowHelp(this.comboBoxOcrLanguage, (bool)resources.GetObject("comboBoxOcrLanguage.ShowHelp"));
            // 
            // labelOcrLanguage
            // 
            resources.ApplyResources(this.labelOcrLanguage, "labelOcrLanguage");
            this.helpProvider.SetHelpString(this.labelOcrLanguage, resources.GetString("labelOcrLanguage.HelpString"));
            this.helpProvider.SetHelpNavigator(this.labelOcrLanguage, (HelpNavigator)resources.GetObject("labelOcrLanguage.HelpNavigator"));
            this.labelOcrLanguage.Name = "labelOcrLanguage";
            this.helpProvider.SetShowHelp(this.labelOcrLanguage, (bool)resources.GetObject("labelOcrLanguage.ShowHelp"));
            // 
            // groupBoxOcrAxis
            // 
            this.groupBoxOcrAxis.Controls.Add(this.txtAxis);
            this.groupBoxOcrAxis.Controls.Add(this.radioAxis);
            this.groupBoxOcrAxis.Controls.Add(this.radioNoAxis);
            this.helpProvider.SetHelpString(this.groupBoxOcrAxis, resources.GetString("groupBoxOcrAxis.HelpString"));
            this.helpProvider.SetHelpNavigator(this.groupBoxOcrAxis, (HelpNavigator)resources.GetObject("groupBoxOcrAxis.HelpNavigator"));
            resources.ApplyResources(this.groupBoxOcrAxis, "groupBoxOcrAxis");
            this.groupBoxOcrAxis.Name = "groupBoxOcrAxis";
            this.helpProvider.SetShowHelp(this.groupBoxOcrAxis, (bool)resources.GetObject("groupBoxOcrAxis.ShowHelp"));
            this.groupBoxOcrAxis.TabStop = false;
            // 
            // txtAxis
            // 
            resources.ApplyResources(this.txtAxis, "txtAxis");
            this.helpProvider.SetHelpString(this.txtAxis, resources.GetString("txtAxis.HelpString"));
            this.helpProvider.SetHelpNavigator(this.txtAxis, (HelpNavigator)resources.GetObject("txtAxis.HelpNavigator"));
            this.txtAxis.Name = "txtAxis";
            this.helpProvider.SetShowHelp(this.txtAxis, (bool)resources.GetObject("txtAxis.ShowHelp"));
            this.txtAxis.TextChanged += new EventHandler(this.txtAxis_TextChanged);
            // 
            // radioAxis
            // 
            resources.ApplyResources(this.radioAxis, "radioAxis");
            this.helpProvider.SetHelpString(this.radioAxis, resources.GetString("radioAxis.HelpString"));
            this.helpProvider.SetHelpNavigator(this.radioAxis, (HelpNavigator)resources.GetObject("radioAxis.HelpNavigator"));
            this.radioAxis.Name = "radioAxis";
            this.helpProvider.SetShowHelp(this.radioAxis, (bool)resources.GetObject("radioAxis.ShowHelp"));
            this.radioAxis.UseVisualStyleBackColor = true;
            // 
            // radioNoAxis
            // 
            resources.ApplyResources(this.radioNoAxis, "radioNoAxis");
            this.helpProvider.SetHelpString(this.radioNoAxis, resources.GetString("radioNoAxis.HelpString"));
            this.helpProvider.SetHelpNavigator(this.radioNoAxis, (HelpNavigator)resources.GetObject("radioNoAxis.HelpNavigator"));
            this.radioNoAxis.Name = "radioNoAxis";
            this.helpProvider.SetShowHelp(this.radioNoAxis, (bool)resources.GetObject("radioNoAxis.ShowHelp"));
            this.radioNoAxis.UseVisualStyleBackColor = true;
            // 
            // groupBoxOcrRegionSearch
            // 
            this.groupBoxOcrRegionSearch.Controls.Add(this.txtRegionSearch);
            this.groupBoxOcrRegionSearch.Controls.Add(this.radioRegionSearch);
            this.groupBoxOcrRegionSearch.Controls.Add(this.radioNoRegionSearch);
            this.helpProvider.SetHelpString(this.groupBoxOcrRegionSearch, resources.GetString("groupBoxOcrRegionSearch.HelpString"));
            this.helpProvider.SetHelpNavigator(this.groupBoxOcrRegionSearch, (HelpNavigator)resources.GetObject("groupBoxOcrRegionSearch.HelpNavigator"));
            resources.ApplyResources(this.groupBoxOcrRegionSearch, "groupBoxOcrRegionSearch");
            this.groupBoxOcrRegionSearch.Name = "groupBoxOcrRegionSearch";
            this.helpProvider.SetShowHelp(this.groupBoxOcrRegionSearch, (bool)resources.GetObject("groupBoxOcrRegionSearch.ShowHelp"));
            this.groupBoxOcrRegionSearch.TabStop = false;
            // 
            // txtRegionSearch
            // 
            resources.ApplyResources(this.txtRegionSearch, "txtRegionSearch");
            this.helpProvider.SetHelpString(this.txtRegionSearch, resources.GetString("txtRegionSearch.HelpString"));
            this.helpProvider.SetHelpNavigator(this.txtRegionSearch, (HelpNavigator)resources.GetObject("txtRegionSearch.HelpNavigator"));
            this.txtRegionSearch.Name = "txtRegionSearch";
            this.helpProvider.SetShowHelp(this.txtRegionSearch, (bool)resources.GetObject("txtRegionSearch.ShowHelp"));
            this.txtRegionSearch.TextChanged += new EventHandler(this.txtRegionSearch_TextChanged);
            // 
            // radioRegionSearch
            // 
            resources.ApplyResources(this.radioRegionSearch, "radioRegionSearch");
            this.helpProvider.SetHelpString(this.radioRegionSearch, resources.GetString("radioRegionSearch.HelpString"));
            this.helpProvider.SetHelpNavigator(this.radioRegionSearch, (HelpNavigator)resources.GetObject("radioRegionSearch.HelpNavigator"));
            this.radioRegionSearch.Name = "radioRegionSearch";
            this.helpProvider.SetShowHelp(this.radioRegionSearch, (bool)resources.GetObject("radioRegionSearch.ShowHelp"));
            this.radioRegionSearch.UseVisualStyleBackColor = true;
            this.radioRegionSearch.CheckedChanged += new EventHandler(this.radioRegionSearch_CheckedChanged);
            // 
            // radioNoRegionSearch
            // 
            resources.ApplyResources(this.radioNoRegionSearch, "radioNoRegionSearch");
            this.helpProvider.SetHelpString(this.radioNoRegionSearch, resources.GetString("radioNoRegionSearch.HelpString"));
            this.helpProvider.SetHelpNavigator(this.radioNoRegionSearch, (HelpNavigator)resources.GetObject("radioNoRegionSearch.HelpNavigator"));
            this.radioNoRegionSearch.Name = "radioNoRegionSearch";
            this.helpProvider.SetShowHelp(this.radioNoRegionSearch, (bool)resources.GetObject("radioNoRegionSearch.ShowHelp"));
            this.radioNoRegionSearch.UseVisualStyleBackColor = true;
            this.radioNoRegionSearch.CheckedChanged += new EventHandler(this.radioNoRegionSearch_CheckedChanged);
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.comboBoxMinimalOcrHeight);
            this.groupBoxGeneral.Controls.Add(this.chbxMinimalOcrHeight);
            this.groupBoxGeneral.Controls.Add(this.labelMinimalOcrHeight);
            this.groupBoxGeneral.Controls.Add(this.labelMinimalOcrHeightUnit);
            this.groupBoxGeneral.Controls.Add(this.chbxIgnoreOcrLowerCase);
            this.groupBoxGeneral.Controls.Add(this.labelIgnoreOcrLowerCase);
            this.groupBoxGeneral.Controls.Add(this.chbxRecognizeCodeScrambled);
            this.groupBoxGeneral.Controls.Add(this.labelRecognizeCodeScrambled);
            this.helpProvider.SetHelpString(this.groupBoxGeneral, resources.GetString("groupBoxGeneral.HelpString"));
            this.helpProvider.SetHelpNavigator(this.groupBoxGeneral, (HelpNavigator)resources.GetObject("groupBoxGeneral.HelpNavigator"));
            resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.helpProvider.SetShowHelp(this.groupBoxGeneral, (bool)resources.GetObject("groupBoxGeneral.ShowHelp"));
            this.groupBoxGeneral.TabStop = false;
            // 
            // comboBoxMinimalOcrHeight
            // 
            resources.ApplyResources(this.comboBoxMinimalOcrHeight, "comboBoxMinimalOcrHeight");
            this.comboBoxMinimalOcrHeight.FormattingEnabled = true;
            this.helpProvider.SetHelpString(this.comboBoxMinimalOcrHeight, resources.GetString("comboBoxMinimalOcrHeight.HelpString"));
            this.helpProvider.SetHelpNavigator(this.comboBoxMinimalOcrHeight, (HelpNavigator)resources.GetObject("comboBoxMinimalOcrHeight.HelpNavigator"));
            this.comboBoxMinimalOcrHeight.Name = "comboBoxMinimalOcrHeight";
            this.helpProvider.SetShowHelp(this.comboBoxMinimalOcrHeight, (bool)resources.GetObject("comboBoxMinimalOcrHeight.ShowHelp"));
            // 
            // chbxMinimalOcrHeight
            // 
            resources.ApplyResources(this.chbxMinimalOcrHeight, "chbxMinimalOcrHeight");
            this.helpProvider.SetHelpString(this.chbxMinimalOcrHeight, resources.GetString("chbxMinimalOcrHeight.HelpString"));
            this.helpProvider.SetHelpNavigator(this.chbxMinimalOcrHeight, (HelpNavigator)resources.GetObject("chbxMinimalOcrHeight.HelpNavigator"));
            this.chbxMinimalOcrHeight.Name = "chbxMinimalOcrHeight";
            this.helpProvider.SetShowHelp(this.chbxMinimalOcrHeight, (bool)resources.GetObject("chbxMinimalOcrHeight.ShowHelp"));
            this.chbxMinimalOcrHeight.UseVisualStyleBackColor = true;
            this.chbxMinimalOcrHeight.CheckedChanged += new EventHandler(this.chbxMinimalOcrHeight_CheckedChanged);
            // 
            // labelMinimalOcrHeight
            // 
            resources.ApplyResources(this.labelMinimalOcrHeight, "labelMinimalOcrHeight");
            this.helpProvider.SetHelpString(this.labelMinimalOcrHeight, resources.GetString("labelMinimalOcrHeight.HelpString"));
            this.helpProvider.SetHelpNavigator(this.labelMinimalOcrHeight, (HelpNavigator)resources.GetObject("labelMinimalOcrHeight.HelpNavigator"));
            this.labelMinimalOcrHeight.Name = "labelMinimalOcrHeight";
            this.helpProvider.SetShowHelp(this.labelMinimalOcrHeight, (bool)resources.GetObject("labelMinimalOcrHeight.ShowHelp"));
            // 
            // labelMinimalOcrHeightUnit
            // 
            resources.ApplyResources(this.labelMinimalOcrHeightUnit, "labelMinimalOcrHeightUnit");
            this.helpProvider.SetHelpString(this.labelMinimalOcrHeightUnit, resources.GetString("labelMinimalOcrHeightUnit.HelpString"));
            this.helpProvider.SetHelpNavigator(this.labelMinimalOcrHeightUnit, (HelpNavigator)resources.GetObject("labelMinimalOcrHeightUnit.HelpNavigator"));
            this.labelMinimalOcrHeightUnit.Name = "labelMinimalOcrHeightUnit";
            this.helpProvider.SetShowHelp(this.labelMinimalOcrHeightUnit, (bool)resources.GetObject("labelMinimalOcrHeightUnit.ShowHelp"));
            // 
            // chbxIgnoreOcrLowerCase
            // 
            resources.ApplyResources(this.chbxIgnoreOcrLowerCase, "chbxIgnoreOcrLowerCase");
            this.helpProvider.SetHelpString(this.chbxIgnoreOcrLowerCase, resources.GetString("chbxIgnoreOcrLowerCase.HelpString"));
            this.helpProvider.SetHelpNavigator(this.chbxIgnoreOcrLowerCase, (HelpNavigator)resources.GetObject("chbxIgnoreOcrLowerCase.HelpNavigator"));
            this.chbxIgnoreOcrLowerCase.Name = "chbxIgnoreOcrLowerCase";
            this.helpProvider.SetShowHelp(this.chbxIgnoreOcrLowerCase, (bool)resources.GetObject("chbxIgnoreOcrLowerCase.ShowHelp"));
            this.chbxIgnoreOcrLowerCase.UseVisualStyleBackColor = true;
            this.chbxIgnoreOcrLowerCase.CheckedChanged += new EventHandler(this.chbxIgnoreOcrLowerCase_CheckedChanged);
            // 
            // labelIgnoreOcrLowerCase
            // 
            resources.ApplyResources(this.labelIgnoreOcrLowerCase, "labelIgnoreOcrLowerCase");
            this.helpProvider.SetHelpString(this.labelIgnoreOcrLowerCase, resources.GetString("labelIgnoreOcrLowerCase.HelpString"));
            this.helpProvider.SetHelpNavigator(this.labelIgnoreOcrLowerCase, (HelpNavigator)resources.GetObject("labelIgnoreOcrLowerCase.HelpNavigator"));
            this.labelIgnoreOcrLowerCase.Name = "labelIgnoreOcrLowerCase";
            this.helpProvider.SetShowHelp(this.labelIgnoreOcrLowerCase, (bool)resources.GetObject("labelIgnoreOcrLowerCase.ShowHelp"));
            // 
            // chbxRecognizeCodeScrambled
            // 
            resources.ApplyResources(this.chbxRecognizeCodeScrambled, "chbxRecognizeCodeScrambled");
            this.helpProvider.SetHelpString(this.chbxRecognizeCodeScrambled, resources.GetString("chbxRecognizeCodeScrambled.HelpString"));
            this.helpProvider.SetHelpNavigator(this.chbxRecognizeCodeScrambled, (HelpNavigator)resources.GetObject("chbxRecognizeCodeScrambled.HelpNavigator"));
            this.chbxRecognizeCodeScrambled.Name = "chbxRecognizeCodeScrambled";
            this.helpProvider.SetShowHelp(this.chbxRecognizeCodeScrambled, (bool)resources.GetObject("chbxRecognizeCodeScrambled.ShowHelp"));
            this.chbxRecognizeCodeScrambled.UseVisualStyleBackColor = true;
            this.chbxRecognizeCodeScrambled.CheckedChanged += new EventHandler(this.chbxRecognizeCodeScrambled_CheckedChanged);
            // 
            // labelRecognizeCodeScrambled
            // 
            resources.ApplyResources(this.labelRecognizeCodeScrambled, "labelRecognizeCodeScrambled");
            this.helpProvider.SetHelpString(this.labelRecognizeCodeScrambled, resources.GetString("labelRecognizeCodeScrambled.HelpString"));
            this.helpProvider.SetHelpNavigator(this.labelRecognizeCodeScrambled, (HelpNavigator)resources.GetObject("labelRecognizeCodeScrambled.HelpNavigator"));
            this.labelRecognizeCodeScrambled.Name = "labelRecognizeCodeScrambled";
            this.helpProvider.SetShowHelp(this.labelRecognizeCodeScrambled, (bool)resources.GetObject("labelRecognizeCodeScrambled.ShowHelp"));
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // groupBoxOcrTextReplacements
            // 
            this.groupBoxOcrTextReplacements.Controls.Add(this.cbxSplitChar);
            this.groupBoxOcrTextReplacements.Controls.Add(this.lblSplitChar);
            this.groupBoxOcrTextReplacements.Controls.Add(this.radioOcrTextReplacementsNormal);
            this.groupBoxOcrTextReplacements.Controls.Add(this.radioOcrTextReplacementsAll);
            this.groupBoxOcrTextReplacements.Controls.Add(this.radioOcrTextReplacementsPossibly);
            this.groupBoxOcrTextReplacements.Controls.Add(this.radioOcrTextReplacementsNoReplacements);
            this.helpProvider.SetHelpString(this.groupBoxOcrTextReplacements, resources.GetString("groupBoxOcrTextReplacements.HelpString"));
            this.helpProvider.SetHelpNavigator(this.groupBoxOcrTextReplacements, (HelpNavigator)resources.GetObject("groupBoxOcrTextReplacements.HelpNavigator"));
            resources.ApplyResources(this.groupBoxOcrTextReplacements, "groupBoxOcrTextReplacements");
            this.groupBoxOcrTextReplacements.Name = "groupBoxOcrTextReplacements";
            this.helpProvider.SetShowHelp(this.groupBoxOcrTextReplacements, (bool)resources.GetObject("groupBoxOcrTextReplacements.ShowHelp"));
            this.groupBoxOcrTextReplacements.TabStop = false;
            // 
            // cbxSplitChar
            // 
            this.cbxSplitChar.FormattingEnabled = true;
            this.helpProvider.SetHelpString(this.cbxSplitChar, resources.GetString("cbxSplitChar.HelpString"));
            this.helpProvider.SetHelpNavigator(this.cbxSplitChar, (HelpNavigator)resources.GetObject("cbxSplitChar.HelpNavigator"));
            resources.ApplyResources(this.cbxSplitChar, "cbxSplitChar");
            this.cbxSplitChar.Name = "cbxSplitChar";
            this.helpProvider.SetShowHelp(this.cbxSplitChar, (bool)resources.GetObject("cbxSplitChar.ShowHelp"));
            // 
            // lblSplitChar
            // 
            resources.ApplyResources(this.lblSplitChar, "lblSplitChar");
            this.helpProvider.SetHelpString(this.lblSplitChar, resources.GetString("lblSplitChar.HelpString"));
            this.helpProvider.SetHelpNavigator(this.lblSplitChar, (HelpNavigator)resources.GetObject("lblSplitChar.HelpNavigator"));
            this.lblSplitChar.Name = "lblSplitChar";
            this.helpProvider.SetShowHelp(this.lblSplitChar, (bool)resources.GetObject("lblSplitChar.ShowHelp"));
            // 
            // radioOcrTextReplacementsNormal
            // 
            resources.ApplyResources(this.radioOcrTextReplacementsNormal, "radioOcrTextReplacementsNormal");
            this.helpProvider.SetHelpString(this.radioOcrTextReplacementsNormal, resources.GetString("radioOcrTextReplacementsNormal.HelpString"));
            this.helpProvider.SetHelpNavigator(this.radioOcrTextReplacementsNormal, (HelpNavigator)resources.GetObject("radioOcrTextReplacementsNormal.HelpNavigator"));
            this.radioOcrTextReplacementsNormal.Name = "radioOcrTextReplacementsNormal";
            this.helpProvider.SetShowHelp(this.radioOcrTextReplacementsNormal, (bool)resources.GetObject("radioOcrTextReplacementsNormal.ShowHelp"));
            this.radioOcrTextReplacementsNormal.TabStop = true;
            this.radioOcrTextReplacementsNormal.UseVisualStyleBackColor = true;
            this.radioOcrTextReplacementsNormal.CheckedChanged += new EventHandler(this.radioOcrTextReplacementsNormal_CheckedChanged);
            // 
            // radioOcrTextReplacementsAll
            // 
            resources.ApplyResources(this.radioOcrTextReplacementsAll, "radioOcrTextReplacementsAll");
            this.helpProvider.SetHelpString(this.radioOcrTextReplacementsAll, resources.GetString("radioOcrTextReplacementsAll.HelpString"));
            this.helpProvider.SetHelpNavigator(this.radioOcrTextReplacementsAll, (HelpNavigator)resources.GetObject("radioOcrTextReplacementsAll.HelpNavigator"));
            this.radioOcrTextReplacementsAll.Name = "radioOcrTextReplacementsAll";
            this.helpProvider.SetShowHelp(this.radioOcrTextReplacementsAll, (bool)resources.GetObject("radioOcrTextReplacementsAll.ShowHelp"));
            this.radioOcrTextReplacementsAll.TabStop = true;
            this.radioOcrTextReplacementsAll.UseVisualStyleBackColor = true;
            this.radioOcrTextReplacementsAll.CheckedChanged += new EventHandler(this.radioOcrTextReplacementsAll_CheckedChanged);
            // 
            // radioOcrTextReplacementsPossibly
            // 
            resources.ApplyResources(this.radioOcrTextReplacementsPossibly, "radioOcrTextReplacementsPossibly");
            this.helpProvider.SetHelpString(this.radioOcrTextReplacementsPossibly, resources.GetString("radioOcrTextReplacementsPossibly.HelpString"));
            this.helpProvider.SetHelpNavigator(this.radioOcrTextReplacementsPossibly, (HelpNavigator)resources.GetObject("radioOcrTextReplacementsPossibly.HelpNavigator"));
            this.radioOcrTextReplacementsPossibly.Name = "radioOcrTextReplacementsPossibly";
            this.helpProvider.SetShowHelp(this.radioOcrTextReplacementsPossibly, (bool)resources.GetObject("radioOcrTextReplacementsPossibly.ShowHelp"));
            this.radioOcrTextReplacementsPossibly.TabStop = true;
            this.radioOcrTextReplacementsPossibly.UseVisualStyleBackColor = true;
            this.radioOcrTextReplacementsPossibly.CheckedChanged += new EventHandler(this.radioOcrTextReplacementsPossibly_CheckedChanged);
            // 
            // radioOcrTextReplacementsNoReplacements
            // 
            resources.ApplyResources(this.radioOcrTextReplacementsNoReplacements, "radioOcrTextReplacementsNoReplacements");
            this.helpProvider.SetHelpString(this.radioOcrTextReplacementsNoReplacements, resources.GetString("radioOcrTextReplacementsNoReplacements.HelpString"));
            this.helpProvider.SetHelpNavigator(this.radioOcrTextReplacementsNoReplacements, (HelpNavigator)resources.GetObject("radioOcrTextReplacementsNoReplacements.HelpNavigator"));
            this.radioOcrTextReplacementsNoReplacements.Name = "radioOcrTextReplacementsNoReplacements";
            this.helpProvider.SetShowHelp(this.radioOcrTextReplacementsNoReplacements, (bool)resources.GetObject("radioOcrTextReplacementsNoReplacements.ShowHelp"));
            this.radioOcrTextReplacementsNoReplacements.TabStop = true;
            this.radioOcrTextReplacementsNoReplacements.UseVisualStyleBackColor = true;
            this.radioOcrTextReplacementsNoReplacements.CheckedChanged += new EventHandler(this.radioOcrTextReplacementsNoReplacements_CheckedChanged);
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // FormOcrSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.groupBoxOcrTextReplacements);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.groupBoxGeneral);
            this.Controls.Add(this.groupBoxOcrRegionSearch);
            this.Controls.Add(this.groupBoxOcrAxis);
            this.Controls.Add(this.groupBoxOcrLanguage);
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOcrSetting";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.groupBoxOcrLanguage.ResumeLayout(false);
            this.groupBoxOcrLanguage.PerformLayout();
            this.groupBoxOcrAxis.ResumeLayout(false);
            this.groupBoxOcrAxis.PerformLayout();
            this.groupBoxOcrRegionSearch.ResumeLayout(false);
            this.groupBoxOcrRegionSearch.PerformLayout();
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.groupBoxOcrTextReplacements.ResumeLayout(false);
            this.groupBoxOcrTextReplacements.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
