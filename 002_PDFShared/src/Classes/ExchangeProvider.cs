using Microsoft.Exchange.WebServices.Data;
using PDFShared.Classes._Options;

namespace PDFShared.Classes;

/// <summary>
/// The Exchange Web Services connection that the on-premise Exchange settings' test mail sends through.
/// </summary>
public static class ExchangeProvider
{
    /// <summary>
    /// The service for a send purpose's Exchange settings. The EWS stand-in (stubs/ExchangeWebServices) takes no
    /// server, credentials or timeout, so the service carries none, and sending through it fails as with an
    /// unreachable server.
    /// </summary>
    public static ExchangeService GetExchangeService(SendSettings.Purposes purpose, SendSettings.ExchangeSettings settings)
    {
        return new ExchangeService();
    }
}
