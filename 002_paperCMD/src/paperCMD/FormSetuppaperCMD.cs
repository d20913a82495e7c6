/*
 * Edits one batch setting: the marker detection values, the file type and compression, the filings
 * for unrecognized pages and email, and each area's marker and barcode targets and file name
 * template. Values move between the controls and AppStartup.BatchConfig only through
 * WriteSettingsToControls and ReadControlsIntoSettings. The area being edited is currentArea, and
 * switching areas first reads the controls into the old area and then writes the new area into
 * them. OK and Save go through SaveSettings, which can store the values as a new batch and rebuild
 * the marker colour tables; closing any other way reloads the program settings and reapplies the
 * batch named in the settings box. Calibration scans a page, runs marker detection on it and lets
 * the user take over the colours it finds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using PresentationControls;
using de.solleNix.paperCMD;
using de.solleNix.paperCMD.UI.Blinking;
using GdPicture14;
using paperCMD.Properties;

namespace paperCMD
{
	public partial class FormSetuppaperCMD : Form
	{
		/// <summary>
		/// Zero-based index into BatchConfig.areas and into ShortcutButtons; the area group's title
		/// shows it plus one.
		/// </summary>
		private int currentArea;
		/// <summary>
		/// Used for the ELO folder and mask dialogs and to turn an ELO folder id into a path.
		/// </summary>
		private ELOWrapper eloWrapper;
		/// <summary>
		/// False until InitializeAreaControls has filled the filing lists; clearing it forces the
		/// lists to be rebuilt from Config.Filings.
		/// </summary>
		private bool filingsLoaded;

		public FormSetuppaperCMD(ELOWrapper eloWrapper, bool calibrateScannerBlinking = false, bool configureFilingPlanBlinking = false)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			this.InitializeComponent();
			this.eloWrapper = eloWrapper;
			this.filingsLoaded = false;
			this.currentArea = 0;
			this.helpProvider.HelpNamespace = AppStartup.GetLogFileName();
			this.groupBoxArea.Text = string.Format(Resources.GetString209(), this.currentArea + 1);
			this.comboBoxFileType.Items.Add(FileType.Tiff);
			this.comboBoxFileType.Items.Add(FileType.PDF);
			// The type box must hold an item before the compression list is filled, because
			// ReadControlsIntoSettings casts both selected items to their enums.
			this.comboBoxFileType.SelectedIndex = 0;
			this.UpdateCompressionList(FileType.Tiff);
			this.checkBoxDeleteBlankPages.Checked = AppStartup.Config.DeleteBlankPages;
			this.checkBoxDeskewImages.Checked = AppStartup.Config.DeskewImages;
			// InitializeAreaControls must run before WriteSettingsToControls, because
			// SetCheckedItems can only check filings that are already in the lists.
			this.InitializeAreaControls();
			this.WriteSettingsToControls();

			if (calibrateScannerBlinking)
			{
				// Draws attention to calibration when the caller asks for it; the blink count
				// comes from StaticDataAccess.
				this.buttonCalibrate.Blink(StaticDataAccess.IntAt(4), Color.Orange);
			}

			if (configureFilingPlanBlinking)
			{
				// The queue is attached to the button before it is filled. Because it is the same
				// object, the controls enqueued afterwards still belong to that button's queue.
				Queue<IBlinkingControl> queue = new Queue<IBlinkingControl>();
				this.buttonShortcut3.BlinkQueue = queue;
				queue.Enqueue(this.checkBoxComboBoxMarker1);
				queue.Enqueue(this.textBoxFilenameTemplate);
				queue.Enqueue(this.buttonTemplatePart1);
				this.buttonShortcut3.Blink(StaticDataAccess.IntAt(4), Color.Orange);
			}
		}

		private void FormSetuppaperCMD_Load(object sender, EventArgs e)
		{
			// Fills the settings box in the order of Config.Settings, so item index i matches
			// ElementAt(i). The entry whose name equals CurrentSetting is selected; if several
			// names match, the last one wins, and if none matches nothing is selected.
			for (int i = 0; i < AppStartup.Config.Settings.Count; i++)
			{
				BatchSettings setting = AppStartup.Config.Settings.ElementAt(i);
				this.comboBoxSettings.Items.Add(setting.SettingName);
				if (string.Equals(setting.SettingName, AppStartup.Config.CurrentSetting))
				{
					this.comboBoxSettings.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// Replaces the contents of paths with the texts of the checked items. The loop starts at 1
		/// because item 0 is the blank entry that InitializeAreaControls puts first. For example,
		/// with items "", A, B and only B checked, paths becomes [B].
		/// </summary>
		private void ReadCheckedItems(CheckBoxComboBox comboBox, List<string> paths)
		{
			paths.Clear();
			for (int i = 1; i < comboBox.CheckBoxItems.Count; i++)
			{
				if (comboBox.CheckBoxItems[i].Checked)
				{
					paths.Add(comboBox.CheckBoxItems[i].Text);
				}
			}
		}

		/// <summary>
		/// The opposite of ReadCheckedItems: each filing item is checked exactly when its text is
		/// in paths. A path with no matching item is dropped silently, and it is lost at the next
		/// ReadCheckedItems.
		/// </summary>
		private void SetCheckedItems(List<string> paths, CheckBoxComboBox comboBox)
		{
			for (int i = 1; i < comboBox.CheckBoxItems.Count; i++)
			{
				string text = comboBox.CheckBoxItems[i].Text;
				comboBox.CheckBoxItems[text].Checked = paths.Contains(text);
			}
		}

		/// <summary>
		/// Copies every control into the settings in memory; nothing is written to storage here.
		/// The template and the marker and barcode checks go only into the current area, while the
		/// detection values and file options apply to the whole batch.
		/// </summary>
		private void ReadControlsIntoSettings()
		{
			AppStartup.BatchConfig.WrongMarkerPath = this.comboBoxNotRecognizedFiling.Text;
			AppStartup.BatchConfig.NotRecognizedPath = this.comboBoxNotRecognizedFiling.Text;
			AppStartup.BatchConfig.EmailCachePath = this.comboBoxEmailFiling.Text;
			AppStartup.Config.WriteLog = this.checkBoxWriteLog.Checked;

			// Turns the placeholders shown to the user into the tokens that are stored. The
			// replacements run in this order and are undone in reverse form by
			// WriteSettingsToControls.
			string baseName = this.textBoxFilenameTemplate.Text;
			baseName = baseName.Replace(Resources.GetString165(), StringResolver.LookupString(62435));
			baseName = baseName.Replace(Resources.GetString168(), StringResolver.LookupString(62416));
			baseName = baseName.Replace(Resources.GetString167(), StringResolver.LookupString(62397));
			baseName = baseName.Replace(Resources.GetString166(), StringResolver.LookupString(62359));
			baseName = baseName.Replace(Resources.GetString164(), StringResolver.LookupString(62455));
			AppStartup.BatchConfig.areas[this.currentArea].BaseName = baseName;

			AppStartup.BatchConfig.DetectionMaxLength = (float)this.numericUpDownMaxLength.Value;
			AppStartup.BatchConfig.DetectionMinLength = (float)this.numericUpDownMinLength.Value;
			AppStartup.BatchConfig.DetectionMaxThickness = (float)this.numericUpDownMaxThickness.Value;
			AppStartup.BatchConfig.DetectionMinThickness = (float)this.numericUpDownMinThickness.Value;
			AppStartup.BatchConfig.DetectionAspectRatio = (float)this.numericUpDownAspectRatio.Value;
			AppStartup.BatchConfig.GreyDistance = (int)this.numericUpDownGreyDistance.Value;
			AppStartup.BatchConfig.ColorTolerance = (int)this.numericUpDownColorTolerance.Value;
			AppStartup.BatchConfig.DetectionFillRatio = (float)this.numericUpDownFillRatio.Value;

			this.ReadCheckedItems(this.checkBoxComboBoxMarker1, AppStartup.BatchConfig.areas[this.currentArea].marker1.Paths);
			this.ReadCheckedItems(this.checkBoxComboBoxMarker2, AppStartup.BatchConfig.areas[this.currentArea].marker2.Paths);
			this.ReadCheckedItems(this.checkBoxComboBoxMarker3, AppStartup.BatchConfig.areas[this.currentArea].marker3.Paths);
			this.ReadCheckedItems(this.checkBoxComboBoxBarcode, AppStartup.BatchConfig.areas[this.currentArea].barcode.Paths);

			// An area counts as set exactly when at least one marker or the barcode has a checked
			// filing. This overrides any isSet value assigned earlier.
			AreaSetting current = AppStartup.BatchConfig.areas[this.currentArea];
			if (current.marker1.Paths.Count > 0 || current.marker2.Paths.Count > 0 || current.marker3.Paths.Count > 0 || current.barcode.Paths.Count > 0)
			{
				current.isSet = true;
			}
			else
			{
				current.isSet = false;
			}

			AppStartup.BatchConfig.FileFormat = (FileType)this.comboBoxFileType.SelectedItem;
			AppStartup.BatchConfig.FileCompression = (FileSubType)this.comboBoxCompression.SelectedItem;
			AppStartup.BatchConfig.EraseMarker = this.checkBoxEraseMarker.Checked;
			AppStartup.BatchConfig.SinglePageDocOnly = this.checkBoxSinglePageDocOnly.Checked;
			// Reset here and then set to true if any stored template or any first target filing
			// uses the document reference token. That token is the same stored string the third
			// template placeholder is replaced with above.
			AppStartup.BatchConfig.SearchForDocReference = false;

			string docReferenceToken = StringResolver.LookupString(62397);
			AreaSetting[] areas = AppStartup.BatchConfig.areas;
			// The loop condition stops the area scan once a match is found, because breaks inside
			// the nested loops leave only their own loop.
			for (int i = 0; i < areas.Length && !AppStartup.BatchConfig.SearchForDocReference; i++)
			{
				if (areas[i].BaseName.Contains(docReferenceToken))
				{
					AppStartup.BatchConfig.SearchForDocReference = true;
					break;
				}

				// Only the first checked filing of each marker and of the barcode is examined.
				List<string>[] targets = new List<string>[]
				{
					areas[i].marker1.Paths,
					areas[i].marker2.Paths,
					areas[i].marker3.Paths,
					areas[i].barcode.Paths
				};
				foreach (List<string> paths in targets)
				{
					if (paths.Count <= 0)
					{
						continue;
					}
					Filing filing = AppStartup.Config.GetFilingFromName(paths[0]);
					// For an ELO filing, both the short description and each non-null keyword
					// value are searched for the token.
					if (filing != null && filing.IsEloMode())
					{
						if (filing.ELOSetting.shortDesc.Contains(docReferenceToken))
						{
							AppStartup.BatchConfig.SearchForDocReference = true;
							break;
						}
						for (int j = 0; j < filing.ELOSetting.values.Count; j++)
						{
							if (filing.ELOSetting.values[j] != null && filing.ELOSetting.values[j].Contains(docReferenceToken))
							{
								AppStartup.BatchConfig.SearchForDocReference = true;
								break;
							}
						}
					}
					// For a ProFile filing, each field value is searched.
					if (filing != null && filing.IsProFileMode())
					{
						foreach (ProFileFieldSetting field in filing.ProFileSetting.fields)
						{
							if (field.value.Contains(docReferenceToken))
							{
								AppStartup.BatchConfig.SearchForDocReference = true;
								break;
							}
						}
					}
					// Leaves the targets loop once a match has been found in any of the checks
					// above.
					if (AppStartup.BatchConfig.SearchForDocReference)
					{
						break;
					}
				}
			}

			AppStartup.Config.SignDocuments = this.checkBoxSignDocuments.Checked;
			// Refreshes the shortcut buttons, because isSet may have changed.
			this.UpdatePreview();
		}

		/// <summary>
		/// Fills the controls from BatchConfig and the current area. MarkerColors needs at least
		/// three entries.
		/// </summary>
		private void WriteSettingsToControls()
		{
			this.comboBoxNotRecognizedFiling.Text = AppStartup.BatchConfig.NotRecognizedPath;
			this.comboBoxEmailFiling.Text = AppStartup.BatchConfig.EmailCachePath;
			this.checkBoxWriteLog.Checked = AppStartup.Config.WriteLog;

			this.groupBoxMarker1.BackColor = Color.FromArgb(AppStartup.BatchConfig.MarkerColors[0].BaseColorR, AppStartup.BatchConfig.MarkerColors[0].BaseColorG, AppStartup.BatchConfig.MarkerColors[0].BaseColorB);
			this.checkBoxComboBoxMarker1.BackColor = Color.FromArgb(AppStartup.BatchConfig.MarkerColors[0].BaseColorR, AppStartup.BatchConfig.MarkerColors[0].BaseColorG, AppStartup.BatchConfig.MarkerColors[0].BaseColorB);
			this.groupBoxMarker2.BackColor = Color.FromArgb(AppStartup.BatchConfig.MarkerColors[1].BaseColorR, AppStartup.BatchConfig.MarkerColors[1].BaseColorG, AppStartup.BatchConfig.MarkerColors[1].BaseColorB);
			this.checkBoxComboBoxMarker2.BackColor = Color.FromArgb(AppStartup.BatchConfig.MarkerColors[1].BaseColorR, AppStartup.BatchConfig.MarkerColors[1].BaseColorG, AppStartup.BatchConfig.MarkerColors[1].BaseColorB);
			this.groupBoxMarker3.BackColor = Color.FromArgb(AppStartup.BatchConfig.MarkerColors[2].BaseColorR, AppStartup.BatchConfig.MarkerColors[2].BaseColorG, AppStartup.BatchConfig.MarkerColors[2].BaseColorB);
			this.checkBoxComboBoxMarker3.BackColor = Color.FromArgb(AppStartup.BatchConfig.MarkerColors[2].BaseColorR, AppStartup.BatchConfig.MarkerColors[2].BaseColorG, AppStartup.BatchConfig.MarkerColors[2].BaseColorB);

			// Turns the stored tokens back into the placeholders the user sees in the template
			// box.
			string template = AppStartup.BatchConfig.areas[this.currentArea].BaseName;
			template = template.Replace(StringResolver.LookupString(62308), Resources.GetString165());
			template = template.Replace(StringResolver.LookupString(62237), Resources.GetString168());
			template = template.Replace(StringResolver.LookupString(62218), Resources.GetString167());
			template = template.Replace(StringResolver.LookupString(62401), Resources.GetString166());
			template = template.Replace(StringResolver.LookupString(62241), Resources.GetString164());
			this.textBoxFilenameTemplate.Text = template;

			this.SetCheckedItems(AppStartup.BatchConfig.areas[this.currentArea].marker1.Paths, this.checkBoxComboBoxMarker1);
			this.SetCheckedItems(AppStartup.BatchConfig.areas[this.currentArea].marker2.Paths, this.checkBoxComboBoxMarker2);
			this.SetCheckedItems(AppStartup.BatchConfig.areas[this.currentArea].marker3.Paths, this.checkBoxComboBoxMarker3);
			this.SetCheckedItems(AppStartup.BatchConfig.areas[this.currentArea].barcode.Paths, this.checkBoxComboBoxBarcode);

			// Each value is clamped into the control's range, because NumericUpDown rejects a
			// Value outside Minimum to Maximum. For example, a stored minimum length of 0.5
			// becomes 1, since that control's Minimum is 1.
			this.numericUpDownMaxLength.Value = Math.Min(this.numericUpDownMaxLength.Maximum, Math.Max(this.numericUpDownMaxLength.Minimum, (decimal)AppStartup.BatchConfig.DetectionMaxLength));
			this.numericUpDownMinLength.Value = Math.Min(this.numericUpDownMinLength.Maximum, Math.Max(this.numericUpDownMinLength.Minimum, (decimal)AppStartup.BatchConfig.DetectionMinLength));
			this.numericUpDownMaxThickness.Value = Math.Min(this.numericUpDownMaxThickness.Maximum, Math.Max(this.numericUpDownMaxThickness.Minimum, (decimal)AppStartup.BatchConfig.DetectionMaxThickness));
			this.numericUpDownMinThickness.Value = Math.Min(this.numericUpDownMinThickness.Maximum, Math.Max(this.numericUpDownMinThickness.Minimum, (decimal)AppStartup.BatchConfig.DetectionMinThickness));
			this.numericUpDownAspectRatio.Value = Math.Min(this.numericUpDownAspectRatio.Maximum, Math.Max(this.numericUpDownAspectRatio.Minimum, (decimal)AppStartup.BatchConfig.DetectionAspectRatio));
			this.numericUpDownGreyDistance.Value = Math.Min(this.numericUpDownGreyDistance.Maximum, Math.Max(this.numericUpDownGreyDistance.Minimum, (decimal)AppStartup.BatchConfig.GreyDistance));
			this.numericUpDownColorTolerance.Value = Math.Min(this.numericUpDownColorTolerance.Maximum, Math.Max(this.numericUpDownColorTolerance.Minimum, (decimal)AppStartup.BatchConfig.ColorTolerance));
			this.numericUpDownFillRatio.Value = Math.Min(this.numericUpDownFillRatio.Maximum, Math.Max(this.numericUpDownFillRatio.Minimum, (decimal)AppStartup.BatchConfig.DetectionFillRatio));

			// Setting the type first fires comboBoxFileType_SelectedIndexChanged, which rebuilds
			// the compression list and selects its first entry. Only after that can the stored
			// compression be selected.
			this.comboBoxFileType.SelectedItem = AppStartup.BatchConfig.FileFormat;
			this.comboBoxCompression.SelectedItem = AppStartup.BatchConfig.FileCompression;
			this.checkBoxEraseMarker.Checked = AppStartup.BatchConfig.EraseMarker;
			this.checkBoxSinglePageDocOnly.Checked = AppStartup.BatchConfig.SinglePageDocOnly;
			this.UpdatePreview();
		}

		/// <summary>
		/// The OK button carries DialogResult.OK, so only OK saves. Every other close reloads the
		/// stored program settings and applies the batch named in the settings box, which discards
		/// the edits kept in memory.
		/// </summary>
		private void FormSetuppaperCMD_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK)
			{
				this.SaveSettings();
				return;
			}
			AppStartup.LoadProgramSettings();
			this.ApplySelectedSetting();
		}

		private void FormSetuppaperCMD_Shown(object sender, EventArgs e)
		{
			this.UpdatePreview();
		}

		private void comboBoxSettings_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Looks for the batch whose name equals the settings box text, makes it current and shows
		/// it. If no batch has that name, nothing changes.
		/// </summary>
		private void ApplySelectedSetting()
		{
			for (int i = 0; i < AppStartup.Config.Settings.Count; i++)
			{
				BatchSettings setting = AppStartup.Config.Settings.ElementAt(i);
				if (string.Equals(setting.SettingName, this.comboBoxSettings.Text))
				{
					AppStartup.Config.CurrentSetting = this.comboBoxSettings.Text;
					AppStartup.BatchConfig = setting;
					this.WriteSettingsToControls();
					// Runs after the batch has been swapped, so it works on the newly selected
					// batch's colours.
					AppStartup.ProcessMarkerColors();
					return;
				}
			}
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			this.SaveSettings();
		}

		private void buttonReload_Click(object sender, EventArgs e)
		{
			this.ApplySelectedSetting();
		}

		private void buttonMarker1Target_Click(object sender, EventArgs e)
		{
			this.SelectMarkerTarget(this.checkBoxComboBoxMarker1, AppStartup.BatchConfig.areas[this.currentArea].marker1);
		}

		private void buttonMarker2Target_Click(object sender, EventArgs e)
		{
			this.SelectMarkerTarget(this.checkBoxComboBoxMarker2, AppStartup.BatchConfig.areas[this.currentArea].marker2);
		}

		private void buttonMarker3Target_Click(object sender, EventArgs e)
		{
			this.SelectMarkerTarget(this.checkBoxComboBoxMarker3, AppStartup.BatchConfig.areas[this.currentArea].marker3);
		}

		/// <summary>
		/// Lets the user pick a marker target: through the ELO dialogs when the area is an ELO area
		/// and a bridge exists, and otherwise through a folder browser.
		/// </summary>
		private void SelectMarkerTarget(ComboBox comboBox, ColorSetting marker)
		{
			if (AppStartup.BatchConfig.areas[this.currentArea].isELO && AppStartup.EloBridge != null)
			{
				if (marker.ELO == null)
				{
					marker.ELO = new ELOSetting();
				}
				// A missing ELO setting is created first, so the dialogs always have an object to
				// fill in.
				EditEloSetting(this, this.eloWrapper, ref marker.ELO);
				comboBox.Text = this.GetTargetPathFromELO(marker.ELO);
				AppStartup.BatchConfig.areas[this.currentArea].isSet = true;
			}
			else
			{
				this.BrowseFolder(comboBox);
				if (comboBox.Text.Length > 0)
				{
					AppStartup.BatchConfig.areas[this.currentArea].isSet = true;
				}
			}
			// ReadControlsIntoSettings then sets isSet again from the checked filings, so the
			// value assigned in either branch above holds only until that point.
			this.ReadControlsIntoSettings();
			this.UpdatePreview();
		}

		/// <summary>
		/// The dialog starts at the last path used, or at the combo box's own text if it has any.
		/// The combo box and LastFilePath change only when the user confirms.
		/// </summary>
		private void BrowseFolder(ComboBox comboBox)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.ShowNewFolderButton = true;
			// If presetting SelectedPath throws, the exception is ignored and the dialog still
			// opens at its default folder.
			try
			{
				if (AppStartup.LastFilePath.Length > 0)
				{
					folderBrowserDialog.SelectedPath = AppStartup.LastFilePath;
				}
				if (comboBox.Text.Trim().Length > 0)
				{
					folderBrowserDialog.SelectedPath = comboBox.Text;
				}
			}
			catch
			{
			}
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				comboBox.Text = folderBrowserDialog.SelectedPath;
				AppStartup.LastFilePath = folderBrowserDialog.SelectedPath;
			}
			folderBrowserDialog.Dispose();
		}

		/// <summary>
		/// Each template button appends a separator and one placeholder to the template.
		/// ReadControlsIntoSettings later maps the placeholder to its stored token.
		/// </summary>
		private void buttonTemplatePart1_Click(object sender, EventArgs e)
		{
			BlinkingTextBox textBox = this.textBoxFilenameTemplate;
			textBox.Text = string.Concat(textBox.Text, StringResolver.LookupString(62283), Resources.GetString165());
		}

		private void buttonTemplatePart2_Click(object sender, EventArgs e)
		{
			BlinkingTextBox textBox = this.textBoxFilenameTemplate;
			textBox.Text = string.Concat(textBox.Text, StringResolver.LookupString(62281), Resources.GetString168());
		}

		private void buttonTemplatePart3_Click(object sender, EventArgs e)
		{
			BlinkingTextBox textBox = this.textBoxFilenameTemplate;
			textBox.Text = string.Concat(textBox.Text, StringResolver.LookupString(62135), Resources.GetString167());
		}

		private void buttonTemplatePart4_Click(object sender, EventArgs e)
		{
			BlinkingTextBox textBox = this.textBoxFilenameTemplate;
			textBox.Text = string.Concat(textBox.Text, StringResolver.LookupString(62133), Resources.GetString164());
		}

		/// <summary>
		/// Offers only the compressions of the chosen type and selects the first. Any type other
		/// than PDF or TIFF leaves the list empty with nothing selected.
		/// </summary>
		private void UpdateCompressionList(FileType fileType)
		{
			this.comboBoxCompression.Items.Clear();
			if (fileType == FileType.PDF)
			{
				this.comboBoxCompression.Items.Add(FileSubType.PDFJBIGCompression);
				this.comboBoxCompression.Items.Add(FileSubType.PDFCompressionCCITT4);
				this.comboBoxCompression.Items.Add(FileSubType.PDFJPEGCompression);
				this.comboBoxCompression.Items.Add(FileSubType.PDFCompressionJPEG2000);
				this.comboBoxCompression.Items.Add(FileSubType.PDFCompressionFlate);
				this.comboBoxCompression.Items.Add(FileSubType.PDFCompressionMRC);
				this.comboBoxCompression.SelectedIndex = 0;
			}
			if (fileType == FileType.Tiff)
			{
				this.comboBoxCompression.Items.Add(FileSubType.TiffUncompressed);
				this.comboBoxCompression.Items.Add(FileSubType.TiffLZWCompression);
				this.comboBoxCompression.Items.Add(FileSubType.TiffCCITT3Compression);
				this.comboBoxCompression.Items.Add(FileSubType.TiffCCITT4Compression);
				this.comboBoxCompression.Items.Add(FileSubType.TiffJPEGCompression);
				this.comboBoxCompression.SelectedIndex = 0;
			}
		}

		private void comboBoxFileType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateCompressionList((FileType)this.comboBoxFileType.SelectedItem);
		}

		/// <summary>
		/// Scans one page for calibration. Unless the user has turned it off, a notice is shown
		/// while scanning, and it becomes modal once FormScan has been created.
		/// </summary>
		private void buttonCalibrate_Click(object sender, EventArgs e)
		{
			FormAsyncMessageBox messageBox = new FormAsyncMessageBox(Resources.GetString117(), Color.FromArgb(0, Color.Orange));
			if (!AppStartup.Config.DontShowRecycledPaperInfo)
			{
				messageBox.Show();
				Application.DoEvents();
			}
			new FormScan();
			Application.DoEvents();
			// If the notice is still up, it is shown again as a dialog, so the user must close it
			// before the page is scanned.
			if (!AppStartup.Config.DontShowRecycledPaperInfo && messageBox.Visible)
			{
				messageBox.Visible = false;
				messageBox.ShowDialog();
			}

			int imageId = new ScannerController(AppStartup.Config.CurrentSource).ScanSinglePage();
			// An image id of 0 means no page was scanned, and then no test runs.
			if (imageId != 0)
			{
				// Clearing the marker document makes RunMarkerDetectionTest save the page under a
				// new free file name instead of reusing the old one.
				AppStartup.BatchConfig.MarkerDocument = "";
				this.RunMarkerDetectionTest(imageId);
			}
			// The notice's "don't show again" choice is stored only when the notice was shown.
			if (!AppStartup.Config.DontShowRecycledPaperInfo)
			{
				AppStartup.Config.DontShowRecycledPaperInfo = messageBox.DontShowAgain;
				messageBox.Close();
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Runs marker detection on the image with the values currently in the controls, shows the
		/// page, and asks for each of the three markers whether to take the colour found. If
		/// anything was taken, the page is saved as the marker document.
		/// </summary>
		private void RunMarkerDetectionTest(int imageId)
		{
			// Reads the controls first, so the detection uses the values being edited rather than
			// the ones last saved.
			this.ReadControlsIntoSettings();
			// Works on a copy of the marker colours plus one extra colour definition whose table
			// is built from GreyDistance.
			List<ColorDefinition> colors = new List<ColorDefinition>(AppStartup.BatchConfig.MarkerColors);
			ColorDefinition background = new ColorDefinition();
			colors.Add(background);
			background.Accel.GenerateRainbow(AppStartup.BatchConfig.GreyDistance);

			// Every marker entry of the area config starts with no colour.
			int markerCount = StaticDataAccess.IntAt(6);
			AreaConfig areaConfig = default(AreaConfig);
			areaConfig.Area = new MarkerConfig[markerCount];
			for (int i = 0; i < markerCount; i++)
			{
				areaConfig.Area[i].MarkerColor = null;
			}

			ImageProcessor processor = new ImageProcessor(AppStartup.Imaging);
			// Several detection values are scaled by fixed factors from StaticDataAccess, and the
			// maximum length comes from the image height instead of the stored value.
			PaperCMDSetting detectionSetting = new PaperCMDSetting(
				colors,
				(float)processor.GetHeight(imageId) * StaticDataAccess.FloatAt(13),
				AppStartup.BatchConfig.DetectionMinLength,
				AppStartup.BatchConfig.DetectionMaxThickness * StaticDataAccess.FloatAt(14),
				AppStartup.BatchConfig.DetectionMinThickness / StaticDataAccess.FloatAt(12),
				AppStartup.BatchConfig.DetectionAspectRatio / StaticDataAccess.FloatAt(12),
				areaConfig,
				false,
				AppStartup.Config.WriteLog,
				AppStartup.BatchConfig.DetectionFillRatio - StaticDataAccess.FloatAt(15),
				null);
			PaperCOMMAND command = new PaperCOMMAND(processor, imageId, detectionSetting);
			PageResult pageResult = new PageResult();
			pageResult.Clear();
			// Detects marker types from a fixed starting index up to markerCount. The loop below
			// adds the same offset to i to find the result of each of the three markers.
			for (byte markerType = (byte)StaticDataAccess.IntAt(45); markerType < markerCount; markerType++)
			{
				command.DetectMarker(markerType, ref pageResult);
			}

			FormPageView pageView = new FormPageView();
			pageView.displayFromImage(imageId);
			pageView.ShowInTaskbar = false;
			pageView.Show();

			Control[] markerGroups = new Control[] { this.groupBoxMarker1, this.groupBoxMarker2, this.groupBoxMarker3 };
			Control[] markerComboBoxes = new Control[] { this.checkBoxComboBoxMarker1, this.checkBoxComboBoxMarker2, this.checkBoxComboBoxMarker3 };
			bool unchanged = true;
			for (byte i = 0; i < 3; i++)
			{
				byte markerType = (byte)(i + StaticDataAccess.IntAt(45));
				// A result of 0, 0, 0 in red, green and blue counts as no marker found, so the
				// user is asked about resetting instead.
				if (pageResult.GetR(markerType) > 0 || pageResult.GetG(markerType) > 0 || pageResult.GetB(markerType) > 0)
				{
					Color detectedColor = Color.FromArgb((byte)pageResult.GetR(markerType), (byte)pageResult.GetG(markerType), (byte)pageResult.GetB(markerType));
					// A detected colour is applied only if the user confirms. Applying it rebuilds
					// that marker's table and recolours its group and check box list.
					if (new FormAsyncMessageBox(Resources.GetString19(), detectedColor).ShowDialog() != DialogResult.OK)
					{
						continue;
					}
					unchanged = false;
					this.ApplyMarkerColor(markerGroups[i], AppStartup.BatchConfig.MarkerColors[i], detectedColor);
					markerComboBoxes[i].BackColor = markerGroups[i].BackColor;
					continue;
				}
				// When no colour was found, answering Yes replaces the marker's colour with a new
				// definition whose red, green and blue come from one StaticDataAccess value.
				if (MessageBox.Show(string.Format(Resources.GetString137(), i + 1), Resources.GetString17(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					unchanged = false;
					AppStartup.BatchConfig.MarkerColors[i] = new ColorDefinition(Color.FromArgb(StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(24)));
					markerGroups[i].BackColor = Color.FromArgb(StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(24));
				}
			}

			// The page is saved only when the user changed at least one colour.
			if (!unchanged)
			{
				string markerPath;
				// An existing marker document is overwritten unless logging is on. With logging
				// on, or with no document yet, a free file name is found instead.
				if (AppStartup.BatchConfig.MarkerDocument.Length != 0 && !AppStartup.Config.WriteLog)
				{
					markerPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Resources.CompanyFolderName, StringResolver.LookupString(62131), AppStartup.BatchConfig.MarkerDocument);
				}
				else
				{
					markerPath = AppStartup.FindFreeFileName(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Resources.CompanyFolderName, StringResolver.LookupString(62131), StringResolver.LookupString(62115)));
				}
				// Only the file name is stored; the folder is rebuilt from the local application
				// data path when the document is loaded.
				if (AppStartup.Imaging.SaveAsTIFF(imageId, markerPath, TiffCompression.TiffCompressionLZW) == GdPictureStatus.OK)
				{
					AppStartup.BatchConfig.MarkerDocument = Path.GetFileName(markerPath);
				}
			}
			pageView.Close();
		}

		/// <summary>
		/// Repeats the detection test on the stored marker document. It does nothing when there is
		/// no document or the image cannot be loaded, indicated by an id of 0.
		/// </summary>
		private void markerDocumentTest_Click(object sender, EventArgs e)
		{
			if (AppStartup.BatchConfig.MarkerDocument.Length == 0)
			{
				return;
			}
			int imageId = AppStartup.Imaging.CreateGdPictureImageFromFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Resources.CompanyFolderName, StringResolver.LookupString(62206), AppStartup.BatchConfig.MarkerDocument));
			if (imageId != 0)
			{
				this.RunMarkerDetectionTest(imageId);
			}
		}

		private void buttonShortcutHelp_Click(object sender, EventArgs e)
		{
			this.ShowDetectionHelp();
		}

		private void comboBoxNotRecognizedFiling_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateNotRecognizedFiling();
		}

		/// <summary>
		/// Owner-draws the filing lists: the filing's icon followed by its name. It also shows a
		/// tooltip with details for the highlighted entry while the list is open.
		/// </summary>
		private void filingComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();
			// Index -1 is drawn when there is no item, and then only the background is drawn.
			if (-1 == e.Index)
			{
				return;
			}
			ComboBox comboBox = (ComboBox)sender;
			Filing filing = AppStartup.Config.GetFilingFromName(Convert.ToString(comboBox.Items[e.Index]));
			// An item whose name matches no filing keeps just its background.
			if (filing == null)
			{
				return;
			}
			// The name is drawn to the right of the icon, using the icon's width as its offset.
			e.Graphics.DrawImage(filing.GetIcon(), e.Bounds.X, e.Bounds.Y);
			using (SolidBrush brush = new SolidBrush(e.ForeColor))
				e.Graphics.DrawString(filing.FilingName, e.Font, brush, e.Bounds.X + filing.GetIcon().Width, e.Bounds.Y + 2);

			// Depending on the filing's TopDown setting, the third value is either its resolution
			// or a fixed text.
			string text = string.Format(StringResolver.LookupString(62009), new object[]
			{
				filing.GetDisplayText(),
				filing.FileFormat.ToString(),
				filing.TopDown ? string.Concat(filing.Resolution.ToString(), StringResolver.LookupString(61980)) : string.Concat(StringResolver.LookupString(61971), Resources.GetString113()),
				filing.SignDocuments ? Resources.GetString53() : Resources.GetString190()
			});

			e.DrawFocusRectangle();
			// The tooltip follows the highlighted item only while the list is dropped down;
			// closing the list or leaving it hides the tooltip.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected && comboBox.DroppedDown)
			{
				this.toolTip.Show(text, comboBox, e.Bounds.Right, e.Bounds.Bottom);
			}
		}

		private void filingComboBox_DropDownClosed(object sender, EventArgs e)
		{
			this.toolTip.Hide((Control)sender);
		}

		private void filingComboBox_MouseLeave(object sender, EventArgs e)
		{
			this.toolTip.Hide((Control)sender);
		}

		/// <summary>
		/// With the list closed, hovering shows the same details for the selected filing just below
		/// the box. A box with no selection or an unknown filing shows nothing.
		/// </summary>
		private void filingComboBox_MouseHover(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			if (-1 == comboBox.SelectedIndex)
			{
				return;
			}
			Filing filing = AppStartup.Config.GetFilingFromName(Convert.ToString(comboBox.Items[comboBox.SelectedIndex]));
			if (filing == null)
			{
				return;
			}
			string text = string.Format(StringResolver.LookupString(61958), new object[]
			{
				filing.GetDisplayText(),
				filing.FileFormat.ToString(),
				filing.TopDown ? string.Concat(filing.Resolution.ToString(), StringResolver.LookupString(62077)) : string.Concat(StringResolver.LookupString(62064), Resources.GetString113()),
				filing.SignDocuments ? Resources.GetString53() : Resources.GetString190()
			});
			if (!comboBox.DroppedDown)
			{
				Rectangle bounds = comboBox.ClientRectangle;
				this.toolTip.Show(text, comboBox, bounds.X, bounds.Bottom);
			}
		}

		/// <summary>
		/// Edits the shared list of date formats and the current area's chosen date format.
		/// </summary>
		private void buttonDateFormat_Click(object sender, EventArgs e)
		{
			List<DateTimeFormat> dateTimeFormats = new List<DateTimeFormat>();
			foreach (string format in AppStartup.Config.DateFormats)
			{
				dateTimeFormats.Add(new DateTimeFormat(format));
			}
			FormSetupOutputFormat formSetupOutputFormat = new FormSetupOutputFormat(dateTimeFormats, AppStartup.BatchConfig.areas[this.currentArea].SelectedDateFormat);
			if (formSetupOutputFormat.ShowDialog() == DialogResult.OK)
			{
				dateTimeFormats = formSetupOutputFormat.DateTimeFormats;
				// The list of format strings replaces Config.DateFormats as a whole, in the order
				// the dialog returns.
				AppStartup.Config.DateFormats = dateTimeFormats.ConvertAll<string>(format => format.Format);
				AppStartup.BatchConfig.areas[this.currentArea].SelectedDateFormat = formSetupOutputFormat.SelectedDateTimeFormat.Format;
				// Saves the program settings at once, without waiting for OK or Save.
				AppStartup.SaveProgramSettings();
			}
		}

		private void buttonTimeFormat_Click(object sender, EventArgs e)
		{
			List<DateTimeFormat> dateTimeFormats = new List<DateTimeFormat>();
			foreach (string format in AppStartup.Config.TimeFormats)
			{
				dateTimeFormats.Add(new DateTimeFormat(format));
			}
			FormSetupOutputFormat formSetupOutputFormat = new FormSetupOutputFormat(dateTimeFormats, AppStartup.BatchConfig.areas[this.currentArea].SelectedTimeFormat);
			if (formSetupOutputFormat.ShowDialog() == DialogResult.OK)
			{
				dateTimeFormats = formSetupOutputFormat.DateTimeFormats;
				AppStartup.Config.TimeFormats = dateTimeFormats.ConvertAll<string>(format => format.Format);
				AppStartup.BatchConfig.areas[this.currentArea].SelectedTimeFormat = formSetupOutputFormat.SelectedDateTimeFormat.Format;
				AppStartup.SaveProgramSettings();
			}
		}

		/// <summary>
		/// Edits the current area's document reference validation. A missing setting is replaced by
		/// a new one for the dialog.
		/// </summary>
		private void buttonValidation_Click(object sender, EventArgs e)
		{
			IDocumentReferenceValidationSetting validationSetting = AppStartup.BatchConfig.areas[this.currentArea].ValidationSetting;
			if (validationSetting == null)
			{
				validationSetting = new DocumentReferenceValidationSetting();
			}
			FormDocumentReferenceValidationSetup formValidationSetup = new FormDocumentReferenceValidationSetup(validationSetting);
			if (formValidationSetup.ShowDialog() == DialogResult.OK)
			{
				// Only OK stores the setting on the area. The cast requires the dialog to return a
				// DocumentReferenceValidationSetting.
				AppStartup.BatchConfig.areas[this.currentArea].ValidationSetting = (DocumentReferenceValidationSetting)formValidationSetup.ValidationSetting;
				AppStartup.SaveProgramSettings();
			}
		}

		/// <summary>
		/// Selects the current area: its title, its shortcut, the filings its markers and the batch's filings can choose.
		/// </summary>
		private void InitializeAreaControls()
		{
			this.groupBoxArea.Text = string.Format(Resources.GetString209(), this.currentArea + 1);
			// The lists are built once and reused for every area; only the checks change per area.
			if (!this.filingsLoaded)
			{
				// The blank first item is why ReadCheckedItems and SetCheckedItems start at index
				// 1.
				foreach (CheckBoxComboBox comboBox in new CheckBoxComboBox[] { this.checkBoxComboBoxMarker1, this.checkBoxComboBoxMarker2, this.checkBoxComboBoxMarker3, this.checkBoxComboBoxBarcode })
				{
					comboBox.Items.Clear();
					comboBox.Items.Add("");
				}
				this.comboBoxNotRecognizedFiling.Items.Clear();
				this.comboBoxEmailFiling.Items.Clear();
				foreach (Filing filing in AppStartup.Config.Filings)
				{
					foreach (CheckBoxComboBox comboBox in new CheckBoxComboBox[] { this.checkBoxComboBoxMarker1, this.checkBoxComboBoxMarker2, this.checkBoxComboBoxMarker3, this.checkBoxComboBoxBarcode })
					{
						comboBox.Items.Add(filing.FilingName);
					}
					this.comboBoxNotRecognizedFiling.Items.Add(filing.FilingName);
					// Only recipient-mode filings can be chosen for email, while every filing
					// appears in the other lists.
					if (filing.IsRecipientMode())
					{
						this.comboBoxEmailFiling.Items.Add(filing.FilingName);
					}
				}
				this.filingsLoaded = true;
			}
			this.UpdatePreview();
		}

		/// <summary>
		/// A new array on each call, in area order: element i is the shortcut for areas[i]. A
		/// sender that is not in it, such as buttonShortcut10, gets index -1 from
		/// buttonShortcut_Click.
		/// </summary>
		private Button[] ShortcutButtons
		{
			get
			{
				return new Button[] { this.buttonShortcut1, this.buttonShortcut2, this.buttonShortcut3, this.buttonShortcut4, this.buttonShortcut5, this.buttonShortcut6, this.buttonShortcut7, this.buttonShortcut8, this.buttonShortcut9 };
			}
		}

		/// <summary>
		/// Shows on the page's shortcuts which areas are set and which is the current one, and the file name the template gives.
		/// </summary>
		private void UpdatePreview()
		{
			Button[] buttons = this.ShortcutButtons;
			// Needs BatchConfig.areas to have at least as many entries as there are shortcut
			// buttons.
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Font = new Font(buttons[i].Font, AppStartup.BatchConfig.areas[i].isSet ? FontStyle.Bold : FontStyle.Regular);
				buttons[i].BackColor = i == this.currentArea ? SystemColors.Highlight : Color.White;
				buttons[i].ForeColor = i == this.currentArea ? SystemColors.HighlightText : Color.Black;
			}
			AreaSetting area = AppStartup.BatchConfig.areas[this.currentArea];
			// The date and time placeholders become the current time in the area's formats, and
			// the fourth placeholder becomes "1". Any other placeholder is left as it is in the
			// tooltip.
			string preview = this.textBoxFilenameTemplate.Text
				.Replace(Resources.GetString165(), DateTime.Now.ToString(area.SelectedDateFormat))
				.Replace(Resources.GetString168(), DateTime.Now.ToString(area.SelectedTimeFormat))
				.Replace(Resources.GetString164(), "1");
			this.toolTip.SetToolTip(this.textBoxFilenameTemplate, preview);
		}

		private void buttonShortcut_Click(object sender, EventArgs e)
		{
			// A sender that is not among the shortcut buttons leaves the current area unchanged.
			int area = Array.IndexOf(this.ShortcutButtons, sender);
			if (area < 0)
			{
				return;
			}
			// The controls are read into the old area before currentArea changes; without this,
			// edits to the area being left would be lost.
			this.ReadControlsIntoSettings();
			this.currentArea = area;
			this.InitializeAreaControls();
			this.WriteSettingsToControls();
		}

		/// <summary>
		/// Takes the values of the controls into the batch, keeps the marker colours' tables and writes the settings;
		/// a name in the settings box that no batch has yet saves them as a new batch.
		/// </summary>
		private void SaveSettings()
		{
			// Compared before ReadControlsIntoSettings overwrites these values. For example, a
			// stored tolerance of 20 with 25 in the control gives true.
			bool tablesChanged = AppStartup.BatchConfig.ColorTolerance != (int)this.numericUpDownColorTolerance.Value || AppStartup.BatchConfig.GreyDistance != (int)this.numericUpDownGreyDistance.Value;
			this.ReadControlsIntoSettings();
			AppStartup.Config.DeleteBlankPages = this.checkBoxDeleteBlankPages.Checked;
			AppStartup.Config.DeskewImages = this.checkBoxDeskewImages.Checked;
			string name = this.comboBoxSettings.Text.Trim();
			// A new non-blank name makes a copy of the batch under that name, and the copy becomes
			// the current batch. An existing name saves into the current batch only.
			if (name.Length > 0 && !AppStartup.Config.Settings.Any(setting => setting.SettingName == name))
			{
				// The XML round trip gives the new batch its own copy of the serialized values
				// instead of sharing them with the old batch.
				XmlSerializer serializer = new XmlSerializer(typeof(BatchSettings));
				StringWriter writer = new StringWriter();
				serializer.Serialize(writer, AppStartup.BatchConfig);
				BatchSettings batch = (BatchSettings)serializer.Deserialize(new StringReader(writer.ToString()));
				batch.SettingName = name;
				// The marker colours are rebuilt from their base red, green and blue, keeping the
				// Accel of each current colour.
				batch.MarkerColors = AppStartup.BatchConfig.MarkerColors.ConvertAll(color => new ColorDefinition(Color.FromArgb(color.BaseColorR, color.BaseColorG, color.BaseColorB)) { Accel = color.Accel });
				AppStartup.Config.Settings.Add(batch);
				AppStartup.BatchConfig = batch;
				this.comboBoxSettings.Items.Add(name);
			}
			AppStartup.Config.CurrentSetting = AppStartup.BatchConfig.SettingName;
			// The tables of every marker colour are rebuilt only when the tolerance or grey
			// distance changed, because the tables depend on both.
			if (tablesChanged)
			{
				foreach (ColorDefinition color in AppStartup.BatchConfig.MarkerColors)
				{
					this.BuildColorTable(color);
				}
			}
			AppStartup.ApplyMarkerColors();
			AppStartup.SaveProgramSettings();
		}

		/// <summary>
		/// Builds the colour's lookup table from its base colour with the batch's tolerance and
		/// grey distance. The wait cursor is shown during the build, and progress reports are
		/// ignored.
		/// </summary>
		private void BuildColorTable(ColorDefinition color)
		{
			Cursor cursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			color.Accel.GenerateFromRGB(Color.FromArgb(color.BaseColorR, color.BaseColorG, color.BaseColorB), AppStartup.BatchConfig.ColorTolerance, progress => { }, AppStartup.BatchConfig.GreyDistance);
			this.Cursor = cursor;
		}

		/// <summary>
		/// Takes a colour for a marker: its group shows it, and its table is built from it.
		/// </summary>
		private void ApplyMarkerColor(Control markerGroup, ColorDefinition markerColor, Color color)
		{
			markerGroup.BackColor = color;
			markerColor.BaseColorR = color.R;
			markerColor.BaseColorG = color.G;
			markerColor.BaseColorB = color.B;
			this.BuildColorTable(markerColor);
		}

		/// <summary>
		/// Shared by the detection help button, the detection info button and the shortcut help
		/// button.
		/// </summary>
		private void ShowDetectionHelp()
		{
			MessageBox.Show(this, "paperCMD looks for strokes of the three marker colours in the nine areas of a page (three rows of three). "
				+ "What a stroke of a marker means in an area is set in that area: the filings the document goes to and its file name template. "
				+ "A stroke counts when its length, thickness, ratio of length to thickness and fill ratio lie within the detection values; "
				+ "its colour may differ from the marker colour by the colour tolerance, and colours nearer to grey than the grey distance never count. "
				+ "Calibrate scans a page with a stroke of each marker and takes their colours.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void buttonDetectionHelp_Click(object sender, EventArgs e)
		{
			this.ShowDetectionHelp();
		}

		private void buttonDetection1_Click(object sender, EventArgs e)
		{
			this.ShowDetectionHelp();
		}

		/// <summary>
		/// The detection values of a new batch
		/// </summary>
		private void buttonDetection2_Click(object sender, EventArgs e)
		{
			// Only the controls change; the settings take the values at the next
			// ReadControlsIntoSettings or save. They are clamped the same way as in
			// WriteSettingsToControls.
			BatchSettings defaults = new BatchSettings();
			this.numericUpDownMaxLength.Value = Math.Min(this.numericUpDownMaxLength.Maximum, Math.Max(this.numericUpDownMaxLength.Minimum, (decimal)defaults.DetectionMaxLength));
			this.numericUpDownMinLength.Value = Math.Min(this.numericUpDownMinLength.Maximum, Math.Max(this.numericUpDownMinLength.Minimum, (decimal)defaults.DetectionMinLength));
			this.numericUpDownMaxThickness.Value = Math.Min(this.numericUpDownMaxThickness.Maximum, Math.Max(this.numericUpDownMaxThickness.Minimum, (decimal)defaults.DetectionMaxThickness));
			this.numericUpDownMinThickness.Value = Math.Min(this.numericUpDownMinThickness.Maximum, Math.Max(this.numericUpDownMinThickness.Minimum, (decimal)defaults.DetectionMinThickness));
			this.numericUpDownAspectRatio.Value = Math.Min(this.numericUpDownAspectRatio.Maximum, Math.Max(this.numericUpDownAspectRatio.Minimum, (decimal)defaults.DetectionAspectRatio));
			this.numericUpDownGreyDistance.Value = Math.Min(this.numericUpDownGreyDistance.Maximum, Math.Max(this.numericUpDownGreyDistance.Minimum, (decimal)defaults.GreyDistance));
			this.numericUpDownColorTolerance.Value = Math.Min(this.numericUpDownColorTolerance.Maximum, Math.Max(this.numericUpDownColorTolerance.Minimum, (decimal)defaults.ColorTolerance));
			this.numericUpDownFillRatio.Value = Math.Min(this.numericUpDownFillRatio.Maximum, Math.Max(this.numericUpDownFillRatio.Minimum, (decimal)defaults.DetectionFillRatio));
		}

		private void buttonBarcode_Click(object sender, EventArgs e)
		{
			// Edits the current area's barcode setup. A missing setup is created first and stays
			// on the area even if the dialog is cancelled.
			ColorSetting barcode = AppStartup.BatchConfig.areas[this.currentArea].barcode;
			if (barcode.BarCodeSetup == null)
			{
				barcode.BarCodeSetup = new BarCodeSetting();
			}
			using (FormSetupBarcode formSetupBarcode = new FormSetupBarcode(barcode.BarCodeSetup))
			{
				if (formSetupBarcode.ShowDialog(this) == DialogResult.OK)
				{
					// Only these three values are taken from the dialog, and only on OK.
					barcode.BarCodeSetup.Type = formSetupBarcode.BarcodeType;
					barcode.BarCodeSetup.Region = formSetupBarcode.Region;
					barcode.BarCodeSetup.DeletePageWithCode = formSetupBarcode.DeletePageWithCode;
				}
			}
		}

		/// <summary>
		/// The filings setup; the lists of filings follow it.
		/// </summary>
		private void buttonShortcutSetup_Click(object sender, EventArgs e)
		{
			// Reads first so the current area's edits survive the rebuild of the filing lists.
			this.ReadControlsIntoSettings();
			new FormSetupFilings().ShowDialog(this);
			this.filingsLoaded = false;
			this.InitializeAreaControls();
			// Checks are restored by filing name, so a filing that was removed or renamed in the
			// setup is no longer checked.
			this.WriteSettingsToControls();
		}

		/// <summary>
		/// Runs on each selection change, so the path is in the settings before any save.
		/// </summary>
		private void UpdateNotRecognizedFiling()
		{
			AppStartup.BatchConfig.NotRecognizedPath = this.comboBoxNotRecognizedFiling.Text;
		}

		/// <summary>
		/// Lets the user pick the ELO folder, then the mask with its keyword values (a marker's target here, an ELO filing's
		/// in the filings setup).
		/// </summary>
		internal static void EditEloSetting(IWin32Window owner, ELOWrapper eloWrapper, ref ELOSetting setting)
		{
			using (ELOFolderSelect folderSelect = new ELOFolderSelect(eloWrapper))
			{
				// Cancelling the folder dialog, or choosing id 0, leaves the setting unchanged.
				if (folderSelect.ShowDialog(owner) != DialogResult.OK || folderSelect.selectedID == 0)
				{
					return;
				}
				setting.folder = folderSelect.selectedID;
			}
			using (ELOMaskSelect maskSelect = new ELOMaskSelect(eloWrapper))
			{
				maskSelect.ShowDialog(setting.mask, setting.xDate, setting.values, setting.shortDesc, setting.additionalText);
				// A negative mask means no mask was chosen. The setting then keeps the new folder
				// but its old mask, values, short description, additional text and date.
				if (maskSelect.getMask() < 0)
				{
					return;
				}
				setting.mask = maskSelect.getMask();
				setting.values = maskSelect.getKeywords();
				setting.shortDesc = maskSelect.getShortDesc();
				setting.additionalText = maskSelect.getAdditionalText();
				setting.xDate = maskSelect.getXDate();
			}
		}

		/// <summary>
		/// An ELO folder without a path shows as an empty target.
		/// </summary>
		private string GetTargetPathFromELO(ELOSetting setting)
		{
			return this.eloWrapper.GetPath(setting.folder) ?? "";
		}
	}
}
