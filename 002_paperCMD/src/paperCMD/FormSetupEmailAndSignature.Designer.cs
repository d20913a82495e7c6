using System.Drawing;
using System.Windows.Forms;

namespace paperCMD
{
    partial class FormSetupEmailAndSignature
    {
        private System.Windows.Forms.HelpProvider helpProvider;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetupEmailAndSignature));
            this.labelCert = new Label();
            this.textBoxCert = new TextBox();
            this.buttonSelectCert = new Button();
            this.buttonShowCert = new Button();
            this.groupBoxSignatureBox = new GroupBox();
            this.buttonCreateCert = new Button();
            this.buttonExportCert = new Button();
            this.groupBoxMailFrame = new GroupBox();
            this.buttonTestEmail = new Button();
            this.textBoxMailPassword = new TextBox();
            this.textBoxMailUser = new TextBox();
            this.textBoxMailPort = new TextBox();
            this.textBoxMailServer = new TextBox();
            this.textBoxMailEmail = new TextBox();
            this.labelEmailAdresse = new Label();
            this.labelSmtpServer = new Label();
            this.labelMailPort = new Label();
            this.labelUsername = new Label();
            this.labelMailPasswort = new Label();
            this.buttonAcceptInput = new Button();
            this.buttonCancel = new Button();
            this.helpProvider = new HelpProvider();
            this.groupBoxSignatureBox.SuspendLayout();
            this.groupBoxMailFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCert
            // 
            resources.ApplyResources(this.labelCert, "labelCert");
            this.labelCert.Name = "labelCert";
            // 
            // textBoxCert
            // 
            resources.ApplyResources(this.textBoxCert, "textBoxCert");
            this.helpProvider.SetHelpString(this.textBoxCert, resources.GetString("textBoxCert.HelpString"));
            this.helpProvider.SetHelpNavigator(this.textBoxCert, (HelpNavigator)resources.GetObject("textBoxCert.HelpNavigator"));
            this.textBoxCert.Name = "textBoxCert";
            this.helpProvider.SetShowHelp(this.textBoxCert, (bool)resources.GetObject("textBoxCert.ShowHelp"));
            // 
            // buttonSelectCert
            // 
            resources.ApplyResources(this.buttonSelectCert, "buttonSelectCert");
            this.helpProvider.SetHelpString(this.buttonSelectCert, resources.GetString("buttonSelectCert.HelpString"));
            this.helpProvider.SetHelpNavigator(this.buttonSelectCert, (HelpNavigator)resources.GetObject("buttonSelectCert.HelpNavigator"));
            this.buttonSelectCert.Name = "buttonSelectCert";
            this.helpProvider.SetShowHelp(this.buttonSelectCert, (bool)resources.GetObject("buttonSelectCert.ShowHelp"));
            this.buttonSelectCert.UseVisualStyleBackColor = true;
            this.buttonSelectCert.Click += new System.EventHandler(this.buttonSelectCert_Click);
            // 
            // buttonShowCert
            // 
            resources.ApplyResources(this.buttonShowCert, "buttonShowCert");
            this.helpProvider.SetHelpString(this.buttonShowCert, resources.GetString("buttonShowCert.HelpString"));
            this.helpProvider.SetHelpNavigator(this.buttonShowCert, (HelpNavigator)resources.GetObject("buttonShowCert.HelpNavigator"));
            this.buttonShowCert.Name = "buttonShowCert";
            this.helpProvider.SetShowHelp(this.buttonShowCert, (bool)resources.GetObject("buttonShowCert.ShowHelp"));
            this.buttonShowCert.UseVisualStyleBackColor = true;
            this.buttonShowCert.Click += new System.EventHandler(this.buttonShowCert_Click);
            // 
            // groupBoxSignatureBox
            // 
            resources.ApplyResources(this.groupBoxSignatureBox, "groupBoxSignatureBox");
            this.groupBoxSignatureBox.Controls.Add(this.buttonCreateCert);
            this.groupBoxSignatureBox.Controls.Add(this.buttonExportCert);
            this.groupBoxSignatureBox.Controls.Add(this.buttonShowCert);
            this.groupBoxSignatureBox.Controls.Add(this.buttonSelectCert);
            this.groupBoxSignatureBox.Controls.Add(this.textBoxCert);
            this.groupBoxSignatureBox.Controls.Add(this.labelCert);
            this.groupBoxSignatureBox.Name = "groupBoxSignatureBox";
            this.groupBoxSignatureBox.TabStop = false;
            // 
            // buttonCreateCert
            // 
            resources.ApplyResources(this.buttonCreateCert, "buttonCreateCert");
            this.helpProvider.SetHelpString(this.buttonCreateCert, resources.GetString("buttonCreateCert.HelpString"));
            this.helpProvider.SetHelpNavigator(this.buttonCreateCert, (HelpNavigator)resources.GetObject("buttonCreateCert.HelpNavigator"));
            this.buttonCreateCert.Name = "buttonCreateCert";
            this.helpProvider.SetShowHelp(this.buttonCreateCert, (bool)resources.GetObject("buttonCreateCert.ShowHelp"));
            this.buttonCreateCert.UseVisualStyleBackColor = true;
            this.buttonCreateCert.Click += new System.EventHandler(this.buttonCreateCert_Click);
            // 
            // buttonExportCert
            // 
            resources.ApplyResources(this.buttonExportCert, "buttonExportCert");
            this.helpProvider.SetHelpString(this.buttonExportCert, resources.GetString("buttonExportCert.HelpString"));
            this.helpProvider.SetHelpNavigator(this.buttonExportCert, (HelpNavigator)resources.GetObject("buttonExportCert.HelpNavigator"));
            this.buttonExportCert.Name = "buttonExportCert";
            this.helpProvider.SetShowHelp(this.buttonExportCert, (bool)resources.GetObject("buttonExportCert.ShowHelp"));
            this.buttonExportCert.UseVisualStyleBackColor = true;
            this.buttonExportCert.Click += new System.EventHandler(this.buttonExportCert_Click);
            // 
            // groupBoxMailFrame
            // 
            resources.ApplyResources(this.groupBoxMailFrame, "groupBoxMailFrame");
            this.groupBoxMailFrame.Controls.Add(this.buttonTestEmail);
            this.groupBoxMailFrame.Controls.Add(this.textBoxMailPassword);
            this.groupBoxMailFrame.Controls.Add(this.textBoxMailUser);
            this.groupBoxMailFrame.Controls.Add(this.textBoxMailPort);
            this.groupBoxMailFrame.Controls.Add(this.textBoxMailServer);
            this.groupBoxMailFrame.Controls.Add(this.textBoxMailEmail);
            this.groupBoxMailFrame.Controls.Add(this.labelEmailAdresse);
            this.groupBoxMailFrame.Controls.Add(this.labelSmtpServer);
            this.groupBoxMailFrame.Controls.Add(this.labelMailPort);
            this.groupBoxMailFrame.Controls.Add(this.labelUsername);
            this.groupBoxMailFrame.Controls.Add(this.labelMailPasswort);
            this.groupBoxMailFrame.Name = "groupBoxMailFrame";
            this.groupBoxMailFrame.TabStop = false;
            // 
            // buttonTestEmail
            // 
            resources.ApplyResources(this.buttonTestEmail, "buttonTestEmail");
            this.helpProvider.SetHelpString(this.buttonTestEmail, resources.GetString("buttonTestEmail.HelpString"));
            this.helpProvider.SetHelpNavigator(this.buttonTestEmail, (HelpNavigator)resources.GetObject("buttonTestEmail.HelpNavigator"));
            this.buttonTestEmail.Name = "buttonTestEmail";
            this.helpProvider.SetShowHelp(this.buttonTestEmail, (bool)resources.GetObject("buttonTestEmail.ShowHelp"));
            this.buttonTestEmail.UseVisualStyleBackColor = true;
            this.buttonTestEmail.Click += new System.EventHandler(this.buttonTestEmail_Click);
            // 
            // textBoxMailPassword
            // 
            resources.ApplyResources(this.textBoxMailPassword, "textBoxMailPassword");
            this.helpProvider.SetHelpString(this.textBoxMailPassword, resources.GetString("textBoxMailPassword.HelpString"));
            this.helpProvider.SetHelpNavigator(this.textBoxMailPassword, (HelpNavigator)resources.GetObject("textBoxMailPassword.HelpNavigator"));
            this.textBoxMailPassword.Name = "textBoxMailPassword";
            this.helpProvider.SetShowHelp(this.textBoxMailPassword, (bool)resources.GetObject("textBoxMailPassword.ShowHelp"));
            this.textBoxMailPassword.UseSystemPasswordChar = true;
            this.textBoxMailPassword.Click += new System.EventHandler(this.textBoxMailPassword_Click);
            // 
            // textBoxMailUser
            // 
            resources.ApplyResources(this.textBoxMailUser, "textBoxMailUser");
            this.helpProvider.SetHelpString(this.textBoxMailUser, resources.GetString("textBoxMailUser.HelpString"));
            this.helpProvider.SetHelpNavigator(this.textBoxMailUser, (HelpNavigator)resources.GetObject("textBoxMailUser.HelpNavigator"));
            this.textBoxMailUser.Name = "textBoxMailUser";
            this.helpProvider.SetShowHelp(this.textBoxMailUser, (bool)resources.GetObject("textBoxMailUser.ShowHelp"));
            // 
            // textBoxMailPort
            // 
            resources.ApplyResources(this.textBoxMailPort, "textBoxMailPort");
            this.helpProvider.SetHelpString(this.textBoxMailPort, resources.GetString("textBoxMailPort.HelpString"));
            this.helpProvider.SetHelpNavigator(this.textBoxMailPort, (HelpNavigator)resources.GetObject("textBoxMailPort.HelpNavigator"));
            this.textBoxMailPort.Name = "textBoxMailPort";
            this.helpProvider.SetShowHelp(this.textBoxMailPort, (bool)resources.GetObject("textBoxMailPort.ShowHelp"));
            // 
            // textBoxMailServer
            // 
            resources.ApplyResources(this.textBoxMailServer, "textBoxMailServer");
            this.helpProvider.SetHelpString(this.textBoxMailServer, resources.GetString("textBoxMailServer.HelpString"));
            this.helpProvider.SetHelpNavigator(this.textBoxMailServer, (HelpNavigator)resources.GetObject("textBoxMailServer.HelpNavigator"));
            this.textBoxMailServer.Name = "textBoxMailServer";
            this.helpProvider.SetShowHelp(this.textBoxMailServer, (bool)resources.GetObject("textBoxMailServer.ShowHelp"));
            // 
            // textBoxMailEmail
            // 
            resources.ApplyResources(this.textBoxMailEmail, "textBoxMailEmail");
            this.helpProvider.SetHelpString(this.textBoxMailEmail, resources.GetString("textBoxMailEmail.HelpString"));
            this.helpProvider.SetHelpNavigator(this.textBoxMailEmail, (HelpNavigator)resources.GetObject("textBoxMailEmail.HelpNavigator"));
            this.textBoxMailEmail.Name = "textBoxMailEmail";
            this.helpProvider.SetShowHelp(this.textBoxMailEmail, (bool)resources.GetObject("textBoxMailEmail.ShowHelp"));
            // 
            // labelEmailAdresse
            // 
            resources.ApplyResources(this.labelEmailAdresse, "labelEmailAdresse");
            this.labelEmailAdresse.Name = "labelEmailAdresse";
            // 
            // labelSmtpServer
            // 
            resources.ApplyResources(this.labelSmtpServer, "labelSmtpServer");
            this.labelSmtpServer.Name = "labelSmtpServer";
            // 
            // labelMailPort
            // 
            resources.ApplyResources(this.labelMailPort, "labelMailPort");
            this.labelMailPort.Name = "labelMailPort";
            // 
            // labelUsername
            // 
            resources.ApplyResources(this.labelUsername, "labelUsername");
            this.labelUsername.Name = "labelUsername";
            // 
            // labelMailPasswort
            // 
            resources.ApplyResources(this.labelMailPasswort, "labelMailPasswort");
            this.labelMailPasswort.Name = "labelMailPasswort";
            // 
            // buttonAcceptInput
            // 
            resources.ApplyResources(this.buttonAcceptInput, "buttonAcceptInput");
            this.buttonAcceptInput.DialogResult = DialogResult.OK;
            this.helpProvider.SetHelpString(this.buttonAcceptInput, resources.GetString("buttonAcceptInput.HelpString"));
            this.helpProvider.SetHelpNavigator(this.buttonAcceptInput, (HelpNavigator)resources.GetObject("buttonAcceptInput.HelpNavigator"));
            this.buttonAcceptInput.Name = "buttonAcceptInput";
            this.helpProvider.SetShowHelp(this.buttonAcceptInput, (bool)resources.GetObject("buttonAcceptInput.ShowHelp"));
            this.buttonAcceptInput.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.helpProvider.SetHelpString(this.buttonCancel, resources.GetString("buttonCancel.HelpString"));
            this.helpProvider.SetHelpNavigator(this.buttonCancel, (HelpNavigator)resources.GetObject("buttonCancel.HelpNavigator"));
            this.buttonCancel.Name = "buttonCancel";
            this.helpProvider.SetShowHelp(this.buttonCancel, (bool)resources.GetObject("buttonCancel.ShowHelp"));
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // FormSetupEmailAndSignature
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAcceptInput);
            this.Controls.Add(this.groupBoxMailFrame);
            this.Controls.Add(this.groupBoxSignatureBox);
            this.HelpButton = true;
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.helpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetupEmailAndSignature";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.FormClosing += new FormClosingEventHandler(this.FormSetupEmailAndSignature_FormClosing);
            this.groupBoxSignatureBox.ResumeLayout(false);
            this.groupBoxSignatureBox.PerformLayout();
            this.groupBoxMailFrame.ResumeLayout(false);
            this.groupBoxMailFrame.PerformLayout();
            this.ResumeLayout(false);
        }
        private Label labelCert;
        private Label labelSmtpServer;
        private Label labelMailPasswort;
        private TextBox textBoxMailPort;
        private Label labelEmailAdresse;
        private Label labelMailPort;
        private Label labelUsername;
        private TextBox textBoxMailUser;
        private GroupBox groupBoxMailFrame;
        private Button buttonTestEmail;
        private Button buttonAcceptInput;
        private Button buttonCancel;
        private TextBox textBoxCert;
        private Button buttonSelectCert;
        private Button buttonShowCert;
        private GroupBox groupBoxSignatureBox;
        private Button buttonCreateCert;
        private Button buttonExportCert;
        private TextBox textBoxMailEmail;
        private TextBox textBoxMailPassword;
        private TextBox textBoxMailServer;

        #endregion

    }
}
