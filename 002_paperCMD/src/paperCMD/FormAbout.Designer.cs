namespace paperCMD
{
    partial class FormAbout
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.lb_filename = new System.Windows.Forms.Label();
            this.lb_info1 = new System.Windows.Forms.Label();
            this.lb_info2 = new System.Windows.Forms.Label();
            this.lb_info3 = new System.Windows.Forms.Label();
            this.lb_info4 = new System.Windows.Forms.Label();
            this.lb_version = new System.Windows.Forms.Label();
            this.pb_image1 = new System.Windows.Forms.PictureBox();
            this.pb_image2 = new System.Windows.Forms.PictureBox();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pb_image1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_image2)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.lb_filename, "lb_filename");
            this.lb_filename.Name = "lb_filename";
            resources.ApplyResources(this.lb_info1, "lb_info1");
            this.lb_info1.Name = "lb_info1";
            resources.ApplyResources(this.lb_info2, "lb_info2");
            this.lb_info2.Name = "lb_info2";
            resources.ApplyResources(this.lb_info3, "lb_info3");
            this.lb_info3.Name = "lb_info3";
            resources.ApplyResources(this.lb_info4, "lb_info4");
            this.lb_info4.Name = "lb_info4";
            resources.ApplyResources(this.lb_version, "lb_version");
            this.lb_version.Name = "lb_version";
            resources.ApplyResources(this.pb_image1, "pb_image1");
            this.pb_image1.Name = "pb_image1";
            this.pb_image1.TabStop = false;
            this.pb_image2.Image = global::paperCMD.Properties.Resources.GetBitmap161();
            resources.ApplyResources(this.pb_image2, "pb_image2");
            this.pb_image2.Name = "pb_image2";
            this.pb_image2.TabStop = false;
            resources.ApplyResources(this.helpProvider, "helpProvider");
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pb_image2);
            this.Controls.Add(this.pb_image1);
            this.Controls.Add(this.lb_version);
            this.Controls.Add(this.lb_info4);
            this.Controls.Add(this.lb_info3);
            this.Controls.Add(this.lb_info2);
            this.Controls.Add(this.lb_info1);
            this.Controls.Add(this.lb_filename);
            this.HelpButton = true;
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pb_image1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_image2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lb_filename;
        private System.Windows.Forms.Label lb_info1;
        private System.Windows.Forms.Label lb_info2;
        private System.Windows.Forms.Label lb_info3;
        private System.Windows.Forms.Label lb_info4;
        private System.Windows.Forms.Label lb_version;
        private System.Windows.Forms.PictureBox pb_image1;
        private System.Windows.Forms.PictureBox pb_image2;
        private System.Windows.Forms.HelpProvider helpProvider;
    }
}
