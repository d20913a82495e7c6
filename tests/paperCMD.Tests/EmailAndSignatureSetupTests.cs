/*
 * Drives the e-mail and signature setup dialog through its private click handlers, with no user at
 * the screen. ClickAndAnswer starts a WinForms timer before a handler runs. The timer keeps
 * ticking on the UI thread while the handler's modal dialogs run their own message loop, so it
 * fills in and confirms each dialog as it appears. One test sends test e-mails through a local
 * python SMTP server over TLS, with a good password, a wrong one and then an empty server. The
 * other creates a signing certificate in the dialog and checks that a TIFF written by a filing
 * verifies with it. It then removes the certificate and its key container again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using GdPicture14;
using paperCMD;
using Xunit;

// The e-mail and signature setup dialog as the main window opens it: its buttons are clicked and the dialogs they
// open are answered.
public class EmailAndSignatureSetupTests : IDisposable
{
	/// <summary>
	/// Each test instance gets its own folder, so tests don't share files; Dispose deletes the
	/// whole tree.
	/// </summary>
	private readonly string m_Folder = FilingServicesTests.NewFolder();

	public EmailAndSignatureSetupTests()
	{
		// Temp files go under the test folder, so Dispose also removes them.
		FileHandling.TempFilePath = Directory.CreateDirectory(Path.Combine(m_Folder, "temp")).FullName;
		AppStartup.Config = new ProgramSettings();
	}

	public void Dispose()
	{
		Directory.Delete(m_Folder, true);
	}

	private static void Click(Form form, string handler)
	{
		// Calls a private instance handler by name with a null sender. A misspelt name makes
		// GetMethod return null, and Invoke then throws a NullReferenceException.
		form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
	}

	/// <summary>Clicks a button of the dialog, confirms each password dialog it opens (with the password given) and
	/// closes each message box; returns the message boxes' captions.</summary>
	private static List<string> ClickAndAnswer(Form form, string handler, string password = "")
	{
		List<string> captions = new List<string>();
		// A WinForms timer is used because its ticks run on the UI thread, inside the nested loop
		// of ShowDialog.
		System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
		answer.Tick += (sender, e) =>
		{
			// Takes the first visible modal form; when no dialog is open, the tick does nothing
			// and the timer tries again 100 ms later.
			Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Modal && open.Visible);
			if (dialog == null)
				return;
			// Password dialogs are filled in, not recorded, so the returned list holds only the
			// message boxes' captions.
			if (dialog.Text != "Password")
				captions.Add(dialog.Text);
			else
				dialog.Controls.OfType<TextBox>().Last().Text = password;
			// Setting DialogResult on a modal form closes it, which lets the handler go on.
			dialog.DialogResult = DialogResult.OK;
		};
		answer.Start();
		Click(form, handler);
		// The timer is stopped once the handler has returned, so it can't answer dialogs of a
		// later step.
		answer.Stop();
		return captions;
	}

	[Fact]
	public void TestEmailReportsSentFailedAndMissingServer()
	{
		string mailbox = Path.Combine(m_Folder, "mail"), cert = Path.Combine(m_Folder, "server.crt"), key = Path.Combine(m_Folder, "server.key");
		int port = FilingServicesTests.FreePort();
		AppStartup.Config.MailServer = "127.0.0.1";
		AppStartup.Config.MailPort = port;
		AppStartup.Config.MailSenderAdress = "scanner@example.org";
		AppStartup.Config.MailUser = "bob";
		AppStartup.MainView = new FormMainView();
		// the server's certificate, trusted by mono's TLS for this user while the test runs (as run.sh does)
		string trusted = FilingServicesTests.TrustedServerCertificate(m_Folder);
		using (FormSetupEmailAndSignature setup = new FormSetupEmailAndSignature())
		{
			setup.Show();
			// Started only after the dialog is shown; StartServer returns once the port accepts
			// connections. The TLS files are the ones TrustedServerCertificate wrote into the test
			// folder.
			Process server = FilingServicesTests.StartServer(string.Format("\"{0}\" -n -l 127.0.0.1:{1} --tlscert \"{2}\" --tlskey \"{3}\" -c smtp_server.AccountMailbox \"{4}\"", FilingServicesTests.Stub("SmtpServer", "smtp_server.py"), port, cert, key, mailbox), port);
			try
			{
				// With the right password the only message box is the success one; the mail lands
				// as a single file in the mailbox's "new" folder.
				Assert.Equal(new[] { "Test e-mail" }, ClickAndAnswer(setup, "buttonTestEmail_Click", "secret"));
				string received = File.ReadAllText(Directory.GetFiles(Path.Combine(mailbox, "new")).Single());
				Assert.Contains("Subject: paperCMD test e-mail", received);
				Assert.Contains("To: scanner@example.org", received);

				// With a wrong password the last message box is the error.
				Assert.Equal("Error", ClickAndAnswer(setup, "buttonTestEmail_Click", "wrong").Last());
			}
			finally
			{
				// This runs in finally, so the server and the trusted copy of its certificate are
				// removed even when an assertion fails.
				server.Kill();
				server.WaitForExit();
				File.Delete(trusted);
			}

			setup.Controls.Find("textBoxMailServer", true).Single().Text = "";
			// With the server field empty, the dialog answers with its settings message box only.
			Assert.Equal(new[] { "E-mail settings" }, ClickAndAnswer(setup, "buttonTestEmail_Click"));
		}
	}

	[Fact]
	public void CreatedCertificateSignsCommittedTiff()
	{
		using (FormSetupEmailAndSignature setup = new FormSetupEmailAndSignature())
		{
			setup.Show();
			Click(setup, "buttonCreateCert_Click");
			// The dialog is closed with OK before the certificate is loaded from the store.
			setup.DialogResult = DialogResult.OK;
			setup.Close();
		}
		X509Certificate2 certificate = CertificateHelper.LoadSigningCertificate();
		Assert.NotNull(certificate);
		try
		{
			Assert.Equal("CN=" + Environment.UserName + ", O=paperCMD", certificate.Subject);

			GdPictureImaging imaging = new GdPictureImaging();
			string scan = Path.Combine(m_Folder, "scan.tif"), tiff = Path.Combine(m_Folder, "out", "signed.tif");
			int image = imaging.CreateNewGdPictureImage(200, 100, 24, Color.White);
			imaging.SaveAsTIFF(image, scan, TiffCompression.TiffCompressionNONE);
			imaging.ReleaseGdPictureImage(image);
			FileHandling document = FileHandling.Create(imaging, scan);
			// The filing is a child of the scan document; its DocumentTitle is the path that is
			// opened again after the commit.
			FileHandling filing = FileHandling.Create(imaging, FileHandling.GetTempFileName(".tif"), FileType.Tiff, FileSubType.TiffLZWCompression, 100, 24, true, false, "Filing");
			filing.DocumentTitle = tiff;
			document.AddChild(filing);
			ManualResetEvent finished = new ManualResetEvent(false);
			// The handler is attached before commitParent, so a fast finish can't be missed; the
			// wait gives up after 60 s.
			document.FileHandlingProcessingFinished += (sender, e) => finished.Set();
			document.commitParent();
			Assert.True(finished.WaitOne(60000), "the filing did not finish");

			FileHandling signed = FileHandling.Create(imaging, tiff);
			List<SignatureState> states = new List<SignatureState>();
			signed.SignatureChanged += (sender, e) => states.Add(e.SignatureState);
			signed.VerifySignature();
			// VerifySignature is expected to raise SignatureChanged exactly once, with Valid.
			Assert.Equal(SignatureState.Valid, states.Single());
			Assert.Equal(certificate.Subject, signed.ExtraText);
		}
		finally
		{
			// The certificate is removed from both current-user stores it is expected in.
			foreach (StoreName name in new[] { StoreName.My, StoreName.TrustedPeople })
			{
				X509Store store = new X509Store(name, StoreLocation.CurrentUser);
				store.Open(OpenFlags.ReadWrite);
				store.Remove(certificate);
				store.Close();
			}
			// the key container that CertificateFactory keeps for Mono's store
			byte[] signedPart = new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(certificate.RawData).GetTbsCertificate();
			// The container is named by the SHA-256 hash of the certificate's signed part, as
			// upper-case hex without dashes. With PersistKeyInCsp false, Clear deletes the
			// container rather than keeping it.
			RSACryptoServiceProvider key = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = BitConverter.ToString(SHA256.Create().ComputeHash(signedPart)).Replace("-", "") });
			key.PersistKeyInCsp = false;
			key.Clear();
		}
	}
}
