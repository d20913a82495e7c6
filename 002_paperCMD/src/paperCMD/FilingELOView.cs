using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace paperCMD
{
	/// <summary>
	/// Provides a control for preconfigured ELO filing.
	/// </summary>
	public partial class FilingELOView : FilingBaseView
	{
		private ELOWrapper ELOControl;
		private ELOSetting m_Setting;
		private Filing m_Filing;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelFolder;
		private System.Windows.Forms.Button buttonSelectMask;
		private System.Windows.Forms.TextBox textboxFolder;
		private System.Windows.Forms.ErrorProvider errorProvider1;

		/// <summary>
		/// Creates a instance.
		/// </summary>
		public FilingELOView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Without the archive bridge, folder selection stays disabled, the path shows the raw
			// folder value, and every folder validates.
			ELOControl = AppStartup.EloBridge;

			if (ELOControl == null)
			{
				this.buttonSelectMask.Enabled = false;
			}
			m_Setting = new ELOSetting();
			// A fresh setting wrapped in a new filing, returned by GetFiling until SetFiling
			// replaces both.
			m_Filing = new Filing(m_Setting);



		}
		/// <summary>
		/// Returns the filing. The filingname is editable in FilingView form!
		/// </summary>
		public override Filing GetFiling()
		{
			return m_Filing;
		}
		public override void SetFiling(Filing f)
		{
			// The bridge is read again here, and mask selection is disabled when it is missing.
			this.ELOControl = AppStartup.EloBridge;

			if (ELOControl == null)
			{
				this.buttonSelectMask.Enabled = false;
			}
			m_Filing = f;
			m_Setting = f.ELOPath;
			textboxFolder.Text = ELOPathString(m_Setting);
		}

		private void buttonSelectMask_Click(object sender, EventArgs e)
		{

			EditEloSetting(ref m_Setting);

			textboxFolder.Text = ELOPathString(m_Setting);

		}



		/// <summary>
		/// The archive path of the setting's folder ("/" the root), "" when it has none.
		/// </summary>
		private string ELOPathString(ELOSetting setting)
		{
			if (ELOControl == null)
				return setting.folder.ToString();
			string path = ELOControl.GetPath(setting.folder);
			// A null path shows as empty; a returned "A/B" shows as "/A/B".
			return path == null ? "" : "/" + path;
		}

		/// <summary>
		/// Lets the user pick the setting's folder in the archive, then its mask with the keyword values.
		/// </summary>
		private void EditEloSetting(ref ELOSetting setting)
		{
			FormSetuppaperCMD.EditEloSetting(this, ELOControl, ref setting);
		}

		private void textboxFolder_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string reason;
			bool ok = ELOFolderFilingIsValid(textboxFolder.Text, out reason);
			if (ok == false)
			{
				e.Cancel = true;
				errorProvider1.SetError(textboxFolder, reason);
			}


		}

		private void textboxFolder_Validated(object sender, System.EventArgs e)
		{
			// The error is read before clearing, so the whole form is revalidated only when this
			// field had failed. Other filings flagged for the same target then get rechecked.
			string text = errorProvider1.GetError(textboxFolder);
			errorProvider1.SetError(textboxFolder, "");
			if (text != "")
				((FormSetupFilings)this.ParentForm).ValidateChildren();
		}

		private bool ELOFolderFilingIsValid(string path, out string error)
		{
			if (ELOControl == null)
			{
				error = "";
				return true;
			}

			int folderIndex = ELOControl.GetFolderIndex(path);

			// A folder index of 0 is rejected as an invalid folder.
			if (folderIndex == 0)
			{

				error = Properties.Resources.GetString77();
				return false;

			}

			// The parent form must be a FormSetupFilings and the grandparent a FilingBaseView, or
			// the casts throw.
			if (((FormSetupFilings)this.ParentForm).FindFilingWithSameTarget((FilingBaseView)this.Parent.Parent, out error))
			{
				return false;
			}
			error = "";
			return true;

		}

		#region Dispose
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
		#endregion

	}
}
