namespace paperCMD
{
	public partial class FormScan
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.scanButton = new System.Windows.Forms.Button();
			this.deskewCheckBox = new System.Windows.Forms.CheckBox();
			this.twainCheckBox = new System.Windows.Forms.CheckBox();
			this.deleteBlankCheckBox = new System.Windows.Forms.CheckBox();
			this.signCheckBox = new System.Windows.Forms.CheckBox();
			this.pdfCheckBox = new System.Windows.Forms.CheckBox();
			this.ocrCheckBox = new System.Windows.Forms.CheckBox();
			this.previewCheckBox = new System.Windows.Forms.CheckBox();
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			System.Windows.Forms.CheckBox[] checkBoxes = new System.Windows.Forms.CheckBox[] { this.deleteBlankCheckBox, this.deskewCheckBox, this.signCheckBox, this.pdfCheckBox, this.ocrCheckBox, this.previewCheckBox, this.twainCheckBox };
			string[] texts = new string[] { "Delete blank pages", "Deskew pages", "Sign documents", "PDF", "Full-text OCR", "Preview", "Write a TWAIN log" };
			for (int i = 0; i < checkBoxes.Length; i++)
			{
				checkBoxes[i].AutoSize = true;
				checkBoxes[i].Location = new System.Drawing.Point(12, 12 + i * 24);
				checkBoxes[i].TabIndex = i;
				checkBoxes[i].Text = texts[i];
				this.Controls.Add(checkBoxes[i]);
			}
			this.scanButton.Location = new System.Drawing.Point(12, 184);
			this.scanButton.Size = new System.Drawing.Size(100, 24);
			this.scanButton.TabIndex = checkBoxes.Length;
			this.scanButton.Text = "Scan";
			this.scanButton.Click += new System.EventHandler(this.scanButton_Click);
			this.Controls.Add(this.scanButton);
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
			this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
			this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
			this.ClientSize = new System.Drawing.Size(240, 220);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Name = "FormScan";
			this.Text = "Scan";
			this.Load += new System.EventHandler(this.FormScan_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
