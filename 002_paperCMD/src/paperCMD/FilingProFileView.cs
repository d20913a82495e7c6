/*
 * Edits a ProFile filing. The four account boxes write server, port, tenant and user straight into
 * the filing's setting. Connect asks for a password, lists the document types and keeps the
 * wrapper in the combo box's Tag. Choosing a type reads its fields from that wrapper, replaces the
 * filing's field list and rebuilds one row per field, each row writing its value back to its own
 * field setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace paperCMD
{
	/// <summary>
	/// Provides a user control for filing into ProFile: the server and account, a document type and the values of its fields.
	/// </summary>
	public class FilingProFileView : FilingBaseView
	{
		private Filing m_Filing;
		private IContainer components;
		private TextBox textboxServer;
		private TextBox textboxPort;
		private TextBox textboxTenant;
		private TextBox textboxUser;
		private ComboBox comboBoxDocumentType;
		private Button buttonDocumentTypes;
		private Panel panelFields;

		public FilingProFileView()
		{
			InitializeComponent();
			m_Filing = new Filing(new ProFileSetting());
			// Setting the port text raises the shared TextChanged handler, which copies all four
			// boxes, the other three still empty, into the new setting.
			textboxPort.Text = m_Filing.ProFilePath.port.ToString();
		}

		/// <summary>
		/// Returns the filing. The filing name is edited in the FilingView.
		/// </summary>
		public override Filing GetFiling()
		{
			return m_Filing;
		}

		public override void SetFiling(Filing f)
		{
			// The boxes are filled before m_Filing is replaced, so the TextChanged calls raised
			// here write into the previously held filing's setting, not into f.
			ProFileSetting setting = f.ProFilePath;
			textboxServer.Text = setting.server;
			textboxPort.Text = setting.port.ToString();
			textboxTenant.Text = setting.tenant;
			textboxUser.Text = setting.user;
			m_Filing = f;
			ShowFields(setting.fields, null);
		}

		private void textboxAccount_TextChanged(object sender, EventArgs e)
		{
			ProFileSetting setting = m_Filing.ProFilePath;
			setting.server = textboxServer.Text;
			// A text that is not a number, such as "abc", sets the port to 0; "8080" gives 8080.
			int.TryParse(textboxPort.Text, out setting.port);
			setting.tenant = textboxTenant.Text;
			setting.user = textboxUser.Text;
		}

		private ProFileWrapper Connect()
		{
			ProFileSetting setting = m_Filing.ProFilePath;
			// Returns null when the dialog is cancelled, and then no connection is made.
			CredentialsDialog credentials = CredentialsDialog.GetPassword(false, "", setting.server, setting.port, setting.user);
			if (credentials == null)
				return null;
			return new ProFileWrapper(setting.server, setting.port.ToString(), setting.tenant, setting.user, credentials.Password);
		}

		private void buttonDocumentTypes_Click(object sender, EventArgs e)
		{
			try
			{
				ProFileWrapper profile = Connect();
				if (profile == null)
					return;
				// Tag is set before DataSource because binding the list can select its first item
				// and raise SelectedIndexChanged, which reads the wrapper from Tag.
				comboBoxDocumentType.Tag = profile;
				comboBoxDocumentType.DataSource = profile.getDocumentTypes();
				comboBoxDocumentType.DisplayMember = "name";
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "ProFile", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void comboBoxDocumentType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Null for no selection or for an item of another type.
			Characteristic documentType = comboBoxDocumentType.SelectedItem as Characteristic;
			if (documentType == null)
				return;
			try
			{
				List<Field> fields = ((ProFileWrapper)comboBoxDocumentType.Tag).getFields(documentType.urlName);
				List<ProFileFieldSetting> settings = new List<ProFileFieldSetting>();
				foreach (Field field in fields)
					settings.Add(new ProFileFieldSetting { url = field.urlName, name = field.name, value = "" });
				// Replaces the whole field list with empty values, so values entered for an
				// earlier type are lost.
				m_Filing.ProFilePath.fields = settings;
				ShowFields(settings, fields);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "ProFile", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// One row a field: its name and its value, chosen from the field's value list where it has one.
		/// </summary>
		private void ShowFields(List<ProFileFieldSetting> settings, List<Field> fields)
		{
			// Copied to an array first because disposing a control removes it from the collection
			// being walked; Clear alone would leave them undisposed.
			foreach (Control control in panelFields.Controls.OfType<Control>().ToArray())
				control.Dispose();
			panelFields.Controls.Clear();
			// Rows are 26 pixels apart: for i = 2 the label sits at y 58 and its box at y 55.
			for (int i = 0; i < settings.Count; i++)
			{
				ProFileFieldSetting setting = settings[i];
				Label label = new Label();
				label.Text = setting.name;
				label.SetBounds(3, 6 + i * 26, 140, 20);
				ComboBox value = new ComboBox();
				value.SetBounds(150, 3 + i * 26, 200, 21);
				// fields[i] must match settings[i] in count and order, as it does when both come
				// from the same list in the type handler; with null the boxes take free text only.
				if (fields != null)
					foreach (Characteristic characteristic in fields[i].valueList)
						value.Items.Add(characteristic.urlName);
				value.Text = setting.value;
				// setting and value are declared inside the loop, so each handler writes into its
				// own row's setting.
				value.TextChanged += delegate { setting.value = value.Text; };
				panelFields.Controls.Add(label);
				panelFields.Controls.Add(value);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private TextBox AddTextBox(string label, int x, int y, int width)
		{
			Label caption = new Label();
			caption.Text = label;
			caption.SetBounds(x, y + 3, 95, 20);
			TextBox textBox = new TextBox();
			// The box starts 97 pixels right of the label's x; for Port at x 260 it starts at 357.
			textBox.SetBounds(x + 97, y, width, 20);
			textBox.TextChanged += new EventHandler(this.textboxAccount_TextChanged);
			this.Controls.Add(caption);
			this.Controls.Add(textBox);
			return textBox;
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.SuspendLayout();
			this.textboxServer = AddTextBox("Server:", 3, 5, 150);
			this.textboxPort = AddTextBox("Port:", 260, 5, 60);
			this.textboxTenant = AddTextBox("Tenant:", 3, 31, 150);
			this.textboxUser = AddTextBox("User:", 260, 31, 100);
			Label labelDocumentType = new Label();
			labelDocumentType.Text = "Document type:";
			labelDocumentType.SetBounds(3, 60, 95, 20);
			this.comboBoxDocumentType = new ComboBox();
			this.comboBoxDocumentType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDocumentType.SetBounds(100, 57, 215, 21);
			this.comboBoxDocumentType.SelectedIndexChanged += new EventHandler(this.comboBoxDocumentType_SelectedIndexChanged);
			this.buttonDocumentTypes = new Button();
			this.buttonDocumentTypes.Text = "Connect...";
			this.buttonDocumentTypes.SetBounds(325, 55, 85, 23);
			this.buttonDocumentTypes.UseVisualStyleBackColor = true;
			this.buttonDocumentTypes.Click += new EventHandler(this.buttonDocumentTypes_Click);
			this.panelFields = new Panel();
			this.panelFields.AutoScroll = true;
			this.panelFields.SetBounds(0, 83, 440, 82);
			this.panelFields.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Controls.Add(labelDocumentType);
			this.Controls.Add(this.comboBoxDocumentType);
			this.Controls.Add(this.buttonDocumentTypes);
			this.Controls.Add(this.panelFields);
			this.Name = "FilingProFileView";
			this.Size = new Size(440, 165);
			this.ResumeLayout(false);
		}
	}
}
