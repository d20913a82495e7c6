/*
 * Edits an IDocumentReferenceValidationSetting in a dialog with three combo boxes bound to
 * prebuilt display/value lists, and each selection change writes its value into ValidationSetting.
 * The parameterless constructor builds the controls and binds the lists. The overload then creates
 * the working setting, attaches the change handlers and selects the given values, which flow back
 * through those handlers. On save, the custom validator text is taken only for the Regex and
 * Keyword validators, and the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using de.solleNix.paperCMD;


namespace paperCMD
{
    public partial class FormDocumentReferenceValidationSetup : System.Windows.Forms.Form
    {
        #region Felder
        //Felder
        private List<OcrValidationActionType> _OCRValidationActionForList = OcrValidationActionList.BuildList();
        private List<OcrValidationType> _OCRValidationTypesList = OcrValidatorList.BuildList();
        private List<ComboboxDisplayValueAsString> _cboFilingList = ComboboxFilling.BuildList();
        /// <summary>
        /// Assigned only by the overloaded constructor, so it stays null on the parameterless path,
        /// where no change handlers are attached.
        /// </summary>
        private readonly IDocumentReferenceValidationSetting _validationSetting;
        #endregion
        #region Eigenschaften

        public IDocumentReferenceValidationSetting ValidationSetting
        {
            get { return _validationSetting; }
        }
        #endregion

        #region Ereignishadler
        private void cboFiling_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // If nothing is selected, SelectedValue is null, and that is stored as an empty
            // string.
            string newValue = (string)(sender as ComboBox).SelectedValue;
            if (newValue == null)
            {
                newValue = string.Empty;
            }
            ValidationSetting.FilingName = newValue;
        }
        private void cboValidationActionFor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ValidationSetting.OCRValidationType = (OCRValidator)((sender as ComboBox).SelectedValue);
        }
        private void cboOCRValidationType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ValidationSetting.ValidationActionFor = (OCRValidationAction)((sender as ComboBox).SelectedValue);
            // The filing panel is usable only while the action is CompareValue, and disabling it
            // leaves the stored FilingName as it was.
            pnlValueCompare.Enabled = this.ValidationSetting.ValidationActionFor == OCRValidationAction.CompareValue;
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();

        }
        private void cmdSave_Click(object sender, System.EventArgs e)
        {
            OCRValidator vType = this.ValidationSetting.OCRValidationType;
            // For any other validator the text box is ignored, and CustomValidator keeps the value
            // set when the dialog was opened.
            if (vType.Equals(OCRValidator.Regex) || vType.Equals(OCRValidator.Keyword))
            {
                this.ValidationSetting.CustomValidator = txtCustomValidator.Text;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Listen
        private void FillFilingComboBox()
        {
            cboFiling.DisplayMember = "Display";
            cboFiling.ValueMember = "Value";
            cboFiling.DataSource = _cboFilingList;
        }
        /// <summary>
        /// The lists are crossed to the names: cboValidationActionFor holds the validator types and
        /// cboOCRValidationType holds the actions, matching what their handlers write.
        /// </summary>
        private void FillValidationComboBoxes()
        {
            cboValidationActionFor.DisplayMember = "Display";
            cboValidationActionFor.ValueMember = "Value";
            cboValidationActionFor.DataSource = _OCRValidationTypesList;
            cboOCRValidationType.DisplayMember = "Display";
            cboOCRValidationType.ValueMember = "Value";
            cboOCRValidationType.DataSource = _OCRValidationActionForList;
        }
        #endregion

        #region Konstruktoren
        public FormDocumentReferenceValidationSetup()
        {

            // Dieser Aufruf ist für den Designer erforderlich.
            InitializeComponent();
            helpProvider.HelpNamespace = AppStartup.GetLogFileName();

            try
            {
                FillFilingComboBox();
                FillValidationComboBoxes();
            }
            catch (System.Exception)
            {
            }
        }
        public FormDocumentReferenceValidationSetup(de.solleNix.paperCMD.IDocumentReferenceValidationSetting validationSetting) : this()
        {
            // The handlers below write into this new DocumentReferenceValidationSetting built from
            // the passed setting, not into validationSetting itself.
            _validationSetting = new DocumentReferenceValidationSetting(validationSetting);
            // Each handler is attached before its SelectedValue is set, so the assignment fires it
            // and stores the value in _validationSetting. Attaching the handlers only here, after
            // _validationSetting exists, keeps the list binding done in this() from reaching a
            // null setting.
            cboValidationActionFor.SelectedIndexChanged += this.cboValidationActionFor_SelectedIndexChanged;
            cboValidationActionFor.SelectedValue = validationSetting.OCRValidationType;
            // The text box is filled whatever the validator type, but on save it is read back only
            // for Regex and Keyword.
            this.txtCustomValidator.Text = validationSetting.CustomValidator;
            cboOCRValidationType.SelectedIndexChanged += this.cboOCRValidationType_SelectedIndexChanged;
            this.cboOCRValidationType.SelectedValue = validationSetting.ValidationActionFor;
            cboFiling.SelectedIndexChanged += this.cboFiling_SelectedIndexChanged;
            cboFiling.SelectedValue = validationSetting.FilingName;
        }
        #endregion

        #region Disposeable Pattern
        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {
            do
            {
                // The do/while(false) lets break skip disposing components when disposing is
                // false, and base.Dispose runs either way.
                if (!disposing)
                {
                    break;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            while (false);

            base.Dispose(disposing);
        }
        #endregion
        #endregion

        #region Erstmalig generierter Code vom Windows Form-Designer
        //Erforderlich für den Windows Form-Designer.
        private IContainer components;
        private System.Windows.Forms.GroupBox grpGeneralOCRSettings;
        private System.Windows.Forms.Panel pnlValueCompare;
        private System.Windows.Forms.ComboBox cboFiling;
        private System.Windows.Forms.Label lblFiling;
        private System.Windows.Forms.Panel pnlCustomValidation;
        private System.Windows.Forms.Label lblRegex;
        private System.Windows.Forms.TextBox txtCustomValidator;
        private System.Windows.Forms.ComboBox cboOCRValidationType;
        private System.Windows.Forms.Label lblOCRValidationForType;
        private System.Windows.Forms.ComboBox cboValidationActionFor;
        private System.Windows.Forms.Label lblValidationActionFor;
        private System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.Button Cancel_Button;
        private System.Windows.Forms.HelpProvider helpProvider;

        #region Vom Windows Form Designer generierter Code

        // Für Designerunterstützung ist diese Methode erforderlich. Ändern Sie nicht
        // den Inhalt dieser Methode im Code-Editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDocumentReferenceValidationSetup));
            this.grpGeneralOCRSettings = new System.Windows.Forms.GroupBox();
            this.pnlValueCompare = new System.Windows.Forms.Panel();
            this.cboFiling = new System.Windows.Forms.ComboBox();
            this.lblFiling = new System.Windows.Forms.Label();
            this.pnlCustomValidation = new System.Windows.Forms.Panel();
            this.lblRegex = new System.Windows.Forms.Label();
            this.txtCustomValidator = new System.Windows.Forms.TextBox();
            this.cboOCRValidationType = new System.Windows.Forms.ComboBox();
            this.lblOCRValidationForType = new System.Windows.Forms.Label();
            this.cboValidationActionFor = new System.Windows.Forms.ComboBox();
            this.lblValidationActionFor = new System.Windows.Forms.Label();
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.grpGeneralOCRSettings.SuspendLayout();
            this.pnlValueCompare.SuspendLayout();
            this.pnlCustomValidation.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpGeneralOCRSettings
            // 
            this.grpGeneralOCRSettings.Controls.Add(this.pnlValueCompare);
            this.grpGeneralOCRSettings.Controls.Add(this.pnlCustomValidation);
            this.grpGeneralOCRSettings.Controls.Add(this.cboOCRValidationType);
            this.grpGeneralOCRSettings.Controls.Add(this.lblOCRValidationForType);
            this.grpGeneralOCRSettings.Controls.Add(this.cboValidationActionFor);
            this.grpGeneralOCRSettings.Controls.Add(this.lblValidationActionFor);
            resources.ApplyResources(this.grpGeneralOCRSettings, "grpGeneralOCRSettings");
            this.grpGeneralOCRSettings.Name = "grpGeneralOCRSettings";
            this.grpGeneralOCRSettings.TabStop = false;
            // 
            // pnlValueCompare
            // 
            resources.ApplyResources(this.pnlValueCompare, "pnlValueCompare");
            this.pnlValueCompare.Controls.Add(this.cboFiling);
            this.pnlValueCompare.Controls.Add(this.lblFiling);
            this.pnlValueCompare.Name = "pnlValueCompare";
            // 
            // cboFiling
            // 
            this.cboFiling.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cboFiling, resources.GetString("cboFiling.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cboFiling, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cboFiling.HelpNavigator"))));
            resources.ApplyResources(this.cboFiling, "cboFiling");
            this.cboFiling.Name = "cboFiling";
            this.helpProvider.SetShowHelp(this.cboFiling, ((bool)(resources.GetObject("cboFiling.ShowHelp"))));
            // 
            // lblFiling
            // 
            resources.ApplyResources(this.lblFiling, "lblFiling");
            this.helpProvider.SetHelpKeyword(this.lblFiling, resources.GetString("lblFiling.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblFiling, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblFiling.HelpNavigator"))));
            this.lblFiling.Name = "lblFiling";
            this.helpProvider.SetShowHelp(this.lblFiling, ((bool)(resources.GetObject("lblFiling.ShowHelp"))));
            // 
            // pnlCustomValidation
            // 
            resources.ApplyResources(this.pnlCustomValidation, "pnlCustomValidation");
            this.pnlCustomValidation.Controls.Add(this.lblRegex);
            this.pnlCustomValidation.Controls.Add(this.txtCustomValidator);
            this.pnlCustomValidation.Name = "pnlCustomValidation";
            // 
            // lblRegex
            // 
            resources.ApplyResources(this.lblRegex, "lblRegex");
            this.helpProvider.SetHelpKeyword(this.lblRegex, resources.GetString("lblRegex.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblRegex, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblRegex.HelpNavigator"))));
            this.lblRegex.Name = "lblRegex";
            this.helpProvider.SetShowHelp(this.lblRegex, ((bool)(resources.GetObject("lblRegex.ShowHelp"))));
            // 
            // txtCustomValidator
            // 
            this.helpProvider.SetHelpKeyword(this.txtCustomValidator, resources.GetString("txtCustomValidator.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.txtCustomValidator, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtCustomValidator.HelpNavigator"))));
            resources.ApplyResources(this.txtCustomValidator, "txtCustomValidator");
            this.txtCustomValidator.Name = "txtCustomValidator";
            this.helpProvider.SetShowHelp(this.txtCustomValidator, ((bool)(resources.GetObject("txtCustomValidator.ShowHelp"))));
            // 
            // cboOCRValidationType
            // 
            this.cboOCRValidationType.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cboOCRValidationType, resources.GetString("cboOCRValidationType.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cboOCRValidationType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cboOCRValidationType.HelpNavigator"))));
            resources.ApplyResources(this.cboOCRValidationType, "cboOCRValidationType");
            this.cboOCRValidationType.Name = "cboOCRValidationType";
            this.helpProvider.SetShowHelp(this.cboOCRValidationType, ((bool)(resources.GetObject("cboOCRValidationType.ShowHelp"))));
            // 
            // lblOCRValidationForType
            // 
            resources.ApplyResources(this.lblOCRValidationForType, "lblOCRValidationForType");
            this.helpProvider.SetHelpKeyword(this.lblOCRValidationForType, resources.GetString("lblOCRValidationForType.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblOCRValidationForType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblOCRValidationForType.HelpNavigator"))));
            this.lblOCRValidationForType.Name = "lblOCRValidationForType";
            this.helpProvider.SetShowHelp(this.lblOCRValidationForType, ((bool)(resources.GetObject("lblOCRValidationForType.ShowHelp"))));
            // 
            // cboValidationActionFor
            // 
            this.cboValidationActionFor.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.cboValidationActionFor, resources.GetString("cboValidationActionFor.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cboValidationActionFor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cboValidationActionFor.HelpNavigator"))));
            resources.ApplyResources(this.cboValidationActionFor, "cboValidationActionFor");
            this.cboValidationActionFor.Name = "cboValidationActionFor";
            this.helpProvider.SetShowHelp(this.cboValidationActionFor, ((bool)(resources.GetObject("cboValidationActionFor.ShowHelp"))));
            // 
            // lblValidationActionFor
            // 
            resources.ApplyResources(this.lblValidationActionFor, "lblValidationActionFor");
            this.helpProvider.SetHelpKeyword(this.lblValidationActionFor, resources.GetString("lblValidationActionFor.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.lblValidationActionFor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblValidationActionFor.HelpNavigator"))));
            this.lblValidationActionFor.Name = "lblValidationActionFor";
            this.helpProvider.SetShowHelp(this.lblValidationActionFor, ((bool)(resources.GetObject("lblValidationActionFor.ShowHelp"))));
            // 
            // OK_Button
            // 
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.OK_Button, "OK_Button");
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.UseVisualStyleBackColor = true;
            this.OK_Button.Click += this.cmdCancel_Click;
            // 
            // Cancel_Button
            // 
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.UseVisualStyleBackColor = true;
            this.Cancel_Button.Click += this.cmdSave_Click;
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // FormDocumentReferenceValidationSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.grpGeneralOCRSettings);
            this.HelpButton = true;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDocumentReferenceValidationSetup";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.grpGeneralOCRSettings.ResumeLayout(false);
            this.grpGeneralOCRSettings.PerformLayout();
            this.pnlValueCompare.ResumeLayout(false);
            this.pnlValueCompare.PerformLayout();
            this.pnlCustomValidation.ResumeLayout(false);
            this.pnlCustomValidation.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
