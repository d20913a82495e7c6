namespace paperCMD
{
	using de.solleNix.paperCMD.UI.Blinking;
	using paperCMD.Properties;
	using PresentationControls;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class FormSetuppaperCMD
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetuppaperCMD));
			CheckBoxProperties checkBoxPropertiesBarcode = new CheckBoxProperties();
			CheckBoxProperties checkBoxPropertiesMarker3 = new CheckBoxProperties();
			CheckBoxProperties checkBoxPropertiesMarker2 = new CheckBoxProperties();
			CheckBoxProperties checkBoxPropertiesMarker1 = new CheckBoxProperties();
			this.buttonOK = new System.Windows.Forms.Button();
			this.comboBoxSettings = new System.Windows.Forms.ComboBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonReload = new System.Windows.Forms.Button();
			this.groupBoxDetection = new System.Windows.Forms.GroupBox();
			this.buttonDetection1 = new System.Windows.Forms.Button();
			this.labelDetectionOptions = new System.Windows.Forms.Label();
			this.buttonDetection2 = new System.Windows.Forms.Button();
			this.numericUpDownColorTolerance = new System.Windows.Forms.NumericUpDown();
			this.labelDetection12 = new System.Windows.Forms.Label();
			this.numericUpDownFillRatio = new System.Windows.Forms.NumericUpDown();
			this.labelDetection11 = new System.Windows.Forms.Label();
			this.labelDetection7 = new System.Windows.Forms.Label();
			this.numericUpDownAspectRatio = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMinThickness = new System.Windows.Forms.NumericUpDown();
			this.labelDetection8 = new System.Windows.Forms.Label();
			this.labelDetection9 = new System.Windows.Forms.Label();
			this.labelDetection10 = new System.Windows.Forms.Label();
			this.checkBoxWriteLog = new System.Windows.Forms.CheckBox();
			this.labelDetection6 = new System.Windows.Forms.Label();
			this.labelDetection3 = new System.Windows.Forms.Label();
			this.labelDetection4 = new System.Windows.Forms.Label();
			this.labelDetection5 = new System.Windows.Forms.Label();
			this.numericUpDownGreyDistance = new System.Windows.Forms.NumericUpDown();
			this.labelDetection2 = new System.Windows.Forms.Label();
			this.numericUpDownMaxThickness = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMinLength = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMaxLength = new System.Windows.Forms.NumericUpDown();
			this.labelDetection1 = new System.Windows.Forms.Label();
			this.buttonDetectionHelp = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxCalibration = new System.Windows.Forms.GroupBox();
			this.checkBoxEraseMarker = new System.Windows.Forms.CheckBox();
			this.buttonRetest = new System.Windows.Forms.Button();
			this.buttonCalibrate = new BlinkButton();
			this.groupBoxFile = new System.Windows.Forms.GroupBox();
			this.checkBoxSignDocuments = new System.Windows.Forms.CheckBox();
			this.comboBoxCompression = new System.Windows.Forms.ComboBox();
			this.labelCompression = new System.Windows.Forms.Label();
			this.comboBoxFileType = new System.Windows.Forms.ComboBox();
			this.labelFileType = new System.Windows.Forms.Label();
			this.groupBoxNotRecognized = new System.Windows.Forms.GroupBox();
			this.comboBoxEmailFiling = new System.Windows.Forms.ComboBox();
			this.labelNotRecognized = new System.Windows.Forms.Label();
			this.comboBoxNotRecognizedFiling = new System.Windows.Forms.ComboBox();
			this.checkBoxSinglePageDocOnly = new System.Windows.Forms.CheckBox();
			this.labelEmailFiling = new System.Windows.Forms.Label();
			this.groupBoxArea = new System.Windows.Forms.GroupBox();
			this.buttonTimeFormat = new System.Windows.Forms.Button();
			this.buttonDateFormat = new System.Windows.Forms.Button();
			this.buttonValidation = new System.Windows.Forms.Button();
			this.buttonTemplatePart4 = new System.Windows.Forms.Button();
			this.groupBoxBarcode = new System.Windows.Forms.GroupBox();
			this.labelBarcode = new System.Windows.Forms.Label();
			this.buttonBarcode = new System.Windows.Forms.Button();
			this.checkBoxComboBoxBarcode = new CheckBoxComboBox();
			this.groupBoxMarker3 = new System.Windows.Forms.GroupBox();
			this.checkBoxComboBoxMarker3 = new CheckBoxComboBox();
			this.labelMarker3 = new System.Windows.Forms.Label();
			this.buttonTemplatePart3 = new System.Windows.Forms.Button();
			this.buttonTemplatePart2 = new System.Windows.Forms.Button();
			this.buttonTemplatePart1 = new BlinkButton();
			this.labelFilenameTemplate = new System.Windows.Forms.Label();
			this.textBoxFilenameTemplate = new BlinkingTextBox();
			this.groupBoxMarker2 = new System.Windows.Forms.GroupBox();
			this.checkBoxComboBoxMarker2 = new CheckBoxComboBox();
			this.labelMarker2 = new System.Windows.Forms.Label();
			this.groupBoxMarker1 = new System.Windows.Forms.GroupBox();
			this.checkBoxComboBoxMarker1 = new CheckBoxComboBox();
			this.labelMarker1 = new System.Windows.Forms.Label();
			this.groupBoxShortcuts = new System.Windows.Forms.GroupBox();
			this.panelShortcuts = new System.Windows.Forms.Panel();
			this.labelShortcuts = new System.Windows.Forms.Label();
			this.buttonShortcut1 = new System.Windows.Forms.Button();
			this.buttonShortcut2 = new System.Windows.Forms.Button();
			this.buttonShortcut3 = new BlinkButton();
			this.buttonShortcut4 = new System.Windows.Forms.Button();
			this.buttonShortcut5 = new BlinkButton();
			this.buttonShortcut6 = new System.Windows.Forms.Button();
			this.buttonShortcut7 = new System.Windows.Forms.Button();
			this.buttonShortcut8 = new System.Windows.Forms.Button();
			this.buttonShortcut9 = new System.Windows.Forms.Button();
			this.buttonShortcut10 = new System.Windows.Forms.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.buttonShortcutHelp = new System.Windows.Forms.Button();
			this.buttonShortcutSetup = new BlinkButton();
			this.groupBoxImageProcessing = new System.Windows.Forms.GroupBox();
			this.checkBoxDeskewImages = new System.Windows.Forms.CheckBox();
			this.checkBoxDeleteBlankPages = new System.Windows.Forms.CheckBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.groupBoxDetection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownColorTolerance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFillRatio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAspectRatio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinThickness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGreyDistance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxThickness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLength)).BeginInit();
			this.groupBoxCalibration.SuspendLayout();
			this.groupBoxFile.SuspendLayout();
			this.groupBoxNotRecognized.SuspendLayout();
			this.groupBoxArea.SuspendLayout();
			this.groupBoxBarcode.SuspendLayout();
			this.groupBoxMarker3.SuspendLayout();
			this.groupBoxMarker2.SuspendLayout();
			this.groupBoxMarker1.SuspendLayout();
			this.groupBoxShortcuts.SuspendLayout();
			this.panelShortcuts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.groupBoxImageProcessing.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, StringResolver.LookupString(59759));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpKeyword(this.buttonOK, resources.GetString(StringResolver.LookupString(59732)));
			this.helpProvider.SetHelpNavigator(this.buttonOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(59713)))));
			this.buttonOK.Name = StringResolver.LookupString(59759);
			this.helpProvider.SetShowHelp(this.buttonOK, ((bool)(resources.GetObject(StringResolver.LookupString(59576)))));
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// comboBoxSettings
			// 
			resources.ApplyResources(this.comboBoxSettings, StringResolver.LookupString(59542));
			this.comboBoxSettings.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.comboBoxSettings, resources.GetString(StringResolver.LookupString(59527)));
			this.helpProvider.SetHelpNavigator(this.comboBoxSettings, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(59640)))));
			this.comboBoxSettings.Name = StringResolver.LookupString(59542);
			this.helpProvider.SetShowHelp(this.comboBoxSettings, ((bool)(resources.GetObject(StringResolver.LookupString(59611)))));
			this.comboBoxSettings.SelectedIndexChanged += new System.EventHandler(this.comboBoxSettings_SelectedIndexChanged);
			// 
			// buttonSave
			// 
			resources.ApplyResources(this.buttonSave, StringResolver.LookupString(64746));
			this.helpProvider.SetHelpKeyword(this.buttonSave, resources.GetString(StringResolver.LookupString(64721)));
			this.helpProvider.SetHelpNavigator(this.buttonSave, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(64712)))));
			this.buttonSave.Name = StringResolver.LookupString(64746);
			this.helpProvider.SetShowHelp(this.buttonSave, ((bool)(resources.GetObject(StringResolver.LookupString(64545)))));
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonReload
			// 
			resources.ApplyResources(this.buttonReload, StringResolver.LookupString(64541));
			this.helpProvider.SetHelpKeyword(this.buttonReload, resources.GetString(StringResolver.LookupString(64512)));
			this.helpProvider.SetHelpNavigator(this.buttonReload, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(64635)))));
			this.buttonReload.Name = StringResolver.LookupString(64541);
			this.helpProvider.SetShowHelp(this.buttonReload, ((bool)(resources.GetObject(StringResolver.LookupString(64592)))));
			this.buttonReload.UseVisualStyleBackColor = true;
			this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
			// 
			// groupBoxDetection
			// 
			resources.ApplyResources(this.groupBoxDetection, StringResolver.LookupString(64588));
			this.groupBoxDetection.Controls.Add(this.buttonDetection1);
			this.groupBoxDetection.Controls.Add(this.labelDetectionOptions);
			this.groupBoxDetection.Controls.Add(this.buttonDetection2);
			this.groupBoxDetection.Controls.Add(this.numericUpDownColorTolerance);
			this.groupBoxDetection.Controls.Add(this.labelDetection12);
			this.groupBoxDetection.Controls.Add(this.numericUpDownFillRatio);
			this.groupBoxDetection.Controls.Add(this.labelDetection11);
			this.groupBoxDetection.Controls.Add(this.labelDetection7);
			this.groupBoxDetection.Controls.Add(this.numericUpDownAspectRatio);
			this.groupBoxDetection.Controls.Add(this.numericUpDownMinThickness);
			this.groupBoxDetection.Controls.Add(this.labelDetection8);
			this.groupBoxDetection.Controls.Add(this.labelDetection9);
			this.groupBoxDetection.Controls.Add(this.labelDetection10);
			this.groupBoxDetection.Controls.Add(this.checkBoxWriteLog);
			this.groupBoxDetection.Controls.Add(this.labelDetection6);
			this.groupBoxDetection.Controls.Add(this.labelDetection3);
			this.groupBoxDetection.Controls.Add(this.labelDetection4);
			this.groupBoxDetection.Controls.Add(this.labelDetection5);
			this.groupBoxDetection.Controls.Add(this.numericUpDownGreyDistance);
			this.groupBoxDetection.Controls.Add(this.labelDetection2);
			this.groupBoxDetection.Controls.Add(this.numericUpDownMaxThickness);
			this.groupBoxDetection.Controls.Add(this.numericUpDownMinLength);
			this.groupBoxDetection.Controls.Add(this.numericUpDownMaxLength);
			this.groupBoxDetection.Controls.Add(this.labelDetection1);
			this.groupBoxDetection.Name = StringResolver.LookupString(64588);
			this.helpProvider.SetShowHelp(this.groupBoxDetection, ((bool)(resources.GetObject(StringResolver.LookupString(57446)))));
			this.groupBoxDetection.TabStop = false;
			// 
			// buttonDetection1
			// 
			this.buttonDetection1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.buttonDetection1.Image = Resources.GetBitmap114();
			resources.ApplyResources(this.buttonDetection1, StringResolver.LookupString(57425));
			this.buttonDetection1.Name = StringResolver.LookupString(57425);
			this.helpProvider.SetShowHelp(this.buttonDetection1, ((bool)(resources.GetObject(StringResolver.LookupString(57423)))));
			this.buttonDetection1.UseVisualStyleBackColor = true;
			this.buttonDetection1.Click += new System.EventHandler(this.buttonDetection1_Click);
			// 
			// labelDetectionOptions
			// 
			resources.ApplyResources(this.labelDetectionOptions, StringResolver.LookupString(59298));
			this.labelDetectionOptions.Name = StringResolver.LookupString(59298);
			this.helpProvider.SetShowHelp(this.labelDetectionOptions, ((bool)(resources.GetObject(StringResolver.LookupString(59309)))));
			// 
			// buttonDetection2
			// 
			resources.ApplyResources(this.buttonDetection2, StringResolver.LookupString(59293));
			this.helpProvider.SetHelpKeyword(this.buttonDetection2, resources.GetString(StringResolver.LookupString(59276)));
			this.helpProvider.SetHelpNavigator(this.buttonDetection2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(59363)))));
			this.buttonDetection2.Name = StringResolver.LookupString(59293);
			this.helpProvider.SetShowHelp(this.buttonDetection2, ((bool)(resources.GetObject(StringResolver.LookupString(59332)))));
			this.buttonDetection2.UseVisualStyleBackColor = true;
			this.buttonDetection2.Click += new System.EventHandler(this.buttonDetection2_Click);
			// 
			// numericUpDownColorTolerance
			// 
			this.numericUpDownColorTolerance.BackColor = System.Drawing.Color.White;
			this.helpProvider.SetHelpKeyword(this.numericUpDownColorTolerance, resources.GetString(StringResolver.LookupString(59196)));
			this.helpProvider.SetHelpNavigator(this.numericUpDownColorTolerance, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(59140)))));
			this.numericUpDownColorTolerance.Increment = new decimal(new int[] { StaticDataAccess.IntAt(108), 0, 0, 0 });
			resources.ApplyResources(this.numericUpDownColorTolerance, StringResolver.LookupString(59242));
			this.numericUpDownColorTolerance.Maximum = new decimal(new int[] { StaticDataAccess.IntAt(8), 0, 0, 0 });
			this.numericUpDownColorTolerance.Minimum = new decimal(new int[] { StaticDataAccess.IntAt(60), 0, 0, 0 });
			this.numericUpDownColorTolerance.Name = StringResolver.LookupString(59242);
			this.helpProvider.SetShowHelp(this.numericUpDownColorTolerance, ((bool)(resources.GetObject(StringResolver.LookupString(58655)))));
			this.numericUpDownColorTolerance.Value = new decimal(new int[] { StaticDataAccess.IntAt(75), 0, 0, 0 });
			// 
			// labelDetection12
			// 
			resources.ApplyResources(this.labelDetection12, StringResolver.LookupString(58744));
			this.labelDetection12.Name = StringResolver.LookupString(58744);
			this.helpProvider.SetShowHelp(this.labelDetection12, ((bool)(resources.GetObject(StringResolver.LookupString(58713)))));
			// 
			// numericUpDownFillRatio
			// 
			this.numericUpDownFillRatio.BackColor = System.Drawing.Color.White;
			this.numericUpDownFillRatio.DecimalPlaces = 2;
			this.helpProvider.SetHelpKeyword(this.numericUpDownFillRatio, resources.GetString(StringResolver.LookupString(58550)));
			this.helpProvider.SetHelpNavigator(this.numericUpDownFillRatio, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(58522)))));
			this.numericUpDownFillRatio.Increment = new decimal(new int[] { 1, 0, 0, StaticDataAccess.IntAt(70) });
			resources.ApplyResources(this.numericUpDownFillRatio, StringResolver.LookupString(58838));
			this.numericUpDownFillRatio.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownFillRatio.Minimum = new decimal(new int[] { 2, 0, 0, StaticDataAccess.IntAt(70) });
			this.numericUpDownFillRatio.Name = StringResolver.LookupString(58838);
			this.helpProvider.SetShowHelp(this.numericUpDownFillRatio, ((bool)(resources.GetObject(StringResolver.LookupString(58678)))));
			this.numericUpDownFillRatio.Value = new decimal(new int[] { StaticDataAccess.IntAt(72), 0, 0, StaticDataAccess.IntAt(25) });
			// 
			// labelDetection11
			// 
			resources.ApplyResources(this.labelDetection11, StringResolver.LookupString(58975));
			this.labelDetection11.Name = StringResolver.LookupString(58975);
			this.helpProvider.SetShowHelp(this.labelDetection11, ((bool)(resources.GetObject(StringResolver.LookupString(58951)))));
			// 
			// labelDetection7
			// 
			resources.ApplyResources(this.labelDetection7, StringResolver.LookupString(58720));
			this.labelDetection7.Name = StringResolver.LookupString(58720);
			this.helpProvider.SetShowHelp(this.labelDetection7, ((bool)(resources.GetObject(StringResolver.LookupString(58728)))));
			// 
			// numericUpDownAspectRatio
			// 
			this.numericUpDownAspectRatio.BackColor = System.Drawing.Color.White;
			this.numericUpDownAspectRatio.DecimalPlaces = 2;
			this.numericUpDownAspectRatio.ForeColor = System.Drawing.SystemColors.WindowText;
			this.helpProvider.SetHelpKeyword(this.numericUpDownAspectRatio, resources.GetString(StringResolver.LookupString(58804)));
			this.helpProvider.SetHelpNavigator(this.numericUpDownAspectRatio, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(58758)))));
			this.numericUpDownAspectRatio.Increment = new decimal(new int[] { 1, 0, 0, StaticDataAccess.IntAt(70) });
			resources.ApplyResources(this.numericUpDownAspectRatio, StringResolver.LookupString(58993));
			this.numericUpDownAspectRatio.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numericUpDownAspectRatio.Minimum = new decimal(new int[] { StaticDataAccess.IntAt(10), 0, 0, StaticDataAccess.IntAt(70) });
			this.numericUpDownAspectRatio.Name = StringResolver.LookupString(58993);
			this.helpProvider.SetShowHelp(this.numericUpDownAspectRatio, ((bool)(resources.GetObject(StringResolver.LookupString(59967)))));
			this.numericUpDownAspectRatio.Value = new decimal(new int[] { 2, 0, 0, 0 });
			// 
			// numericUpDownMinThickness
			// 
			this.numericUpDownMinThickness.BackColor = System.Drawing.Color.White;
			this.numericUpDownMinThickness.DecimalPlaces = 2;
			this.helpProvider.SetHelpKeyword(this.numericUpDownMinThickness, resources.GetString(StringResolver.LookupString(59779)));
			this.helpProvider.SetHelpNavigator(this.numericUpDownMinThickness, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(59858)))));
			resources.ApplyResources(this.numericUpDownMinThickness, StringResolver.LookupString(60071));
			this.numericUpDownMinThickness.Maximum = new decimal(new int[] { StaticDataAccess.IntAt(45), 0, 0, 0 });
			this.numericUpDownMinThickness.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownMinThickness.Name = StringResolver.LookupString(60071);
			this.helpProvider.SetShowHelp(this.numericUpDownMinThickness, ((bool)(resources.GetObject(StringResolver.LookupString(60009)))));
			this.numericUpDownMinThickness.Value = new decimal(new int[] { StaticDataAccess.IntAt(10), 0, 0, 0 });
			// 
			// labelDetection8
			// 
			resources.ApplyResources(this.labelDetection8, StringResolver.LookupString(59766));
			this.labelDetection8.Name = StringResolver.LookupString(59766);
			this.helpProvider.SetShowHelp(this.labelDetection8, ((bool)(resources.GetObject(StringResolver.LookupString(59794)))));
			// 
			// labelDetection9
			// 
			resources.ApplyResources(this.labelDetection9, StringResolver.LookupString(60034));
			this.labelDetection9.Name = StringResolver.LookupString(60034);
			this.helpProvider.SetShowHelp(this.labelDetection9, ((bool)(resources.GetObject(StringResolver.LookupString(60042)))));
			// 
			// labelDetection10
			// 
			resources.ApplyResources(this.labelDetection10, StringResolver.LookupString(60001));
			this.labelDetection10.Name = StringResolver.LookupString(60001);
			this.helpProvider.SetShowHelp(this.labelDetection10, ((bool)(resources.GetObject(StringResolver.LookupString(59774)))));
			// 
			// checkBoxWriteLog
			// 
			resources.ApplyResources(this.checkBoxWriteLog, StringResolver.LookupString(59683));
			this.helpProvider.SetHelpKeyword(this.checkBoxWriteLog, resources.GetString(StringResolver.LookupString(60155)));
			this.helpProvider.SetHelpNavigator(this.checkBoxWriteLog, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(60124)))));
			this.checkBoxWriteLog.Name = StringResolver.LookupString(59683);
			this.helpProvider.SetShowHelp(this.checkBoxWriteLog, ((bool)(resources.GetObject(StringResolver.LookupString(59664)))));
			this.checkBoxWriteLog.UseVisualStyleBackColor = true;
			// 
			// labelDetection6
			// 
			resources.ApplyResources(this.labelDetection6, StringResolver.LookupString(59837));
			this.labelDetection6.Name = StringResolver.LookupString(59837);
			this.helpProvider.SetShowHelp(this.labelDetection6, ((bool)(resources.GetObject(StringResolver.LookupString(59813)))));
			// 
			// labelDetection3
			// 
			resources.ApplyResources(this.labelDetection3, StringResolver.LookupString(59906));
			this.labelDetection3.Name = StringResolver.LookupString(59906);
			this.helpProvider.SetShowHelp(this.labelDetection3, ((bool)(resources.GetObject(StringResolver.LookupString(62489)))));
			// 
			// labelDetection4
			// 
			resources.ApplyResources(this.labelDetection4, StringResolver.LookupString(64033));
			this.labelDetection4.Name = StringResolver.LookupString(64033);
			this.helpProvider.SetShowHelp(this.labelDetection4, ((bool)(resources.GetObject(StringResolver.LookupString(64007)))));
			// 
			// labelDetection5
			// 
			resources.ApplyResources(this.labelDetection5, StringResolver.LookupString(62549));
			this.labelDetection5.Name = StringResolver.LookupString(62549);
			this.helpProvider.SetShowHelp(this.labelDetection5, ((bool)(resources.GetObject(StringResolver.LookupString(62539)))));
			// 
			// numericUpDownGreyDistance
			// 
			this.numericUpDownGreyDistance.BackColor = System.Drawing.Color.White;
			this.helpProvider.SetHelpKeyword(this.numericUpDownGreyDistance, resources.GetString(StringResolver.LookupString(64153)));
			this.helpProvider.SetHelpNavigator(this.numericUpDownGreyDistance, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(64217)))));
			resources.ApplyResources(this.numericUpDownGreyDistance, StringResolver.LookupString(64227));
			this.numericUpDownGreyDistance.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownGreyDistance.Name = StringResolver.LookupString(64227);
			this.helpProvider.SetShowHelp(this.numericUpDownGreyDistance, ((bool)(resources.GetObject(StringResolver.LookupString(64333)))));
			this.numericUpDownGreyDistance.Value = new decimal(new int[] { StaticDataAccess.IntAt(53), 0, 0, 0 });
			// 
			// labelDetection2
			// 
			resources.ApplyResources(this.labelDetection2, StringResolver.LookupString(62573));
			this.labelDetection2.Name = StringResolver.LookupString(62573);
			this.helpProvider.SetShowHelp(this.labelDetection2, ((bool)(resources.GetObject(StringResolver.LookupString(64168)))));
			// 
			// numericUpDownMaxThickness
			// 
			this.numericUpDownMaxThickness.BackColor = System.Drawing.Color.White;
			this.numericUpDownMaxThickness.DecimalPlaces = 2;
			this.numericUpDownMaxThickness.ForeColor = System.Drawing.SystemColors.WindowText;
			this.helpProvider.SetHelpKeyword(this.numericUpDownMaxThickness, resources.GetString(StringResolver.LookupString(64473)));
			this.helpProvider.SetHelpNavigator(this.numericUpDownMaxThickness, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(64296)))));
			this.numericUpDownMaxThickness.Increment = new decimal(new int[] { 1, 0, 0, StaticDataAccess.IntAt(70) });
			resources.ApplyResources(this.numericUpDownMaxThickness, StringResolver.LookupString(64406));
			this.numericUpDownMaxThickness.Maximum = new decimal(new int[] { StaticDataAccess.IntAt(47), 0, 0, 0 });
			this.numericUpDownMaxThickness.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownMaxThickness.Name = StringResolver.LookupString(64406);
			this.helpProvider.SetShowHelp(this.numericUpDownMaxThickness, ((bool)(resources.GetObject(StringResolver.LookupString(64501)))));
			this.numericUpDownMaxThickness.Value = new decimal(new int[] { StaticDataAccess.IntAt(45), 0, 0, 0 });
			// 
			// numericUpDownMinLength
			// 
			this.numericUpDownMinLength.BackColor = System.Drawing.Color.White;
			this.numericUpDownMinLength.DecimalPlaces = 2;
			this.helpProvider.SetHelpKeyword(this.numericUpDownMinLength, resources.GetString(StringResolver.LookupString(64377)));
			this.helpProvider.SetHelpNavigator(this.numericUpDownMinLength, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(62982)))));
			resources.ApplyResources(this.numericUpDownMinLength, StringResolver.LookupString(62801));
			this.numericUpDownMinLength.Maximum = new decimal(new int[] { StaticDataAccess.IntAt(51), 0, 0, 0 });
			this.numericUpDownMinLength.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownMinLength.Name = StringResolver.LookupString(62801);
			this.helpProvider.SetShowHelp(this.numericUpDownMinLength, ((bool)(resources.GetObject(StringResolver.LookupString(62765)))));
			this.numericUpDownMinLength.Value = new decimal(new int[] { StaticDataAccess.IntAt(47), 0, 0, 0 });
			// 
			// numericUpDownMaxLength
			// 
			this.numericUpDownMaxLength.BackColor = System.Drawing.Color.White;
			this.numericUpDownMaxLength.DecimalPlaces = 2;
			this.helpProvider.SetHelpKeyword(this.numericUpDownMaxLength, resources.GetString(StringResolver.LookupString(62867)));
			this.helpProvider.SetHelpNavigator(this.numericUpDownMaxLength, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(62951)))));
			resources.ApplyResources(this.numericUpDownMaxLength, StringResolver.LookupString(62899));
			this.numericUpDownMaxLength.Maximum = new decimal(new int[] { StaticDataAccess.IntAt(114), 0, 0, 0 });
			this.numericUpDownMaxLength.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownMaxLength.Name = StringResolver.LookupString(62899);
			this.helpProvider.SetShowHelp(this.numericUpDownMaxLength, ((bool)(resources.GetObject(StringResolver.LookupString(62641)))));
			this.numericUpDownMaxLength.Value = new decimal(new int[] { StaticDataAccess.IntAt(51), 0, 0, 0 });
			// 
			// labelDetection1
			// 
			resources.ApplyResources(this.labelDetection1, StringResolver.LookupString(62598));
			this.labelDetection1.Name = StringResolver.LookupString(62598);
			this.helpProvider.SetShowHelp(this.labelDetection1, ((bool)(resources.GetObject(StringResolver.LookupString(62921)))));
			// 
			// buttonDetectionHelp
			// 
			resources.ApplyResources(this.buttonDetectionHelp, StringResolver.LookupString(63080));
			this.helpProvider.SetHelpKeyword(this.buttonDetectionHelp, resources.GetString(StringResolver.LookupString(62657)));
			this.helpProvider.SetHelpNavigator(this.buttonDetectionHelp, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(62500)))));
			this.buttonDetectionHelp.Name = StringResolver.LookupString(63080);
			this.helpProvider.SetShowHelp(this.buttonDetectionHelp, ((bool)(resources.GetObject(StringResolver.LookupString(63067)))));
			this.buttonDetectionHelp.UseVisualStyleBackColor = true;
			this.buttonDetectionHelp.Click += new System.EventHandler(this.buttonDetectionHelp_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, StringResolver.LookupString(62834));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpKeyword(this.buttonCancel, resources.GetString(StringResolver.LookupString(62709)));
			this.helpProvider.SetHelpNavigator(this.buttonCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(62698)))));
			this.buttonCancel.Name = StringResolver.LookupString(62834);
			this.helpProvider.SetShowHelp(this.buttonCancel, ((bool)(resources.GetObject(StringResolver.LookupString(62823)))));
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// groupBoxCalibration
			// 
			resources.ApplyResources(this.groupBoxCalibration, StringResolver.LookupString(58604));
			this.groupBoxCalibration.Controls.Add(this.checkBoxEraseMarker);
			this.groupBoxCalibration.Controls.Add(this.buttonRetest);
			this.groupBoxCalibration.Controls.Add(this.buttonCalibrate);
			this.groupBoxCalibration.Name = StringResolver.LookupString(58604);
			this.helpProvider.SetShowHelp(this.groupBoxCalibration, ((bool)(resources.GetObject(StringResolver.LookupString(58591)))));
			this.groupBoxCalibration.TabStop = false;
			// 
			// checkBoxEraseMarker
			// 
			resources.ApplyResources(this.checkBoxEraseMarker, StringResolver.LookupString(58423));
			this.helpProvider.SetHelpKeyword(this.checkBoxEraseMarker, resources.GetString(StringResolver.LookupString(58403)));
			this.helpProvider.SetHelpNavigator(this.checkBoxEraseMarker, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(58371)))));
			this.checkBoxEraseMarker.Name = StringResolver.LookupString(58423);
			this.helpProvider.SetShowHelp(this.checkBoxEraseMarker, ((bool)(resources.GetObject(StringResolver.LookupString(58465)))));
			this.checkBoxEraseMarker.UseVisualStyleBackColor = true;
			// 
			// buttonRetest
			// 
			resources.ApplyResources(this.buttonRetest, StringResolver.LookupString(58434));
			this.helpProvider.SetHelpKeyword(this.buttonRetest, resources.GetString(StringResolver.LookupString(60336)));
			this.helpProvider.SetHelpNavigator(this.buttonRetest, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(60306)))));
			this.buttonRetest.Name = StringResolver.LookupString(58434);
			this.helpProvider.SetShowHelp(this.buttonRetest, ((bool)(resources.GetObject(StringResolver.LookupString(60402)))));
			this.buttonRetest.UseVisualStyleBackColor = true;
			this.buttonRetest.Click += new System.EventHandler(this.markerDocumentTest_Click);
			// 
			// buttonCalibrate
			// 
			this.buttonCalibrate.BlinkQueue = null;
			this.helpProvider.SetHelpKeyword(this.buttonCalibrate, resources.GetString(StringResolver.LookupString(60393)));
			this.helpProvider.SetHelpNavigator(this.buttonCalibrate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(60363)))));
			resources.ApplyResources(this.buttonCalibrate, StringResolver.LookupString(60203));
			this.buttonCalibrate.Name = StringResolver.LookupString(60203);
			this.helpProvider.SetShowHelp(this.buttonCalibrate, ((bool)(resources.GetObject(StringResolver.LookupString(60185)))));
			this.buttonCalibrate.UseVisualStyleBackColor = true;
			this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
			// 
			// groupBoxFile
			// 
			resources.ApplyResources(this.groupBoxFile, StringResolver.LookupString(65442));
			this.groupBoxFile.Controls.Add(this.checkBoxSignDocuments);
			this.groupBoxFile.Controls.Add(this.comboBoxCompression);
			this.groupBoxFile.Controls.Add(this.labelCompression);
			this.groupBoxFile.Controls.Add(this.comboBoxFileType);
			this.groupBoxFile.Controls.Add(this.labelFileType);
			this.groupBoxFile.Name = StringResolver.LookupString(65442);
			this.helpProvider.SetShowHelp(this.groupBoxFile, ((bool)(resources.GetObject(StringResolver.LookupString(65425)))));
			this.groupBoxFile.TabStop = false;
			// 
			// checkBoxSignDocuments
			// 
			resources.ApplyResources(this.checkBoxSignDocuments, StringResolver.LookupString(65525));
			this.helpProvider.SetHelpKeyword(this.checkBoxSignDocuments, resources.GetString(StringResolver.LookupString(65510)));
			this.helpProvider.SetHelpNavigator(this.checkBoxSignDocuments, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(65503)))));
			this.checkBoxSignDocuments.Name = StringResolver.LookupString(65525);
			this.helpProvider.SetShowHelp(this.checkBoxSignDocuments, ((bool)(resources.GetObject(StringResolver.LookupString(65330)))));
			this.checkBoxSignDocuments.UseVisualStyleBackColor = true;
			// 
			// comboBoxCompression
			// 
			resources.ApplyResources(this.comboBoxCompression, StringResolver.LookupString(65324));
			this.comboBoxCompression.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.comboBoxCompression, resources.GetString(StringResolver.LookupString(65304)));
			this.helpProvider.SetHelpNavigator(this.comboBoxCompression, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(65400)))));
			this.comboBoxCompression.Name = StringResolver.LookupString(65324);
			this.helpProvider.SetShowHelp(this.comboBoxCompression, ((bool)(resources.GetObject(StringResolver.LookupString(65350)))));
			// 
			// labelCompression
			// 
			resources.ApplyResources(this.labelCompression, StringResolver.LookupString(65211));
			this.labelCompression.Name = StringResolver.LookupString(65211);
			this.helpProvider.SetShowHelp(this.labelCompression, ((bool)(resources.GetObject(StringResolver.LookupString(65197)))));
			// 
			// comboBoxFileType
			// 
			this.comboBoxFileType.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.comboBoxFileType, resources.GetString(StringResolver.LookupString(65156)));
			this.helpProvider.SetHelpNavigator(this.comboBoxFileType, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(65273)))));
			resources.ApplyResources(this.comboBoxFileType, StringResolver.LookupString(65240));
			this.comboBoxFileType.Name = StringResolver.LookupString(65240);
			this.helpProvider.SetShowHelp(this.comboBoxFileType, ((bool)(resources.GetObject(StringResolver.LookupString(65225)))));
			this.comboBoxFileType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFileType_SelectedIndexChanged);
			// 
			// labelFileType
			// 
			resources.ApplyResources(this.labelFileType, StringResolver.LookupString(65071));
			this.labelFileType.Name = StringResolver.LookupString(65071);
			this.helpProvider.SetShowHelp(this.labelFileType, ((bool)(resources.GetObject(StringResolver.LookupString(65052)))));
			// 
			// groupBoxNotRecognized
			// 
			resources.ApplyResources(this.groupBoxNotRecognized, StringResolver.LookupString(65138));
			this.groupBoxNotRecognized.Controls.Add(this.comboBoxEmailFiling);
			this.groupBoxNotRecognized.Controls.Add(this.labelNotRecognized);
			this.groupBoxNotRecognized.Controls.Add(this.comboBoxNotRecognizedFiling);
			this.groupBoxNotRecognized.Controls.Add(this.checkBoxSinglePageDocOnly);
			this.groupBoxNotRecognized.Controls.Add(this.labelEmailFiling);
			this.groupBoxNotRecognized.Name = StringResolver.LookupString(65138);
			this.helpProvider.SetShowHelp(this.groupBoxNotRecognized, ((bool)(resources.GetObject(StringResolver.LookupString(65123)))));
			this.groupBoxNotRecognized.TabStop = false;
			// 
			// comboBoxEmailFiling
			// 
			resources.ApplyResources(this.comboBoxEmailFiling, StringResolver.LookupString(65113));
			this.comboBoxEmailFiling.BackColor = System.Drawing.SystemColors.Control;
			this.comboBoxEmailFiling.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxEmailFiling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpKeyword(this.comboBoxEmailFiling, resources.GetString(StringResolver.LookupString(64954)));
			this.helpProvider.SetHelpNavigator(this.comboBoxEmailFiling, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(64899)))));
			this.comboBoxEmailFiling.Name = StringResolver.LookupString(65113);
			this.helpProvider.SetShowHelp(this.comboBoxEmailFiling, ((bool)(resources.GetObject(StringResolver.LookupString(64982)))));
			this.comboBoxEmailFiling.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.filingComboBox_DrawItem);
			this.comboBoxEmailFiling.DropDownClosed += new System.EventHandler(this.filingComboBox_DropDownClosed);
			this.comboBoxEmailFiling.MouseLeave += new System.EventHandler(this.filingComboBox_MouseLeave);
			this.comboBoxEmailFiling.MouseHover += new System.EventHandler(this.filingComboBox_MouseHover);
			// 
			// labelNotRecognized
			// 
			resources.ApplyResources(this.labelNotRecognized, StringResolver.LookupString(64816));
			this.labelNotRecognized.Name = StringResolver.LookupString(64816);
			this.helpProvider.SetShowHelp(this.labelNotRecognized, ((bool)(resources.GetObject(StringResolver.LookupString(64813)))));
			// 
			// comboBoxNotRecognizedFiling
			// 
			resources.ApplyResources(this.comboBoxNotRecognizedFiling, StringResolver.LookupString(64783));
			this.comboBoxNotRecognizedFiling.BackColor = System.Drawing.SystemColors.Control;
			this.comboBoxNotRecognizedFiling.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxNotRecognizedFiling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.helpProvider.SetHelpKeyword(this.comboBoxNotRecognizedFiling, resources.GetString(StringResolver.LookupString(64879)));
			this.helpProvider.SetHelpNavigator(this.comboBoxNotRecognizedFiling, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(64691)))));
			this.comboBoxNotRecognizedFiling.Name = StringResolver.LookupString(64783);
			this.helpProvider.SetShowHelp(this.comboBoxNotRecognizedFiling, ((bool)(resources.GetObject(StringResolver.LookupString(64645)))));
			this.comboBoxNotRecognizedFiling.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.filingComboBox_DrawItem);
			this.comboBoxNotRecognizedFiling.SelectedIndexChanged += new System.EventHandler(this.comboBoxNotRecognizedFiling_SelectedIndexChanged);
			this.comboBoxNotRecognizedFiling.DropDownClosed += new System.EventHandler(this.filingComboBox_DropDownClosed);
			this.comboBoxNotRecognizedFiling.MouseLeave += new System.EventHandler(this.filingComboBox_MouseLeave);
			this.comboBoxNotRecognizedFiling.MouseHover += new System.EventHandler(this.filingComboBox_MouseHover);
			// 
			// checkBoxSinglePageDocOnly
			// 
			resources.ApplyResources(this.checkBoxSinglePageDocOnly, StringResolver.LookupString(61572));
			this.helpProvider.SetHelpKeyword(this.checkBoxSinglePageDocOnly, resources.GetString(StringResolver.LookupString(61690)));
			this.helpProvider.SetHelpNavigator(this.checkBoxSinglePageDocOnly, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(61636)))));
			this.checkBoxSinglePageDocOnly.Name = StringResolver.LookupString(61572);
			this.helpProvider.SetShowHelp(this.checkBoxSinglePageDocOnly, ((bool)(resources.GetObject(StringResolver.LookupString(61484)))));
			this.checkBoxSinglePageDocOnly.UseVisualStyleBackColor = true;
			// 
			// labelEmailFiling
			// 
			resources.ApplyResources(this.labelEmailFiling, StringResolver.LookupString(61451));
			this.labelEmailFiling.Name = StringResolver.LookupString(61451);
			this.helpProvider.SetShowHelp(this.labelEmailFiling, ((bool)(resources.GetObject(StringResolver.LookupString(61542)))));
			// 
			// groupBoxArea
			// 
			resources.ApplyResources(this.groupBoxArea, StringResolver.LookupString(61530));
			this.groupBoxArea.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxArea.Controls.Add(this.buttonTimeFormat);
			this.groupBoxArea.Controls.Add(this.buttonDateFormat);
			this.groupBoxArea.Controls.Add(this.buttonValidation);
			this.groupBoxArea.Controls.Add(this.buttonTemplatePart4);
			this.groupBoxArea.Controls.Add(this.groupBoxBarcode);
			this.groupBoxArea.Controls.Add(this.groupBoxMarker3);
			this.groupBoxArea.Controls.Add(this.buttonTemplatePart3);
			this.groupBoxArea.Controls.Add(this.buttonTemplatePart2);
			this.groupBoxArea.Controls.Add(this.buttonTemplatePart1);
			this.groupBoxArea.Controls.Add(this.labelFilenameTemplate);
			this.groupBoxArea.Controls.Add(this.textBoxFilenameTemplate);
			this.groupBoxArea.Controls.Add(this.groupBoxMarker2);
			this.groupBoxArea.Controls.Add(this.groupBoxMarker1);
			this.groupBoxArea.Name = StringResolver.LookupString(61530);
			this.helpProvider.SetShowHelp(this.groupBoxArea, ((bool)(resources.GetObject(StringResolver.LookupString(61512)))));
			this.groupBoxArea.TabStop = false;
			// 
			// buttonTimeFormat
			// 
			this.buttonTimeFormat.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.helpProvider.SetHelpKeyword(this.buttonTimeFormat, resources.GetString(StringResolver.LookupString(63407)));
			this.helpProvider.SetHelpNavigator(this.buttonTimeFormat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(63387)))));
			this.buttonTimeFormat.Image = Resources.GetBitmap114();
			resources.ApplyResources(this.buttonTimeFormat, StringResolver.LookupString(63477));
			this.buttonTimeFormat.Name = StringResolver.LookupString(63477);
			this.helpProvider.SetShowHelp(this.buttonTimeFormat, ((bool)(resources.GetObject(StringResolver.LookupString(59441)))));
			this.buttonTimeFormat.UseVisualStyleBackColor = true;
			this.buttonTimeFormat.Click += new System.EventHandler(this.buttonTimeFormat_Click);
			// 
			// buttonDateFormat
			// 
			this.buttonDateFormat.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.helpProvider.SetHelpKeyword(this.buttonDateFormat, resources.GetString(StringResolver.LookupString(59438)));
			this.helpProvider.SetHelpNavigator(this.buttonDateFormat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(59418)))));
			this.buttonDateFormat.Image = Resources.GetBitmap114();
			resources.ApplyResources(this.buttonDateFormat, StringResolver.LookupString(59508));
			this.buttonDateFormat.Name = StringResolver.LookupString(59508);
			this.helpProvider.SetShowHelp(this.buttonDateFormat, ((bool)(resources.GetObject(StringResolver.LookupString(59516)))));
			this.buttonDateFormat.UseVisualStyleBackColor = true;
			this.buttonDateFormat.Click += new System.EventHandler(this.buttonDateFormat_Click);
			// 
			// buttonValidation
			// 
			this.buttonValidation.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.helpProvider.SetHelpKeyword(this.buttonValidation, resources.GetString(StringResolver.LookupString(59501)));
			this.helpProvider.SetHelpNavigator(this.buttonValidation, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(59464)))));
			this.buttonValidation.Image = Resources.GetBitmap114();
			resources.ApplyResources(this.buttonValidation, StringResolver.LookupString(61333));
			this.buttonValidation.Name = StringResolver.LookupString(61333);
			this.helpProvider.SetShowHelp(this.buttonValidation, ((bool)(resources.GetObject(StringResolver.LookupString(61324)))));
			this.buttonValidation.UseVisualStyleBackColor = true;
			this.buttonValidation.Click += new System.EventHandler(this.buttonValidation_Click);
			// 
			// buttonTemplatePart4
			// 
			resources.ApplyResources(this.buttonTemplatePart4, StringResolver.LookupString(61420));
			this.buttonTemplatePart4.Name = StringResolver.LookupString(61420);
			this.helpProvider.SetShowHelp(this.buttonTemplatePart4, ((bool)(resources.GetObject(StringResolver.LookupString(61406)))));
			this.buttonTemplatePart4.UseVisualStyleBackColor = true;
			this.buttonTemplatePart4.Click += new System.EventHandler(this.buttonTemplatePart4_Click);
			// 
			// groupBoxBarcode
			// 
			resources.ApplyResources(this.groupBoxBarcode, StringResolver.LookupString(59214));
			this.groupBoxBarcode.BackColor = System.Drawing.Color.White;
			this.groupBoxBarcode.Controls.Add(this.labelBarcode);
			this.groupBoxBarcode.Controls.Add(this.buttonBarcode);
			this.groupBoxBarcode.Controls.Add(this.checkBoxComboBoxBarcode);
			this.groupBoxBarcode.ForeColor = System.Drawing.Color.Black;
			this.groupBoxBarcode.Name = StringResolver.LookupString(59214);
			this.helpProvider.SetShowHelp(this.groupBoxBarcode, ((bool)(resources.GetObject(StringResolver.LookupString(59060)))));
			this.groupBoxBarcode.TabStop = false;
			// 
			// labelBarcode
			// 
			resources.ApplyResources(this.labelBarcode, StringResolver.LookupString(59043));
			this.labelBarcode.Name = StringResolver.LookupString(59043);
			this.helpProvider.SetShowHelp(this.labelBarcode, ((bool)(resources.GetObject(StringResolver.LookupString(59050)))));
			// 
			// buttonBarcode
			// 
			resources.ApplyResources(this.buttonBarcode, StringResolver.LookupString(59034));
			this.buttonBarcode.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.buttonBarcode.Image = Resources.GetBitmap114();
			this.buttonBarcode.Name = StringResolver.LookupString(59034);
			this.helpProvider.SetShowHelp(this.buttonBarcode, ((bool)(resources.GetObject(StringResolver.LookupString(59017)))));
			this.buttonBarcode.UseVisualStyleBackColor = true;
			this.buttonBarcode.Click += new System.EventHandler(this.buttonBarcode_Click);
			// 
			// checkBoxComboBoxBarcode
			// 
			resources.ApplyResources(this.checkBoxComboBoxBarcode, StringResolver.LookupString(59117));
			this.checkBoxComboBoxBarcode.BackColor = System.Drawing.Color.White;
			checkBoxPropertiesBarcode.ForeColor = System.Drawing.Color.Black;
			this.checkBoxComboBoxBarcode.CheckBoxProperties = checkBoxPropertiesBarcode;
			this.checkBoxComboBoxBarcode.DisplayMemberSingleItem = "";
			this.checkBoxComboBoxBarcode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.checkBoxComboBoxBarcode.BlinkQueue = null;
			this.checkBoxComboBoxBarcode.Name = StringResolver.LookupString(59117);
			this.helpProvider.SetShowHelp(this.checkBoxComboBoxBarcode, ((bool)(resources.GetObject(StringResolver.LookupString(59075)))));
			this.checkBoxComboBoxBarcode.MouseLeave += new System.EventHandler(this.filingComboBox_MouseLeave);
			this.checkBoxComboBoxBarcode.MouseHover += new System.EventHandler(this.filingComboBox_MouseHover);
			// 
			// groupBoxMarker3
			// 
			resources.ApplyResources(this.groupBoxMarker3, StringResolver.LookupString(58926));
			this.groupBoxMarker3.BackColor = System.Drawing.Color.FromArgb(StaticDataAccess.IntAt(115), StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(24));
			this.groupBoxMarker3.Controls.Add(this.checkBoxComboBoxMarker3);
			this.groupBoxMarker3.Controls.Add(this.labelMarker3);
			this.groupBoxMarker3.ForeColor = System.Drawing.Color.Black;
			this.groupBoxMarker3.Name = StringResolver.LookupString(58926);
			this.helpProvider.SetShowHelp(this.groupBoxMarker3, ((bool)(resources.GetObject(StringResolver.LookupString(58909)))));
			this.groupBoxMarker3.TabStop = false;
			// 
			// checkBoxComboBoxMarker3
			// 
			resources.ApplyResources(this.checkBoxComboBoxMarker3, StringResolver.LookupString(58360));
			this.checkBoxComboBoxMarker3.BackColor = System.Drawing.Color.FromArgb(StaticDataAccess.IntAt(115), StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(24));
			checkBoxPropertiesMarker3.ForeColor = System.Drawing.Color.Black;
			this.checkBoxComboBoxMarker3.CheckBoxProperties = checkBoxPropertiesMarker3;
			this.checkBoxComboBoxMarker3.DisplayMemberSingleItem = "";
			this.checkBoxComboBoxMarker3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.checkBoxComboBoxMarker3.BlinkQueue = null;
			this.helpProvider.SetHelpKeyword(this.checkBoxComboBoxMarker3, resources.GetString(StringResolver.LookupString(58302)));
			this.helpProvider.SetHelpNavigator(this.checkBoxComboBoxMarker3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(58268)))));
			this.checkBoxComboBoxMarker3.Name = StringResolver.LookupString(58360);
			this.helpProvider.SetShowHelp(this.checkBoxComboBoxMarker3, ((bool)(resources.GetObject(StringResolver.LookupString(58322)))));
			this.checkBoxComboBoxMarker3.MouseLeave += new System.EventHandler(this.filingComboBox_MouseLeave);
			this.checkBoxComboBoxMarker3.MouseHover += new System.EventHandler(this.filingComboBox_MouseHover);
			// 
			// labelMarker3
			// 
			resources.ApplyResources(this.labelMarker3, StringResolver.LookupString(58165));
			this.labelMarker3.Name = StringResolver.LookupString(58165);
			this.helpProvider.SetShowHelp(this.labelMarker3, ((bool)(resources.GetObject(StringResolver.LookupString(58173)))));
			// 
			// buttonTemplatePart3
			// 
			this.helpProvider.SetHelpKeyword(this.buttonTemplatePart3, resources.GetString(StringResolver.LookupString(58154)));
			this.helpProvider.SetHelpNavigator(this.buttonTemplatePart3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(58125)))));
			resources.ApplyResources(this.buttonTemplatePart3, StringResolver.LookupString(58218));
			this.buttonTemplatePart3.Name = StringResolver.LookupString(58218);
			this.helpProvider.SetShowHelp(this.buttonTemplatePart3, ((bool)(resources.GetObject(StringResolver.LookupString(58201)))));
			this.buttonTemplatePart3.UseVisualStyleBackColor = true;
			this.buttonTemplatePart3.Click += new System.EventHandler(this.buttonTemplatePart3_Click);
			// 
			// buttonTemplatePart2
			// 
			this.helpProvider.SetHelpKeyword(this.buttonTemplatePart2, resources.GetString(StringResolver.LookupString(58045)));
			this.helpProvider.SetHelpNavigator(this.buttonTemplatePart2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(58004)))));
			resources.ApplyResources(this.buttonTemplatePart2, StringResolver.LookupString(57997));
			this.buttonTemplatePart2.Name = StringResolver.LookupString(57997);
			this.helpProvider.SetShowHelp(this.buttonTemplatePart2, ((bool)(resources.GetObject(StringResolver.LookupString(58096)))));
			this.buttonTemplatePart2.UseVisualStyleBackColor = true;
			this.buttonTemplatePart2.Click += new System.EventHandler(this.buttonTemplatePart2_Click);
			// 
			// buttonTemplatePart1
			// 
			this.buttonTemplatePart1.BlinkQueue = null;
			this.helpProvider.SetHelpKeyword(this.buttonTemplatePart1, resources.GetString(StringResolver.LookupString(58092)));
			this.helpProvider.SetHelpNavigator(this.buttonTemplatePart1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(58055)))));
			resources.ApplyResources(this.buttonTemplatePart1, StringResolver.LookupString(63863));
			this.buttonTemplatePart1.Name = StringResolver.LookupString(63863);
			this.helpProvider.SetShowHelp(this.buttonTemplatePart1, ((bool)(resources.GetObject(StringResolver.LookupString(63866)))));
			this.buttonTemplatePart1.UseVisualStyleBackColor = true;
			this.buttonTemplatePart1.Click += new System.EventHandler(this.buttonTemplatePart1_Click);
			// 
			// labelFilenameTemplate
			// 
			resources.ApplyResources(this.labelFilenameTemplate, StringResolver.LookupString(63830));
			this.labelFilenameTemplate.Name = StringResolver.LookupString(63830);
			this.helpProvider.SetShowHelp(this.labelFilenameTemplate, ((bool)(resources.GetObject(StringResolver.LookupString(63832)))));
			// 
			// textBoxFilenameTemplate
			// 
			this.textBoxFilenameTemplate.BlinkQueue = null;
			resources.ApplyResources(this.textBoxFilenameTemplate, StringResolver.LookupString(63667));
			this.helpProvider.SetHelpKeyword(this.textBoxFilenameTemplate, resources.GetString(StringResolver.LookupString(63651)));
			this.helpProvider.SetHelpNavigator(this.textBoxFilenameTemplate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(63623)))));
			this.textBoxFilenameTemplate.Name = StringResolver.LookupString(63667);
			this.helpProvider.SetShowHelp(this.textBoxFilenameTemplate, ((bool)(resources.GetObject(StringResolver.LookupString(63737)))));
			// 
			// groupBoxMarker2
			// 
			resources.ApplyResources(this.groupBoxMarker2, StringResolver.LookupString(63710));
			this.groupBoxMarker2.BackColor = System.Drawing.Color.FromArgb(StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(115), StaticDataAccess.IntAt(24));
			this.groupBoxMarker2.Controls.Add(this.checkBoxComboBoxMarker2);
			this.groupBoxMarker2.Controls.Add(this.labelMarker2);
			this.groupBoxMarker2.ForeColor = System.Drawing.Color.Black;
			this.groupBoxMarker2.Name = StringResolver.LookupString(63710);
			this.helpProvider.SetShowHelp(this.groupBoxMarker2, ((bool)(resources.GetObject(StringResolver.LookupString(63690)))));
			this.groupBoxMarker2.TabStop = false;
			// 
			// checkBoxComboBoxMarker2
			// 
			resources.ApplyResources(this.checkBoxComboBoxMarker2, StringResolver.LookupString(63535));
			this.checkBoxComboBoxMarker2.BackColor = System.Drawing.Color.FromArgb(StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(115), StaticDataAccess.IntAt(24));
			checkBoxPropertiesMarker2.ForeColor = System.Drawing.Color.Black;
			this.checkBoxComboBoxMarker2.CheckBoxProperties = checkBoxPropertiesMarker2;
			this.checkBoxComboBoxMarker2.DisplayMemberSingleItem = "";
			this.checkBoxComboBoxMarker2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.checkBoxComboBoxMarker2.BlinkQueue = null;
			this.helpProvider.SetHelpKeyword(this.checkBoxComboBoxMarker2, resources.GetString(StringResolver.LookupString(63513)));
			this.helpProvider.SetHelpNavigator(this.checkBoxComboBoxMarker2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(63591)))));
			this.checkBoxComboBoxMarker2.Name = StringResolver.LookupString(63535);
			this.helpProvider.SetShowHelp(this.checkBoxComboBoxMarker2, ((bool)(resources.GetObject(StringResolver.LookupString(63555)))));
			this.checkBoxComboBoxMarker2.MouseLeave += new System.EventHandler(this.filingComboBox_MouseLeave);
			this.checkBoxComboBoxMarker2.MouseHover += new System.EventHandler(this.filingComboBox_MouseHover);
			// 
			// labelMarker2
			// 
			resources.ApplyResources(this.labelMarker2, StringResolver.LookupString(64098));
			this.labelMarker2.Name = StringResolver.LookupString(64098);
			this.helpProvider.SetShowHelp(this.labelMarker2, ((bool)(resources.GetObject(StringResolver.LookupString(64106)))));
			// 
			// groupBoxMarker1
			// 
			resources.ApplyResources(this.groupBoxMarker1, StringResolver.LookupString(64091));
			this.groupBoxMarker1.BackColor = System.Drawing.Color.FromArgb(StaticDataAccess.IntAt(115), StaticDataAccess.IntAt(115), StaticDataAccess.IntAt(24));
			this.groupBoxMarker1.Controls.Add(this.checkBoxComboBoxMarker1);
			this.groupBoxMarker1.Controls.Add(this.labelMarker1);
			this.groupBoxMarker1.ForeColor = System.Drawing.Color.Black;
			this.groupBoxMarker1.Name = StringResolver.LookupString(64091);
			this.helpProvider.SetShowHelp(this.groupBoxMarker1, ((bool)(resources.GetObject(StringResolver.LookupString(63924)))));
			this.groupBoxMarker1.TabStop = false;
			// 
			// checkBoxComboBoxMarker1
			// 
			resources.ApplyResources(this.checkBoxComboBoxMarker1, StringResolver.LookupString(63894));
			this.checkBoxComboBoxMarker1.BackColor = System.Drawing.Color.FromArgb(StaticDataAccess.IntAt(115), StaticDataAccess.IntAt(115), StaticDataAccess.IntAt(24));
			checkBoxPropertiesMarker1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			checkBoxPropertiesMarker1.ForeColor = System.Drawing.Color.Black;
			this.checkBoxComboBoxMarker1.CheckBoxProperties = checkBoxPropertiesMarker1;
			this.checkBoxComboBoxMarker1.DisplayMemberSingleItem = "";
			this.checkBoxComboBoxMarker1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.checkBoxComboBoxMarker1.BlinkQueue = null;
			this.helpProvider.SetHelpKeyword(this.checkBoxComboBoxMarker1, resources.GetString(StringResolver.LookupString(63872)));
			this.helpProvider.SetHelpNavigator(this.checkBoxComboBoxMarker1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(63982)))));
			this.checkBoxComboBoxMarker1.Name = StringResolver.LookupString(63894);
			this.helpProvider.SetShowHelp(this.checkBoxComboBoxMarker1, ((bool)(resources.GetObject(StringResolver.LookupString(63946)))));
			this.checkBoxComboBoxMarker1.MouseLeave += new System.EventHandler(this.filingComboBox_MouseLeave);
			this.checkBoxComboBoxMarker1.MouseHover += new System.EventHandler(this.filingComboBox_MouseHover);
			// 
			// labelMarker1
			// 
			resources.ApplyResources(this.labelMarker1, StringResolver.LookupString(63789));
			this.labelMarker1.Name = StringResolver.LookupString(63789);
			this.helpProvider.SetShowHelp(this.labelMarker1, ((bool)(resources.GetObject(StringResolver.LookupString(63765)))));
			// 
			// groupBoxShortcuts
			// 
			resources.ApplyResources(this.groupBoxShortcuts, StringResolver.LookupString(63746));
			this.groupBoxShortcuts.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxShortcuts.Controls.Add(this.panelShortcuts);
			this.groupBoxShortcuts.ForeColor = System.Drawing.Color.Black;
			this.groupBoxShortcuts.Name = StringResolver.LookupString(63746);
			this.helpProvider.SetShowHelp(this.groupBoxShortcuts, ((bool)(resources.GetObject(StringResolver.LookupString(57677)))));
			this.groupBoxShortcuts.TabStop = false;
			// 
			// panelShortcuts
			// 
			this.panelShortcuts.BackColor = System.Drawing.Color.White;
			this.panelShortcuts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelShortcuts.Controls.Add(this.labelShortcuts);
			this.panelShortcuts.Controls.Add(this.buttonShortcut1);
			this.panelShortcuts.Controls.Add(this.buttonShortcut2);
			this.panelShortcuts.Controls.Add(this.buttonShortcut3);
			this.panelShortcuts.Controls.Add(this.buttonShortcut4);
			this.panelShortcuts.Controls.Add(this.buttonShortcut5);
			this.panelShortcuts.Controls.Add(this.buttonShortcut6);
			this.panelShortcuts.Controls.Add(this.buttonShortcut7);
			this.panelShortcuts.Controls.Add(this.buttonShortcut8);
			this.panelShortcuts.Controls.Add(this.buttonShortcut9);
			this.panelShortcuts.Controls.Add(this.buttonShortcut10);
			resources.ApplyResources(this.panelShortcuts, StringResolver.LookupString(57511));
			this.panelShortcuts.Name = StringResolver.LookupString(57511);
			this.helpProvider.SetShowHelp(this.panelShortcuts, ((bool)(resources.GetObject(StringResolver.LookupString(57518)))));
			// 
			// labelShortcuts
			// 
			resources.ApplyResources(this.labelShortcuts, StringResolver.LookupString(57502));
			this.labelShortcuts.Name = StringResolver.LookupString(57502);
			this.helpProvider.SetShowHelp(this.labelShortcuts, ((bool)(resources.GetObject(StringResolver.LookupString(57497)))));
			// 
			// buttonShortcut1
			// 
			resources.ApplyResources(this.buttonShortcut1, StringResolver.LookupString(57481));
			this.helpProvider.SetHelpKeyword(this.buttonShortcut1, resources.GetString(StringResolver.LookupString(57597)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcut1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(57557)))));
			this.buttonShortcut1.Name = StringResolver.LookupString(57481);
			this.helpProvider.SetShowHelp(this.buttonShortcut1, ((bool)(resources.GetObject(StringResolver.LookupString(57547)))));
			this.buttonShortcut1.UseVisualStyleBackColor = true;
			this.buttonShortcut1.Click += new System.EventHandler(this.buttonShortcut_Click);
			// 
			// buttonShortcut2
			// 
			resources.ApplyResources(this.buttonShortcut2, StringResolver.LookupString(57380));
			this.helpProvider.SetHelpKeyword(this.buttonShortcut2, resources.GetString(StringResolver.LookupString(57384)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcut2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(57344)))));
			this.buttonShortcut2.Name = StringResolver.LookupString(57380);
			this.helpProvider.SetShowHelp(this.buttonShortcut2, ((bool)(resources.GetObject(StringResolver.LookupString(62055)))));
			this.buttonShortcut2.UseVisualStyleBackColor = true;
			this.buttonShortcut2.Click += new System.EventHandler(this.buttonShortcut_Click);
			// 
			// buttonShortcut3
			// 
			resources.ApplyResources(this.buttonShortcut3, StringResolver.LookupString(62032));
			this.buttonShortcut3.BlinkQueue = null;
			this.helpProvider.SetHelpKeyword(this.buttonShortcut3, resources.GetString(StringResolver.LookupString(62020)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcut3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(61884)))));
			this.buttonShortcut3.Name = StringResolver.LookupString(62032);
			this.helpProvider.SetShowHelp(this.buttonShortcut3, ((bool)(resources.GetObject(StringResolver.LookupString(61842)))));
			this.buttonShortcut3.UseVisualStyleBackColor = true;
			this.buttonShortcut3.Click += new System.EventHandler(this.buttonShortcut_Click);
			// 
			// buttonShortcut4
			// 
			resources.ApplyResources(this.buttonShortcut4, StringResolver.LookupString(61839));
			this.helpProvider.SetHelpKeyword(this.buttonShortcut4, resources.GetString(StringResolver.LookupString(61939)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcut4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(61931)))));
			this.buttonShortcut4.Name = StringResolver.LookupString(61839);
			this.helpProvider.SetShowHelp(this.buttonShortcut4, ((bool)(resources.GetObject(StringResolver.LookupString(61889)))));
			this.buttonShortcut4.UseVisualStyleBackColor = true;
			this.buttonShortcut4.Click += new System.EventHandler(this.buttonShortcut_Click);
			// 
			// buttonShortcut5
			// 
			resources.ApplyResources(this.buttonShortcut5, StringResolver.LookupString(61754));
			this.buttonShortcut5.BlinkQueue = null;
			this.helpProvider.SetHelpKeyword(this.buttonShortcut5, resources.GetString(StringResolver.LookupString(61742)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcut5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(61702)))));
			this.buttonShortcut5.Name = StringResolver.LookupString(61754);
			this.helpProvider.SetShowHelp(this.buttonShortcut5, ((bool)(resources.GetObject(StringResolver.LookupString(61820)))));
			this.buttonShortcut5.UseVisualStyleBackColor = true;
			this.buttonShortcut5.Click += new System.EventHandler(this.buttonShortcut_Click);
			// 
			// buttonShortcut6
			// 
			resources.ApplyResources(this.buttonShortcut6, StringResolver.LookupString(61801));
			this.helpProvider.SetHelpKeyword(this.buttonShortcut6, resources.GetString(StringResolver.LookupString(61789)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcut6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(61621)))));
			this.buttonShortcut6.Name = StringResolver.LookupString(61801);
			this.helpProvider.SetShowHelp(this.buttonShortcut6, ((bool)(resources.GetObject(StringResolver.LookupString(61611)))));
			this.buttonShortcut6.UseVisualStyleBackColor = true;
			this.buttonShortcut6.Click += new System.EventHandler(this.buttonShortcut_Click);
			// 
			// buttonShortcut7
			// 
			resources.ApplyResources(this.buttonShortcut7, StringResolver.LookupString(57916));
			this.helpProvider.SetHelpKeyword(this.buttonShortcut7, resources.GetString(StringResolver.LookupString(57889)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcut7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(57862)))));
			this.buttonShortcut7.Name = StringResolver.LookupString(57916);
			this.helpProvider.SetShowHelp(this.buttonShortcut7, ((bool)(resources.GetObject(StringResolver.LookupString(57981)))));
			this.buttonShortcut7.UseVisualStyleBackColor = true;
			this.buttonShortcut7.Click += new System.EventHandler(this.buttonShortcut_Click);
			// 
			// buttonShortcut8
			// 
			resources.ApplyResources(this.buttonShortcut8, StringResolver.LookupString(57943));
			this.helpProvider.SetHelpKeyword(this.buttonShortcut8, resources.GetString(StringResolver.LookupString(57947)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcut8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(57779)))));
			this.buttonShortcut8.Name = StringResolver.LookupString(57943);
			this.helpProvider.SetShowHelp(this.buttonShortcut8, ((bool)(resources.GetObject(StringResolver.LookupString(57769)))));
			this.buttonShortcut8.UseVisualStyleBackColor = true;
			this.buttonShortcut8.Click += new System.EventHandler(this.buttonShortcut_Click);
			// 
			// buttonShortcut9
			// 
			this.buttonShortcut9.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.buttonShortcut9, StringResolver.LookupString(57730));
			this.helpProvider.SetHelpKeyword(this.buttonShortcut9, resources.GetString(StringResolver.LookupString(57846)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcut9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(57838)))));
			this.buttonShortcut9.Name = StringResolver.LookupString(57730);
			this.helpProvider.SetShowHelp(this.buttonShortcut9, ((bool)(resources.GetObject(StringResolver.LookupString(57796)))));
			this.buttonShortcut9.UseVisualStyleBackColor = false;
			this.buttonShortcut9.Click += new System.EventHandler(this.buttonShortcut_Click);
			// 
			// buttonShortcut10
			// 
			this.buttonShortcut10.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.buttonShortcut10, StringResolver.LookupString(57649));
			this.helpProvider.SetHelpKeyword(this.buttonShortcut10, resources.GetString(StringResolver.LookupString(57637)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcut10, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(57629)))));
			this.buttonShortcut10.Name = StringResolver.LookupString(57649);
			this.helpProvider.SetShowHelp(this.buttonShortcut10, ((bool)(resources.GetObject(StringResolver.LookupString(57715)))));
			this.buttonShortcut10.UseVisualStyleBackColor = false;
			this.buttonShortcut10.Click += new System.EventHandler(this.buttonShortcut_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// buttonShortcutHelp
			// 
			resources.ApplyResources(this.buttonShortcutHelp, StringResolver.LookupString(63448));
			this.helpProvider.SetHelpKeyword(this.buttonShortcutHelp, resources.GetString(StringResolver.LookupString(57708)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcutHelp, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(63485)))));
			this.buttonShortcutHelp.Name = StringResolver.LookupString(63448);
			this.helpProvider.SetShowHelp(this.buttonShortcutHelp, ((bool)(resources.GetObject(StringResolver.LookupString(63285)))));
			this.buttonShortcutHelp.UseVisualStyleBackColor = true;
			this.buttonShortcutHelp.Click += new System.EventHandler(this.buttonShortcutHelp_Click);
			// 
			// buttonShortcutSetup
			// 
			resources.ApplyResources(this.buttonShortcutSetup, StringResolver.LookupString(63255));
			this.buttonShortcutSetup.BlinkQueue = null;
			this.helpProvider.SetHelpKeyword(this.buttonShortcutSetup, resources.GetString(StringResolver.LookupString(63234)));
			this.helpProvider.SetHelpNavigator(this.buttonShortcutSetup, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(63333)))));
			this.buttonShortcutSetup.Name = StringResolver.LookupString(63255);
			this.helpProvider.SetShowHelp(this.buttonShortcutSetup, ((bool)(resources.GetObject(StringResolver.LookupString(63298)))));
			this.buttonShortcutSetup.UseVisualStyleBackColor = true;
			this.buttonShortcutSetup.Click += new System.EventHandler(this.buttonShortcutSetup_Click);
			// 
			// groupBoxImageProcessing
			// 
			resources.ApplyResources(this.groupBoxImageProcessing, StringResolver.LookupString(63142));
			this.groupBoxImageProcessing.Controls.Add(this.checkBoxDeskewImages);
			this.groupBoxImageProcessing.Controls.Add(this.checkBoxDeleteBlankPages);
			this.groupBoxImageProcessing.Name = StringResolver.LookupString(63142);
			this.helpProvider.SetShowHelp(this.groupBoxImageProcessing, ((bool)(resources.GetObject(StringResolver.LookupString(63148)))));
			this.groupBoxImageProcessing.TabStop = false;
			// 
			// checkBoxDeskewImages
			// 
			resources.ApplyResources(this.checkBoxDeskewImages, StringResolver.LookupString(63131));
			this.checkBoxDeskewImages.Name = StringResolver.LookupString(63131);
			this.helpProvider.SetShowHelp(this.checkBoxDeskewImages, ((bool)(resources.GetObject(StringResolver.LookupString(63220)))));
			this.checkBoxDeskewImages.UseVisualStyleBackColor = true;
			// 
			// checkBoxDeleteBlankPages
			// 
			resources.ApplyResources(this.checkBoxDeleteBlankPages, StringResolver.LookupString(63190));
			this.checkBoxDeleteBlankPages.Name = StringResolver.LookupString(63190);
			this.helpProvider.SetShowHelp(this.checkBoxDeleteBlankPages, ((bool)(resources.GetObject(StringResolver.LookupString(63183)))));
			this.checkBoxDeleteBlankPages.UseVisualStyleBackColor = true;
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, StringResolver.LookupString(63021));
			// 
			// FormSetuppaperCMD
			// 
			resources.ApplyResources(this, StringResolver.LookupString(63004));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxImageProcessing);
			this.Controls.Add(this.buttonShortcutHelp);
			this.Controls.Add(this.buttonShortcutSetup);
			this.Controls.Add(this.groupBoxArea);
			this.Controls.Add(this.groupBoxShortcuts);
			this.Controls.Add(this.groupBoxNotRecognized);
			this.Controls.Add(this.groupBoxFile);
			this.Controls.Add(this.groupBoxCalibration);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonDetectionHelp);
			this.Controls.Add(this.buttonReload);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.comboBoxSettings);
			this.Controls.Add(this.groupBoxDetection);
			this.DoubleBuffered = true;
			this.HelpButton = true;
			this.helpProvider.SetHelpKeyword(this, resources.GetString(StringResolver.LookupString(60284)));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringResolver.LookupString(60266)))));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringResolver.LookupString(60230);
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject(StringResolver.LookupString(60084)))));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSetuppaperCMD_FormClosed);
			this.Load += new System.EventHandler(this.FormSetuppaperCMD_Load);
			this.Shown += new System.EventHandler(this.FormSetuppaperCMD_Shown);
			this.groupBoxDetection.ResumeLayout(false);
			this.groupBoxDetection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownColorTolerance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFillRatio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAspectRatio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinThickness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGreyDistance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxThickness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxLength)).EndInit();
			this.groupBoxCalibration.ResumeLayout(false);
			this.groupBoxCalibration.PerformLayout();
			this.groupBoxFile.ResumeLayout(false);
			this.groupBoxFile.PerformLayout();
			this.groupBoxNotRecognized.ResumeLayout(false);
			this.groupBoxNotRecognized.PerformLayout();
			this.groupBoxArea.ResumeLayout(false);
			this.groupBoxArea.PerformLayout();
			this.groupBoxBarcode.ResumeLayout(false);
			this.groupBoxBarcode.PerformLayout();
			this.groupBoxMarker3.ResumeLayout(false);
			this.groupBoxMarker3.PerformLayout();
			this.groupBoxMarker2.ResumeLayout(false);
			this.groupBoxMarker1.ResumeLayout(false);
			this.groupBoxMarker1.PerformLayout();
			this.groupBoxShortcuts.ResumeLayout(false);
			this.panelShortcuts.ResumeLayout(false);
			this.panelShortcuts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.groupBoxImageProcessing.ResumeLayout(false);
			this.groupBoxImageProcessing.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ComboBox comboBoxSettings;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonReload;
		private System.Windows.Forms.GroupBox groupBoxDetection;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxThickness;
		private System.Windows.Forms.NumericUpDown numericUpDownMinLength;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxLength;
		private System.Windows.Forms.Label labelDetection1;
		private System.Windows.Forms.Button buttonDetectionHelp;
		private System.Windows.Forms.NumericUpDown numericUpDownGreyDistance;
		private System.Windows.Forms.Label labelDetection2;
		private System.Windows.Forms.Label labelDetection3;
		private System.Windows.Forms.Label labelDetection4;
		private System.Windows.Forms.Label labelDetection5;
		private System.Windows.Forms.CheckBox checkBoxWriteLog;
		private System.Windows.Forms.Label labelDetection6;
		private System.Windows.Forms.Label labelDetection7;
		private System.Windows.Forms.NumericUpDown numericUpDownMinThickness;
		private System.Windows.Forms.Label labelDetection8;
		private System.Windows.Forms.Label labelDetection9;
		private System.Windows.Forms.Label labelDetection10;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.NumericUpDown numericUpDownFillRatio;
		private System.Windows.Forms.Label labelDetection11;
		private System.Windows.Forms.NumericUpDown numericUpDownColorTolerance;
		private System.Windows.Forms.Label labelDetection12;
		private System.Windows.Forms.NumericUpDown numericUpDownAspectRatio;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonDetection2;
		private System.Windows.Forms.GroupBox groupBoxCalibration;
		private System.Windows.Forms.CheckBox checkBoxEraseMarker;
		private System.Windows.Forms.Button buttonRetest;
		private BlinkButton buttonCalibrate;
		private System.Windows.Forms.GroupBox groupBoxFile;
		private System.Windows.Forms.ComboBox comboBoxCompression;
		private System.Windows.Forms.Label labelCompression;
		private System.Windows.Forms.ComboBox comboBoxFileType;
		private System.Windows.Forms.Label labelFileType;
		private System.Windows.Forms.GroupBox groupBoxNotRecognized;
		private System.Windows.Forms.Label labelEmailFiling;
		private System.Windows.Forms.CheckBox checkBoxSinglePageDocOnly;
		private System.Windows.Forms.CheckBox checkBoxSignDocuments;
		private System.Windows.Forms.ComboBox comboBoxNotRecognizedFiling;
		private System.Windows.Forms.Label labelNotRecognized;
		private System.Windows.Forms.GroupBox groupBoxArea;
		private System.Windows.Forms.GroupBox groupBoxMarker3;
		private CheckBoxComboBox checkBoxComboBoxMarker3;
		private System.Windows.Forms.Label labelMarker3;
		private System.Windows.Forms.Button buttonTemplatePart3;
		private System.Windows.Forms.Button buttonTemplatePart2;
		private BlinkButton buttonTemplatePart1;
		private System.Windows.Forms.Label labelFilenameTemplate;
		private BlinkingTextBox textBoxFilenameTemplate;
		private System.Windows.Forms.GroupBox groupBoxMarker2;
		private CheckBoxComboBox checkBoxComboBoxMarker2;
		private System.Windows.Forms.Label labelMarker2;
		private System.Windows.Forms.GroupBox groupBoxMarker1;
		private CheckBoxComboBox checkBoxComboBoxMarker1;
		private System.Windows.Forms.Label labelMarker1;
		private System.Windows.Forms.GroupBox groupBoxShortcuts;
		private System.Windows.Forms.Panel panelShortcuts;
		private System.Windows.Forms.Button buttonShortcut1;
		private System.Windows.Forms.Button buttonShortcut2;
		private BlinkButton buttonShortcut3;
		private System.Windows.Forms.Button buttonShortcut4;
		private BlinkButton buttonShortcut5;
		private System.Windows.Forms.Button buttonShortcut6;
		private System.Windows.Forms.Button buttonShortcut7;
		private System.Windows.Forms.Button buttonShortcut8;
		private System.Windows.Forms.Button buttonShortcut9;
		private System.Windows.Forms.Button buttonShortcut10;
		private System.Windows.Forms.ComboBox comboBoxEmailFiling;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Button buttonShortcutHelp;
		private BlinkButton buttonShortcutSetup;
		private System.Windows.Forms.Label labelShortcuts;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.GroupBox groupBoxBarcode;
		private System.Windows.Forms.Button buttonBarcode;
		private CheckBoxComboBox checkBoxComboBoxBarcode;
		private System.Windows.Forms.Button buttonTemplatePart4;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.Label labelBarcode;
		private System.Windows.Forms.Button buttonDetection1;
		private System.Windows.Forms.Label labelDetectionOptions;
		private System.Windows.Forms.Button buttonTimeFormat;
		private System.Windows.Forms.Button buttonDateFormat;
		private System.Windows.Forms.Button buttonValidation;
		private System.Windows.Forms.GroupBox groupBoxImageProcessing;
		private System.Windows.Forms.CheckBox checkBoxDeskewImages;
		private System.Windows.Forms.CheckBox checkBoxDeleteBlankPages;

		#endregion
	}
}
