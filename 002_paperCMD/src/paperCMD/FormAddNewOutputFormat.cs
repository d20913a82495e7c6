/*
 * Modal prompt for a new output format. OK copies the text box into NewFormat, which has a private
 * setter, and closes with DialogResult.OK. Cancel closes with DialogResult.Cancel and leaves
 * NewFormat null. The text is taken unchecked, so an empty string is accepted.
 */
using System;
using System.Windows.Forms;

namespace paperCMD
{
    public partial class FormAddNewOutputFormat : System.Windows.Forms.Form
    {
        private string _newFormat;

        public string NewFormat
        {
            get { return this._newFormat; }
            private set { this._newFormat = value; }
        }

        public FormAddNewOutputFormat()
        {
            InitializeComponent();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // NewFormat is written only here, before the dialog closes.
            this.NewFormat = this.tb_newFormat.Text;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btn_abbrechen_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}
