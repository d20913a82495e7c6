/*
 * Runs a dialog that lets the user pick, add and delete date-time output formats kept in a
 * List<DateTimeFormat> bound to a combo box. The constructor binds the list and selects the entry
 * whose Format string matches the one passed in. The combo's selection handler keeps
 * SelectedDateTimeFormat in step, falling back to DateTimeFormat.Empty. Add and Delete change the
 * list in place and then rebind the combo. OK checks that the selection is still in the list
 * before closing with DialogResult.OK.
 */
namespace paperCMD
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FormSetupOutputFormat : Form
    {
        private List<DateTimeFormat> dateTimeFormats;
        private DateTimeFormat selectedDateTimeFormat;
        private List<DateTimeFormat> editedDateTimeFormats;
        private IContainer components;
        private GroupBox groupBoxOutputFormat;
        private Button buttonOK;
        private Button buttonCancel;
        private ComboBox comboBoxFormat;
        private Label labelFormat;
        private Button buttonDelete;
        private Button buttonAdd;
        private HelpProvider helpProvider;

        /// <summary>
        /// Holds the list passed to the constructor itself, so adds and deletes made here show up
        /// in the caller's list.
        /// </summary>
        public List<DateTimeFormat> DateTimeFormats
        {
            get {
                return this.dateTimeFormats;
            }
            private set {
                this.dateTimeFormats = value;
            }
        }
        public DateTimeFormat SelectedDateTimeFormat
        {
            get {
                return this.selectedDateTimeFormat;
            }
            private set {
                this.selectedDateTimeFormat = value;
            }
        }

        public FormSetupOutputFormat()
        {
            this.InitializeComponent();
            this.helpProvider.HelpNamespace = AppStartup.GetLogFileName();
        }
        public FormSetupOutputFormat(List<DateTimeFormat> formats, string selectedFormat) : this()
        {
            // A null argument becomes an empty list, so the later Find and Add calls always have a
            // list to work on.
            this.DateTimeFormats = ((formats ?? new List<DateTimeFormat>()));
            this.BindDateTimeFormats();
            this.comboBoxFormat.SelectedIndexChanged += new EventHandler(this.comboBoxFormat_SelectedIndexChanged);
            // Matching is by Format string, not by reference, so an equal string in a different
            // object still counts as the selection.
            DateTimeFormat item = this.DateTimeFormats.Find((format) => format.Format == selectedFormat);
            if(item == null) {
                this.SelectedDateTimeFormat = DateTimeFormat.Empty;
            }
            // A null item leaves the combo with no selection, and SelectedDateTimeFormat stays
            // Empty.
            this.comboBoxFormat.SelectedItem = item;
        }
        private void BindDateTimeFormats()
        {
            this.comboBoxFormat.DisplayMember = "Format";
            this.comboBoxFormat.DataSource = this.DateTimeFormats;
        }
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            using(FormAddNewOutputFormat formAddNewOutputFormat = new FormAddNewOutputFormat()) {
                // A cancelled dialog or a blank or whitespace-only entry adds nothing.
                if(formAddNewOutputFormat.ShowDialog(this) != DialogResult.OK || string.IsNullOrWhiteSpace(formAddNewOutputFormat.NewFormat)) {
                    return;
                }
                DateTimeFormat format = new DateTimeFormat(formAddNewOutputFormat.NewFormat.Trim());
                this.DateTimeFormats.Add(format);
                // A plain List<T> raises no change events, so the combo re-reads the list only
                // after its DataSource is cleared and set again.
                this.comboBoxFormat.DataSource = null;
                this.BindDateTimeFormats();
                this.comboBoxFormat.SelectedItem = format;
            }
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // A selection of Empty is not in the list, so Remove simply returns false and the list
            // stays as it was.
            if(this.SelectedDateTimeFormat == null) {
                return;
            }
            this.DateTimeFormats.Remove(this.SelectedDateTimeFormat);
            this.comboBoxFormat.DataSource = null;
            this.BindDateTimeFormats();
        }
        private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTimeFormat selectedFormat = this.comboBoxFormat.SelectedItem as DateTimeFormat;
            if(selectedFormat != null) {
                this.SelectedDateTimeFormat = selectedFormat;
            }
            else {
                this.SelectedDateTimeFormat = DateTimeFormat.Empty;
            }
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Detaching the handler first keeps any selection change during closing from
            // overwriting the chosen value.
            this.comboBoxFormat.SelectedIndexChanged -= new EventHandler(this.comboBoxFormat_SelectedIndexChanged);
            // The null check comes first so that IsSelectedFormat never dereferences a null
            // selection; a format deleted after it was chosen falls back to Empty.
            if(this.SelectedDateTimeFormat == null || this.DateTimeFormats.Find(this.IsSelectedFormat) == null) {
                this.SelectedDateTimeFormat = DateTimeFormat.Empty;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void FormSetupOutputFormat_Shown(object sender, EventArgs e)
        {
            // Clears any highlighted text in the combo's edit box once the form first appears.
            this.comboBoxFormat.SelectionStart = 0;
            this.comboBoxFormat.SelectionLength = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSetupOutputFormat));
            this.groupBoxOutputFormat = new GroupBox();
            this.buttonDelete = new Button();
            this.buttonAdd = new Button();
            this.comboBoxFormat = new ComboBox();
            this.labelFormat = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.helpProvider = new HelpProvider();
            this.groupBoxOutputFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxOutputFormat
            // 
            this.groupBoxOutputFormat.Controls.Add(this.buttonDelete);
            this.groupBoxOutputFormat.Controls.Add(this.buttonAdd);
            this.groupBoxOutputFormat.Controls.Add(this.comboBoxFormat);
            this.groupBoxOutputFormat.Controls.Add(this.labelFormat);
            resources.ApplyResources(this.groupBoxOutputFormat, "cdd");
            this.groupBoxOutputFormat.Name = "cdd";
            this.groupBoxOutputFormat.TabStop = false;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Image = Properties.Resources.GetBitmap130();
            resources.ApplyResources(this.buttonDelete, "cdi");
            this.helpProvider.SetHelpKeyword(this.buttonDelete, resources.GetString("cdi3"));
            this.helpProvider.SetHelpNavigator(this.buttonDelete, (HelpNavigator)resources.GetObject("cdi2"));
            this.buttonDelete.Name = "cdi";
            this.helpProvider.SetShowHelp(this.buttonDelete, (bool)resources.GetObject("cdi1"));
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = Properties.Resources.GetBitmap170();
            resources.ApplyResources(this.buttonAdd, "cdj");
            this.helpProvider.SetHelpKeyword(this.buttonAdd, resources.GetString("cdj3"));
            this.helpProvider.SetHelpNavigator(this.buttonAdd, (HelpNavigator)resources.GetObject("cdj2"));
            this.buttonAdd.Name = "cdj";
            this.helpProvider.SetShowHelp(this.buttonAdd, (bool)resources.GetObject("cdj1"));
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            // 
            // comboBoxFormat
            // 
            resources.ApplyResources(this.comboBoxFormat, "cdg");
            this.comboBoxFormat.Name = "cdg";
            this.helpProvider.SetShowHelp(this.comboBoxFormat, (bool)resources.GetObject("cdg1"));
            this.comboBoxFormat.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.comboBoxFormat, resources.GetString("cdg3"));
            this.helpProvider.SetHelpNavigator(this.comboBoxFormat, (HelpNavigator)resources.GetObject("cdg2"));
            this.comboBoxFormat.SelectedIndexChanged += new EventHandler(this.comboBoxFormat_SelectedIndexChanged);
            // 
            // labelFormat
            // 
            resources.ApplyResources(this.labelFormat, "cdh");
            this.helpProvider.SetHelpKeyword(this.labelFormat, resources.GetString("cdh1"));
            this.helpProvider.SetHelpNavigator(this.labelFormat, (HelpNavigator)resources.GetObject("cdh2"));
            this.labelFormat.Name = "cdh";
            this.helpProvider.SetShowHelp(this.labelFormat, (bool)resources.GetObject("cdh3"));
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "cde");
            this.buttonOK.Name = "cde";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "cdf");
            this.buttonCancel.Name = "cdf";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "cdk");
            // 
            // FormSetupOutputFormat
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxOutputFormat);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("cdf3"));
            this.helpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("cdf4"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetupOutputFormat";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("cdd1"));
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Shown += new EventHandler(this.FormSetupOutputFormat_Shown);
            this.groupBoxOutputFormat.ResumeLayout(false);
            this.groupBoxOutputFormat.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Used as the Find predicate in buttonOK_Click, comparing only the Format strings.
        /// </summary>
        private bool IsSelectedFormat(DateTimeFormat format)
        {
            return format.Format == this.SelectedDateTimeFormat.Format;
        }
    }
}
