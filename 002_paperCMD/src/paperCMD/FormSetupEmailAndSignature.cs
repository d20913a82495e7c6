/*
 * Edits the mail-sending settings and the signing certificate, and writes them into
 * AppStartup.Config only when the dialog closes with OK. The constructor fills the text boxes from
 * the config and loads the current signing certificate into the shared field loaded. The
 * certificate buttons replace, show, create or export that field, and the closing handler stores
 * its thumbprint and then disposes it. Both mail handlers parse the port the same way, ask for
 * credentials through CredentialsDialog and send a test message from the sender address to itself,
 * treating a return code of 1 as success.
 */
using paperCMD.Properties;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
namespace paperCMD
{
    public partial class FormSetupEmailAndSignature : Form
    {
        /// <summary>
        /// Certificate currently chosen for signing, or null when there is none; set by the
        /// constructor, buttonSelectCert_Click and buttonCreateCert_Click, and disposed when the
        /// form closes.
        /// </summary>
        X509Certificate2 loaded = null;

        public FormSetupEmailAndSignature()
        {
            InitializeComponent();
            textBoxMailEmail.Text = AppStartup.Config.MailSenderAdress;
            textBoxMailServer.Text = AppStartup.Config.MailServer;
            textBoxMailPort.Text = AppStartup.Config.MailPort.ToString();
            textBoxMailUser.Text = AppStartup.Config.MailUser;
            textBoxMailPassword.Text = AppStartup.Config.MailPassword;
            // When no signing certificate is found, textBoxCert keeps whatever text the designer
            // resources gave it.
            loaded = CertificateHelper.LoadSigningCertificate();
            if (loaded != null)
                textBoxCert.Text = String.Format(Resources.GetString16(), loaded.Subject, loaded.Issuer, loaded.SerialNumber);
        }

