/*
 * Shows a page image in a viewer, lets the user see and edit a highlighted region on it, and sizes
 * the window to the page. Callers either show an existing image through displayFromImage or call
 * displayAndSelectRegion, which first creates a blank white page when none is shown. When the form
 * loads, it takes the main view's height, gets a width from the page's proportions, and sits at
 * the top right of the primary screen. The toolbar buttons zoom and rotate the viewer.
 */
using GdPicture14;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace paperCMD
{
  public partial class FormPageView : Form
  {
    /// <summary>
    /// Zero means no page is shown yet, which displayAndSelectRegion treats as a cue to create one.
    /// </summary>
    public int displayedPageID = 0;
    private int regionID = 0;

    /// <summary>
    /// Held as fractions of the page's width and height rather than pixels.
    /// </summary>
    public RectangleF Region;

    public FormPageView()
    {
      InitializeComponent();
    }

    public void displayFromImage(int imageID)
    {
      displayedPageID = imageID;
      viewer.DisplayFromGdPictureImage(imageID);
    }

    public void displayAndSelectRegion(RectangleF oldRegion)
    {
      Region = oldRegion;

      if (displayedPageID == 0)
      {
        displayedPageID = AppStartup.Imaging.CreateNewGdPictureImage(StaticDataAccess.IntAt(105), StaticDataAccess.IntAt(106), 1, Color.White);
        viewer.DisplayFromGdPictureImage(displayedPageID);
      }

      // Scales the fractional region to page pixels, for example X 0.25 on a 2000-pixel-wide page
      // gives 500.
      regionID = viewer.AddRegion(StringResolver.LookupString(54571),
        Region.X * AppStartup.Imaging.GetWidth(displayedPageID),
        Region.Y * AppStartup.Imaging.GetHeight(displayedPageID),
        Region.Width * AppStartup.Imaging.GetWidth(displayedPageID),
        Region.Height * AppStartup.Imaging.GetHeight(displayedPageID),
        ForegroundMixMode.ForegroundMixModeMASKPEN, Color.Yellow);
      viewer.SetRegionBorderColor(regionID, Color.Red);
      viewer.SetRegionBorderWidth(regionID, StaticDataAccess.IntAt(7));
      viewer.MouseMode = ViewerMouseMode.MouseModeAreaSelection;
      viewer.SetZoomFitControl();
      viewer.Redraw();
      Opacity = StaticDataAccess.DoubleAt(1);
    }

    private void viewer_RegionEditedByUser(object sender, EventArgs e)
    {
    }

    private void viewer_RectEditedByUser(object sender, EventArgs e)
    {
    }

    public GdViewer GetViewer()
    {
      return viewer;
    }

    private void viewer_SetZoomFactorToFit()
    {
      int pageWidth = viewer.PageWidth;
      int pageHeight = viewer.PageHeight;
      // Returns early before the division below when no page is loaded.
      if (pageWidth == 0 || pageHeight == 0)
        return;

      int formHeight = AppStartup.MainView.Height;
      // Keeps the page's proportions: a 1000x2000 page with main view height 800 gives width 400.
      int formWidth = pageWidth * formHeight / pageHeight;
      Top = 0;
      // Puts the form's right edge on the right edge of the screen's working area.
      Left = Screen.PrimaryScreen.WorkingArea.Right - formWidth;
      Size = new Size(formWidth, formHeight);
      Opacity = StaticDataAccess.DoubleAt(1);
    }

    private void viewer_BeforeFirstPageDisplayed(object sender, EventArgs e)
    {
      viewer_SetZoomFactorToFit();
      viewer.SetZoomFitControl();
    }

    #region Tabs
    private void standardTabTool_Click(object sender, EventArgs e)
    {
      viewer.SetZoom100();
    }

    private void optimizedTabTool_Click(object sender, EventArgs e)
    {
      viewer.SetZoomWidthControl();
    }

    private void zoomOutTabTool_Click(object sender, EventArgs e)
    {
      viewer.ZoomOut();
    }

    // Start rotation
    private void rotateLeftTabTool_Click(object sender, EventArgs e)
    {
      // A 270-degree clockwise turn is one quarter turn to the left.
      viewer.Rotate(System.Drawing.RotateFlipType.Rotate270FlipNone);
    }

    private void rotateRightTabTool_Click(object sender, EventArgs e)
    {
      viewer.Rotate(System.Drawing.RotateFlipType.Rotate90FlipNone);
    }

    private void zoomInTabTool_Click(object sender, EventArgs e)
    {
      viewer.ZoomIn();
    }

    #endregion Tabs
  }
}
