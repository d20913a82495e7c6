/*
 * Shows a top-most message box with either a colour swatch or, when the colour is fully
 * transparent, a "don't show again" check box. The state of that check box is mirrored in the
 * public DontShowAgain field. Callers may set the field before showing the box and read it after
 * the box closes. When the box is hidden while not modal, its window handle is rebuilt.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace paperCMD
{
    /// <summary>
    /// Asynchroner MessageBox. Kann parallel zum Hauptprogramm angezeigt werden und ermöglicht eine Fortschrittsanzeige.
    /// </summary>
    public partial class FormAsyncMessageBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read when the form loads to pre-tick the check box, and rewritten on every tick or
        /// untick.
        /// </summary>
        public bool DontShowAgain;

        #region "Konstruktoren"
        /// <summary>
        /// A message with a colour swatch; a transparent colour shows none and offers "don't show again" instead.
        /// </summary>
        public FormAsyncMessageBox(string message, Color color)
        {
            InitializeComponent();
            _lblMessage.Text = message;
            picIcon.BackColor = color;
        }
        #endregion

        #region "UI-Ereignisse"
        void chkDontShowAgain_CheckedChanged(object sender, EventArgs e)
        {
            DontShowAgain = chkDontShowAgain.Checked;
        }

        /// <summary>
        /// A box shown, hidden and then shown as a dialog (as the calibration does) takes no input under mono
        /// unless its window is made anew once it is hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // IsHandleCreated keeps a box that never got a window from creating one here, and a
            // modal box being hidden is left as it is.
            if (!Visible && IsHandleCreated && !Modal)
            {
                RecreateHandle();
            }
        }

        void FormAsyncMessageBox_Load(object sender, EventArgs e)
        {
            // Only the alpha channel decides: Color.Transparent has A = 0 and hides the swatch,
            // while an opaque colour such as Color.Red (A = 255) shows it.
            picIcon.Visible = picIcon.BackColor.A != 0;
            chkDontShowAgain.Visible = !picIcon.Visible;
            chkDontShowAgain.Checked = DontShowAgain;
        }
        #endregion

        #region "Disposeable-Pattern"
        protected override void Dispose(bool disposing)
        {
            // The do/while(false) lets break skip disposing components when disposing is false,
            // and base.Dispose still runs in both cases.
            do
            {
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

        #region "Controls and InitializeComponent"
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label _lblMessage;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Button _cmdOK;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.ProgressBar prgProgress;
        private System.Windows.Forms.Button cmdCancel;
        private CheckBox chkDontShowAgain;
        private System.Windows.Forms.HelpProvider hlpMessage;
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAsyncMessageBox));
            _lblMessage = new System.Windows.Forms.Label();
            picIcon = new System.Windows.Forms.PictureBox();
            _cmdOK = new System.Windows.Forms.Button();
            lblProgress = new System.Windows.Forms.Label();
            prgProgress = new System.Windows.Forms.ProgressBar();
            cmdCancel = new System.Windows.Forms.Button();
            chkDontShowAgain = new CheckBox();
            hlpMessage = new HelpProvider();
            ((System.ComponentModel.ISupportInitialize)picIcon).BeginInit();
            SuspendLayout();
            // 
            // _lblMessage
            // 
            resources.ApplyResources(_lblMessage, "_lblMessage");
            _lblMessage.Name = "_lblMessage";
            // 
            // picIcon
            // 
            resources.ApplyResources(picIcon, "picIcon");
            picIcon.Name = "picIcon";
            picIcon.TabStop = false;
            // 
            // cmdOK
            // 
            _cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            hlpMessage.SetHelpKeyword(_cmdOK, resources.GetString("cmdOK.HelpKeyword"));
            hlpMessage.SetHelpNavigator(_cmdOK, (System.Windows.Forms.HelpNavigator)resources.GetObject("cmdOK.HelpNavigator"));
            resources.ApplyResources(_cmdOK, "_cmdOK");
            _cmdOK.Name = "_cmdOK";
            hlpMessage.SetShowHelp(_cmdOK, (bool)resources.GetObject("cmdOK.ShowHelp"));
            _cmdOK.UseVisualStyleBackColor = true;
            // 
            // lblProgress
            // 
            lblProgress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(lblProgress, "lblProgress");
            lblProgress.Name = "lblProgress";
            // 
            // prgProgress
            // 
            resources.ApplyResources(prgProgress, "prgProgress");
            prgProgress.Name = "prgProgress";
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            hlpMessage.SetHelpKeyword(cmdCancel, resources.GetString("cmdCancel.HelpKeyword"));
            hlpMessage.SetHelpNavigator(cmdCancel, (System.Windows.Forms.HelpNavigator)resources.GetObject("cmdCancel.HelpNavigator"));
            resources.ApplyResources(cmdCancel, "cmdCancel");
            cmdCancel.Name = "cmdCancel";
            hlpMessage.SetShowHelp(cmdCancel, (bool)resources.GetObject("cmdCancel.ShowHelp"));
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // chkDontShowAgain
            // 
            resources.ApplyResources(chkDontShowAgain, "chkDontShowAgain");
            hlpMessage.SetHelpKeyword(chkDontShowAgain, resources.GetString("chkDontShowAgain.HelpKeyword"));
            hlpMessage.SetHelpNavigator(chkDontShowAgain, (System.Windows.Forms.HelpNavigator)resources.GetObject("chkDontShowAgain.HelpNavigator"));
            chkDontShowAgain.Name = "chkDontShowAgain";
            hlpMessage.SetShowHelp(chkDontShowAgain, (bool)resources.GetObject("chkDontShowAgain.ShowHelp"));
            chkDontShowAgain.UseVisualStyleBackColor = true;
            chkDontShowAgain.CheckedChanged += chkDontShowAgain_CheckedChanged;
            // 
            // hlpMessage
            // 
            resources.ApplyResources(hlpMessage, "hlpMessage");
            // 
            // FormAsyncMessageBox
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            ControlBox = false;
            Controls.Add(chkDontShowAgain);
            Controls.Add(cmdCancel);
            Controls.Add(prgProgress);
            Controls.Add(lblProgress);
            Controls.Add(_cmdOK);
            Controls.Add(picIcon);
            Controls.Add(_lblMessage);
            hlpMessage.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            hlpMessage.SetHelpNavigator(this, (System.Windows.Forms.HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            Name = "FormAsyncMessageBox";
            hlpMessage.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            TopMost = true;
            Load += FormAsyncMessageBox_Load;
            ((System.ComponentModel.ISupportInitialize)picIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
