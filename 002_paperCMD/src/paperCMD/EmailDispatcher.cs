using System;
using System.IO;
using System.Windows.Forms;
using de.solleNix.Mail;
using paperCMD;
using paperCMD.Properties;

internal sealed class EmailDispatcher
{
	internal static int SendDocumentByEmail(string from, string host, int port, string userName, string password, string recipient, string subject, string body, FileHandling file)
	{
		ISmtpServer server = SelfHolder252.ebf();
		string effectivePassword;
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
		bool anonymous = string.IsNullOrEmpty(userName);
		AuthenticationMethods authenticationMethods = anonymous ? AuthenticationMethods.None : AuthenticationMethods.All;
		SecurityProtocol securityProtocol = SecurityProtocol.Auto;
		SslStartupMode sslStartupMode = anonymous ? SslStartupMode.UseStartTlsIfSupported : SslStartupMode.UseStartTls;
		IEmailDocument document = SelfHolder257.ebp();
		SelfHolder256.ebn(SelfHolder255.ebl(SelfHolder254.ebj(SelfHolder253.ebh(server, authenticationMethods), securityProtocol, sslStartupMode), userName, effectivePassword), host, port);
		SelfHolder258.ebr(document, body);
		SelfHolder261.ebx(document, from);
		SelfHolder260.ebv(SelfHolder259.ebt(document), recipient);
		SelfHolder262.ebz(document, subject);
		if (file != null)
		{
			IEmailAttachment attachment = SelfHolder264.ecd(SelfHolder263.ecb(file.GetFilename()));
			SelfHolder265.ecf(attachment, Path.GetFileName(file.GetFilename()));
			SelfHolder267.ecj(SelfHolder266.ech(document), attachment);
			if (SelfHolder028.djy(file.OCRFullText, "") && FormatStringComparer.dgw(Path.GetExtension(file.GetFilename()), "tif"))
			{
				IEmailAttachment ocrAttachment = SelfHolder264.ecd(SelfHolder269.ecn(SelfHolder268.ecl(), file.OCRFullText));
				SelfHolder265.ecf(ocrAttachment, Path.GetFileName(SelfHolder005.die(Path.GetFileNameWithoutExtension(file.GetFilename()), "txt")));
				SelfHolder267.ecj(SelfHolder266.ech(document), ocrAttachment);
			}
		}
		int result = 0;
		try
		{
			result = SelfHolder270.ecp(server, document) ? 1 : 0;
		}
		catch (Exception ex)
		{
			AppStartup.LogException(ex);
			AppStartup.MainView.ShowMessageBox(Resources.GetString122(), Resources.GetString50(), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		return result;
	}
}
