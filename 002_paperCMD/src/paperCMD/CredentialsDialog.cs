using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace paperCMD
{
    /// <summary>
    /// Asks for the user name and password of a mail or ProFile account.
    /// </summary>
    public class CredentialsDialog
    {
        // Passwords confirmed by a dialog that was asked to save them, for this run, by user@server:port.
        private static readonly Dictionary<string, string> s_SavedPasswords = new Dictionary<string, string>();

        private bool m_Save;
        private string m_Server;

        public string Name { get; private set; }

        public string Password { get; private set; }

        /// <summary>
        /// Shows a small dialog for user name and password; returns what was entered, or null when cancelled.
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
                form.ClientSize = new Size(320, 136);
                Label label = new Label();
                label.Text = string.Format("User name and password of {0} on {1}:{2}:", string.IsNullOrEmpty(email) ? user : email, server, port);
                label.SetBounds(10, 10, 300, 32);
                TextBox textBoxName = new TextBox();
                textBoxName.Text = user;
                textBoxName.SetBounds(10, 45, 300, 20);
                TextBox textBoxPassword = new TextBox();
                textBoxPassword.UseSystemPasswordChar = true;
                textBoxPassword.SetBounds(10, 71, 300, 20);
                string saved;
                if (s_SavedPasswords.TryGetValue(user + "@" + server + ":" + port, out saved))
                {
                    textBoxPassword.Text = saved;
                }
                Button buttonOK = new Button();
                buttonOK.Text = "OK";
                buttonOK.DialogResult = DialogResult.OK;
                buttonOK.SetBounds(154, 104, 75, 23);
                Button buttonCancel = new Button();
                buttonCancel.Text = "Cancel";
                buttonCancel.DialogResult = DialogResult.Cancel;
                buttonCancel.SetBounds(235, 104, 75, 23);
                form.Controls.AddRange(new Control[] { label, textBoxName, textBoxPassword, buttonOK, buttonCancel });
                form.AcceptButton = buttonOK;
                form.CancelButton = buttonCancel;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                CredentialsDialog credentials = new CredentialsDialog();
                credentials.Name = textBoxName.Text;
                credentials.Password = textBoxPassword.Text;
                credentials.m_Save = save;
                credentials.m_Server = server + ":" + port;
                return credentials;
            }
        }

        /// <summary>
        /// Tells whether the credentials worked: saves them for later prompts when the dialog was asked to, forgets them when not.
        /// </summary>
        public void Confirm(bool confirmed)
        {
            string target = Name + "@" + m_Server;
            if (!confirmed)
            {
                s_SavedPasswords.Remove(target);
            }
            else if (m_Save)
            {
                s_SavedPasswords[target] = Password;
            }
        }
    }
}