        #region Setup an Email Account
        private void buttonTestEmail_Click(object sender, EventArgs e)
        {
            // Both the address and the server are needed, because the test mail is sent through
            // that server to the sender address itself.
            if (string.Equals("", textBoxMailEmail.Text) || string.Equals("", textBoxMailServer.Text))
            {
                MessageBox.Show(Resources.GetString70(), Resources.GetString29(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Falls back to 25 when the text is not an integer: "587" gives 587, while "" or "abc"
            // gives 25.
            int port = 25;
            try
            {
                int parsedPort;
                if (int.TryParse(textBoxMailPort.Text, out parsedPort))
                    port = parsedPort;
            }
            catch (ArgumentException)
            {
            }

            // A null result means no credentials were given, and then nothing is sent.
            CredentialsDialog credentials = CredentialsDialog.GetPassword(false, textBoxMailEmail.Text, textBoxMailServer.Text, port, textBoxMailUser.Text);

            if (credentials != null)
            {
                // The recipient is the sender address again, with a subject and body from
                // resources and null as the last argument; only a return code of 1 counts as
                // success.
                int RC = EmailDispatcher.SendDocumentByEmail(textBoxMailEmail.Text, textBoxMailServer.Text, port, credentials.Name, credentials.Password, textBoxMailEmail.Text, Resources.GetString198(), Resources.GetString199(), null);

                if (RC == 1)
                {
                    MessageBox.Show(Resources.GetString186(), Resources.GetString187(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    MessageBox.Show(Resources.GetString185(), Resources.GetString188(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        private void FormSetupEmailAndSignature_FormClosing(object sender, FormClosingEventArgs e)
        {
            int port = 25;
            try
            {
                int parsedPort;
                if (int.TryParse(textBoxMailPort.Text, out parsedPort))
                    port = parsedPort;
            }
            catch (ArgumentException)
            {
            }
            // buttonAcceptInput sets OK. Any other result, including closing the window, takes the
            // else branch.
            if (this.DialogResult == DialogResult.OK)
            {
                try
                {
                    // Without a loaded certificate, or if reading the thumbprint throws
                    // CryptographicException, the previously stored thumbprint stays in the
                    // config.
                    if (loaded != null)
                        AppStartup.Config.SignatureCertificateThumbPrint = loaded.Thumbprint;
                }
                catch (CryptographicException) { }
                AppStartup.Config.MailPassword = textBoxMailPassword.Text;
                AppStartup.Config.MailUser = textBoxMailUser.Text;
                AppStartup.Config.MailSenderAdress = textBoxMailEmail.Text;
                AppStartup.Config.MailServer = textBoxMailServer.Text;
                AppStartup.Config.MailPort = port;
                // Saved only after every field is assigned, so the stored settings match the
                // dialog.
                AppStartup.SaveProgramSettings();
            }
            else
            {
                // Restores the config from saved settings. It then picks BatchConfig by the
                // CurrentSetting name, falling back to the first entry, which requires Settings to
                // be non-empty.
                AppStartup.LoadProgramSettings();
                AppStartup.BatchConfig = AppStartup.Config.Settings.FirstOrDefault(s => s.SettingName == AppStartup.Config.CurrentSetting) ?? AppStartup.Config.Settings[0];
                AppStartup.ProcessMarkerColors();
            }
            // Runs for both results, so loaded must not be used once the form has closed.
            if (loaded != null) loaded.Dispose();
        }

        /// <summary>
        /// Clicking the password box asks for credentials (passing true, unlike the test button)
        /// and verifies them by sending a test mail.
        /// </summary>
        private void textBoxMailPassword_Click(object sender, EventArgs e)
        {
            if (string.Equals("", textBoxMailEmail.Text) || string.Equals("", textBoxMailServer.Text))
            {
                MessageBox.Show(Resources.GetString70(), Resources.GetString29(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int port = 25;
            try
            {
                int parsedPort;
                if (int.TryParse(textBoxMailPort.Text, out parsedPort))
                    port = parsedPort;
            }
            catch (ArgumentException) { }

            CredentialsDialog credentials = CredentialsDialog.GetPassword(true, textBoxMailEmail.Text, textBoxMailServer.Text, port, textBoxMailUser.Text);
            if (credentials != null)
            {
                // The name from the dialog replaces the typed user name whether or not the send
                // succeeds.
                textBoxMailUser.Text = credentials.Name;
                int RC = 0;
                try
                {
                    // Any exception from sending leaves RC at 0, so it is handled as a failed
                    // send.
                    RC = EmailDispatcher.SendDocumentByEmail(textBoxMailEmail.Text, textBoxMailServer.Text, port, credentials.Name, credentials.Password, textBoxMailEmail.Text, Resources.GetString198(), Resources.GetString199(), null);
                }
                catch (Exception) { }
                if (1 == RC)
                {
                    // Confirm reports to CredentialsDialog whether the credentials worked.
                    credentials.Confirm(true);
                    // The box now holds a resource string, not the real password, and that text is
                    // what MailPassword gets on OK.
                    textBoxMailPassword.Text = Resources.GetString178();
                    textBoxMailPassword.Enabled = false;
                    MessageBox.Show(Resources.GetString28(), Resources.GetString187(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    credentials.Confirm(false);
                    MessageBox.Show(Resources.GetString185(), Resources.GetString188(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region Setup the digital Signature
        private void buttonSelectCert_Click(object sender, EventArgs e)
        {
            X509Store myStore = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            // OpenExistingOnly makes Open throw if the current user's personal store does not
            // exist.
            myStore.Open(OpenFlags.ReadWrite | OpenFlags.OpenExistingOnly);
            // Offers only certificates valid at this moment, and lets the user pick at most one.
            X509Certificate2Collection CollectionSelected = X509Certificate2UI.SelectFromCollection(
                myStore.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false),
                Resources.GetString182(), Resources.GetString183(), X509SelectionFlag.SingleSelection);
            // Cancelling the picker leaves loaded and the text box unchanged.
            if (CollectionSelected.Count == 0)
            {
                return;
            }
            textBoxCert.Text = "";
            // From here the previous certificate is dropped, even if the new one is then rejected.
            loaded = null;
            try
            {
                loaded = CollectionSelected[0];
                // The PFX round trip rejects a certificate whose private key cannot be exported:
                // Export throws CryptographicException, or the copy has no key and
                // ApplicationException is thrown.
                X509Certificate2 exported = new X509Certificate2(loaded.Export(X509ContentType.Pfx));
                if (!loaded.HasPrivateKey || !exported.HasPrivateKey) throw new ApplicationException();
                exported.Dispose();
                textBoxCert.Text = String.Format(Resources.GetString16(), loaded.Subject, loaded.Issuer, loaded.SerialNumber);
            }
            catch (Exception ex) when (ex is ApplicationException || ex is CryptographicException)
            {
                loaded = null;
                MessageBox.Show(Resources.GetString116(), Resources.GetString63(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonShowCert_Click(object sender, EventArgs e)
        {
            if (loaded != null)
                X509Certificate2UI.DisplayCertificate(loaded);
        }

        /// <summary>
        /// Creates a self-signed certificate, adds it to the current user's personal store and
        /// hands it to CertificateHelper.InstallSigningCertificate.
        /// </summary>
        private void buttonCreateCert_Click(object sender, EventArgs e)
        {
            X509Store myStore = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            string subject = String.Concat(StringResolver.LookupString(51048), Environment.UserName, StringResolver.LookupString(51029));
            DateTime validFrom = DateTime.Now;
            DateTime validTo = DateTime.Now;
            // Valid from now for 365 days. PersistKeySet keeps the private key stored after this
            // object is disposed at form close.
            loaded = new X509Certificate2(CertificateFactory.CreateSelfSignedCertificate(subject, validFrom, validTo.AddDays(365)), (string)null, X509KeyStorageFlags.PersistKeySet);
            try { loaded.FriendlyName = Resources.GetString162(); }
            catch (PlatformNotSupportedException) { } // Mono cannot name a certificate
            myStore.Open(OpenFlags.ReadWrite);
            myStore.Add(loaded);
            textBoxCert.Text = String.Format(Resources.GetString16(), loaded.Subject, loaded.Issuer, loaded.SerialNumber);
            myStore.Close();
            CertificateHelper.InstallSigningCertificate(loaded);
        }

        /// <summary>
        /// Only the public certificate is written (X509ContentType.Cert, without the private key).
        /// Cancelling the dialog writes nothing, and an existing file at the chosen path is
        /// overwritten.
        /// </summary>
        private void buttonExportCert_Click(object sender, EventArgs e)
        {
            if (loaded == null)
            {
                MessageBox.Show(Resources.GetString116(), Resources.GetString63(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SaveFileDialog saveDialog = new SaveFileDialog
            {
                Filter = StringResolver.LookupString(51058)
            };
            if (saveDialog.ShowDialog() != DialogResult.OK)
                return;
            string path = saveDialog.FileName;
            File.WriteAllBytes(path, loaded.Export(X509ContentType.Cert));
        }
        #endregion
    }
}
