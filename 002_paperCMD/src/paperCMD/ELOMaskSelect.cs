/*
 * A dialog for choosing one of the archive masks that ELOWrapper lists, and for collecting a date,
 * a short description, additional text and one value per keyword field of that mask. Picking a
 * mask rebuilds label and text box pairs on tabPage3 from the wrapper's field names and keeps them
 * in keywordControls, which getKeywords reads afterwards. The ShowDialog overload preloads earlier
 * values. It selects the mask first so that the keyword boxes exist before their text is set.
 * "\r\n" is swapped for a resource marker when text goes into the boxes and swapped back when it
 * is read out.
 */
using paperCMD.Properties;
using System.Collections.Generic;
using System.Windows.Forms;

namespace paperCMD {
    public partial class ELOMaskSelect : Form {
        /// <summary>
        /// Index into maskNames, not a position in the sorted list box; -1 while no mask is chosen.
        /// </summary>
        public int selected_mask = -1;

        public string getShortDesc() {
            // Turns each marker back into "\r\n", the reverse of the swap in ShowDialog.
            return this.txtShort.Text.Replace(Resources.GetString167(), "\r\n");
        }

        public string getAdditionalText() {
            return this.txtAdditional.Text;
        }

        private ELOWrapper eloWrapper;
        private string[] maskNames;
        private Control[,] keywordControls;

        /// <summary>
        /// Static, so the count is read once and shared by all instances; it caps the number of
        /// keyword rows.
        /// </summary>
        private static int numKeywordFields = StaticDataAccess.IntAt(60);

        /// <summary>
        /// Offers the archive's masks; the chosen mask's keyword fields are filled on the third page.
        /// </summary>
        public ELOMaskSelect(ELOWrapper elo) {
            InitializeComponent();
            this.eloWrapper = elo;
            this.maskNames = elo.GetMaskNames();
            this.keywordControls = new Control[numKeywordFields, 2];
            this.lbMasks.Items.AddRange(this.maskNames);
        }

        private void lbMasks_SelectedIndexChanged(object sender, System.EventArgs e) {
            // lbMasks is sorted, so its positions can differ from maskNames order; IndexOf maps
            // the chosen name back, giving -1 when nothing is selected and the first match for
            // duplicate names.
            this.selected_mask = System.Array.IndexOf(this.maskNames, this.lbMasks.SelectedItem);
            // Clear only detaches the controls from the page, so the old ones are disposed first.
            foreach (Control control in this.keywordControls)
                if (control != null)
                    control.Dispose();
            this.tabPage3.Controls.Clear();
            this.keywordControls = new Control[numKeywordFields, 2];
            if (this.selected_mask < 0)
                return;
            string[] fields = this.eloWrapper.GetMaskFields(this.selected_mask);
            // Fields past numKeywordFields are dropped. Rows sit 26 pixels apart: for i = 2 the
            // label is at y = 61 and the box at y = 58.
            for (int i = 0; i < fields.Length && i < numKeywordFields; i++) {
                Label label = new Label();
                label.Text = fields[i];
                label.SetBounds(6, 9 + i * 26, 110, 20);
                TextBox textBox = new TextBox();
                textBox.SetBounds(120, 6 + i * 26, 200, 20);
                textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.keywordControls[i, 0] = label;
                this.keywordControls[i, 1] = textBox;
                this.tabPage3.Controls.Add(label);
                this.tabPage3.Controls.Add(textBox);
            }
        }

        public string getXDate() {
            return this.dtXDate.Text;
        }

        public List<string> getKeywords() {
            List<string> keywords = new List<string>();
            // Keeps row order and skips empty slots, so the list is empty when no mask is chosen.
            for (int i = 0; i < numKeywordFields; i+=1)
                if (keywordControls[i, 1] != null)
                    keywords.Add(((TextBox)this.keywordControls[i, 1]).Text.Replace(Resources.GetString167(), "\r\n"));
            return keywords;
        }

        /// <summary>
        /// get mask. if there was no mask selected, returns -1
        /// </summary>
        /// <returns></returns>
        public int getMask() {
            // A cancelled dialog reports -1 even when a mask was selected.
            if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                return -1;
            return this.selected_mask;
        }

