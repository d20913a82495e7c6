/*
 * Sends one email through an SMTP server set up with a fluent configuration chain, and asks the
 * user for a password in a dialog when a user name is given without one. The message can carry the
 * document file and, for TIFF files that have OCR text, a second UTF-8 text attachment. Returns 1
 * on success, 0 on a failed or throwing send, and -1 when the dialog returns nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using de.solleNix.Mail;
using paperCMD;
using paperCMD.Properties;

internal sealed class EmailDispatcher
{
	internal static int SendDocumentByEmail(string from, string host, int port, string userName, string password, string recipient, string subject, string body, FileHandling file)
	{
		ISmtpServer server = new SmtpServer();
		string effectivePassword;
		// Only a null password with a non-empty user name opens the prompt, so an empty-string
		// password is used as given.
		if (password == null && !string.IsNullOrEmpty(userName))
		{
			CredentialsDialog credentialsDialog = CredentialsDialog.GetPassword(false, from, host, port, userName);
			if (credentialsDialog == null)
			{
				AppStartup.MainView.ShowMessageBox(Resources.GetString138(), Resources.GetString84(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return -1;
			}
			effectivePassword = credentialsDialog.Password;
		}
		else
		{
			effectivePassword = password;
		}
		// With no user name there is no authentication and STARTTLS is used only if the server
		// offers it. With a user name, STARTTLS is required.
		bool anonymous = string.IsNullOrEmpty(userName);
		AuthenticationMethods authenticationMethods = anonymous ? AuthenticationMethods.None : AuthenticationMethods.All;
		SecurityProtocol securityProtocol = SecurityProtocol.Auto;
		SslStartupMode sslStartupMode = anonymous ? SslStartupMode.UseStartTlsIfSupported : SslStartupMode.UseStartTls;
		IEmailDocument document = new EmailDocument();
		server.WithAuthentication(authenticationMethods).WithSecurity(securityProtocol, sslStartupMode).WithCredentials(userName, effectivePassword).WithHost(host, port);
		document.Body = body;
		document.From = from;
		document.To.Add(recipient);
		document.Subject = subject;
		if (file != null)
		{
			IEmailAttachment attachment = new EmailAttachment(File.ReadAllBytes(file.GetFilename()));
			attachment.FileName = Path.GetFileName(file.GetFilename());
			document.Attachments.Add(attachment);
			// For example, scan.tif gets a second attachment, scan.txt, holding the OCR text.
			if (file.OCRFullText != "" && Path.GetExtension(file.GetFilename()).EndsWith("tif", StringComparison.OrdinalIgnoreCase))
			{
				IEmailAttachment ocrAttachment = new EmailAttachment(Encoding.UTF8.GetBytes(file.OCRFullText));
				ocrAttachment.FileName = Path.GetFileName(Path.ChangeExtension(Path.GetFileNameWithoutExtension(file.GetFilename()), "txt"));
				document.Attachments.Add(ocrAttachment);
			}
		}
		int result = 0;
		try
		{
			// Exceptions are logged and shown to the user, and result stays 0.
			result = server.Send(document) ? 1 : 0;
		}
		catch (Exception ex)
		{
			AppStartup.LogException(ex);
			AppStartup.MainView.ShowMessageBox(Resources.GetString122(), Resources.GetString50(), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		return result;
	}
}
