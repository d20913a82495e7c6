/*
 * Dialog that shows the configured filings as FilingView controls in a panel, lets the user add
 * new ones of four kinds from the Add button's menu, and writes them back to the program
 * configuration. Load builds one view per entry of AppStartup.Config.Filings. The filing views
 * call back into this form to check for name and target conflicts, to move a filing to the top and
 * to revalidate targets. Save replaces the configured list with the panel's filings in panel
 * order, carries each renamed filing into every batch setting that refers to its old name, then
 * saves and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using paperCMD.Properties;

namespace paperCMD
{
	public class FormSetupFilings : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private de.solleNix.paperCMD.UI.Blinking.BlinkButton btAdd;
		private System.Windows.Forms.ImageList A5Images;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem expandSubfilingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem collapseSubfilingsToolStripMenuItem;
		private System.Windows.Forms.Button btSave;
		private System.Windows.Forms.Button btQuit;
		private System.Windows.Forms.ToolStripMenuItem addSubfilingToolStripMenuItem;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.Windows.Forms.ToolStripMenuItem moveToTopToolStripMenuItem;

		public FormSetupFilings(bool addFilingBlinking = false)
		{
			InitializeComponent();
			helpProvider.HelpNamespace = AppStartup.GetLogFileName();
			// Menu item 2 is addSubfilingToolStripMenuItem, whose handler sets up the Elo filing;
			// it is disabled when no EloBridge is available.
			if(AppStartup.EloBridge == null)
				contextMenuStrip1.Items[2].Enabled = false;

			// In this mode the image is dropped and the button's text and tip are set through
			// SetTextAndTip with the two resource keys.
			if (addFilingBlinking)
			{
				btAdd.Image = null;
				btAdd.SetTextAndTip("btSaveChanges", "btAdd");
			}
		}

		private void btAdd_MouseEnter(object sender, EventArgs e)
		{
			btAdd.SetTextString("btSaveChanges");
		}

		private void btAdd_MouseLeave(object sender, EventArgs e)
		{
			btAdd.SetTextString("btAdd");
		}

		private void btAdd_Click(object sender, EventArgs e)
		{
			// Opens the add menu just under the button by using the button's height as the y
			// offset.
			contextMenuStrip1.Show(btAdd, 0, btAdd.Height);
		}

		/// <summary>
		/// A filing's new name was accepted: which filings are compared depends on the names, so every filing's target is checked again.
		/// </summary>
		internal void RevalidateFilingTargets()
		{
			// The views to validate sit two levels down: each FilingView holds panels, and the
			// FilingBaseView controls inside those panels are validated.
			foreach(FilingView filing in panel.Controls.OfType<FilingView>())
				foreach(Panel typeSpecific in filing.Controls.OfType<Panel>())
					foreach(FilingBaseView view in typeSpecific.Controls.OfType<FilingBaseView>())
						view.ValidateChildren();
		}

		/// <summary>
		/// A name was accepted in the filing's edit dialog.
		/// </summary>
		internal void EditedNameAccepted()
		{
			RevalidateFilingTargets();
		}

		private void expandSubfilingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Each of the four menu handlers adds its new view only when its SetUp call returns
			// true; otherwise the view is not added to the panel.
			FilingView f = new FilingView();
			if(f.SetUpFolderFiling())
				panel.Controls.Add(f);
		}

		private void collapseSubfilingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FilingView f = new FilingView();
			if(f.SetUpEmailFiling())
				panel.Controls.Add(f);
		}

		private void addSubfilingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FilingView f = new FilingView();
			if(f.SetUpEloFiling())
				panel.Controls.Add(f);
		}

		private void moveToTopToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FilingView f = new FilingView();
			if(f.SetUpProFileFiling())
				panel.Controls.Add(f);
		}

		internal void MoveFilingToTop(FilingView c)
		{
			// Index 0 makes the view first in panel.Controls, so btSave_Click also writes its
			// filing first to Config.Filings.
			panel.Controls.SetChildIndex(c, 0);
		}

		/// <summary>
		/// Returns true at the first other view whose filing reports a conflict, with reason from
		/// that comparison. Otherwise reason keeps whatever the last comparison set, or stays empty
		/// when no other view exists.
		/// </summary>
		internal bool FindFilingWithSameName(FilingBaseView c, out string reason)
		{
			reason = "";
			foreach(FilingBaseView v in panel.Controls.OfType<FilingBaseView>())
			{
				if(v != c)
				{
					if(v.GetFiling().NameConflictsWith(c.GetFiling(), out reason))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Works like FindFilingWithSameName but asks each other filing for a target conflict
		/// instead.
		/// </summary>
		internal bool FindFilingWithSameTarget(FilingBaseView c, out string reason)
		{
			reason = "";
			foreach(FilingBaseView v in panel.Controls.OfType<FilingBaseView>())
			{
				if(v != c)
					if(v.GetFiling().TargetConflictsWith(c.GetFiling(), out reason))
					{
						return true;
					}
			}
			return false;
		}

		private void btSave_Click(object sender, EventArgs e)
		{
			AreaSetting[] areas;
			int i;
			
			// The list is rebuilt from scratch, so the panel's control order becomes the saved
			// order and filings no longer in the panel drop out.
			AppStartup.Config.Filings.Clear();
			foreach(FilingView f in panel.Controls.OfType<FilingView>())
			{
				AppStartup.Config.Filings.Add(f.GetFiling());
				
				// For a renamed filing, the old name is replaced in every area's marker1, marker2,
				// marker3 and barcode paths, and in each batch setting's EmailCachePath and
				// NotRecognizedPath.
				if(f.originalName != f.FilingName)
				{
					foreach(BatchSettings fs in AppStartup.Config.Settings)
					{
						areas = fs.areas;
						for(i = 0; i < areas.Length; i++)
						{
							if(areas[i].marker1.Paths.Contains(f.originalName))
							{
								// Inserting before the old entry keeps its position: Paths [A,
								// Old, B] becomes [A, New, Old, B], then Remove drops the first
								// Old, giving [A, New, B]. Only the first occurrence is replaced.
								areas[i].marker1.Paths.Insert(areas[i].marker1.Paths.IndexOf(f.originalName), f.FilingName);
								areas[i].marker1.Paths.Remove(f.originalName);
							}
							if(areas[i].marker2.Paths.Contains(f.originalName))
							{
								areas[i].marker2.Paths.Insert(areas[i].marker2.Paths.IndexOf(f.originalName), f.FilingName);
								areas[i].marker2.Paths.Remove(f.originalName);
							}
							if(areas[i].marker3.Paths.Contains(f.originalName))
							{
								areas[i].marker3.Paths.Insert(areas[i].marker3.Paths.IndexOf(f.originalName), f.FilingName);
								areas[i].marker3.Paths.Remove(f.originalName);
							}
							if(areas[i].barcode.Paths.Contains(f.originalName))
							{
								areas[i].barcode.Paths.Insert(areas[i].barcode.Paths.IndexOf(f.originalName), f.FilingName);
								areas[i].barcode.Paths.Remove(f.originalName);
							}
						}
						if(fs.EmailCachePath == f.originalName)
							fs.EmailCachePath = f.FilingName;
						if(fs.NotRecognizedPath == f.originalName)
							fs.NotRecognizedPath = f.FilingName;
					}
				}
			}
			AppStartup.SaveProgramSettings();
			this.Close();
		}

		private void btQuit_Click(object sender, EventArgs e)
		{
			this.Close();		
		}

		private void FormSetupFilings_Load(object sender, EventArgs e)
		{
			// Layout is suspended so that adding one view per configured filing does not lay out
			// the panel again after each view.
			panel.SuspendLayout();
			foreach(Filing f in AppStartup.Config.Filings)
			{
				FilingView filingFrame = new FilingView();
				filingFrame.CreateFromFiling(f);
				panel.Controls.Add(filingFrame);
			}
			panel.ResumeLayout();
		}

      /// <summary> 
       /// Clean up any resources being used.
       /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSetupFilings));
			this.btAdd = new de.solleNix.paperCMD.UI.Blinking.BlinkButton();
			this.btSave = new System.Windows.Forms.Button();
			this.btQuit = new System.Windows.Forms.Button();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.A5Images = new System.Windows.Forms.ImageList(this.components);
			this.panel = new System.Windows.Forms.Panel();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.expandSubfilingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.collapseSubfilingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addSubfilingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveToTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btAdd
			// 
			resources.ApplyResources(this.btAdd, "btAdd");
			this.btAdd.Image = null;
			this.helpProvider.SetHelpKeyword(this.btAdd, resources.GetString("btAdd.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btAdd, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btAdd.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.btAdd, resources.GetString("btAdd.HelpString"));
			this.btAdd.ImageList = this.A5Images;
			this.btAdd.Name = "btAdd";
			this.helpProvider.SetShowHelp(this.btAdd, ((bool)(resources.GetObject("btAdd.ShowHelp"))));
			this.btAdd.UseVisualStyleBackColor = true;
			this.btAdd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btAdd_MouseEnter);
			this.btAdd.MouseEnter += new System.EventHandler(this.btAdd_MouseEnter);
			this.btAdd.MouseLeave += new System.EventHandler(this.btAdd_MouseLeave);
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// btSave
			// 
			resources.ApplyResources(this.btSave, "btSave");
			this.helpProvider.SetHelpKeyword(this.btSave, resources.GetString("btSave.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btSave, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btSave.HelpNavigator"))));
			this.btSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.helpProvider.SetHelpString(this.btSave, resources.GetString("btSave.HelpString"));
			this.btSave.Name = "btSave";
			this.helpProvider.SetShowHelp(this.btSave, ((bool)(resources.GetObject("btSave.ShowHelp"))));
			this.btSave.UseVisualStyleBackColor = true;
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// btQuit
			// 
			resources.ApplyResources(this.btQuit, "btDelete");
			this.btQuit.CausesValidation = false;
			this.btQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.helpProvider.SetHelpKeyword(this.btQuit, resources.GetString("btDelete.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.btQuit, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btDelete.HelpNavigator"))));
			this.btQuit.Name = "btDelete";
			this.helpProvider.SetHelpString(this.btQuit, resources.GetString("btDelete.HelpString"));
			this.helpProvider.SetShowHelp(this.btQuit, ((bool)(resources.GetObject("btDelete.ShowHelp"))));
			this.btQuit.UseVisualStyleBackColor = true;
			this.btQuit.Click += new System.EventHandler(this.btQuit_Click);
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, "helpProvider");
			// 
			// A5Images
			// 
			this.A5Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("A5Images.ImageStream")));
			this.A5Images.TransparentColor = System.Drawing.Color.Transparent;
			this.A5Images.Images.SetKeyName(0, "");
			this.A5Images.Images.SetKeyName(1, "");
			// 
			// panel
			// 
			resources.ApplyResources(this.panel, "panel");
			this.panel.BackColor = System.Drawing.SystemColors.Control;
			this.panel.Name = "panel";
			this.panel.Layout += new System.Windows.Forms.LayoutEventHandler(this.btAdd_MouseEnter);
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.helpProvider.SetHelpKeyword(this.panel, resources.GetString("panel.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel, resources.GetString("panel.HelpString"));
			// 
			// contextMenuStrip1
			// 
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			this.helpProvider.SetHelpKeyword(this.contextMenuStrip1, resources.GetString("contextMenuStrip1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.contextMenuStrip1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("contextMenuStrip1.HelpNavigator"))));
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.expandSubfilingsToolStripMenuItem,
        this.collapseSubfilingsToolStripMenuItem,
        this.addSubfilingToolStripMenuItem,
        this.moveToTopToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.helpProvider.SetHelpString(this.contextMenuStrip1, resources.GetString("contextMenuStrip1.HelpString"));
			// 
			// expandSubfilingsToolStripMenuItem
			// 
			this.expandSubfilingsToolStripMenuItem.Name = "expandSubfilingsToolStripMenuItem";
			resources.ApplyResources(this.expandSubfilingsToolStripMenuItem, "expandSubfilingsToolStripMenuItem");
			this.expandSubfilingsToolStripMenuItem.Click += new System.EventHandler(this.expandSubfilingsToolStripMenuItem_Click);
			// 
			// collapseSubfilingsToolStripMenuItem
			// 
			this.collapseSubfilingsToolStripMenuItem.Name = "collapseSubfilingsToolStripMenuItem";
			resources.ApplyResources(this.collapseSubfilingsToolStripMenuItem, "collapseSubfilingsToolStripMenuItem");
			this.collapseSubfilingsToolStripMenuItem.Click += new System.EventHandler(this.collapseSubfilingsToolStripMenuItem_Click);
			// 
			// addSubfilingToolStripMenuItem
			// 
			resources.ApplyResources(this.addSubfilingToolStripMenuItem, "addSubfilingToolStripMenuItem");
			this.addSubfilingToolStripMenuItem.Name = "addSubfilingToolStripMenuItem";
			this.addSubfilingToolStripMenuItem.Click += new System.EventHandler(this.addSubfilingToolStripMenuItem_Click);
			// 
			// moveToTopToolStripMenuItem
			// 
			this.moveToTopToolStripMenuItem.Name = "moveToTopToolStripMenuItem";
			resources.ApplyResources(this.moveToTopToolStripMenuItem, "moveToTopToolStripMenuItem");
			this.moveToTopToolStripMenuItem.Click += new System.EventHandler(this.moveToTopToolStripMenuItem_Click);
			// 
			// FormSetupFilings
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btQuit);
			this.Controls.Add(this.btSave);
			this.Controls.Add(this.panel);
			this.Controls.Add(this.btAdd);
			this.HelpButton = true;
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.Name = "FormSetupFilings";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += new System.EventHandler(this.FormSetupFilings_Load);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
