/*
 * A user control that edits the recipient address of an e-mail filing. The control holds one
 * Filing in ViewedFiling, fills the text box from it in SetFiling, and copies the text box back
 * into its Recipient each time the text changes or is validated.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace paperCMD
{
	/// <summary>
	/// Provides a user control for filing via e-mail.
	/// </summary>
	public class FilingEmailView : FilingBaseView
	{
		/// <summary>
		/// The viewed filing.
		/// </summary>
		public Filing ViewedFiling;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox filedlgFiling;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Label labelRecipient;

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public FilingEmailView()
		{
			InitializeComponent();
			// The text box text, set from resources by InitializeComponent, becomes the new
			// filing's recipient.
			this.ViewedFiling = new Filing(FilingType.Email, this.filedlgFiling.Text);

		}

		/// <summary>
		/// Constructor with filing parameter.
		/// </summary>
		/// <param name="f">The filing.</param>
		public FilingEmailView(Filing f)
		{
			InitializeComponent();
			this.SetFiling(f);

		}

		/// <summary>
		/// Returns the Filing.
		/// </summary>
		public override Filing GetFiling()
		{
			return ViewedFiling;
		}
		/// <summary>
		/// Sets the filing.
		/// </summary>
		public override void SetFiling(Filing f)
		{
			// ViewedFiling is assigned before the text box so that the TextChanged handler fired
			// by the next line writes into the new filing.
			ViewedFiling = f;
			this.filedlgFiling.Text = f.Recipient;
		}



		/// <summary>
		/// Wired to both TextChanged and Validating, so the filing follows every edit; it clears
		/// any shown error and never cancels validation.
		/// </summary>
		private void filedlgFiling_Validating(object sender, EventArgs e)
		{
			string error = errorProvider1.GetError(filedlgFiling);
			errorProvider1.SetError(filedlgFiling, "");
			ViewedFiling.Recipient = filedlgFiling.Text;
		}

		/// <summary>
		/// Removes the component.
		/// </summary>
		/// <param name="disposing"></param>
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilingEmailView));
			this.filedlgFiling = new System.Windows.Forms.TextBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.labelRecipient = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			//
			// filedlgFiling
			//
			resources.ApplyResources(this.filedlgFiling, StringResolver.LookupString(35356));
			this.errorProvider1.SetError(this.filedlgFiling, resources.GetString(StringResolver.LookupString(35444)));
			this.errorProvider1.SetIconAlignment(this.filedlgFiling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringResolver.LookupString(35458)))));
			this.errorProvider1.SetIconPadding(this.filedlgFiling, ((int)(resources.GetObject(StringResolver.LookupString(35564)))));
			this.filedlgFiling.Name = StringResolver.LookupString(35356);
			this.filedlgFiling.Validating += new System.ComponentModel.CancelEventHandler(this.filedlgFiling_Validating);
			this.filedlgFiling.TextChanged += new System.EventHandler(this.filedlgFiling_Validating);
			//
			// errorProvider1
			//
			this.errorProvider1.ContainerControl = this;
			resources.ApplyResources(this.errorProvider1, StringResolver.LookupString(35216));
			//
			// labelRecipient
			//
			resources.ApplyResources(this.labelRecipient, StringResolver.LookupString(35405));
			this.errorProvider1.SetError(this.labelRecipient, resources.GetString(StringResolver.LookupString(35508)));
			this.errorProvider1.SetIconAlignment(this.labelRecipient, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringResolver.LookupString(35489)))));
			this.errorProvider1.SetIconPadding(this.labelRecipient, ((int)(resources.GetObject(StringResolver.LookupString(35414)))));
			this.labelRecipient.Name = StringResolver.LookupString(35405);
			//
			// FilingEmailView
			//
			resources.ApplyResources(this, StringResolver.LookupString(35528));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.Controls.Add(this.labelRecipient);
			this.Controls.Add(this.filedlgFiling);
			this.errorProvider1.SetError(this, resources.GetString(StringResolver.LookupString(35260)));
			this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringResolver.LookupString(35378)))));
			this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject(StringResolver.LookupString(35374)))));
			this.Name = StringResolver.LookupString(35232);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
