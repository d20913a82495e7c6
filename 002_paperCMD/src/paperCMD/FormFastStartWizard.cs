/*
 * Runs a six-page step wizard that drives the main view through a fixed sequence of steps. As each
 * of the first five pages is committed, its handler calls a setup or scan method on the view given
 * to the constructor, so that view must be supplied before any page is committed. The finish page
 * has no commit handler. When the form closes, the checkbox state is copied into DontShowAgain for
 * the caller to read once the dialog has ended.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AeroWizard;

namespace paperCMD
{
    public partial class FormFastStartWizard : Form
    {
        private FormMainView controller;
        /// <summary>
        /// Set only in the FormClosed handler, so it holds false until the form has closed.
        /// </summary>
        private bool dontShowAgain;
        private System.ComponentModel.IContainer components;
        private AeroWizard.WizardPage introductionPage;
        private AeroWizard.WizardPage infoPage;
        private AeroWizard.WizardPage wizardPage3;
        private AeroWizard.WizardPage wizardPage4;
        private AeroWizard.WizardPage wizardPage5;
        private AeroWizard.StepWizardControl wizardControl;
        private System.Windows.Forms.CheckBox checkBoxDontShowAgain;
        private AeroWizard.WizardPage finishPage;

        public bool DontShowAgain {
            get {
                return dontShowAgain;
            }
            private set {
                dontShowAgain = value;
            }
        }

        public FormFastStartWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls already exist when the
        /// view is stored.
        /// </summary>
        public FormFastStartWizard(FormMainView view)
            : this()
        {
            controller = view;
        }

        private void FormFastStartWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reads the checkbox here rather than on each click, so the property reflects the
            // state at closing whatever way the form was closed.
            DontShowAgain = checkBoxDontShowAgain.Checked;
        }

        private void introductionPage_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            controller.SetupBatch();
        }

        private void infoPage_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            controller.SetupFilingsWithAddBlinking();
        }

        private void wizardPage3_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            controller.Scan();
        }

        private void wizardPage4_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            // Calls the same SetupBatch method as the first page, but here with one flag argument
            // and on the last page with two.
            controller.SetupBatch(StaticDataAccess.IntAt(1) != 0);
        }

        private void wizardPage5_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            controller.SetupBatch(StaticDataAccess.IntAt(0) != 0, StaticDataAccess.IntAt(1) != 0);
        }

        private void wizardControl_Finished(object sender, EventArgs e)
        {
        }

        private void wizardControl_Cancelling(object sender, CancelEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the Pages.Add calls sets the order in which the wizard shows the pages and
        /// fires their Commit handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFastStartWizard));
            this.wizardControl = new AeroWizard.StepWizardControl();
            this.introductionPage = new AeroWizard.WizardPage();
            this.infoPage = new AeroWizard.WizardPage();
            this.wizardPage3 = new AeroWizard.WizardPage();
            this.wizardPage4 = new AeroWizard.WizardPage();
            this.wizardPage5 = new AeroWizard.WizardPage();
            this.finishPage = new AeroWizard.WizardPage();
            this.checkBoxDontShowAgain = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.BackColor = System.Drawing.SystemColors.Control;
            this.wizardControl.CancelButtonText = StringResolver.LookupString(46762);
            this.wizardControl.ClassicStyle = (AeroWizard.WizardClassicStyle)StaticDataAccess.IntAt(2);
            this.wizardControl.Dock = (System.Windows.Forms.DockStyle)StaticDataAccess.IntAt(10);
            this.wizardControl.Font = new System.Drawing.Font(StringResolver.LookupString(46922), StaticDataAccess.FloatAt(5), (System.Drawing.FontStyle)StaticDataAccess.IntAt(0), (System.Drawing.GraphicsUnit)StaticDataAccess.IntAt(7), (byte)StaticDataAccess.IntAt(0));
            this.wizardControl.Location = new System.Drawing.Point(StaticDataAccess.IntAt(0), StaticDataAccess.IntAt(0));
            this.wizardControl.Name = StringResolver.LookupString(46729);
            this.wizardControl.NextButtonText = StringResolver.LookupString(46820);
            this.wizardControl.Pages.Add(this.introductionPage);
            this.wizardControl.Pages.Add(this.infoPage);
            this.wizardControl.Pages.Add(this.wizardPage3);
            this.wizardControl.Pages.Add(this.wizardPage4);
            this.wizardControl.Pages.Add(this.wizardPage5);
            this.wizardControl.Pages.Add(this.finishPage);
            this.wizardControl.Size = new System.Drawing.Size(StaticDataAccess.IntAt(83), StaticDataAccess.IntAt(84));
            this.wizardControl.StepListFont = new System.Drawing.Font(StringResolver.LookupString(46922), StaticDataAccess.FloatAt(6), (System.Drawing.FontStyle)StaticDataAccess.IntAt(0), (System.Drawing.GraphicsUnit)StaticDataAccess.IntAt(0));
            this.wizardControl.StepListWidth = StaticDataAccess.IntAt(39);
            this.wizardControl.Title = StringResolver.LookupString(46771);
            this.wizardControl.TabIndex = StaticDataAccess.IntAt(0);
            this.wizardControl.Text = StringResolver.LookupString(46623);
            this.wizardControl.TitleIcon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.LookupString(46592))));
            this.wizardControl.Cancelling += new System.ComponentModel.CancelEventHandler(this.wizardControl_Cancelling);
            this.wizardControl.Finished += new System.EventHandler(this.wizardControl_Finished);
            // 
            // introductionPage
            // 
            this.introductionPage.Name = StringResolver.LookupString(46936);
            this.introductionPage.Size = new System.Drawing.Size(StaticDataAccess.IntAt(0), StaticDataAccess.IntAt(85));
            this.wizardControl.SetStepText(this.introductionPage, StringResolver.LookupString(46932));
            this.introductionPage.TabIndex = StaticDataAccess.IntAt(2);
            this.introductionPage.Text = StringResolver.LookupString(46932);
            this.introductionPage.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.introductionPage_Commit);
            // 
            // infoPage
            // 
            this.infoPage.Name = StringResolver.LookupString(46781);
            this.infoPage.Size = new System.Drawing.Size(StaticDataAccess.IntAt(0), StaticDataAccess.IntAt(85));
            this.wizardControl.SetStepText(this.infoPage, StringResolver.LookupString(46932));
            this.infoPage.TabIndex = StaticDataAccess.IntAt(7);
            this.infoPage.Text = StringResolver.LookupString(46932);
            this.infoPage.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.infoPage_Commit);
            // 
            // wizardPage3
            // 
            this.wizardPage3.Name = StringResolver.LookupString(46828);
            this.wizardPage3.Size = new System.Drawing.Size(StaticDataAccess.IntAt(0), StaticDataAccess.IntAt(85));
            this.wizardControl.SetStepText(this.wizardPage3, StringResolver.LookupString(46932));
            this.wizardPage3.TabIndex = StaticDataAccess.IntAt(3);
            this.wizardPage3.Text = StringResolver.LookupString(46932);
            this.wizardPage3.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPage3_Commit);
            // 
            // wizardPage4
            // 
            this.wizardPage4.Name = StringResolver.LookupString(46693);
            this.wizardPage4.Size = new System.Drawing.Size(StaticDataAccess.IntAt(0), StaticDataAccess.IntAt(85));
            this.wizardControl.SetStepText(this.wizardPage4, StringResolver.LookupString(46932));
            this.wizardPage4.TabIndex = StaticDataAccess.IntAt(10);
            this.wizardPage4.Text = StringResolver.LookupString(46932);
            this.wizardPage4.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPage4_Commit);
            // 
            // wizardPage5
            // 
            this.wizardPage5.Name = StringResolver.LookupString(46813);
            this.wizardPage5.Size = new System.Drawing.Size(StaticDataAccess.IntAt(0), StaticDataAccess.IntAt(85));
            this.wizardControl.SetStepText(this.wizardPage5, StringResolver.LookupString(46932));
            this.wizardPage5.TabIndex = StaticDataAccess.IntAt(18);
            this.wizardPage5.Text = StringResolver.LookupString(46932);
            this.wizardPage5.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPage5_Commit);
            // 
            // finishPage
            // 
            this.finishPage.IsFinishPage = StaticDataAccess.IntAt(1) != 0;
            this.finishPage.Name = StringResolver.LookupString(46737);
            this.finishPage.Size = new System.Drawing.Size(StaticDataAccess.IntAt(0), StaticDataAccess.IntAt(85));
            this.wizardControl.SetStepText(this.finishPage, StringResolver.LookupString(46932));
            this.finishPage.TabIndex = StaticDataAccess.IntAt(5);
            this.finishPage.Text = StringResolver.LookupString(46932);
            // 
            // checkBoxDontShowAgain
            // 
            this.checkBoxDontShowAgain.AutoSize = StaticDataAccess.IntAt(1) != 0;
            this.checkBoxDontShowAgain.Location = new System.Drawing.Point(StaticDataAccess.IntAt(9), StaticDataAccess.IntAt(86));
            this.checkBoxDontShowAgain.Name = StringResolver.LookupString(46629);
            this.checkBoxDontShowAgain.Size = new System.Drawing.Size(StaticDataAccess.IntAt(87), StaticDataAccess.IntAt(88));
            this.checkBoxDontShowAgain.TabIndex = StaticDataAccess.IntAt(1);
            this.checkBoxDontShowAgain.Text = StringResolver.LookupString(46745);
            this.checkBoxDontShowAgain.UseVisualStyleBackColor = StaticDataAccess.IntAt(1) != 0;
            // 
            // FormFastStartWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(StaticDataAccess.FloatAt(7), StaticDataAccess.FloatAt(7));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)StaticDataAccess.IntAt(2);
            this.ClientSize = new System.Drawing.Size(StaticDataAccess.IntAt(83), StaticDataAccess.IntAt(84));
            this.Controls.Add(this.checkBoxDontShowAgain);
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)StaticDataAccess.IntAt(2);
            this.MaximizeBox = StaticDataAccess.IntAt(0) != 0;
            this.MinimizeBox = StaticDataAccess.IntAt(0) != 0;
            this.Name = StringResolver.LookupString(46793);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)StaticDataAccess.IntAt(3);
            this.Text = StringResolver.LookupString(46793);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormFastStartWizard_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.ResumeLayout(StaticDataAccess.IntAt(0) != 0);
            this.PerformLayout();
        }
    }
}
