// Stand-in for GdPicture14's ThumbnailEx: a plain Windows Forms control listing page thumbnails with their texts,
// back colours and selection. Each item keeps its own copy of the image it was given (GetItemImageID).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GdPicture14
{
	/// <summary>
	/// Each item holds a GdPicture image ID made by Keep, which clones the selected page or, when a
	/// side is over 256 pixels, makes a thumbnail of at most 256 pixels; the control releases that
	/// image when the item's image is replaced, the item is removed or all items are cleared. Cells
	/// are laid out in one row, or in one column under ThumbnailAlignmentVertical, and the same
	/// cell arithmetic drives the scroll size, painting and mouse hit tests. A click selects
	/// through SelectItem, and a double click raises ItemDoubleClicked.
	/// </summary>
	public class ThumbnailEx : UserControl
	{
		public delegate void ItemDoubleClickedEventHandler(int ItemIndex);

		public delegate void ItemSelectionChangedEventHandler(int ItemIndex, bool Selected);

		public event ItemDoubleClickedEventHandler ItemDoubleClicked;

		public event ItemSelectionChangedEventHandler ItemSelectionChanged;

		private class Item
		{
			public int ImageID;
			public string Text;
			public Color BackColor = Color.Empty;
			public bool Selected;
		}

		private const int TextHeight = 18;
		private readonly List<Item> m_Items = new List<Item>();
		private readonly GdPictureImaging m_Imaging = new GdPictureImaging();

		public ThumbnailEx()
		{
			DoubleBuffered = true;
			AutoScroll = true;
			ShowText = true;
			ThumbnailSize = new Size(128, 128);
			ThumbnailBackColor = SystemColors.Window;
			ThumbnailForeColor = Color.Black;
			SelectedThumbnailBackColor = SystemColors.Highlight;
			SelectedThumbnailBackColorAlpha = 100;
			HorizontalTextAlignment = TextAlignment.TextAlignmentCenter;
		}

		#region Plain settings
		/// <summary>
		/// AllowDropFiles, AllowMoveItems, CheckBoxes and its margins, DefaultItemCheckState,
		/// DisplayAnnotations, EnableDropShadow, HotTracking, LockGdViewerEvents, OwnDrop,
		/// PauseThumbsLoading, PdfIncreaseTextContrast, PreloadAllItems and RotateExif are only
		/// stored in this stub and change nothing, unlike GdPicture's control, where they take
		/// effect.
		/// </summary>
		public bool AllowDropFiles { get; set; }
		public bool AllowMoveItems { get; set; }
		public bool CheckBoxes { get; set; }
		public int CheckBoxesMarginLeft { get; set; }
		public int CheckBoxesMarginTop { get; set; }
		public bool DefaultItemCheckState { get; set; }
		public string DefaultItemTextPrefix { get; set; }
		public bool DisplayAnnotations { get; set; }
		public bool EnableDropShadow { get; set; }
		public TextAlignment HorizontalTextAlignment { get; set; }
		public bool HotTracking { get; set; }
		public bool LockGdViewerEvents { get; set; }
		public bool MultiSelect { get; set; }
		public bool OwnDrop { get; set; }
		public bool PauseThumbsLoading { get; set; }
		public bool PdfIncreaseTextContrast { get; set; }
		public bool PreloadAllItems { get; set; }
		public bool RotateExif { get; set; }
		public Color SelectedThumbnailBackColor { get; set; }
		public int SelectedThumbnailBackColorAlpha { get; set; }
		public bool ShowText { get; set; }
		public int TextMarginLeft { get; set; }
		public int TextMarginTop { get; set; }
		public ThumbnailAlignment ThumbnailAlignment { get; set; }
		public Color ThumbnailBackColor { get; set; }
		public bool ThumbnailBorder { get; set; }
		public Color ThumbnailForeColor { get; set; }
		public Size ThumbnailSize { get; set; }
		public Size ThumbnailSpacing { get; set; }
		public TextAlignment VerticalTextAlignment { get; set; }
		#endregion

		public int ItemCount
		{
			get { return m_Items.Count; }
		}

		/// <summary>A copy of the selected page of the image, at most 256 pixels wide or high.</summary>
		private int Keep(int ImageID)
		{
			int width = m_Imaging.GetWidth(ImageID), height = m_Imaging.GetHeight(ImageID);
			return width <= 256 && height <= 256 ? m_Imaging.CreateClonedGdPictureImage(ImageID) : m_Imaging.CreateThumbnail(ImageID, 256, 256);
		}

		public bool AddItemFromGdPictureImage(int ImageID, string Text = null)
		{
			return InsertItemFromGdPictureImage(ImageID, Text, m_Items.Count);
		}

		public bool InsertItemFromGdPictureImage(int ImageID, string Text, int Index)
		{
			int copy = Keep(ImageID);
			if (copy == 0 || Index < 0 || Index > m_Items.Count)
				return false;
			m_Items.Insert(Index, new Item { ImageID = copy, Text = Text ?? DefaultItemTextPrefix + (Index + 1) });
			Redraw();
			return true;
		}

		public bool SetItemImage(int Index, int ImageID)
		{
			int copy = Index >= 0 && Index < m_Items.Count ? Keep(ImageID) : 0;
			if (copy == 0)
				return false;
			m_Imaging.ReleaseGdPictureImage(m_Items[Index].ImageID);
			m_Items[Index].ImageID = copy;
			Invalidate();
			return true;
		}

		public int GetItemImageID(int Index)
		{
			return Index >= 0 && Index < m_Items.Count ? m_Items[Index].ImageID : 0;
		}

		public bool SetItemText(int Index, string Text)
		{
			if (Index < 0 || Index >= m_Items.Count)
				return false;
			m_Items[Index].Text = Text;
			Invalidate();
			return true;
		}

		public bool SetItemBackColor(int Index, Color BackColor)
		{
			if (Index < 0 || Index >= m_Items.Count)
				return false;
			m_Items[Index].BackColor = BackColor;
			Invalidate();
			return true;
		}

		public bool GetItemSelectState(int Index)
		{
			return Index >= 0 && Index < m_Items.Count && m_Items[Index].Selected;
		}

		/// <summary>Selects an item; without MultiSelect the others are unselected first. Each change is reported.</summary>
		public void SelectItem(int Index)
		{
			if (Index < 0 || Index >= m_Items.Count)
				return;
			for (int i = 0; i < m_Items.Count; i++)
			{
				if (i == Index || MultiSelect || !m_Items[i].Selected)
					continue;
				m_Items[i].Selected = false;
				ItemSelectionChanged?.Invoke(i, false);
			}
			if (!m_Items[Index].Selected)
			{
				m_Items[Index].Selected = true;
				ItemSelectionChanged?.Invoke(Index, true);
			}
			Invalidate();
		}

		public bool RemoveItem(int Index)
		{
			if (Index < 0 || Index >= m_Items.Count)
				return false;
			m_Imaging.ReleaseGdPictureImage(m_Items[Index].ImageID);
			m_Items.RemoveAt(Index);
			Redraw();
			return true;
		}

		public void ClearAllItems()
		{
			foreach (Item item in m_Items)
				m_Imaging.ReleaseGdPictureImage(item.ImageID);
			m_Items.Clear();
			Redraw();
		}

		/// <summary>Sets the scroll area for the items and repaints.</summary>
		public void Redraw()
		{
			Size cell = Cell();
			AutoScrollMinSize = ThumbnailAlignment == ThumbnailAlignment.ThumbnailAlignmentVertical ? new Size(0, cell.Height * m_Items.Count) : new Size(cell.Width * m_Items.Count, 0);
			Invalidate();
		}

		private Size Cell()
		{
			return new Size(ThumbnailSize.Width + ThumbnailSpacing.Width, ThumbnailSize.Height + ThumbnailSpacing.Height + (ShowText ? TextHeight + TextMarginTop : 0));
		}

		private Rectangle ItemBounds(int Index)
		{
			Size cell = Cell();
			return ThumbnailAlignment == ThumbnailAlignment.ThumbnailAlignmentVertical
				? new Rectangle(AutoScrollPosition.X, AutoScrollPosition.Y + Index * cell.Height, Math.Max(cell.Width, ClientSize.Width), cell.Height)
				: new Rectangle(AutoScrollPosition.X + Index * cell.Width, AutoScrollPosition.Y, cell.Width, Math.Max(cell.Height, ClientSize.Height));
		}

		private int ItemAt(Point point)
		{
			for (int i = 0; i < m_Items.Count; i++)
				if (ItemBounds(i).Contains(point))
					return i;
			return -1;
		}

		private static StringAlignment Alignment(TextAlignment alignment)
		{
			return alignment == TextAlignment.TextAlignmentNear ? StringAlignment.Near : alignment == TextAlignment.TextAlignmentFar ? StringAlignment.Far : StringAlignment.Center;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (StringFormat format = new StringFormat { Alignment = Alignment(HorizontalTextAlignment), LineAlignment = Alignment(VerticalTextAlignment) })
				for (int i = 0; i < m_Items.Count; i++)
				{
					Rectangle cell = ItemBounds(i);
					if (!cell.IntersectsWith(e.ClipRectangle))
						continue;
					Item item = m_Items[i];
					Color back = item.Selected ? Color.FromArgb(Math.Max(0, Math.Min(255, SelectedThumbnailBackColorAlpha * 255 / 100)), SelectedThumbnailBackColor) : item.BackColor.IsEmpty ? ThumbnailBackColor : item.BackColor;
					using (Brush brush = new SolidBrush(back))
						e.Graphics.FillRectangle(brush, cell);
					Rectangle area = new Rectangle(cell.X + (cell.Width - ThumbnailSize.Width) / 2, cell.Y + ThumbnailSpacing.Height / 2, ThumbnailSize.Width, ThumbnailSize.Height);
					using (Bitmap image = m_Imaging.GetBitmapFromGdPictureImage(item.ImageID))
						if (image != null)
						{
							float scale = Math.Min((float)area.Width / image.Width, (float)area.Height / image.Height);
							SizeF size = new SizeF(image.Width * scale, image.Height * scale);
							e.Graphics.DrawImage(image, area.X + (area.Width - size.Width) / 2, area.Y + (area.Height - size.Height) / 2, size.Width, size.Height);
						}
					if (ThumbnailBorder)
						e.Graphics.DrawRectangle(Pens.Gray, area);
					if (ShowText && item.Text != null)
						using (Brush text = new SolidBrush(ThumbnailForeColor))
							e.Graphics.DrawString(item.Text, Font, text, new RectangleF(cell.X + TextMarginLeft, area.Bottom + TextMarginTop, cell.Width - TextMarginLeft, TextHeight), format);
				}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int index = ItemAt(e.Location);
			if (index >= 0)
				SelectItem(index);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int index = ItemAt(e.Location);
			if (index >= 0)
				ItemDoubleClicked?.Invoke(index);
		}
	}
}
