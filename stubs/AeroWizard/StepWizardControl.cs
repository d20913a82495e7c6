// Stand-in for AeroWizard's StepWizardControl and WizardPage: a plain Windows Forms wizard with a list of steps on the
// left, a title, the current page and Back/Next/Finish/Cancel buttons. Next and Finish raise the page's Commit (which
// may cancel the move); Finish then raises Finished and Cancel raises Cancelling, and either closes the form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AeroWizard
{
	public enum WizardClassicStyle
	{
		AeroStyle,
		BasicStyle,
		Automatic
	}

	public class WizardPageConfirmEventArgs : CancelEventArgs
	{
		public WizardPageConfirmEventArgs(WizardPage page)
		{
			Page = page;
		}

		public WizardPage Page { get; private set; }
	}

	public class WizardPage : Panel
	{
		public event EventHandler<WizardPageConfirmEventArgs> Commit;

		public bool IsFinishPage { get; set; }

		internal string StepText { get; set; }

		/// <summary>Raises Commit; false when a handler cancels it.</summary>
		internal bool CommitPage()
		{
			WizardPageConfirmEventArgs e = new WizardPageConfirmEventArgs(this);
			Commit?.Invoke(this, e);
			return !e.Cancel;
		}
	}

	public class StepWizardControl : UserControl, ISupportInitialize
	{
		public event CancelEventHandler Cancelling;

		public event EventHandler Finished;

		private readonly List<WizardPage> m_Pages = new List<WizardPage>();
		private readonly Panel m_StepList = new Panel { Dock = DockStyle.Left, BackColor = SystemColors.Window };
		private readonly Label m_Title = new Label { Dock = DockStyle.Top, Height = 48, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleCenter };
		private readonly Label m_Header = new Label { Dock = DockStyle.Top, Height = 28, Padding = new Padding(8, 0, 0, 0) };
		private readonly Panel m_PageArea = new Panel { Dock = DockStyle.Fill };
		private readonly Panel m_Buttons = new Panel { Dock = DockStyle.Bottom, Height = 48 };
		private readonly Button m_Back = new Button { Name = "backButton", Text = "Back", Size = new Size(80, 26) };
		private readonly Button m_Next = new Button { Name = "nextButton", Size = new Size(80, 26) };
		private readonly Button m_Cancel = new Button { Name = "cancelButton", Size = new Size(80, 26) };
		private int m_Index = -1;
		private Icon m_TitleIcon;

		public StepWizardControl()
		{
			NextButtonText = "Next";
			CancelButtonText = "Cancel";
			Panel right = new Panel { Dock = DockStyle.Fill };
			right.Controls.Add(m_PageArea);
			right.Controls.Add(m_Header);
			right.Controls.Add(m_Title);
			m_Buttons.Controls.AddRange(new Control[] { m_Back, m_Next, m_Cancel });
			m_Buttons.Resize += (s, e) => LayoutButtons();
			Controls.Add(right);
			Controls.Add(m_StepList);
			Controls.Add(m_Buttons);
			m_Back.Click += (s, e) => ShowPage(m_Index - 1);
			m_Next.Click += (s, e) => NextPage();
			m_Cancel.Click += (s, e) => Cancel();
		}

		public List<WizardPage> Pages { get { return m_Pages; } }

		/// <summary>
		/// This stub only stores the style and nothing here reads it; in AeroWizard it sets how the
		/// wizard is drawn.
		/// </summary>
		public WizardClassicStyle ClassicStyle { get; set; }

		public string NextButtonText { get; set; }

		public string CancelButtonText { get; set; }

		public Font StepListFont { get; set; }

		public int StepListWidth { get { return m_StepList.Width; } set { m_StepList.Width = value; } }

		public string Title { get { return m_Title.Text; } set { m_Title.Text = value; } }

		public Icon TitleIcon
		{
			get { return m_TitleIcon; }
			set { m_TitleIcon = value; m_Title.Image = value?.ToBitmap(); }
		}

		public void SetStepText(WizardPage page, string text)
		{
			page.StepText = text;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			ShowPage(0);
		}

		private void ShowPage(int index)
		{
			if (index < 0 || index >= m_Pages.Count)
				return;
			m_Index = index;
			WizardPage page = m_Pages[index];
			m_PageArea.Controls.Clear();
			page.Dock = DockStyle.Fill;
			m_PageArea.Controls.Add(page);
			m_Header.Text = page.Text;
			m_StepList.Controls.Clear();
			for (int i = m_Pages.Count - 1; i >= 0; i--)
			{
				Font font = StepListFont ?? Font;
				m_StepList.Controls.Add(new Label { Dock = DockStyle.Top, Height = 24, Padding = new Padding(8, 0, 0, 0), Text = m_Pages[i].StepText ?? m_Pages[i].Text,
					Font = new Font(font, i == index ? FontStyle.Bold : FontStyle.Regular) });
			}
			bool last = page.IsFinishPage || index == m_Pages.Count - 1;
			m_Back.Enabled = index > 0;
			m_Next.Text = last ? "Finish" : NextButtonText;
			m_Cancel.Text = CancelButtonText;
		}

		private void NextPage()
		{
			WizardPage page = m_Pages[m_Index];
			if (!page.CommitPage())
				return;
			if (page.IsFinishPage || m_Index == m_Pages.Count - 1)
			{
				Finished?.Invoke(this, EventArgs.Empty);
				CloseForm(DialogResult.OK);
			}
			else
				ShowPage(m_Index + 1);
		}

		private void Cancel()
		{
			CancelEventArgs e = new CancelEventArgs();
			Cancelling?.Invoke(this, e);
			if (!e.Cancel)
				CloseForm(DialogResult.Cancel);
		}

		private void CloseForm(DialogResult result)
		{
			Form form = FindForm();
			if (form == null)
				return;
			form.DialogResult = result;
			form.Close();
		}

		private void LayoutButtons()
		{
			int x = m_Buttons.Width - 8;
			foreach (Button button in new[] { m_Cancel, m_Next, m_Back })
			{
				x -= button.Width + 6;
				button.Location = new Point(x, (m_Buttons.Height - button.Height) / 2);
			}
		}
	}
}
