/*
 * Edits the target folder of a folder filing and keeps the held Filing in step with the text box.
 * Typing or browsing updates the filing, and validation refuses a folder that another filing
 * already targets.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace paperCMD
{
	/// <summary>
	/// Provides a user control for filing into a folder.
	/// </summary>
	public class FilingFolderView : FilingBaseView
	{
		private Filing m_Filing;
		private IContainer components;
		private Label labelFolder;
		private TextBox textboxFolder;
		private Button buttonBrowse;
		private ErrorProvider errorProvider1;

		public FilingFolderView()
		{
			InitializeComponent();
			// The designer sets no Text, so the new filing starts with an empty folder.
			m_Filing = new Filing(FilingType.Folder, textboxFolder.Text);
		}

		/// <summary>
		/// Returns the filing. The filing name is edited in the FilingView.
		/// </summary>
		public override Filing GetFiling()
		{
			return m_Filing;
		}

		public override void SetFiling(Filing f)
		{
			m_Filing = f;
			// m_Filing is replaced first, so the TextChanged this assignment raises writes the
			// folder back into f itself.
			textboxFolder.Text = f.Folder;
		}

		private void textboxFolder_TextChanged(object sender, EventArgs e)
		{
			m_Filing.Folder = textboxFolder.Text;
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				// The dialog opens at the filing's absolute path. On Cancel the box keeps its
				// text.
				dialog.SelectedPath = m_Filing.AbsolutePath;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					textboxFolder.Text = dialog.SelectedPath;
			}
		}

		private void textboxFolder_Validating(object sender, CancelEventArgs e)
		{
			string error;
			// Assumes the parent form is a FormSetupFilings and the grandparent a FilingBaseView;
			// otherwise the cast throws. Cancelling keeps focus in the box until the target is
			// unique.
			if (((FormSetupFilings)this.ParentForm).FindFilingWithSameTarget((FilingBaseView)this.Parent.Parent, out error))
			{
				e.Cancel = true;
				errorProvider1.SetError(textboxFolder, error);
			}
		}

		private void textboxFolder_Validated(object sender, EventArgs e)
		{
			// An empty string removes the error icon.
			errorProvider1.SetError(textboxFolder, "");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.labelFolder = new Label();
			this.textboxFolder = new TextBox();
			this.buttonBrowse = new Button();
			this.errorProvider1 = new ErrorProvider(this.components);
			((ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			this.labelFolder.AutoSize = true;
			this.labelFolder.Location = new System.Drawing.Point(3, 8);
			this.labelFolder.Text = "Folder:";
			this.textboxFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textboxFolder.Location = new System.Drawing.Point(90, 5);
			this.textboxFolder.Name = "textboxFolder";
			this.textboxFolder.Size = new System.Drawing.Size(250, 20);
			this.textboxFolder.TextChanged += new EventHandler(this.textboxFolder_TextChanged);
			this.textboxFolder.Validating += new CancelEventHandler(this.textboxFolder_Validating);
			this.textboxFolder.Validated += new EventHandler(this.textboxFolder_Validated);
			this.buttonBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonBrowse.Location = new System.Drawing.Point(350, 3);
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
			this.errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			this.errorProvider1.ContainerControl = this;
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.textboxFolder);
			this.Controls.Add(this.labelFolder);
			this.Name = "FilingFolderView";
			this.Size = new System.Drawing.Size(440, 30);
			((ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
