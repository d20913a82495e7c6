using System.ComponentModel;
using System.Windows.Forms;

namespace paperCMD
{
  partial class FormPageView
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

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

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPageView));
      viewer = new GdPicture14.GdViewer();
      standardTabTool = new Button();
      optimizedTabTool = new Button();
      rotateRightTabTool = new Button();
      rotateLeftTabTool = new Button();
      zoomOutTabTool = new Button();
      zoomInTabTool = new Button();
      helpProvider = new HelpProvider();
      SuspendLayout();
      // 
      // viewer
      // 
      viewer.AllowDropFile = false;
      viewer.AnimateGIF = true;
      viewer.AnnotationDropShadow = false;
      viewer.AnnotationResizeRotateHandlesColor = System.Drawing.Color.FromArgb(0, 0, StaticDataAccess.IntAt(24));
      viewer.AnnotationResizeRotateHandlesScale = StaticDataAccess.FloatAt(11);
      resources.ApplyResources(viewer, StringResolver.LookupString(54415));
      viewer.BackColor = System.Drawing.SystemColors.Control;
      viewer.BackgroundImage = null;
      viewer.ContinuousViewMode = true;
      viewer.Cursor = Cursors.Default;
      viewer.DisplayQuality = GdPicture14.DisplayQuality.DisplayQualityAutomatic;
      viewer.DisplayQualityAuto = false;
      viewer.DocumentAlignment = GdPicture14.ViewerDocumentAlignment.DocumentAlignmentMiddleCenter;
      viewer.DocumentPosition = GdPicture14.ViewerDocumentPosition.DocumentPositionMiddleCenter;
      viewer.EnableDeferredPainting = true;
      viewer.EnabledProgressBar = true;
      viewer.EnableICM = false;
      viewer.EnableMenu = true;
      viewer.EnableMouseWheel = true;
      viewer.EnableTextSelection = true;
      viewer.ForceScrollBars = false;
      viewer.ForceTemporaryModeForPDF = false;
      viewer.ForeColor = System.Drawing.Color.Black;
      viewer.Gamma = StaticDataAccess.FloatAt(11);
      helpProvider.SetHelpKeyword(viewer, resources.GetString(StringResolver.LookupString(54289)));
      helpProvider.SetHelpNavigator(viewer, ((HelpNavigator)(resources.GetObject(StringResolver.LookupString(54284)))));
      viewer.HQAnnotationRendering = true;
      viewer.IgnoreDocumentResolution = false;
      viewer.KeepDocumentPosition = false;
      viewer.LockViewer = false;
      viewer.MagnifierHeight = StaticDataAccess.IntAt(40);
      viewer.MagnifierWidth = StaticDataAccess.IntAt(107);
      viewer.MagnifierZoomX = StaticDataAccess.FloatAt(12);
      viewer.MagnifierZoomY = StaticDataAccess.FloatAt(12);
      viewer.MouseButtonForMouseMode = GdPicture14.MouseButton.MouseButtonLeft;
      viewer.MouseMode = GdPicture14.ViewerMouseMode.MouseModePan;
      viewer.MouseWheelMode = GdPicture14.ViewerMouseWheelMode.MouseWheelModeZoom;
      viewer.Name = StringResolver.LookupString(54415);
      viewer.PageDisplayMode = GdPicture14.PageDisplayMode.SinglePageView;
      viewer.PdfDisplayFormField = true;
      viewer.PdfEnableFileLinks = true;
      viewer.PdfEnableLinks = true;
      viewer.PdfIncreaseTextContrast = false;
      viewer.PdfShowDialogForPassword = true;
      viewer.PdfShowOpenFileDialogForDecryption = true;
      viewer.PdfVerifyDigitalCertificates = false;
      viewer.RectBorderColor = System.Drawing.Color.Black;
      viewer.RectBorderSize = 1;
      viewer.RectIsEditable = true;
      viewer.RegionsAreEditable = true;
      viewer.RenderGdPictureAnnots = true;
      viewer.ScrollBars = true;
      viewer.ScrollLargeChange = (short)StaticDataAccess.IntAt(60);
      viewer.ScrollSmallChange = 1;
      helpProvider.SetShowHelp(viewer, ((bool)(resources.GetObject(StringResolver.LookupString(56279)))));
      viewer.SilentMode = true;
      viewer.ViewRotation = System.Drawing.RotateFlipType.RotateNoneFlipNone;
      viewer.Zoom = StaticDataAccess.DoubleAt(2);
      viewer.ZoomCenterAtMousePosition = false;
      viewer.ZoomMode = GdPicture14.ViewerZoomMode.ZoomModeFitToViewer;
      viewer.ZoomStep = StaticDataAccess.IntAt(108);
      viewer.RectEditedByUser += viewer_RectEditedByUser;
      viewer.RegionEditedByUser += viewer_RegionEditedByUser;
      viewer.PageChanged += viewer_RegionEditedByUser;
      // 
      // standardTabTool
      // 
      resources.ApplyResources(standardTabTool, StringResolver.LookupString(56168));
      standardTabTool.BackColor = System.Drawing.Color.Transparent;
      standardTabTool.ForeColor = System.Drawing.SystemColors.ControlText;
      helpProvider.SetHelpKeyword(standardTabTool, resources.GetString(StringResolver.LookupString(56005)));
      helpProvider.SetHelpNavigator(standardTabTool, ((HelpNavigator)(resources.GetObject(StringResolver.LookupString(56183)))));
      standardTabTool.Image = paperCMD.Properties.Resources.GetBitmap32();
      standardTabTool.Name = StringResolver.LookupString(56168);
      helpProvider.SetShowHelp(standardTabTool, ((bool)(resources.GetObject(StringResolver.LookupString(56155)))));
      standardTabTool.UseVisualStyleBackColor = false;
      standardTabTool.Click += standardTabTool_Click;
      // 
      // optimizedTabTool
      // 
      resources.ApplyResources(optimizedTabTool, StringResolver.LookupString(56233));
      optimizedTabTool.BackColor = System.Drawing.Color.Transparent;
      optimizedTabTool.ForeColor = System.Drawing.SystemColors.ControlText;
      helpProvider.SetHelpKeyword(optimizedTabTool, resources.GetString(StringResolver.LookupString(56216)));
      helpProvider.SetHelpNavigator(optimizedTabTool, ((HelpNavigator)(resources.GetObject(StringResolver.LookupString(56244)))));
      optimizedTabTool.Image = paperCMD.Properties.Resources.GetBitmap33();
      optimizedTabTool.Name = StringResolver.LookupString(56233);
      helpProvider.SetShowHelp(optimizedTabTool, ((bool)(resources.GetObject(StringResolver.LookupString(56319)))));
      optimizedTabTool.UseVisualStyleBackColor = false;
      optimizedTabTool.Click += optimizedTabTool_Click;
      // 
      // rotateRightTabTool
      // 
      resources.ApplyResources(rotateRightTabTool, StringResolver.LookupString(56089));
      rotateRightTabTool.BackColor = System.Drawing.Color.Transparent;
      rotateRightTabTool.ForeColor = System.Drawing.SystemColors.ControlText;
      helpProvider.SetHelpKeyword(rotateRightTabTool, resources.GetString(StringResolver.LookupString(56263)));
      helpProvider.SetHelpNavigator(rotateRightTabTool, ((HelpNavigator)(resources.GetObject(StringResolver.LookupString(56121)))));
      rotateRightTabTool.Image = paperCMD.Properties.Resources.GetBitmap54();
      rotateRightTabTool.Name = StringResolver.LookupString(56089);
      helpProvider.SetShowHelp(rotateRightTabTool, ((bool)(resources.GetObject(StringResolver.LookupString(56046)))));
      rotateRightTabTool.UseVisualStyleBackColor = false;
      rotateRightTabTool.Click += rotateRightTabTool_Click;
      // 
      // rotateLeftTabTool
      // 
      resources.ApplyResources(rotateLeftTabTool, StringResolver.LookupString(54304));
      rotateLeftTabTool.BackColor = System.Drawing.Color.Transparent;
      rotateLeftTabTool.ForeColor = System.Drawing.SystemColors.ControlText;
      helpProvider.SetHelpKeyword(rotateLeftTabTool, resources.GetString(StringResolver.LookupString(54518)));
      helpProvider.SetHelpNavigator(rotateLeftTabTool, ((HelpNavigator)(resources.GetObject(StringResolver.LookupString(54465)))));
      rotateLeftTabTool.Image = paperCMD.Properties.Resources.GetBitmap55();
      rotateLeftTabTool.Name = StringResolver.LookupString(54304);
      helpProvider.SetShowHelp(rotateLeftTabTool, ((bool)(resources.GetObject(StringResolver.LookupString(54507)))));
      rotateLeftTabTool.UseVisualStyleBackColor = false;
      rotateLeftTabTool.Click += rotateLeftTabTool_Click;
      // 
      // zoomOutTabTool
      // 
      resources.ApplyResources(zoomOutTabTool, StringResolver.LookupString(54547));
      zoomOutTabTool.BackColor = System.Drawing.Color.Transparent;
      zoomOutTabTool.ForeColor = System.Drawing.SystemColors.ControlText;
      helpProvider.SetHelpKeyword(zoomOutTabTool, resources.GetString(StringResolver.LookupString(54610)));
      helpProvider.SetHelpNavigator(zoomOutTabTool, ((HelpNavigator)(resources.GetObject(StringResolver.LookupString(54453)))));
      zoomOutTabTool.Image = paperCMD.Properties.Resources.GetBitmap34();
      zoomOutTabTool.Name = StringResolver.LookupString(54547);
      helpProvider.SetShowHelp(zoomOutTabTool, ((bool)(resources.GetObject(StringResolver.LookupString(54542)))));
      zoomOutTabTool.UseVisualStyleBackColor = false;
      zoomOutTabTool.Click += zoomOutTabTool_Click;
      // 
      // zoomInTabTool
      // 
      resources.ApplyResources(zoomInTabTool, StringResolver.LookupString(54626));
      zoomInTabTool.BackColor = System.Drawing.Color.Transparent;
      zoomInTabTool.ForeColor = System.Drawing.SystemColors.ControlText;
      helpProvider.SetHelpKeyword(zoomInTabTool, resources.GetString(StringResolver.LookupString(55987)));
      helpProvider.SetHelpNavigator(zoomInTabTool, ((HelpNavigator)(resources.GetObject(StringResolver.LookupString(55948)))));
      zoomInTabTool.Image = paperCMD.Properties.Resources.GetBitmap31();
      zoomInTabTool.Name = StringResolver.LookupString(54626);
      helpProvider.SetShowHelp(zoomInTabTool, ((bool)(resources.GetObject(StringResolver.LookupString(55959)))));
      zoomInTabTool.UseVisualStyleBackColor = false;
      zoomInTabTool.Click += zoomInTabTool_Click;
      // 
      // helpProvider
      // 
      resources.ApplyResources(helpProvider, StringResolver.LookupString(54418));
      //
      // FormPageView
      // 
      resources.ApplyResources(this, StringResolver.LookupString(54405));
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = System.Drawing.SystemColors.Control;
      Controls.Add(standardTabTool);
      Controls.Add(optimizedTabTool);
      Controls.Add(rotateRightTabTool);
      Controls.Add(rotateLeftTabTool);
      Controls.Add(zoomOutTabTool);
      Controls.Add(zoomInTabTool);
      Controls.Add(viewer);
      helpProvider.SetHelpKeyword(this, resources.GetString(StringResolver.LookupString(54393)));
      helpProvider.SetHelpNavigator(this, ((HelpNavigator)(resources.GetObject(StringResolver.LookupString(54359)))));
      Name = StringResolver.LookupString(54339);
      Opacity = StaticDataAccess.DoubleAt(0);
      helpProvider.SetShowHelp(this, ((bool)(resources.GetObject(StringResolver.LookupString(55864)))));
      Activated += viewer_RectEditedByUser;
      Load += viewer_BeforeFirstPageDisplayed;
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    private GdPicture14.GdViewer viewer;
    private Button zoomInTabTool;
    private Button zoomOutTabTool;
    private Button rotateLeftTabTool;
    private Button rotateRightTabTool;
    private Button optimizedTabTool;
    private Button standardTabTool;
    private HelpProvider helpProvider;
  }
}
