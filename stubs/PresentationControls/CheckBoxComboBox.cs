// Stand-in for PresentationControls' CheckBoxComboBox: a combo box whose drop-down is a list of check boxes.
// Item 0 is the box's caption: it shows the texts of the checked items (the callers check the items from 1 on).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.solleNix.paperCMD.UI.Blinking;

namespace PresentationControls
{
	/// <summary>How the check boxes of the drop-down look</summary>
	public class CheckBoxProperties
	{
		public Color ForeColor { get; set; } = SystemColors.ControlText;

		public FlatStyle FlatStyle { get; set; } = FlatStyle.Standard;
	}

	/// <summary>One check box of the drop-down: the text of its item and whether it is checked</summary>
	public class CheckBoxComboBoxItem
	{
		private bool m_Checked;

		internal CheckBoxComboBox Owner;

		public string Text { get; internal set; }

		public bool Checked
		{
			get { return m_Checked; }
			set
			{
				m_Checked = value;
				Owner.UpdateCaption();
			}
		}
	}

	/// <summary>The check boxes, one per item of the combo box, by index or by text</summary>
	public class CheckBoxComboBoxItemList
	{
		private readonly CheckBoxComboBox m_Owner;
		private readonly List<CheckBoxComboBoxItem> m_Items = new List<CheckBoxComboBoxItem>();

		internal CheckBoxComboBoxItemList(CheckBoxComboBox owner)
		{
			m_Owner = owner;
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public CheckBoxComboBoxItem this[int index]
		{
			get { return Items[index]; }
		}

		public CheckBoxComboBoxItem this[string text]
		{
			get { return Items.Skip(1).First(item => item.Text == text); }
		}

		/// <summary>The check boxes brought in line with the items; a check box keeps its state while its text stays</summary>
		internal List<CheckBoxComboBoxItem> Items
		{
			get
			{
				for (int i = 0; i < m_Owner.Items.Count; i++)
				{
					string text = Convert.ToString(m_Owner.Items[i]);
					if (i == m_Items.Count)
					{
						m_Items.Add(new CheckBoxComboBoxItem { Text = text, Owner = m_Owner });
					}
					else if (i == 0)
					{
						m_Items[0].Text = text;
					}
					else if (m_Items[i].Text != text)
					{
						m_Items[i] = new CheckBoxComboBoxItem { Text = text, Owner = m_Owner };
					}
				}
				if (m_Items.Count > m_Owner.Items.Count)
				{
					m_Items.RemoveRange(m_Owner.Items.Count, m_Items.Count - m_Owner.Items.Count);
				}
				return m_Items;
			}
		}
	}

	public class CheckBoxComboBox : ComboBox, IBlinkingControl
	{
		private readonly ToolStripDropDown m_DropDown = new ToolStripDropDown();
		private readonly FlowLayoutPanel m_Panel = new FlowLayoutPanel();

		public CheckBoxComboBox()
		{
			CheckBoxItems = new CheckBoxComboBoxItemList(this);
			CheckBoxProperties = new CheckBoxProperties();
			m_Panel.FlowDirection = FlowDirection.TopDown;
			m_Panel.WrapContents = false;
			m_Panel.AutoScroll = true;
			m_DropDown.Items.Add(new ToolStripControlHost(m_Panel) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty });
			m_DropDown.Closed += (sender, e) => UpdateCaption();
		}

		public CheckBoxComboBoxItemList CheckBoxItems { get; private set; }

		public CheckBoxProperties CheckBoxProperties { get; set; }

		/// <summary>The property of an item that the caption shows; the items' texts where empty</summary>
		public string DisplayMemberSingleItem { get; set; }

		public Queue<IBlinkingControl> BlinkQueue { get; set; }

		/// <summary>Raised when the user checks or unchecks an item</summary>
		public event EventHandler CheckBoxCheckedChanged;

		/// <summary>The caption (item 0) shows the checked items</summary>
		public void UpdateCaption()
		{
			if (Items.Count == 0)
			{
				return;
			}
			Items[0] = string.Join(", ", CheckBoxItems.Items.Skip(1).Where(item => item.Checked).Select(item => item.Text));
			SelectedIndex = 0;
		}

		/// <summary>Instead of the list of items, the check boxes drop down</summary>
		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);
			BeginInvoke((MethodInvoker)ShowCheckBoxes);
		}

		private void ShowCheckBoxes()
		{
			DroppedDown = false;
			m_Panel.Controls.Clear();
			foreach (CheckBoxComboBoxItem item in CheckBoxItems.Items.Skip(1))
			{
				CheckBox checkBox = new CheckBox { Text = item.Text, Checked = item.Checked, AutoSize = true, ForeColor = CheckBoxProperties.ForeColor, FlatStyle = CheckBoxProperties.FlatStyle, Tag = item };
				checkBox.CheckedChanged += CheckBox_CheckedChanged;
				m_Panel.Controls.Add(checkBox);
			}
			m_Panel.Size = new Size(Math.Max(Width, m_Panel.PreferredSize.Width), Math.Min(DropDownHeight, m_Panel.PreferredSize.Height + 4));
			m_DropDown.Items[0].Size = m_Panel.Size;
			m_DropDown.Show(this, 0, Height);
		}

		private void CheckBox_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			((CheckBoxComboBoxItem)checkBox.Tag).Checked = checkBox.Checked;
			CheckBoxCheckedChanged?.Invoke(this, e);
		}
	}
}