        public void ShowDialog(int mask, string xDate, List<string> values, string shortDesc, string additionalText) {
            if (mask >= 0) {
                // Setting SelectedItem raises lbMasks_SelectedIndexChanged, which builds the
                // keyword boxes that the loop below fills.
                lbMasks.SelectedItem = maskNames[mask];
            }
            dtXDate.Text = xDate;
            if (shortDesc != null) {
                txtShort.Text = shortDesc.Replace("\r\n", Resources.GetString167());
            }
            txtAdditional.Text = additionalText;
            int index = 0;
            if (values != null) {
                foreach (string value in values) {
                    if (value != null && index < numKeywordFields && keywordControls[index, 1] != null) {
                        keywordControls[index, 1].Text = value.Replace("\r\n", Resources.GetString167());
                    }
                    // Advances even for skipped values, so each value stays aligned with its field
                    // position.
                    index++;
                }
            }
            // The modal result is discarded; callers read it through getMask.
            base.ShowDialog();
        }

        private void btnCRLF_Click(object sender, System.EventArgs e) {
            // Appends the marker at the end of the text, wherever the caret is.
            this.txtShort.Text += Resources.GetString167();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListBox lbMasks;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lblXDate;
        private System.Windows.Forms.DateTimePicker dtXDate;
        private System.Windows.Forms.Label lblXDateDesc;
        private System.Windows.Forms.TextBox txtShort;
        private System.Windows.Forms.Label lblShortDesc;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtAdditional;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Button btnCRLF;

        /// <summary>
        /// Sizes, texts and help settings come from the form's resources. tabPage3 starts empty and
        /// is filled when a mask is picked.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(paperCMD.ELOMaskSelect));

            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lbMasks = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnCRLF = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblXDate = new System.Windows.Forms.Label();
            this.dtXDate = new System.Windows.Forms.DateTimePicker();
            this.lblXDateDesc = new System.Windows.Forms.Label();
            this.txtShort = new System.Windows.Forms.TextBox();
            this.lblShortDesc = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtAdditional = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(splitContainer1, "splitContainer1");
            this.helpProvider1.SetHelpKeyword(this.splitContainer1, resources.GetString("splitContainer1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.splitContainer1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitContainer1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.splitContainer1, resources.GetString("splitContainer1.HelpString"));
            this.splitContainer1.Name = "splitContainer1";
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.lbMasks);
            this.helpProvider1.SetHelpKeyword(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.splitContainer1.Panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitContainer1.Panel1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.HelpString"));
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.helpProvider1.SetHelpKeyword(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.splitContainer1.Panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitContainer1.Panel2.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.HelpString"));
            this.helpProvider1.SetShowHelp(this.splitContainer1, ((bool)(resources.GetObject("splitContainer1.ShowHelp"))));
            // 
            // lbMasks
            // 
            resources.ApplyResources(this.lbMasks, "lbMasks");
            this.lbMasks.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.lbMasks, resources.GetString("lbMasks.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lbMasks, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lbMasks.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lbMasks, resources.GetString("lbMasks.HelpString"));
            this.lbMasks.Name = "lbMasks";
            this.helpProvider1.SetShowHelp(this.lbMasks, ((bool)(resources.GetObject("lbMasks.ShowHelp"))));
            this.lbMasks.Sorted = true;
            this.lbMasks.SelectedIndexChanged += new System.EventHandler(this.lbMasks_SelectedIndexChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.button1);
            this.helpProvider1.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider1.SetHelpKeyword(this.btnCancel, resources.GetString("btnCancel.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnCancel.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnCancel, resources.GetString("btnCancel.HelpString"));
            this.btnCancel.Name = "btnCancel";
            this.helpProvider1.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider1.SetHelpKeyword(this.button1, resources.GetString("button1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.button1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
            this.button1.Name = "button1";
            this.helpProvider1.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.button1.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.helpProvider1.SetHelpKeyword(this.tabControl1, resources.GetString("tabControl1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tabControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabControl1, resources.GetString("tabControl1.HelpString"));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.btnCRLF);
            this.tabPage1.Controls.Add(this.btnOK);
            this.tabPage1.Controls.Add(this.textBox1);
            this.tabPage1.Controls.Add(this.lblXDate);
            this.tabPage1.Controls.Add(this.dtXDate);
            this.tabPage1.Controls.Add(this.lblXDateDesc);
            this.tabPage1.Controls.Add(this.txtShort);
            this.tabPage1.Controls.Add(this.lblShortDesc);
            this.helpProvider1.SetHelpKeyword(this.tabPage1, resources.GetString("tabPage1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tabPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabPage1, resources.GetString("tabPage1.HelpString"));
            this.tabPage1.Name = "tabPage1";
            this.helpProvider1.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnCRLF
            // 
            resources.ApplyResources(this.btnCRLF, "btnCRLF");
            this.helpProvider1.SetHelpKeyword(this.btnCRLF, resources.GetString("btnCRLF.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnCRLF, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnCRLF.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnCRLF, resources.GetString("btnCRLF.HelpString"));
            this.btnCRLF.Name = "btnCRLF";
            this.helpProvider1.SetShowHelp(this.btnCRLF, ((bool)(resources.GetObject("btnCRLF.ShowHelp"))));
            this.btnCRLF.UseVisualStyleBackColor = true;
            this.btnCRLF.Click += new System.EventHandler(this.btnCRLF_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.helpProvider1.SetHelpKeyword(this.btnOK, resources.GetString("btnOK.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.btnOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnOK.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.btnOK, resources.GetString("btnOK.HelpString"));
            this.btnOK.Name = "btnOK";
            this.helpProvider1.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.helpProvider1.SetHelpKeyword(this.textBox1, resources.GetString("textBox1.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.textBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBox1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.textBox1, resources.GetString("textBox1.HelpString"));
            this.textBox1.Name = "textBox1";
            this.helpProvider1.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            // 
            // lblXDate
            // 
            resources.ApplyResources(this.lblXDate, "lblXDate");
            this.helpProvider1.SetHelpKeyword(this.lblXDate, resources.GetString("lblXDate.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblXDate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblXDate.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblXDate, resources.GetString("lblXDate.HelpString"));
            this.lblXDate.Name = "lblXDate";
            // 
            // dtXDate
            // 
            resources.ApplyResources(this.dtXDate, "dtXDate");
            this.dtXDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.helpProvider1.SetHelpKeyword(this.dtXDate, resources.GetString("dtXDate.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dtXDate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dtXDate.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.dtXDate, resources.GetString("dtXDate.HelpString"));
            this.dtXDate.Name = "dtXDate";
            this.helpProvider1.SetShowHelp(this.dtXDate, ((bool)(resources.GetObject("dtXDate.ShowHelp"))));
            // 
            // lblXDateDesc
            // 
            resources.ApplyResources(this.lblXDateDesc, "lblXDateDesc");
            this.helpProvider1.SetHelpKeyword(this.lblXDateDesc, resources.GetString("lblXDateDesc.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblXDateDesc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblXDateDesc.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblXDateDesc, resources.GetString("lblXDateDesc.HelpString"));
            this.lblXDateDesc.Name = "lblXDateDesc";
            // 
            // txtShort
            // 
            resources.ApplyResources(this.txtShort, "txtShort");
            this.helpProvider1.SetHelpKeyword(this.txtShort, resources.GetString("txtShort.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.txtShort, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtShort.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.txtShort, resources.GetString("txtShort.HelpString"));
            this.txtShort.Name = "txtShort";
            this.helpProvider1.SetShowHelp(this.txtShort, ((bool)(resources.GetObject("txtShort.ShowHelp"))));
            // 
            // lblShortDesc
            // 
            resources.ApplyResources(this.lblShortDesc, "lblShortDesc");
            this.helpProvider1.SetHelpKeyword(this.lblShortDesc, resources.GetString("lblShortDesc.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.lblShortDesc, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblShortDesc.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.lblShortDesc, resources.GetString("lblShortDesc.HelpString"));
            this.lblShortDesc.Name = "lblShortDesc";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.txtAdditional);
            this.helpProvider1.SetHelpKeyword(this.tabPage2, resources.GetString("tabPage2.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tabPage2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage2.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabPage2, resources.GetString("tabPage2.HelpString"));
            this.tabPage2.Name = "tabPage2";
            this.helpProvider1.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtAdditional
            // 
            resources.ApplyResources(this.txtAdditional, "txtAdditional");
            this.helpProvider1.SetHelpKeyword(this.txtAdditional, resources.GetString("txtAdditional.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.txtAdditional, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("txtAdditional.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.txtAdditional, resources.GetString("txtAdditional.HelpString"));
            this.txtAdditional.Name = "txtAdditional";
            this.helpProvider1.SetShowHelp(this.txtAdditional, ((bool)(resources.GetObject("txtAdditional.ShowHelp"))));
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.helpProvider1.SetHelpKeyword(this.tabPage3, resources.GetString("tabPage3.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.tabPage3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage3.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabPage3, resources.GetString("tabPage3.HelpString"));
            this.tabPage3.Name = "tabPage3";
            this.helpProvider1.SetShowHelp(this.tabPage3, ((bool)(resources.GetObject("tabPage3.ShowHelp"))));
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // ELOMaskSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "ELOMaskSelect";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
