namespace paperCMD
{
    partial class FormAddNewOutputFormat
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_abbrechen;
        private System.Windows.Forms.GroupBox gb_newFormat;
        private System.Windows.Forms.Label lb_newFormat;
        private System.Windows.Forms.TextBox tb_newFormat;
    }
}
