namespace paperCMD
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using paperCMD.Properties;

    public partial class FormSetupAutomaticFolderProcessing : Form
    {
        private ProgramSettings programSettings;
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnClose;
        private GroupBox gbActionSettings;
        private CheckBox ccbAutomaticProcessingStartAtStartup;
        private Label lblActionAutomaticProcessingStartAtStartup;
        private Label lblActionAutomaticProcessingSilent;
        private CheckBox ccbSilentProcessing;
        private Button btnSelectAutomaticProcessingFolder;
        private TextBox txtAutomaticProcessingFolder;
        private Label lblSelectAutomaticProcessingFolder;
        private Label lblAutomaticProcessingIncludeSubfolders;
        private ComboBox ccbAutomaticProcessingIncludeSubFolders;
        private HelpProvider hpProvider;
        private CheckBox ccbAutomaticProcessingCreateBackup;
        private Label lblActionAutomaticProcessingBackupFolder;
        private Button btnSelectActionAutomaticProcessingBackupFolder;
        private TextBox txtActionAutomaticProcessingBackupFolder;
        private Label lblActionAutomaticProcessingBackup;

        public FormSetupAutomaticFolderProcessing()
        {
            this.InitializeComponent();
        }

        public FormSetupAutomaticFolderProcessing(ProgramSettings settings)
            : this()
        {
            this.programSettings = settings;
            this.txtAutomaticProcessingFolder.Text = settings.AutomaticProcessingFolder;
            if (settings.SearchOptions == SearchOption.TopDirectoryOnly)
            {
                this.ccbAutomaticProcessingIncludeSubFolders.SelectedIndex = 0;
            }
            else
            {
                this.ccbAutomaticProcessingIncludeSubFolders.SelectedIndex = 1;
            }
            this.ccbSilentProcessing.Checked = settings.SilentProcessing;
            this.ccbAutomaticProcessingStartAtStartup.Checked = settings.AutomaticProcessingStartAtStartup;
            this.ccbAutomaticProcessingCreateBackup.Checked = settings.AutomaticProcessingCreateBackup;
            this.txtActionAutomaticProcessingBackupFolder.Text = settings.AutomaticProcessingBackupFolder;
            this.programSettings = settings;
        }

        private void FormSetupAutomaticFolderProcessing_Load(object sender, EventArgs e)
        {
            if (this.ccbAutomaticProcessingIncludeSubFolders.SelectedIndex < 0)
            {
                this.ccbAutomaticProcessingIncludeSubFolders.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.ccbAutomaticProcessingCreateBackup.Checked)
            {
                if (string.IsNullOrEmpty(this.txtActionAutomaticProcessingBackupFolder.Text))
                {
                    MessageBox.Show(Resources.GetString136(), Resources.GetString131(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!Directory.Exists(this.txtActionAutomaticProcessingBackupFolder.Text))
                {
                    MessageBox.Show(Resources.GetString107(), Resources.GetString84(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            this.programSettings.AutomaticProcessingCreateBackup = this.ccbAutomaticProcessingCreateBackup.Checked;
            this.programSettings.AutomaticProcessingBackupFolder = this.txtActionAutomaticProcessingBackupFolder.Text;
            this.programSettings.SilentProcessing = this.ccbSilentProcessing.Checked;
            this.programSettings.AutomaticProcessingFolder = this.txtAutomaticProcessingFolder.Text;
            this.programSettings.AutomaticProcessingStartAtStartup = this.ccbAutomaticProcessingStartAtStartup.Checked;
            this.programSettings.SearchOptions = !(this.ccbAutomaticProcessingIncludeSubFolders.SelectedIndex == 0) ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void btnSelectAutomaticProcessingFolder_Click(object sender, EventArgs e)
        {
            string path = this.txtAutomaticProcessingFolder.Text;
            if (this.SelectFolder(out path))
            {
                this.txtAutomaticProcessingFolder.Text = path;
            }
        }

        private void btnSelectActionAutomaticProcessingBackupFolder_Click(object sender, EventArgs e)
        {
            string path = this.txtActionAutomaticProcessingBackupFolder.Text;
            if (this.SelectFolder(out path))
            {
                this.txtActionAutomaticProcessingBackupFolder.Text = path;
            }
        }

        private bool SelectFolder(out string path)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                path = null;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                path = dialog.SelectedPath;
                return true;
            }
        }

        private void ccbActionAutomaticProcessingCreateBackup_CheckedChanged(object sender, EventArgs e)
        {
            this.txtActionAutomaticProcessingBackupFolder.Enabled = this.btnSelectActionAutomaticProcessingBackupFolder.Enabled = this.ccbAutomaticProcessingCreateBackup.Checked;
        }

        private void CheckBackupFolder(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtActionAutomaticProcessingBackupFolder.Text))
            {
                return;
            }
            if (Directory.Exists(this.txtActionAutomaticProcessingBackupFolder.Text))
            {
                return;
            }
            MessageBox.Show(Resources.GetString107(), Resources.GetString84(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.txtActionAutomaticProcessingBackupFolder.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSetupAutomaticFolderProcessing));
            this.btnOK = new Button();
            this.btnClose = new Button();
            this.gbActionSettings = new GroupBox();
            this.ccbAutomaticProcessingCreateBackup = new CheckBox();
            this.lblActionAutomaticProcessingBackupFolder = new Label();
            this.btnSelectActionAutomaticProcessingBackupFolder = new Button();
            this.txtActionAutomaticProcessingBackupFolder = new TextBox();
            this.lblActionAutomaticProcessingBackup = new Label();
            this.lblAutomaticProcessingIncludeSubfolders = new Label();
            this.ccbAutomaticProcessingIncludeSubFolders = new ComboBox();
            this.ccbAutomaticProcessingStartAtStartup = new CheckBox();
            this.lblActionAutomaticProcessingStartAtStartup = new Label();
            this.lblActionAutomaticProcessingSilent = new Label();
            this.ccbSilentProcessing = new CheckBox();
            this.btnSelectAutomaticProcessingFolder = new Button();
            this.txtAutomaticProcessingFolder = new TextBox();
            this.lblSelectAutomaticProcessingFolder = new Label();
            this.hpProvider = new HelpProvider();
            this.gbActionSettings.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.hpProvider.SetShowHelp(this.btnOK, (bool)resources.GetObject("btnOK.ShowHelp"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.hpProvider.SetShowHelp(this.btnClose, (bool)resources.GetObject("btnClose.ShowHelp"));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            resources.ApplyResources(this.gbActionSettings, "gbActionSettings");
            this.gbActionSettings.Controls.Add(this.ccbAutomaticProcessingCreateBackup);
            this.gbActionSettings.Controls.Add(this.lblActionAutomaticProcessingBackupFolder);
            this.gbActionSettings.Controls.Add(this.btnSelectActionAutomaticProcessingBackupFolder);
            this.gbActionSettings.Controls.Add(this.txtActionAutomaticProcessingBackupFolder);
            this.gbActionSettings.Controls.Add(this.lblActionAutomaticProcessingBackup);
            this.gbActionSettings.Controls.Add(this.lblAutomaticProcessingIncludeSubfolders);
            this.gbActionSettings.Controls.Add(this.ccbAutomaticProcessingIncludeSubFolders);
            this.gbActionSettings.Controls.Add(this.ccbAutomaticProcessingStartAtStartup);
            this.gbActionSettings.Controls.Add(this.lblActionAutomaticProcessingStartAtStartup);
            this.gbActionSettings.Controls.Add(this.lblActionAutomaticProcessingSilent);
            this.gbActionSettings.Controls.Add(this.ccbSilentProcessing);
            this.gbActionSettings.Controls.Add(this.btnSelectAutomaticProcessingFolder);
            this.gbActionSettings.Controls.Add(this.txtAutomaticProcessingFolder);
            this.gbActionSettings.Controls.Add(this.lblSelectAutomaticProcessingFolder);
            this.gbActionSettings.Name = "gbActionSettings";
            this.hpProvider.SetShowHelp(this.gbActionSettings, (bool)resources.GetObject("gbActionSettings.ShowHelp"));
            this.gbActionSettings.TabStop = false;

            resources.ApplyResources(this.ccbAutomaticProcessingCreateBackup, "ccbActionAutomaticProcessingCreateBackup");
            this.hpProvider.SetHelpKeyword(this.ccbAutomaticProcessingCreateBackup, resources.GetString("ccbActionAutomaticProcessingCreateBackup.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.ccbAutomaticProcessingCreateBackup, (HelpNavigator)resources.GetObject("ccbActionAutomaticProcessingCreateBackup.HelpNavigator"));
            this.ccbAutomaticProcessingCreateBackup.Name = "ccbActionAutomaticProcessingCreateBackup";
            this.hpProvider.SetShowHelp(this.ccbAutomaticProcessingCreateBackup, (bool)resources.GetObject("ccbActionAutomaticProcessingCreateBackup.ShowHelp"));
            this.ccbAutomaticProcessingCreateBackup.UseVisualStyleBackColor = true;
            this.ccbAutomaticProcessingCreateBackup.CheckedChanged += new EventHandler(this.ccbActionAutomaticProcessingCreateBackup_CheckedChanged);

            resources.ApplyResources(this.lblActionAutomaticProcessingBackupFolder, "lblActionAutomaticProcessingBackupFolder");
            this.hpProvider.SetHelpKeyword(this.lblActionAutomaticProcessingBackupFolder, resources.GetString("lblActionAutomaticProcessingBackupFolder.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.lblActionAutomaticProcessingBackupFolder, (HelpNavigator)resources.GetObject("lblActionAutomaticProcessingBackupFolder.HelpNavigator"));
            this.lblActionAutomaticProcessingBackupFolder.Name = "lblActionAutomaticProcessingBackupFolder";
            this.hpProvider.SetShowHelp(this.lblActionAutomaticProcessingBackupFolder, (bool)resources.GetObject("lblActionAutomaticProcessingBackupFolder.ShowHelp"));

            resources.ApplyResources(this.btnSelectActionAutomaticProcessingBackupFolder, "btnSelectActionAutomaticProcessingBackupFolder");
            this.hpProvider.SetHelpKeyword(this.btnSelectActionAutomaticProcessingBackupFolder, resources.GetString("btnSelectActionAutomaticProcessingBackupFolder.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.btnSelectActionAutomaticProcessingBackupFolder, (HelpNavigator)resources.GetObject("btnSelectActionAutomaticProcessingBackupFolder.HelpNavigator"));
            this.btnSelectActionAutomaticProcessingBackupFolder.Name = "btnSelectActionAutomaticProcessingBackupFolder";
            this.hpProvider.SetShowHelp(this.btnSelectActionAutomaticProcessingBackupFolder, (bool)resources.GetObject("btnSelectActionAutomaticProcessingBackupFolder.ShowHelp"));
            this.btnSelectActionAutomaticProcessingBackupFolder.UseVisualStyleBackColor = true;
            this.btnSelectActionAutomaticProcessingBackupFolder.Click += new EventHandler(this.btnSelectActionAutomaticProcessingBackupFolder_Click);

            resources.ApplyResources(this.txtActionAutomaticProcessingBackupFolder, "txtActionAutomaticProcessingBackupFolder");
            this.hpProvider.SetHelpKeyword(this.txtActionAutomaticProcessingBackupFolder, resources.GetString("txtActionAutomaticProcessingBackupFolder.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.txtActionAutomaticProcessingBackupFolder, (HelpNavigator)resources.GetObject("txtActionAutomaticProcessingBackupFolder.HelpNavigator"));
            this.txtActionAutomaticProcessingBackupFolder.Name = "txtActionAutomaticProcessingBackupFolder";
            this.hpProvider.SetShowHelp(this.txtActionAutomaticProcessingBackupFolder, (bool)resources.GetObject("txtActionAutomaticProcessingBackupFolder.ShowHelp"));
            this.txtActionAutomaticProcessingBackupFolder.Leave += new EventHandler(this.CheckBackupFolder);

            resources.ApplyResources(this.lblActionAutomaticProcessingBackup, "lblActionAutomaticProcessingBackup");
            this.hpProvider.SetHelpKeyword(this.lblActionAutomaticProcessingBackup, resources.GetString("lblActionAutomaticProcessingBackup.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.lblActionAutomaticProcessingBackup, (HelpNavigator)resources.GetObject("lblActionAutomaticProcessingBackup.HelpNavigator"));
            this.lblActionAutomaticProcessingBackup.Name = "lblActionAutomaticProcessingBackup";
            this.hpProvider.SetShowHelp(this.lblActionAutomaticProcessingBackup, (bool)resources.GetObject("lblActionAutomaticProcessingBackup.ShowHelp"));

            resources.ApplyResources(this.lblAutomaticProcessingIncludeSubfolders, "lblAutomaticProcessingIncludeSubfolders");
            this.hpProvider.SetHelpKeyword(this.lblAutomaticProcessingIncludeSubfolders, resources.GetString("lblAutomaticProcessingIncludeSubfolders.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.lblAutomaticProcessingIncludeSubfolders, (HelpNavigator)resources.GetObject("lblAutomaticProcessingIncludeSubfolders.HelpNavigator"));
            this.lblAutomaticProcessingIncludeSubfolders.Name = "lblAutomaticProcessingIncludeSubfolders";
            this.hpProvider.SetShowHelp(this.lblAutomaticProcessingIncludeSubfolders, (bool)resources.GetObject("lblAutomaticProcessingIncludeSubfolders.ShowHelp"));

            this.ccbAutomaticProcessingIncludeSubFolders.FormattingEnabled = true;
            this.hpProvider.SetHelpKeyword(this.ccbAutomaticProcessingIncludeSubFolders, resources.GetString("ccbAutomaticProcessingIncludeSubFolders.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.ccbAutomaticProcessingIncludeSubFolders, (HelpNavigator)resources.GetObject("ccbAutomaticProcessingIncludeSubFolders.HelpNavigator"));
            this.ccbAutomaticProcessingIncludeSubFolders.Items.AddRange(new object[] { "no", "yes" });
            resources.ApplyResources(this.ccbAutomaticProcessingIncludeSubFolders, "ccbAutomaticProcessingIncludeSubFolders");
            this.ccbAutomaticProcessingIncludeSubFolders.Name = "ccbAutomaticProcessingIncludeSubFolders";
            this.hpProvider.SetShowHelp(this.ccbAutomaticProcessingIncludeSubFolders, (bool)resources.GetObject("ccbAutomaticProcessingIncludeSubFolders.ShowHelp"));

            resources.ApplyResources(this.ccbAutomaticProcessingStartAtStartup, "ccbAutomaticProcessingStartAtStartup");
            this.hpProvider.SetHelpKeyword(this.ccbAutomaticProcessingStartAtStartup, resources.GetString("ccbAutomaticProcessingStartAtStartup.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.ccbAutomaticProcessingStartAtStartup, (HelpNavigator)resources.GetObject("ccbAutomaticProcessingStartAtStartup.HelpNavigator"));
            this.ccbAutomaticProcessingStartAtStartup.Name = "ccbAutomaticProcessingStartAtStartup";
            this.hpProvider.SetShowHelp(this.ccbAutomaticProcessingStartAtStartup, (bool)resources.GetObject("ccbAutomaticProcessingStartAtStartup.ShowHelp"));
            this.ccbAutomaticProcessingStartAtStartup.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.lblActionAutomaticProcessingStartAtStartup, "lblActionAutomaticProcessingStartAtStartup");
            this.hpProvider.SetHelpKeyword(this.lblActionAutomaticProcessingStartAtStartup, resources.GetString("lblActionAutomaticProcessingStartAtStartup.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.lblActionAutomaticProcessingStartAtStartup, (HelpNavigator)resources.GetObject("lblActionAutomaticProcessingStartAtStartup.HelpNavigator"));
            this.lblActionAutomaticProcessingStartAtStartup.Name = "lblActionAutomaticProcessingStartAtStartup";
            this.hpProvider.SetShowHelp(this.lblActionAutomaticProcessingStartAtStartup, (bool)resources.GetObject("lblActionAutomaticProcessingStartAtStartup.ShowHelp"));

            resources.ApplyResources(this.lblActionAutomaticProcessingSilent, "lblActionAutomaticProcessingSilent");
            this.lblActionAutomaticProcessingSilent.Name = "lblActionAutomaticProcessingSilent";
            this.hpProvider.SetShowHelp(this.lblActionAutomaticProcessingSilent, (bool)resources.GetObject("lblActionAutomaticProcessingSilent.ShowHelp"));

            resources.ApplyResources(this.ccbSilentProcessing, "ccbSilentProcessing");
            this.hpProvider.SetHelpKeyword(this.ccbSilentProcessing, resources.GetString("ccbSilentProcessing.HelpKeyword"));
            this.ccbSilentProcessing.Name = "ccbSilentProcessing";
            this.hpProvider.SetShowHelp(this.ccbSilentProcessing, (bool)resources.GetObject("ccbSilentProcessing.ShowHelp"));
            this.ccbSilentProcessing.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.btnSelectAutomaticProcessingFolder, "btnSelectAutomaticProcessingFolder");
            this.hpProvider.SetHelpKeyword(this.btnSelectAutomaticProcessingFolder, resources.GetString("btnSelectAutomaticProcessingFolder.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.btnSelectAutomaticProcessingFolder, (HelpNavigator)resources.GetObject("btnSelectAutomaticProcessingFolder.HelpNavigator"));
            this.btnSelectAutomaticProcessingFolder.Name = "btnSelectAutomaticProcessingFolder";
            this.hpProvider.SetShowHelp(this.btnSelectAutomaticProcessingFolder, (bool)resources.GetObject("btnSelectAutomaticProcessingFolder.ShowHelp"));
            this.btnSelectAutomaticProcessingFolder.UseVisualStyleBackColor = true;
            this.btnSelectAutomaticProcessingFolder.Click += new EventHandler(this.btnSelectAutomaticProcessingFolder_Click);

            this.hpProvider.SetHelpKeyword(this.txtAutomaticProcessingFolder, resources.GetString("txtAutomaticProcessingFolder.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.txtAutomaticProcessingFolder, (HelpNavigator)resources.GetObject("txtAutomaticProcessingFolder.HelpNavigator"));
            resources.ApplyResources(this.txtAutomaticProcessingFolder, "txtAutomaticProcessingFolder");
            this.txtAutomaticProcessingFolder.Name = "txtAutomaticProcessingFolder";
            this.hpProvider.SetShowHelp(this.txtAutomaticProcessingFolder, (bool)resources.GetObject("txtAutomaticProcessingFolder.ShowHelp"));

            resources.ApplyResources(this.lblSelectAutomaticProcessingFolder, "lblSelectAutomaticProcessingFolder");
            this.hpProvider.SetHelpKeyword(this.lblSelectAutomaticProcessingFolder, resources.GetString("lblSelectAutomaticProcessingFolder.HelpKeyword"));
            this.hpProvider.SetHelpNavigator(this.lblSelectAutomaticProcessingFolder, (HelpNavigator)resources.GetObject("lblSelectAutomaticProcessingFolder.HelpNavigator"));
            this.lblSelectAutomaticProcessingFolder.Name = "lblSelectAutomaticProcessingFolder";
            this.hpProvider.SetShowHelp(this.lblSelectAutomaticProcessingFolder, (bool)resources.GetObject("lblSelectAutomaticProcessingFolder.ShowHelp"));

            resources.ApplyResources(this.hpProvider, "hpProvider");

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbActionSettings);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetupAutomaticFolderProcessing";
            this.hpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Load += new EventHandler(this.FormSetupAutomaticFolderProcessing_Load);
            this.gbActionSettings.ResumeLayout(false);
            this.gbActionSettings.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
