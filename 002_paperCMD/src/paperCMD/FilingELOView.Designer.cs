namespace paperCMD
{
	partial class FilingELOView
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelFolder = new System.Windows.Forms.Label();
			this.textboxFolder = new System.Windows.Forms.TextBox();
			this.buttonSelectMask = new System.Windows.Forms.Button();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// labelFolder
			// 
			this.labelFolder.AutoSize = true;
			this.labelFolder.Location = new System.Drawing.Point(3, 8);
			this.labelFolder.Name = "labelFolder";
			this.labelFolder.Text = "ELO folder:";
			// 
			// textboxFolder
			// 
			this.textboxFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textboxFolder.Location = new System.Drawing.Point(90, 5);
			this.textboxFolder.Name = "textboxFolder";
			this.textboxFolder.ReadOnly = true;
			this.textboxFolder.Size = new System.Drawing.Size(250, 20);
			this.textboxFolder.Validating += new System.ComponentModel.CancelEventHandler(this.textboxFolder_Validating);
			this.textboxFolder.Validated += new System.EventHandler(this.textboxFolder_Validated);
			// 
			// buttonSelectMask
			// 
			this.buttonSelectMask.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonSelectMask.Location = new System.Drawing.Point(350, 3);
			this.buttonSelectMask.Name = "buttonSelectMask";
			this.buttonSelectMask.Size = new System.Drawing.Size(75, 23);
			this.buttonSelectMask.Text = "Folder...";
			this.buttonSelectMask.UseVisualStyleBackColor = true;
			this.buttonSelectMask.Click += new System.EventHandler(this.buttonSelectMask_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider1.ContainerControl = this;
			// 
			// FilingELOView
			// 
			this.Controls.Add(this.buttonSelectMask);
			this.Controls.Add(this.textboxFolder);
			this.Controls.Add(this.labelFolder);
			this.Name = "FilingELOView";
			this.Size = new System.Drawing.Size(440, 30);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
