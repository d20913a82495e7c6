// Stand-in for GdPicture14's GdViewer: a plain Windows Forms control that shows a page of a GdPicture image or
// of a GdPicturePDF, zoomed, turned and scrolled, with coloured regions and a rectangle the user can draw.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GdPicture14
{
	/// <summary>
	/// Keeps one rendered page as a Bitmap in m_Page. DisplayFromGdPictureImage or
	/// DisplayFromGdPicturePDF picks the source and calls DisplayPage, which renders the PDF page
	/// or clones the image page, turns it by ViewRotation, copies it to the Bitmap and releases the
	/// GdPicture image. Redraw works out m_Zoom from the zoom mode and the client size, then sets
	/// the scroll area. OnPaint draws the page centred, then the regions scaled from page pixels,
	/// then the user's rectangle. A mouse drag either pans or draws m_Rect; on release, that
	/// rectangle moves the first region when RegionsAreEditable is set, and otherwise raises
	/// RectEditedByUser.
	/// </summary>
	public class GdViewer : UserControl
	{
		private class ViewerRegion
		{
			public RectangleF Area;
			public Color Color, BorderColor;
			public int BorderWidth = 1;
		}

		private Bitmap m_Page;
		private int m_ImageID;
		private GdPicturePDF m_Pdf;
		private double m_Zoom = 1;
		private ViewerZoomMode m_ZoomMode = ViewerZoomMode.ZoomModeFitToViewer;
		private readonly List<ViewerRegion> m_Regions = new List<ViewerRegion>();
		private Point m_DragStart, m_ScrollStart;
		private Rectangle m_Rect;
		private bool m_Dragging;

		public event EventHandler PageChanged;
		public event EventHandler RectEditedByUser;
		public event EventHandler RegionEditedByUser;

		public GdViewer()
		{
			DoubleBuffered = true;
			AutoScroll = true;
			ZoomStep = 25;
			RectBorderColor = Color.Black;
			RectBorderSize = 1;
			EnableMouseWheel = true;
		}

		#region Plain settings
		/// <summary>
		/// Only EnableMouseWheel, LockViewer, MouseButtonForMouseMode, MouseMode, MouseWheelMode,
		/// RectBorderColor, RectBorderSize, RegionsAreEditable and ZoomStep are read anywhere in
		/// this stub. Every other setting here is only stored and changes nothing, unlike
		/// GdPicture's viewer, where these settings change its display or behaviour.
		/// </summary>
		public bool AllowDropFile { get; set; }
		public bool AnimateGIF { get; set; }
		public bool AnnotationDropShadow { get; set; }
		public Color AnnotationResizeRotateHandlesColor { get; set; }
		public float AnnotationResizeRotateHandlesScale { get; set; }
		public bool ContinuousViewMode { get; set; }
		public DisplayQuality DisplayQuality { get; set; }
		public bool DisplayQualityAuto { get; set; }
		public ViewerDocumentAlignment DocumentAlignment { get; set; }
		public ViewerDocumentPosition DocumentPosition { get; set; }
		public bool EnableDeferredPainting { get; set; }
		public bool EnabledProgressBar { get; set; }
		public bool EnableICM { get; set; }
		public bool EnableMenu { get; set; }
		public bool EnableMouseWheel { get; set; }
		public bool EnableTextSelection { get; set; }
		public bool ForceScrollBars { get; set; }
		public bool ForceTemporaryModeForPDF { get; set; }
		public float Gamma { get; set; }
		public bool HQAnnotationRendering { get; set; }
		public bool IgnoreDocumentResolution { get; set; }
		public bool KeepDocumentPosition { get; set; }
		public bool LockViewer { get; set; }
		public int MagnifierHeight { get; set; }
		public int MagnifierWidth { get; set; }
		public float MagnifierZoomX { get; set; }
		public float MagnifierZoomY { get; set; }
		public MouseButton MouseButtonForMouseMode { get; set; }
		public ViewerMouseMode MouseMode { get; set; }
		public ViewerMouseWheelMode MouseWheelMode { get; set; }
		public PageDisplayMode PageDisplayMode { get; set; }
		public bool PdfDisplayFormField { get; set; }
		public bool PdfEnableFileLinks { get; set; }
		public bool PdfEnableLinks { get; set; }
		public bool PdfIncreaseTextContrast { get; set; }
		public bool PdfShowDialogForPassword { get; set; }
		public bool PdfShowOpenFileDialogForDecryption { get; set; }
		public bool PdfVerifyDigitalCertificates { get; set; }
		public Color RectBorderColor { get; set; }
		public int RectBorderSize { get; set; }
		public bool RectIsEditable { get; set; }
		public bool RegionsAreEditable { get; set; }
		public bool RenderGdPictureAnnots { get; set; }
		public short ScrollLargeChange { get; set; }
		public short ScrollSmallChange { get; set; }
		public bool SilentMode { get; set; }
		public bool ZoomCenterAtMousePosition { get; set; }
		public int ZoomStep { get; set; }
		#endregion

		public bool ScrollBars
		{
			get { return AutoScroll; }
			set { AutoScroll = value; }
		}

		/// <summary>The turn of the shown page; setting it turns the page from upright.</summary>
		public RotateFlipType ViewRotation { get; set; }

		public int PageWidth
		{
			get { return m_Page == null ? 0 : m_Page.Width; }
		}

		public int PageHeight
		{
			get { return m_Page == null ? 0 : m_Page.Height; }
		}

		public double Zoom
		{
			get { return m_Zoom; }
			set
			{
				m_Zoom = Math.Max(0.01, value);
				m_ZoomMode = ViewerZoomMode.ZoomModeCustom;
				Redraw();
			}
		}

		public ViewerZoomMode ZoomMode
		{
			get { return m_ZoomMode; }
			set
			{
				m_ZoomMode = value;
				Redraw();
			}
		}

		public GdPictureStatus DisplayFromGdPictureImage(int ImageID)
		{
			if (GdPictureImaging.Get(ImageID) == null)
				return GdPictureStatus.InvalidParameter;
			m_ImageID = ImageID;
			m_Pdf = null;
			return DisplayPage(GdPictureImaging.Get(ImageID).Current + 1);
		}

		public GdPictureStatus DisplayFromGdPicturePDF(GdPicturePDF Pdf)
		{
			if (Pdf == null || Pdf.GetPageCount() == 0)
				return GdPictureStatus.InvalidParameter;
			m_Pdf = Pdf;
			m_ImageID = 0;
			return DisplayPage(1);
		}

		/// <summary>Shows a page (1-based) of the displayed image or PDF.</summary>
		public GdPictureStatus DisplayPage(int Page)
		{
			GdPictureImaging imaging = new GdPictureImaging();
			int shown = 0;
			if (m_Pdf != null && m_Pdf.SelectPage(Page) == GdPictureStatus.OK)
			{
				float horizontal = 150, vertical = 150;
				m_Pdf.GetPageImageResolution(0, ref horizontal, ref vertical);
				shown = m_Pdf.RenderPageToGdPictureImageEx(horizontal, false, 0.0);
			}
			else if (m_ImageID != 0 && imaging.SelectPage(m_ImageID, Page) == GdPictureStatus.OK)
				shown = imaging.CreateClonedGdPictureImage(m_ImageID);
			if (shown == 0)
				return GdPictureStatus.InvalidParameter;
			imaging.RotateFlip(shown, ViewRotation);
			m_Page?.Dispose();
			m_Page = imaging.GetBitmapFromGdPictureImage(shown);
			imaging.ReleaseGdPictureImage(shown);
			Redraw();
			PageChanged?.Invoke(this, EventArgs.Empty);
			return GdPictureStatus.OK;
		}

		public GdPictureStatus Rotate(RotateFlipType Rotation)
		{
			if (m_Page == null)
				return GdPictureStatus.InvalidParameter;
			Bitmap turned = GdPictureImaging.Turned(m_Page, Rotation);
			m_Page.Dispose();
			m_Page = turned;
			Redraw();
			return GdPictureStatus.OK;
		}

		public void SetZoomFitControl()
		{
			ZoomMode = ViewerZoomMode.ZoomModeFitToViewer;
		}

		public void SetZoomWidthControl()
		{
			ZoomMode = ViewerZoomMode.ZoomModeWidthViewer;
		}

		public void SetZoom100()
		{
			Zoom = 1;
		}

		public void ZoomIn()
		{
			Zoom = m_Zoom * (100 + ZoomStep) / 100;
		}

		public void ZoomOut()
		{
			Zoom = m_Zoom * 100 / (100 + ZoomStep);
		}

		/// <summary>Lays a region (page pixels) over the page, tinted with its colour; returns its id.</summary>
		public int AddRegion(string Name, float Left, float Top, float Width, float Height, ForegroundMixMode MixMode, Color RegionColor)
		{
			m_Regions.Add(new ViewerRegion { Area = new RectangleF(Left, Top, Width, Height), Color = RegionColor, BorderColor = RegionColor });
			Invalidate();
			return m_Regions.Count;
		}

		public GdPictureStatus SetRegionBorderColor(int RegionID, Color BorderColor)
		{
			if (RegionID < 1 || RegionID > m_Regions.Count)
				return GdPictureStatus.InvalidParameter;
			m_Regions[RegionID - 1].BorderColor = BorderColor;
			Invalidate();
			return GdPictureStatus.OK;
		}

		public GdPictureStatus SetRegionBorderWidth(int RegionID, int BorderWidth)
		{
			if (RegionID < 1 || RegionID > m_Regions.Count)
				return GdPictureStatus.InvalidParameter;
			m_Regions[RegionID - 1].BorderWidth = BorderWidth;
			Invalidate();
			return GdPictureStatus.OK;
		}

		/// <summary>Works out the zoom of the zoom mode, sets the scroll area and repaints.</summary>
		public void Redraw()
		{
			if (m_Page != null && m_ZoomMode != ViewerZoomMode.ZoomModeCustom && ClientSize.Width > 0 && ClientSize.Height > 0)
			{
				double width = (double)ClientSize.Width / m_Page.Width;
				m_Zoom = m_ZoomMode == ViewerZoomMode.ZoomModeWidthViewer ? width : Math.Min(width, (double)ClientSize.Height / m_Page.Height);
			}
			AutoScrollMinSize = m_Page == null || m_ZoomMode == ViewerZoomMode.ZoomModeFitToViewer ? Size.Empty : new Size((int)(m_Page.Width * m_Zoom), (int)(m_Page.Height * m_Zoom));
			Invalidate();
		}

		/// <summary>The page's place on the control: centred, or scrolled when larger.</summary>
		private RectangleF PageBounds()
		{
			float width = (float)(m_Page.Width * m_Zoom), height = (float)(m_Page.Height * m_Zoom);
			return new RectangleF(Math.Max(0, (ClientSize.Width - width) / 2) + AutoScrollPosition.X, Math.Max(0, (ClientSize.Height - height) / 2) + AutoScrollPosition.Y, width, height);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Redraw();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_Page == null)
				return;
			RectangleF bounds = PageBounds();
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
			e.Graphics.DrawImage(m_Page, bounds);
			foreach (ViewerRegion region in m_Regions)
			{
				RectangleF area = new RectangleF(bounds.X + region.Area.X * (float)m_Zoom, bounds.Y + region.Area.Y * (float)m_Zoom, region.Area.Width * (float)m_Zoom, region.Area.Height * (float)m_Zoom);
				using (Brush tint = new SolidBrush(Color.FromArgb(80, region.Color)))
					e.Graphics.FillRectangle(tint, area);
				using (Pen border = new Pen(region.BorderColor, region.BorderWidth))
					e.Graphics.DrawRectangle(border, area.X, area.Y, area.Width, area.Height);
			}
			if (!m_Rect.IsEmpty)
				using (Pen border = new Pen(RectBorderColor, RectBorderSize))
					e.Graphics.DrawRectangle(border, m_Rect);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			m_Dragging = !LockViewer && e.Button == (MouseButtonForMouseMode == MouseButton.MouseButtonRight ? MouseButtons.Right : MouseButtons.Left);
			m_DragStart = e.Location;
			m_ScrollStart = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!m_Dragging)
				return;
			if (MouseMode == ViewerMouseMode.MouseModePan)
				AutoScrollPosition = new Point(m_ScrollStart.X - (e.X - m_DragStart.X), m_ScrollStart.Y - (e.Y - m_DragStart.Y));
			else
			{
				m_Rect = Rectangle.FromLTRB(Math.Min(e.X, m_DragStart.X), Math.Min(e.Y, m_DragStart.Y), Math.Max(e.X, m_DragStart.X), Math.Max(e.Y, m_DragStart.Y));
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_Dragging && MouseMode == ViewerMouseMode.MouseModeAreaSelection && !m_Rect.IsEmpty && m_Page != null)
			{
				// The drawn rectangle becomes the first region when regions may be edited.
				RectangleF bounds = PageBounds();
				if (RegionsAreEditable && m_Regions.Count > 0)
				{
					m_Regions[0].Area = new RectangleF((float)((m_Rect.X - bounds.X) / m_Zoom), (float)((m_Rect.Y - bounds.Y) / m_Zoom), (float)(m_Rect.Width / m_Zoom), (float)(m_Rect.Height / m_Zoom));
					m_Rect = Rectangle.Empty;
					Invalidate();
					RegionEditedByUser?.Invoke(this, EventArgs.Empty);
				}
				else
					RectEditedByUser?.Invoke(this, EventArgs.Empty);
			}
			m_Dragging = false;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (EnableMouseWheel && MouseWheelMode == ViewerMouseWheelMode.MouseWheelModeZoom)
			{
				if (e.Delta > 0)
					ZoomIn();
				else
					ZoomOut();
			}
			else
				base.OnMouseWheel(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_Page?.Dispose();
			base.Dispose(disposing);
		}
	}
}
