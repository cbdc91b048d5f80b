// Stand-in for the EWS Managed API, with the members the two test-mail buttons call. Plain: sending
// needs an Exchange server, which nothing here provides, so SendAndSaveCopy fails the way a
// server that cannot be reached does; nothing is handed on.
using System.Collections.Generic;
using System.Net;

namespace Microsoft.Exchange.WebServices.Data
{
    public class ExchangeService
    {
    }

    public class EmailAddress
    {
        public EmailAddress(string address)
        {
        }
    }

    public class EmailAddressCollection : List<EmailAddress>
    {
    }

    public class MessageBody
    {
        public static implicit operator MessageBody(string text)
        {
            return new MessageBody();
        }
    }

    public class EmailMessage
    {
        public EmailMessage(ExchangeService service)
        {
        }

        public string Subject { get; set; }

        public MessageBody Body { get; set; }

        public EmailAddressCollection ToRecipients { get; } = new EmailAddressCollection();

        public void SendAndSaveCopy()
        {
            throw new WebException("The Exchange server cannot be reached: Exchange Web Services are not available in this build.",
                WebExceptionStatus.ConnectFailure);
        }
    }
}
