using System.Drawing;
using System.Windows.Forms;

namespace paperCMD
{
	/// <summary>
	/// Asks, between the pages of a flatbed scan, for the next page: OK scans it, Cancel ends the scan.
	/// </summary>
	public class FormFlatbedScan : Form
	{
		public FormFlatbedScan()
		{
			Label label = new Label();
			label.Text = "Place the next page on the flatbed and click OK. Click Cancel when all pages are scanned.";
			label.Location = new Point(12, 12);
			label.Size = new Size(296, 40);
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(152, 60);
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(233, 60);
			Controls.AddRange(new Control[] { label, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(320, 96);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Flatbed scan";
		}
	}
}
