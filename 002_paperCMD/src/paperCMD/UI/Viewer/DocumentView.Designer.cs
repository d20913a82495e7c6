namespace paperCMD {
    partial class DocumentView {
        private System.ComponentModel.IContainer components;
        private GdPicture14.ThumbnailEx m_thumbnailViewer;
        private System.Windows.Forms.Button m_labelMaximizeTextBox;
        private System.Windows.Forms.Label m_labelDocumentName;
        private System.Windows.Forms.ContextMenuStrip contextMenuViewer;
        private System.Windows.Forms.ToolStripMenuItem addPageBeforeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addPageAfterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem m_rotateMenu;
        private System.Windows.Forms.ToolStripMenuItem rotateLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotateRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_rotate180;
        private System.Windows.Forms.ToolStripMenuItem m_deletePages;
        private System.Windows.Forms.ToolStripSeparator m_toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem m_exportPages;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem m_saveAsTiff;
        private System.Windows.Forms.ToolStripMenuItem m_saveAsPdf;
        private System.Windows.Forms.ToolStripMenuItem m_deleteSignature;
        private System.Windows.Forms.ToolStripSeparator m_toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.CheckBox m_checkBoxCommit;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentView));
            this.m_thumbnailViewer = new GdPicture14.ThumbnailEx();
            this.contextMenuViewer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addPageBeforeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPageAfterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_rotateMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_rotate180 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_deletePages = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_exportPages = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_saveAsTiff = new System.Windows.Forms.ToolStripMenuItem();
            this.m_saveAsPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.m_deleteSignature = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_labelDocumentName = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_checkBoxCommit = new System.Windows.Forms.CheckBox();
            this.m_labelMaximizeTextBox = new System.Windows.Forms.Button();
            this.contextMenuViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_thumbnailViewer
            // 
            this.m_thumbnailViewer.AllowDropFiles = false;
            this.m_thumbnailViewer.AllowMoveItems = false;
            resources.ApplyResources(this.m_thumbnailViewer, "m_thumbnailViewer");
            this.m_thumbnailViewer.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.m_thumbnailViewer.BackColor = System.Drawing.SystemColors.Window;
            this.m_thumbnailViewer.CheckBoxes = false;
            this.m_thumbnailViewer.CheckBoxesMarginLeft = 0;
            this.m_thumbnailViewer.CheckBoxesMarginTop = 0;
            this.m_thumbnailViewer.ContextMenuStrip = this.contextMenuViewer;
            this.m_thumbnailViewer.DefaultItemCheckState = false;
            this.m_thumbnailViewer.DefaultItemTextPrefix = StringResolver.LookupString(38222);
            this.m_thumbnailViewer.DisplayAnnotations = true;
            this.m_thumbnailViewer.EnableDropShadow = true;
            this.m_thumbnailViewer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_thumbnailViewer.HorizontalTextAlignment = GdPicture14.TextAlignment.TextAlignmentCenter;
            this.m_thumbnailViewer.HotTracking = false;
            this.m_thumbnailViewer.LockGdViewerEvents = false;
            this.m_thumbnailViewer.MultiSelect = false;
            this.m_thumbnailViewer.Name = "m_thumbnailViewer";
            this.m_thumbnailViewer.OwnDrop = false;
            this.m_thumbnailViewer.PauseThumbsLoading = false;
            this.m_thumbnailViewer.PdfIncreaseTextContrast = false;
            this.m_thumbnailViewer.PreloadAllItems = true;
            this.m_thumbnailViewer.RotateExif = true;
            this.m_thumbnailViewer.SelectedThumbnailBackColor = System.Drawing.SystemColors.Highlight;
            this.m_thumbnailViewer.SelectedThumbnailBackColorAlpha = 100;
            this.m_thumbnailViewer.ShowText = true;
            this.m_thumbnailViewer.TextMarginLeft = 0;
            this.m_thumbnailViewer.TextMarginTop = 0;
            this.m_thumbnailViewer.ThumbnailAlignment = GdPicture14.ThumbnailAlignment.ThumbnailAlignmentVertical;
            this.m_thumbnailViewer.ThumbnailBackColor = System.Drawing.SystemColors.Window;
            this.m_thumbnailViewer.ThumbnailBorder = false;
            this.m_thumbnailViewer.ThumbnailForeColor = System.Drawing.Color.Black;
            this.m_thumbnailViewer.ThumbnailSize = new System.Drawing.Size(StaticDataAccess.IntAt(24), StaticDataAccess.IntAt(24));
            this.m_thumbnailViewer.ThumbnailSpacing = new System.Drawing.Size(0, 0);
            this.m_thumbnailViewer.VerticalTextAlignment = GdPicture14.TextAlignment.TextAlignmentCenter;
            this.m_thumbnailViewer.ItemDoubleClicked += new GdPicture14.ThumbnailEx.ItemDoubleClickedEventHandler(this.m_thumbnailViewer_ItemDoubleClicked);
            this.m_thumbnailViewer.ItemSelectionChanged += new GdPicture14.ThumbnailEx.ItemSelectionChangedEventHandler(this.m_thumbnailViewer_ItemSelectionChanged);
            // 
            // contextMenuViewer
            // 
            this.contextMenuViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPageBeforeToolStripMenuItem,
            this.addPageAfterToolStripMenuItem,
            this.toolStripMenuItem1,
            this.m_rotateMenu,
            this.m_deletePages,
            this.m_toolStripSeparator1,
            this.m_exportPages,
            this.toolStripMenuItem2,
            this.m_saveAsTiff,
            this.m_saveAsPdf,
            this.m_deleteSignature,
            this.m_toolStripSeparator2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
            this.contextMenuViewer.Name = "contextMenuViewer";
            resources.ApplyResources(this.contextMenuViewer, "contextMenuViewer");
            // 
            // addPageBeforeToolStripMenuItem
            // 
            this.addPageBeforeToolStripMenuItem.Name = "addPageBeforeToolStripMenuItem";
            resources.ApplyResources(this.addPageBeforeToolStripMenuItem, "addPageBeforeToolStripMenuItem");
            this.addPageBeforeToolStripMenuItem.Click += new System.EventHandler(this.addPageBeforeToolStripMenuItem_Click);
            // 
            // addPageAfterToolStripMenuItem
            // 
            this.addPageAfterToolStripMenuItem.Name = "addPageAfterToolStripMenuItem";
            resources.ApplyResources(this.addPageAfterToolStripMenuItem, "addPageAfterToolStripMenuItem");
            this.addPageAfterToolStripMenuItem.Click += new System.EventHandler(this.addPageAfterToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // m_rotateMenu
            // 
            this.m_rotateMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rotateLeftToolStripMenuItem,
            this.rotateRightToolStripMenuItem,
            this.m_rotate180});
            this.m_rotateMenu.Name = "m_rotateMenu";
            resources.ApplyResources(this.m_rotateMenu, "m_rotateMenu");
            // 
            // rotateLeftToolStripMenuItem
            // 
            this.rotateLeftToolStripMenuItem.Name = "rotateLeftToolStripMenuItem";
            resources.ApplyResources(this.rotateLeftToolStripMenuItem, "rotateLeftToolStripMenuItem");
            this.rotateLeftToolStripMenuItem.Click += new System.EventHandler(this.rotateLeftToolStripMenuItem_Click);
            // 
            // rotateRightToolStripMenuItem
            // 
            this.rotateRightToolStripMenuItem.Name = "rotateRightToolStripMenuItem";
            resources.ApplyResources(this.rotateRightToolStripMenuItem, "rotateRightToolStripMenuItem");
            this.rotateRightToolStripMenuItem.Click += new System.EventHandler(this.rotateRightToolStripMenuItem_Click);
            // 
            // m_rotate180
            // 
            this.m_rotate180.Name = "m_rotate180";
            resources.ApplyResources(this.m_rotate180, "m_rotate180");
            this.m_rotate180.Click += new System.EventHandler(this.m_rotate180_Click);
            // 
            // m_deletePages
            // 
            this.m_deletePages.Name = "m_deletePages";
            resources.ApplyResources(this.m_deletePages, "m_deletePages");
            this.m_deletePages.Click += new System.EventHandler(this.m_deletePages_Click);
            // 
            // m_toolStripSeparator1
            // 
            this.m_toolStripSeparator1.Name = "m_toolStripSeparator1";
            resources.ApplyResources(this.m_toolStripSeparator1, "m_toolStripSeparator1");
            // 
            // m_exportPages
            // 
            this.m_exportPages.Name = "m_exportPages";
            resources.ApplyResources(this.m_exportPages, "m_exportPages");
            this.m_exportPages.Click += new System.EventHandler(this.m_exportPages_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // m_saveAsTiff
            // 
            this.m_saveAsTiff.Name = "m_saveAsTiff";
            resources.ApplyResources(this.m_saveAsTiff, "m_saveAsTiff");
            this.m_saveAsTiff.Click += new System.EventHandler(this.m_saveAsTiff_Click);
            // 
            // m_saveAsPdf
            // 
            this.m_saveAsPdf.Name = "m_saveAsPdf";
            resources.ApplyResources(this.m_saveAsPdf, "m_saveAsPdf");
            this.m_saveAsPdf.Click += new System.EventHandler(this.m_saveAsPdf_Click);
            // 
            // m_deleteSignature
            // 
            this.m_deleteSignature.Name = "m_deleteSignature";
            resources.ApplyResources(this.m_deleteSignature, "m_deleteSignature");
            this.m_deleteSignature.Click += new System.EventHandler(this.m_deleteSignature_Click);
            // 
            // m_toolStripSeparator2
            // 
            this.m_toolStripSeparator2.Name = "m_toolStripSeparator2";
            resources.ApplyResources(this.m_toolStripSeparator2, "m_toolStripSeparator2");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // m_labelDocumentName
            // 
            resources.ApplyResources(this.m_labelDocumentName, "m_labelDocumentName");
            this.m_labelDocumentName.BackColor = System.Drawing.SystemColors.Window;
            this.m_labelDocumentName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_labelDocumentName.Name = "m_labelDocumentName";
            this.m_labelDocumentName.Click += new System.EventHandler(this.m_labelDocumentName_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Click += new System.EventHandler(this.contextMenuStrip1_Click);
            // 
            // m_checkBoxCommit
            // 
            resources.ApplyResources(this.m_checkBoxCommit, "m_checkBoxCommit");
            this.m_checkBoxCommit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_checkBoxCommit.Name = "m_checkBoxCommit";
            this.m_checkBoxCommit.UseVisualStyleBackColor = true;
            this.m_checkBoxCommit.Click += new System.EventHandler(this.m_checkBoxCommit_Click);
            // 
            // m_labelMaximizeTextBox
            // 
            resources.ApplyResources(this.m_labelMaximizeTextBox, "m_labelMaximizeTextBox");
            this.m_labelMaximizeTextBox.FlatAppearance.BorderSize = 0;
            this.m_labelMaximizeTextBox.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.m_labelMaximizeTextBox.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
            this.m_labelMaximizeTextBox.Image = global::paperCMD.Properties.Resources.GetBitmap2();
            this.m_labelMaximizeTextBox.Name = "m_labelMaximizeTextBox";
            this.m_labelMaximizeTextBox.UseVisualStyleBackColor = true;
            this.m_labelMaximizeTextBox.Click += new System.EventHandler(this.m_labelMaximizeTextBox_Click);
            // 
            // DocumentView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.m_checkBoxCommit);
            this.Controls.Add(this.m_labelDocumentName);
            this.Controls.Add(this.m_labelMaximizeTextBox);
            this.Controls.Add(this.m_thumbnailViewer);
            resources.ApplyResources(this, "$this");
            this.Name = "DocumentView";
            this.Click += new System.EventHandler(this.DocumentView_Click);
            this.Enter += new System.EventHandler(this.DocumentView_Enter);
            this.Leave += new System.EventHandler(this.DocumentView_Leave);
            this.contextMenuViewer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Component Designer generated code
    }
}
