/*
 * Provides the helpers the setup tests share: fresh temp folders, free ports, file lookup under
 * "stubs" and openssl calls. It also issues TLS certificates that mono trusts and starts python
 * servers that it waits on until they listen. Its own tests run the ELO wrapper against a folder
 * archive, the ProFile wrapper against an HTTPS server and SmtpServer against aiosmtpd. Each test
 * that starts a server kills it in finally, so a failed assertion doesn't leave it running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using de.solleNix.Mail;
using paperCMD;
using Xunit;

public class FilingServicesTests
{
	internal static string NewFolder()
	{
		// A GUID without dashes in the name keeps parallel tests from sharing a folder.
		string folder = Path.Combine(Path.GetTempPath(), "papercmd-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	internal static int FreePort()
	{
		// Port 0 lets the system pick a free loopback port, which is read back and then released
		// for the server to bind.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	// The path of a stand-in's file (stubs/...), found upward from the tests' folder.
	internal static string Stub(string folder, string file)
	{
		string root = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "stubs", folder, file)))
		{
			// Moves one folder up each time. For example ".../bin/Debug/" becomes ".../bin" once
			// the trailing separator is trimmed. If no ancestor holds the file, GetDirectoryName
			// reaches null at the root and Path.Combine throws.
			root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
		}
		return Path.Combine(root, "stubs", folder, file);
	}

	internal static string OpenSsl(string arguments)
	{
		Process openssl = Process.Start(new ProcessStartInfo("openssl", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
		// Standard output is read to its end before WaitForExit. The result is trimmed, so a
		// one-line answer such as the hash comes back bare.
		string output = openssl.StandardOutput.ReadToEnd();
		openssl.WaitForExit();
		return output.Trim();
	}

	// A server certificate for 127.0.0.1 (folder/server.crt, its key folder/server.key) that mono's TLS trusts for this user
	// (as run.sh has it trust its own); returns the trusted copy, which the test deletes at its end.
	internal static string TrustedServerCertificate(string folder)
	{
		string cert = Path.Combine(folder, "server.crt"), key = Path.Combine(folder, "server.key");
		// A self-signed certificate valid for one day with an unencrypted key. The GUID in its
		// organisation makes every run's subject unique, and the IP subject alternative name makes
		// it match a connection to 127.0.0.1.
		OpenSsl(string.Format("req -x509 -newkey rsa:2048 -nodes -days 1 -subj \"/O=paperCMD test {0}/CN=127.0.0.1\" -addext subjectAltName=IP:127.0.0.1 -keyout \"{1}\" -out \"{2}\"", Guid.NewGuid().ToString("N"), key, cert));
		// The trusted copy is named after openssl's subject hash plus ".0" in mono's per-user
		// Trust folder; an existing file of that name is overwritten.
		string trusted = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "new-certs", "Trust", OpenSsl(string.Format("x509 -hash -noout -in \"{0}\"", cert)) + ".0");
		Directory.CreateDirectory(Path.GetDirectoryName(trusted));
		File.Copy(cert, trusted, true);
		return trusted;
	}

	// The ProFile server (HTTPS) on the port, storing uploads in store.
	internal static Process StartProFileServer(int port, string store, out string trusted)
	{
		// Each server gets a folder of its own for its certificate and key.
		string folder = NewFolder();
		trusted = TrustedServerCertificate(folder);
		return StartServer(string.Format("\"{0}\" {1} \"{2}\" \"{3}\" \"{4}\"", Stub("ProFileServer", "profile_server.py"), port, store,
			Path.Combine(folder, "server.crt"), Path.Combine(folder, "server.key")), port);
	}

	// Starts a python3 server and waits until it listens on the port.
	internal static Process StartServer(string arguments, int port)
	{
		Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", arguments) { UseShellExecute = false });
		// Up to 100 connection attempts 100 ms apart, so about ten seconds. The first successful
		// connect returns the process, and the probe client is disposed at once.
		for (int i = 0; i < 100; i++)
		{
			try
			{
				using (new TcpClient("127.0.0.1", port))
				{
					return server;
				}
			}
			catch (SocketException)
			{
				Thread.Sleep(100);
			}
		}
		// On timeout the process is killed, so no server is left running, and the exception names
		// the arguments.
		server.Kill();
		throw new TimeoutException("server did not start: " + arguments);
	}

	[Fact]
	public void EloWrapperStoresDocumentInFolderFoundByPath()
	{
		string archive = NewFolder();
		// PAPERCMD_ELO_ARCHIVE points the wrapper at a plain folder tree. Each line of masks.txt
		// is a mask, and a line such as "Invoice; Number; Customer" names its fields.
		Directory.CreateDirectory(Path.Combine(archive, "Invoices", "2024"));
		File.WriteAllText(Path.Combine(archive, "masks.txt"), "Free entry\nInvoice; Number; Customer\n");
		string document = Path.Combine(NewFolder(), "scan.tif");
		File.WriteAllText(document, "image");
		Environment.SetEnvironmentVariable("PAPERCMD_ELO_ARCHIVE", archive);

		ELOWrapper elo = new ELOWrapper();
		int folder = elo.GetFolderIndex("Invoices/2024");
		// An existing path gives a non-zero index, a missing one gives 0.
		Assert.NotEqual(0, folder);
		Assert.Equal(0, elo.GetFolderIndex("Invoices/2023"));
		Assert.Equal(new[] { "2024" }, elo.GetChildFolders(elo.GetFolderIndex("Invoices")).Select(elo.GetName));

		// Keyword values are matched to the mask's fields by position. With the mask "Invoice",
		// "4711" becomes "Number: 4711" and the second value goes to Customer.
		int id = elo.DocumentToELO(document, folder, 1, 1, 0, "Invoice 4711", "OCR text", new List<string> { "4711", "ACME" }, "2024-05-01");
		Assert.True(id > 0);
		// The document and its index are stored beside each other in the target folder, named by
		// the returned id.
		string index = File.ReadAllText(Path.Combine(archive, "Invoices", "2024", id + ".index.txt"));
		Assert.Contains("Mask: Invoice", index);
		Assert.Contains("Number: 4711", index);
		Assert.Contains("Customer: ACME", index);
		Assert.EndsWith("OCR text", index);
		Assert.Equal("image", File.ReadAllText(Path.Combine(archive, "Invoices", "2024", id + ".tif")));
		// A folder index that doesn't exist gives a negative result instead of an id.
		Assert.True(elo.DocumentToELO(document, 999, 1, 1, 0, "", "", null, "") < 0);

		// A reopened archive keeps the folder's id, which the filings store.
		Assert.Equal(folder, new ELOWrapper().GetFolderIndex("Invoices/2024"));
	}

	[Fact]
	public void ProFileWrapperUploadsDocumentWithFieldValues()
	{
		string store = NewFolder();
		string document = Path.Combine(NewFolder(), "letter.pdf");
		File.WriteAllText(document, "%PDF-1.4");
		int port = FreePort();
		string trusted;
		Process server = StartProFileServer(port, store, out trusted);
		try
		{
			ProFileWrapper uploader = new ProFileWrapper("127.0.0.1", port.ToString(), "office", "anna", "secret");
			List<ProFileFieldSetting> fields = new List<ProFileFieldSetting>
			{
				new ProFileFieldSetting { url = "DOCNO", name = "Document number", value = "4711" },
				new ProFileFieldSetting { url = "DEPT", name = "Department", value = "SALES" },
			};
			Assert.True(uploader.uploadDocument(document, fields, ProFileWrapper.documentMainType));
			// The server stores the upload under the library and main type, as "1-" plus the file
			// name for this first upload.
			string stored = Path.Combine(store, "office", ProFileWrapper.documentMainType, "1-letter.pdf");
			Assert.Equal("%PDF-1.4", File.ReadAllText(stored));
			string values = File.ReadAllText(stored + ".fields.json");
			// Field values are stored under their url, not their display name.
			Assert.Contains("\"DOCNO\": \"4711\"", values);
			Assert.Contains("\"DEPT\": \"SALES\"", values);

			// A document type the server doesn't know makes the upload return false.
			Assert.False(uploader.uploadDocument(document, fields, "UNKNOWN"));
		}
		finally
		{
			server.Kill();
			File.Delete(trusted);
		}
	}

	[Fact]
	public void SmtpServerSendsDocumentWithAttachments()
	{
		string mailbox = Path.Combine(NewFolder(), "mail");
		int port = FreePort();
		// aiosmtpd's Mailbox handler writes each received mail as a file under the mailbox's "new"
		// folder.
		Process server = StartServer(string.Format("-m aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox \"{1}\"", port, mailbox), port);
		try
		{
			// No authentication and empty credentials; STARTTLS is used only if the server offers
			// it.
			ISmtpServer smtp = new SmtpServer().WithAuthentication(AuthenticationMethods.None)
				.WithSecurity(SecurityProtocol.Auto, SslStartupMode.UseStartTlsIfSupported).WithCredentials("", null).WithHost("127.0.0.1", port);
			IEmailDocument mail = new EmailDocument { From = "scanner@example.org", Subject = "Invoice 4711", Body = "See attachment." };
			mail.To.Add("office@example.org");
			mail.Attachments.Add(new EmailAttachment(new byte[] { 73, 73, 42, 0 }) { FileName = "Invoice 4711.tif" });
			mail.Attachments.Add(new EmailAttachment(System.Text.Encoding.UTF8.GetBytes("OCR text")) { FileName = "Invoice 4711.txt" });
			Assert.True(smtp.Send(mail));

			string received = File.ReadAllText(Directory.GetFiles(Path.Combine(mailbox, "new")).Single());
			Assert.Contains("Subject: Invoice 4711", received);
			Assert.Contains("To: office@example.org", received);
			// Each attachment must arrive with its file name as a quoted MIME filename parameter.
			Assert.Contains("filename=\"Invoice 4711.tif\"", received);
			Assert.Contains("filename=\"Invoice 4711.txt\"", received);
		}
		finally
		{
			server.Kill();
		}
	}
}
