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

        private void InitializeComponent()
        {
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_abbrechen = new System.Windows.Forms.Button();
            this.gb_newFormat = new System.Windows.Forms.GroupBox();
            this.lb_newFormat = new System.Windows.Forms.Label();
            this.tb_newFormat = new System.Windows.Forms.TextBox();
            this.gb_newFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new System.Drawing.Point(136, 88);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // btn_abbrechen
            // 
            this.btn_abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_abbrechen.Location = new System.Drawing.Point(217, 88);
            this.btn_abbrechen.Name = "btn_abbrechen";
            this.btn_abbrechen.Size = new System.Drawing.Size(75, 23);
            this.btn_abbrechen.Text = "Cancel";
            this.btn_abbrechen.UseVisualStyleBackColor = true;
            this.btn_abbrechen.Click += new System.EventHandler(this.btn_abbrechen_Click);
            // 
            // gb_newFormat
            // 
            this.gb_newFormat.Controls.Add(this.lb_newFormat);
            this.gb_newFormat.Controls.Add(this.tb_newFormat);
            this.gb_newFormat.Location = new System.Drawing.Point(12, 12);
            this.gb_newFormat.Name = "gb_newFormat";
            this.gb_newFormat.Size = new System.Drawing.Size(280, 70);
            this.gb_newFormat.TabStop = false;
            this.gb_newFormat.Text = "New format";
            // 
            // lb_newFormat
            // 
            this.lb_newFormat.AutoSize = true;
            this.lb_newFormat.Location = new System.Drawing.Point(6, 28);
            this.lb_newFormat.Name = "lb_newFormat";
            this.lb_newFormat.Text = "Format:";
            // 
            // tb_newFormat
            // 
            this.tb_newFormat.Location = new System.Drawing.Point(70, 25);
            this.tb_newFormat.Name = "tb_newFormat";
            this.tb_newFormat.Size = new System.Drawing.Size(200, 20);
            // 
            // FormAddNewOutputFormat
            // 
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_abbrechen;
            this.ClientSize = new System.Drawing.Size(304, 123);
            this.Controls.Add(this.gb_newFormat);
            this.Controls.Add(this.btn_abbrechen);
            this.Controls.Add(this.btn_ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddNewOutputFormat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add output format";
            this.gb_newFormat.ResumeLayout(false);
            this.gb_newFormat.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_abbrechen;
        private System.Windows.Forms.GroupBox gb_newFormat;
        private System.Windows.Forms.Label lb_newFormat;
        private System.Windows.Forms.TextBox tb_newFormat;
    }
}
