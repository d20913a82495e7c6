using System.Collections.Generic;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace de.solleNix.Mail
{
	/// <summary>
	/// Which authentication the server is asked for: none, or whatever the server offers.
	/// </summary>
	public enum AuthenticationMethods
	{
		None,
		All
	}

	/// <summary>
	/// The TLS protocol versions: Auto lets MailKit negotiate them.
	/// </summary>
	public enum SecurityProtocol
	{
		Auto
	}

	/// <summary>
	/// When TLS starts: STARTTLS where the server offers it, or STARTTLS required.
	/// </summary>
	public enum SslStartupMode
	{
		UseStartTlsIfSupported,
		UseStartTls
	}

	public interface IEmailAttachment
	{
		string FileName { get; set; }
		byte[] Content { get; }
	}

	public interface IEmailDocument
	{
		string From { get; set; }
		IList<string> To { get; }
		string Subject { get; set; }
		string Body { get; set; }
		IList<IEmailAttachment> Attachments { get; }
	}

	public interface ISmtpServer
	{
		ISmtpServer WithAuthentication(AuthenticationMethods methods);
		ISmtpServer WithSecurity(SecurityProtocol protocol, SslStartupMode mode);
		ISmtpServer WithCredentials(string userName, string password);
		ISmtpServer WithHost(string host, int port);
		bool Send(IEmailDocument document);
	}

	public class EmailAttachment : IEmailAttachment
	{
		public EmailAttachment(byte[] content)
		{
			Content = content;
		}

		public string FileName { get; set; }
		public byte[] Content { get; private set; }
	}

	public class EmailDocument : IEmailDocument
	{
		public string From { get; set; }
		public IList<string> To { get; } = new List<string>();
		public string Subject { get; set; }
		public string Body { get; set; }
		public IList<IEmailAttachment> Attachments { get; } = new List<IEmailAttachment>();
	}

	/// <summary>
	/// An SMTP server to send documents through; the work is done by MailKit.
	/// </summary>
	public class SmtpServer : ISmtpServer
	{
		private AuthenticationMethods m_Authentication;
		private SslStartupMode m_SslStartupMode;
		private string m_UserName;
		private string m_Password;
		private string m_Host;
		private int m_Port;

		public ISmtpServer WithAuthentication(AuthenticationMethods methods)
		{
			m_Authentication = methods;
			return this;
		}

		public ISmtpServer WithSecurity(SecurityProtocol protocol, SslStartupMode mode)
		{
			m_SslStartupMode = mode;
			return this;
		}

		public ISmtpServer WithCredentials(string userName, string password)
		{
			m_UserName = userName;
			m_Password = password;
			return this;
		}

		public ISmtpServer WithHost(string host, int port)
		{
			m_Host = host;
			m_Port = port;
			return this;
		}

		/// <summary>
		/// Connects, authenticates where asked, sends the document with its attachments and disconnects.
		/// </summary>
		public bool Send(IEmailDocument document)
		{
			MimeMessage message = new MimeMessage();
			message.From.Add(MailboxAddress.Parse(document.From));
			foreach (string recipient in document.To)
			{
				message.To.Add(MailboxAddress.Parse(recipient));
			}
			message.Subject = document.Subject;
			BodyBuilder body = new BodyBuilder { TextBody = document.Body };
			foreach (IEmailAttachment attachment in document.Attachments)
			{
				body.Attachments.Add(attachment.FileName, attachment.Content);
			}
			message.Body = body.ToMessageBody();

			using (SmtpClient client = new SmtpClient())
			{
				client.Connect(m_Host, m_Port, m_SslStartupMode == SslStartupMode.UseStartTls ? SecureSocketOptions.StartTls : SecureSocketOptions.StartTlsWhenAvailable);
				if (m_Authentication != AuthenticationMethods.None)
				{
					client.Authenticate(m_UserName, m_Password);
				}
				client.Send(message);
				client.Disconnect(true);
			}
			return true;
		}
	}
}
