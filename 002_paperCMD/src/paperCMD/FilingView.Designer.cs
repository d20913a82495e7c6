namespace paperCMD
{
    partial class FilingView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilingView));
            this.lb_FilingName = new System.Windows.Forms.Label();
            this.tb_FilingName = new System.Windows.Forms.TextBox();
            this.panel_filingTypeSpecific = new System.Windows.Forms.Panel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btn_RemoveFiling = new System.Windows.Forms.Button();
            this.btn_FilingOptions = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.lb_FilingName, "lb_FilingName");
            this.errorProvider.SetError(this.lb_FilingName, resources.GetString("lb_FilingName.Error"));
            this.errorProvider.SetIconAlignment(this.lb_FilingName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lb_FilingName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lb_FilingName, ((int)(resources.GetObject("lb_FilingName.IconPadding"))));
            this.lb_FilingName.Name = "lb_FilingName";
            resources.ApplyResources(this.tb_FilingName, "tb_FilingName");
            this.errorProvider.SetError(this.tb_FilingName, resources.GetString("tb_FilingName.Error"));
            this.errorProvider.SetIconAlignment(this.tb_FilingName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tb_FilingName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tb_FilingName, ((int)(resources.GetObject("tb_FilingName.IconPadding"))));
            this.tb_FilingName.Name = "tb_FilingName";
            this.tb_FilingName.Validating += new System.ComponentModel.CancelEventHandler(this.tb_FilingName_Validating);
            this.tb_FilingName.Validated += new System.EventHandler(this.tb_FilingName_Validated);
            resources.ApplyResources(this.panel_filingTypeSpecific, "panel_filingTypeSpecific");
            this.errorProvider.SetError(this.panel_filingTypeSpecific, resources.GetString("panel_filingTypeSpecific.Error"));
            this.errorProvider.SetIconAlignment(this.panel_filingTypeSpecific, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel_filingTypeSpecific.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel_filingTypeSpecific, ((int)(resources.GetObject("panel_filingTypeSpecific.IconPadding"))));
            this.panel_filingTypeSpecific.Name = "panel_filingTypeSpecific";
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            resources.ApplyResources(this.btn_RemoveFiling, "btn_RemoveFiling");
            this.errorProvider.SetError(this.btn_RemoveFiling, resources.GetString("btn_RemoveFiling.Error"));
            this.btn_RemoveFiling.FlatAppearance.BorderSize = 0;
            this.errorProvider.SetIconAlignment(this.btn_RemoveFiling, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btn_RemoveFiling.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btn_RemoveFiling, ((int)(resources.GetObject("btn_RemoveFiling.IconPadding"))));
            this.btn_RemoveFiling.Image = global::paperCMD.Properties.Resources.GetBitmap2();
            this.btn_RemoveFiling.Name = "btn_RemoveFiling";
            this.btn_RemoveFiling.UseVisualStyleBackColor = true;
            this.btn_RemoveFiling.Click += new System.EventHandler(this.btn_RemoveFiling_Click);
            resources.ApplyResources(this.btn_FilingOptions, "btn_FilingOptions");
            this.errorProvider.SetError(this.btn_FilingOptions, resources.GetString("btn_FilingOptions.Error"));
            this.btn_FilingOptions.FlatAppearance.BorderSize = 0;
            this.errorProvider.SetIconAlignment(this.btn_FilingOptions, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btn_FilingOptions.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btn_FilingOptions, ((int)(resources.GetObject("btn_FilingOptions.IconPadding"))));
            this.btn_FilingOptions.Image = global::paperCMD.Properties.Resources.GetBitmap114();
            this.btn_FilingOptions.Name = "btn_FilingOptions";
            this.btn_FilingOptions.UseVisualStyleBackColor = true;
            this.btn_FilingOptions.Click += new System.EventHandler(this.btn_FilingOptions_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btn_FilingOptions);
            this.Controls.Add(this.btn_RemoveFiling);
            this.Controls.Add(this.panel_filingTypeSpecific);
            this.Controls.Add(this.tb_FilingName);
            this.Controls.Add(this.lb_FilingName);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "FilingView";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lb_FilingName;
        private System.Windows.Forms.TextBox tb_FilingName;
        private System.Windows.Forms.Panel panel_filingTypeSpecific;
        private System.Windows.Forms.Button btn_RemoveFiling;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Button btn_FilingOptions;
    }
}
