/*
 * About dialog. The constructor points the help provider's HelpNamespace at AppStartup's log file
 * name; on load, the labels get the file name from resources and the version from
 * AssemblyInfomation.
 */
using System;
using System.Deployment.Application;
using System.Resources;
using System.Windows.Forms;

namespace paperCMD
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            this.helpProvider.HelpNamespace = AppStartup.GetLogFileName();
        }

        private void FormAbout_Load(object sender, EventArgs e)
        {
            this.lb_filename.Text = Properties.Resources.FormAbout_FormAbout_Paint_Filename;
            this.lb_version.Text = AssemblyInfomation.GetVersion();
        }
    }
}
