using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using de.solleNix.Mail;

// The calls that EmailDispatcher makes through proxies, each handing on to one member.
internal static class SelfHolder005
{
	internal static string die(string path, string extension) { return Path.ChangeExtension(path, extension); }
}

internal static class SelfHolder028
{
	internal static bool djy(string a, string b) { return a != b; }
}

internal static class FormatStringComparer
{
	internal static bool dgw(string extension, string format) { return extension.EndsWith(format, StringComparison.OrdinalIgnoreCase); }
}

internal static class SelfHolder252
{
	internal static ISmtpServer ebf() { return new SmtpServer(); }
}

internal static class SelfHolder253
{
	internal static ISmtpServer ebh(ISmtpServer server, AuthenticationMethods methods) { return server.WithAuthentication(methods); }
}

internal static class SelfHolder254
{
	internal static ISmtpServer ebj(ISmtpServer server, SecurityProtocol protocol, SslStartupMode mode) { return server.WithSecurity(protocol, mode); }
}

internal static class SelfHolder255
{
	internal static ISmtpServer ebl(ISmtpServer server, string userName, string password) { return server.WithCredentials(userName, password); }
}

internal static class SelfHolder256
{
	internal static ISmtpServer ebn(ISmtpServer server, string host, int port) { return server.WithHost(host, port); }
}

internal static class SelfHolder257
{
	internal static IEmailDocument ebp() { return new EmailDocument(); }
}

internal static class SelfHolder258
{
	internal static void ebr(IEmailDocument document, string body) { document.Body = body; }
}

internal static class SelfHolder259
{
	internal static IList<string> ebt(IEmailDocument document) { return document.To; }
}

internal static class SelfHolder260
{
	internal static void ebv(IList<string> recipients, string recipient) { recipients.Add(recipient); }
}

internal static class SelfHolder261
{
	internal static void ebx(IEmailDocument document, string from) { document.From = from; }
}

internal static class SelfHolder262
{
	internal static void ebz(IEmailDocument document, string subject) { document.Subject = subject; }
}

internal static class SelfHolder263
{
	internal static byte[] ecb(string fileName) { return File.ReadAllBytes(fileName); }
}

internal static class SelfHolder264
{
	internal static IEmailAttachment ecd(byte[] content) { return new EmailAttachment(content); }
}

internal static class SelfHolder265
{
	internal static void ecf(IEmailAttachment attachment, string fileName) { attachment.FileName = fileName; }
}

internal static class SelfHolder266
{
	internal static IList<IEmailAttachment> ech(IEmailDocument document) { return document.Attachments; }
}

internal static class SelfHolder267
{
	internal static void ecj(IList<IEmailAttachment> attachments, IEmailAttachment attachment) { attachments.Add(attachment); }
}

internal static class SelfHolder268
{
	internal static Encoding ecl() { return Encoding.UTF8; }
}

internal static class SelfHolder269
{
	internal static byte[] ecn(Encoding encoding, string text) { return encoding.GetBytes(text); }
}

internal static class SelfHolder270
{
	internal static bool ecp(ISmtpServer server, IEmailDocument document) { return server.Send(document); }
}
