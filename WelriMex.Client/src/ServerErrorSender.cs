/*
 * Sends an error report by email to a fixed address, which is both sender and recipient. The SMTP
 * password comes from an environment variable. The subject carries the product name and version,
 * and the body is the given message. Sending is asynchronous, so SendEmail returns before
 * delivery.
 */
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;

using UnityEngine;

using WelriMex;
using WelriMex.Auth;
using WelriMex.Network;
using WelriMex.Logic;

public class ServerErrorSender
{
	private const string email = "error-reports@mail.example";
	
	public static void SendEmail(string message)
	{
		SmtpClient smtpClient = new SmtpClient("smtp.gmail.com");
		
		// Port 587 is used together with EnableSsl, so the connection uses SSL/TLS before
		// credentials are sent.
		smtpClient.Port = 587;
		
		// The password is not built into the client: it is read from the SMTP_PASSWORD setting.
		smtpClient.Credentials = new NetworkCredential(email, System.Environment.GetEnvironmentVariable("SMTP_PASSWORD"));
		smtpClient.EnableSsl = true;
		
		// This callback is set on ServicePointManager, so it applies to the whole process and
		// replaces any earlier callback. It accepts a certificate only when there are no SSL
		// policy errors.
		ServicePointManager.ServerCertificateValidationCallback =
		delegate(object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			return(sslPolicyErrors == SslPolicyErrors.None);
		};
		
		smtpClient.SendCompleted += sendCompleted;
		// The message is built and sent without waiting. The null user token means no state is
		// passed to the completion handler.
		smtpClient.SendAsync(getMailMessage(message), null);
	}
	
	private static MailMessage getMailMessage(string body)
	{
		MailMessage mail = new MailMessage();
		mail.From = new MailAddress(email);
		mail.To.Add(email);
		// With product "Game" and version "1.2" the subject is "ERROR : Game_ver. 1.2".
		mail.Subject = string.Format("ERROR : {0}_ver. {1}", Application.productName, Application.version);
		mail.Body = body;
		
		return mail;
	}
	
	private static void sendCompleted(object sender, AsyncCompletedEventArgs e)
	{
	}
}
