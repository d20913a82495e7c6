/*
 * Edits one filing as a row: a name text box plus a type-specific subview that ShowFilingType
 * places in panel_filingTypeSpecific. CreateFromFiling or one of the SetUp methods must run before
 * GetFiling, because GetFiling reads the panel's first control. Name validation and the duplicate
 * check go through the hosting form, cast to FormSetupFilings. The options button round-trips the
 * filing through FormFilingEditView and checks the returned name again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace paperCMD
{
    public partial class FilingView : FilingBaseView
    {
        private FilingType type;
        /// <summary>
        /// Set only by CreateFromFiling, so it stays null for rows created through the SetUp
        /// methods.
        /// </summary>
        private string originalFilingName;

        public FilingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validated fires only when Validating was not cancelled. The previous error is read
        /// before it is cleared, and the form's filing targets are revalidated only if no error was
        /// showing.
        /// </summary>
        private void tb_FilingName_Validated(object sender, EventArgs e)
        {
            string errorMsg = errorProvider.GetError(this.tb_FilingName);
            this.errorProvider.SetError(this.tb_FilingName, "");

            if (errorMsg == "")
                ((FormSetupFilings)this.FindForm()).RevalidateFilingTargets();
        }

        /// <summary>
        /// Checks run in order: empty name, then the forbidden characters, then the duplicate
        /// lookup on the form. The method returns true only when FindFilingWithSameName returns
        /// false, and in that case errormsg holds whatever that call wrote.
        /// </summary>
        private bool checkFilingNameValue(string filingName, out string errormsg)
        {
            errormsg = "";
            while (true)
            {
                if (filingName.Length == 0)
                {
					errormsg = Properties.Resources.GetString98();
					return false;
                }
                else if (filingName.Contains((char)StaticDataAccess.IntAt(27)))
                {
                    errormsg = Properties.Resources.GetString71();
                    return false;
                }
                else if (filingName.Contains((char)StaticDataAccess.IntAt(61)) || filingName.Contains((char)StaticDataAccess.IntAt(81)) || filingName.Contains((char)StaticDataAccess.IntAt(82)))
                {
                    errormsg = Properties.Resources.GetString71();
                    return false;
                }

                // FindForm is cast to FormSetupFilings, so this row only works when it sits on
                // that form.
                if(!((FormSetupFilings)FindForm()).FindFilingWithSameName(this, out errormsg))
                {
                    return true;
                }
                else
                    return false;
            }
        }

        private void tb_FilingName_Validating(object sender, CancelEventArgs e)
        {
            string errorMsg;
            if (!checkFilingNameValue(tb_FilingName.Text, out errorMsg))
            {
                // Cancelling keeps focus in the box, and selecting all of the text lets the user
                // type over the bad name.
                e.Cancel = true;
                tb_FilingName.Select(0, tb_FilingName.Text.Length);
                errorProvider.SetError(tb_FilingName, errorMsg);
            }
        }

        private void btn_RemoveFiling_Click(object sender, EventArgs e)
        {
            this.Parent.Controls.Remove(this);
        }

        private void btn_FilingOptions_Click(object sender, EventArgs e)
        {
            // The dialog edits a filing built fresh by GetFiling, and the old name is saved so it
            // can be put back.
            FormFilingEditView edit = new FormFilingEditView();
            edit.EditedFiling = GetFiling();
            string filingName = tb_FilingName.Text, errorMsg;
            if (edit.ShowDialog(FindForm()) == DialogResult.OK)
                tb_FilingName.Text = edit.EditedFiling.FilingName;
            // the name from the options meets the row's checks: a name another filing has is refused, the filing keeps its own
            if (tb_FilingName.Text != filingName && !checkFilingNameValue(tb_FilingName.Text, out errorMsg))
            {
                tb_FilingName.Text = filingName;
                MessageBox.Show(FindForm(), errorMsg, "paperCMD", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            edit.Dispose();
        }

        /// <summary>
        /// Shows a filing of the settings.
        /// </summary>
        public void CreateFromFiling(Filing f)
        {
            originalFilingName = f.FilingName;
            tb_FilingName.Text = f.FilingName;
            // ShowFilingType returns the new subview, which is then filled from the same filing.
            ShowFilingType(f.Type).SetFiling(f);
        }

        /// <summary>
        /// Sets up a new folder filing.
        /// </summary>
        public bool SetUpFolderFiling()
        {
            ShowFilingType(FilingType.Folder);
            return true;
        }

        /// <summary>
        /// Sets up a new e-mail filing.
        /// </summary>
        public bool SetUpEmailFiling()
        {
            ShowFilingType(FilingType.Email);
            return true;
        }

        /// <summary>
        /// Sets up a new ELO filing, where there is an archive.
        /// </summary>
        public bool SetUpEloFiling()
        {
            ShowFilingType(FilingType.ELO);
            // The ELO view is shown in either case, but the method returns false when
            // AppStartup.EloBridge is null.
            return AppStartup.EloBridge != null;
        }

        /// <summary>
        /// Sets up a new ProFile filing.
        /// </summary>
        public bool SetUpProFileFiling()
        {
            ShowFilingType(FilingType.ProFile);
            return true;
        }

        /// <summary>
        /// Puts the view of the filing type into the type-specific panel; the filing view takes its height.
        /// </summary>
        private FilingBaseView ShowFilingType(FilingType filingType)
        {
            FilingBaseView view;
            type = filingType;
            if (filingType == FilingType.Email)
                view = new FilingEmailView();
            else if (filingType == FilingType.ELO)
                view = new FilingELOView();
            else if (filingType == FilingType.ProFile)
                view = new FilingProFileView();
            else
                view = new FilingFolderView();
            // The row height changes by the size difference. For example, a 100-pixel panel and a
            // 150-pixel view make the row 50 pixels taller; a smaller view shrinks it.
            this.Height += view.Height - panel_filingTypeSpecific.Height;
            view.Dock = DockStyle.Fill;
            // Clearing keeps exactly one subview in the panel, which is the one GetFiling reads at
            // index 0.
            panel_filingTypeSpecific.Controls.Clear();
            panel_filingTypeSpecific.Controls.Add(view);
            return view;
        }

        public string FilingName
        {
            get { return tb_FilingName.Text; }
        }
        public string originalName
        {
            get { return this.originalFilingName; }
        }

        public override Filing GetFiling()
        {
            // The subview builds the filing, then the name from the text box overwrites its
            // FilingName.
            Filing f = ((FilingBaseView)this.panel_filingTypeSpecific.Controls[0]).GetFiling();
            f.FilingName = this.FilingName;
            return f;
        }
    }
}
