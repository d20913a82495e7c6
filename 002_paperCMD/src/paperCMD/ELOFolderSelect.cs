using paperCMD.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace paperCMD
{
    using TreeNode = System.Windows.Forms.TreeNode;

    public class SelectedEventArgs : EventArgs
    {
	    /// <summary>
	    /// Gets or sets the selected view.
	    /// </summary>
	    /// <value>The selected view.</value>
	    public DocumentView SelectedView { get; private set; }
	    /// <summary>
	    /// Gets or sets the index of the image.
	    /// </summary>
	    /// <value>The index of the image.</value>
	    public int ImageIndex { get; private set; }

	    /// <summary>
	    /// Initializes a new instance of the <see cref="SelectedEventArgs"/> class.
	    /// </summary>
	    /// <param name="view">The view.</param>
	    /// <param name="imageIndex">Index of the image.</param>
	    public SelectedEventArgs(DocumentView view, int imageIndex)
	    {
		    SelectedView = view;
		    ImageIndex = imageIndex;
	    }
    }

    public class ELOFolderSelect : Form
    {
        public int selectedID;

        private ELOWrapper elo;

        private IContainer components;
        private TreeView treeELO;
        private Button btnOK;
        private Button btnCancel;
        private HelpProvider helpProvider;

        /// <summary>
        /// Shows the archive's folder tree from its root folder.
        /// </summary>
        public ELOFolderSelect(ELOWrapper elo)
        {
            InitializeComponent();
            this.elo = elo;
            int root = elo.GetFolderIndex("");
            this.treeELO.Nodes.Add(root.ToString(), elo.GetName(root)).Nodes.Add("dummy", Resources.GetString128());
        }

        /// <summary>
        /// Populates the tree.
        /// </summary>
        /// <param name="parent">The parent.</param>
        private void PopulateTree(int parent)
        {
            foreach (TreeNode pNode in this.treeELO.Nodes.Find(parent.ToString(), true))
            {
                int[] children = elo.GetChildFolders(parent);
                for (int i = 0; i < children.Length; i++)
                {
                    int child = children[i];
                    pNode.Nodes.Add(child.ToString(), elo.GetName(child)).Nodes.Add("dummy", Resources.GetString128());
                }
                break;
            }
        }
        /// <summary>
        /// Handles the AfterSelect event of the treeELO control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TreeViewEventArgs"/> instance containing the event data.</param>
        private void treeELO_AfterSelect(object sender, TreeViewEventArgs e)
        {
            selectedID = Convert.ToInt32(treeELO.SelectedNode.Name);
        }
        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Handles the MouseDoubleClick event of the treeELO control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void treeELO_DoubleClick(object sender, MouseEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Handles the BeforeExpand event of the treeELO control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TreeViewCancelEventArgs"/> instance containing the event data.</param>
        private void treeELO_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Nodes.Count == 1 && String.Equals(node.Nodes[0].Name, "dummy"))
            {
                node.Nodes.Clear();
                PopulateTree(Convert.ToInt32(node.Name));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ELOFolderSelect));
            this.treeELO = new TreeView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.helpProvider = new HelpProvider();
            this.SuspendLayout();
            // 
            // treeELO
            // 
            resources.ApplyResources(this.treeELO, "treeELO");
            this.helpProvider.SetHelpKeyword(this.treeELO, resources.GetString("treeELO.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.treeELO, (HelpNavigator)resources.GetObject("treeELO.HelpNavigator"));
            this.treeELO.Name = "treeELO";
            this.helpProvider.SetShowHelp(this.treeELO, (bool)resources.GetObject("treeELO.ShowHelp"));
            this.treeELO.BeforeExpand += new TreeViewCancelEventHandler(this.treeELO_BeforeExpand);
            this.treeELO.AfterSelect += new TreeViewEventHandler(this.treeELO_AfterSelect);
            this.treeELO.MouseDoubleClick += new MouseEventHandler(this.treeELO_DoubleClick);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.helpProvider.SetHelpKeyword(this.btnOK, resources.GetString("btnOK.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnOK, (HelpNavigator)resources.GetObject("btnOK.HelpNavigator"));
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, (bool)resources.GetObject("btnOK.ShowHelp"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.helpProvider.SetHelpKeyword(this.btnCancel, resources.GetString("btnCancel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnCancel, (HelpNavigator)resources.GetObject("btnCancel.HelpNavigator"));
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, (bool)resources.GetObject("btnCancel.ShowHelp"));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // ELOFolderSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.treeELO);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            this.Name = "ELOFolderSelect";
            this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.ResumeLayout(false);
        }
    }
}
