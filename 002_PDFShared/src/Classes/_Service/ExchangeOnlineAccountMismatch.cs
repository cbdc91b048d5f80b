/*
 * Carries two read-only strings, the signed-in account and the configured sender, set once in the
 * constructor. Null arguments become empty strings, so neither property returns null and callers
 * can compare or show them without null checks.
 */
namespace PDFShared.Classes._Service
{
    public sealed class ExchangeOnlineAccountMismatch
    {
        private readonly string signedInAccount;
        private readonly string configuredSender;

        public ExchangeOnlineAccountMismatch(string signedInAccount, string configuredSender)
        {
            this.signedInAccount = signedInAccount ?? string.Empty;
            this.configuredSender = configuredSender ?? string.Empty;
        }

        public string SignedInAccount
        {
            get
            {
                return signedInAccount;
            }
        }

        public string ConfiguredSender
        {
            get
            {
                return configuredSender;
            }
        }
    }
}
