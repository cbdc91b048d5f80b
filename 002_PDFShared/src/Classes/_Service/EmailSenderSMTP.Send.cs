using System.Net.Security;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using PDFShared.Classes._Options;

namespace PDFShared.Classes._Service
{
    public partial class EmailSenderSMTP
    {
        /// <summary>
        /// Sends the message through the SMTP server of the settings and returns the server's reply.
        /// The user name, when set, signs in with the password the settings hold.
        /// </summary>
        private static string SendMimeMessage(MimeMessage message, SendSettings sendSettings)
        {
            using var client = new SmtpClient();
            client.Timeout = sendWaitTime;
            client.CheckCertificateRevocation = sendSettings.CheckCertificateRevocation;
            if (sendSettings.IgnoreCertificateErrors)
                client.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;

            client.Connect(sendSettings.Host, sendSettings.Port, GetSecureSocketOptions(sendSettings.SMTPEncryption));
            if (!string.IsNullOrEmpty(sendSettings.UserName))
                client.Authenticate(sendSettings.UserName, GetPasswordOrThrow(sendSettings));

            string response = client.Send(message);
            client.Disconnect(true);
            return response;
        }

        private static SecureSocketOptions GetSecureSocketOptions(SendSettings.SMTPEncryptions encryption)
        {
            switch (encryption)
            {
                case SendSettings.SMTPEncryptions.None: return SecureSocketOptions.None;
                case SendSettings.SMTPEncryptions.SslOnConnect: return SecureSocketOptions.SslOnConnect;
                case SendSettings.SMTPEncryptions.StartTls: return SecureSocketOptions.StartTls;
                case SendSettings.SMTPEncryptions.StartTlsWhenAvailable: return SecureSocketOptions.StartTlsWhenAvailable;
                default: return SecureSocketOptions.Auto;
            }
        }
    }
}
