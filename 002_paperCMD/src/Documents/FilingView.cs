using System;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace paperCMD
{
    public partial class FilingView : FilingBaseView
    {
        private FilingType type;
        private string originalFilingName;

        public FilingView()
        {
            InitializeComponent();
        }

        private void tb_FilingName_Validated(object sender, EventArgs e)
        {
            string errorMsg = errorProvider.GetError(this.tb_FilingName);
            this.errorProvider.SetError(this.tb_FilingName, "");

            if (errorMsg == "")
                ((FormSetupFilings)this.FindForm()).renameFiling();
        }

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

                if(!((FormSetupFilings)FindForm()).FindConflictingFiling(this, out errormsg))
                {
                    return true;
                }
                else
                    return false;
            }
        }

        private void btn_RemoveFiling_Click(object sender, EventArgs e)
        {
            ((FormSetupFilings)this.FindForm()).ShowFiling(this);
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
            Filing f = ((FilingBaseView)this.panel_filingTypeSpecific.Controls[0]).GetFiling();
            f.FilingName = this.FilingName;
            return f;
        }
    }
}
