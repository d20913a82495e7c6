using System.Drawing;
using System.Windows.Forms;

namespace paperCMD
{
    /// <summary>
    /// Asks for the password of a mail or ProFile account.
    /// </summary>
    public class CredentialsDialog
    {
        public string Password { get; private set; }

        /// <summary>
        /// Shows a small password dialog; returns the password entered, or null when cancelled.
        /// </summary>
        public static CredentialsDialog GetPassword(bool save, string email, string server, int port, string user)
        {
            using (Form form = new Form())
            {
                form.Text = "Password";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ClientSize = new Size(320, 110);
                Label label = new Label();
                label.Text = string.Format("Password of {0} on {1}:{2}", string.IsNullOrEmpty(email) ? user : user + " (" + email + ")", server, port);
                label.SetBounds(10, 10, 300, 32);
                TextBox textBoxPassword = new TextBox();
                textBoxPassword.UseSystemPasswordChar = true;
                textBoxPassword.SetBounds(10, 45, 300, 20);
                Button buttonOK = new Button();
                buttonOK.Text = "OK";
                buttonOK.DialogResult = DialogResult.OK;
                buttonOK.SetBounds(154, 78, 75, 23);
                Button buttonCancel = new Button();
                buttonCancel.Text = "Cancel";
                buttonCancel.DialogResult = DialogResult.Cancel;
                buttonCancel.SetBounds(235, 78, 75, 23);
                form.Controls.AddRange(new Control[] { label, textBoxPassword, buttonOK, buttonCancel });
                form.AcceptButton = buttonOK;
                form.CancelButton = buttonCancel;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                CredentialsDialog credentials = new CredentialsDialog();
                credentials.Password = textBoxPassword.Text;
                return credentials;
            }
        }
    }
}
