/*
 * Turns an SMTP send failure and the current send settings into a localized hint for the user.
 * CreateUserException logs the failure and wraps a message plus hint in a UserMessageException.
 * GetHint guards BuildHint so that hint building can never throw. BuildHint first dispatches on
 * the outer exception's type. Only if no case matches does it search the inner-exception chain for
 * socket errors and timeouts, then check for an outer SmtpProtocolException. Several small helpers
 * share the port-465 and not-authenticated decisions.
 */
#nullable enable

using System;
using System.Net.Sockets;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;

namespace PDFShared.Classes;

internal static class SmtpUserFacingErrors
{
	/// <summary>
	/// Null settings are replaced by defaults so BuildHint can read host and port; a null hint or
	/// any exception thrown while building one yields an empty string, so callers can always append
	/// the result.
	/// </summary>
	internal static string GetHint(Exception exception, _Options.SendSettings? settings)
	{
		try {
			return BuildHint(exception, settings ?? new _Options.SendSettings()) ?? string.Empty;
		}
		catch {
			return string.Empty;
		}
	}

	/// <summary>
	/// Logs before wrapping. The text uses the first inner exception's message when there is one,
	/// else the outer message, followed by a blank line and the hint; with an empty hint only the
	/// line breaks follow.
	/// </summary>
	internal static Exception CreateUserException(Exception exception, _Options.SendSettings? settings)
	{
		ErrorLog.Instance.Add(new ErrorLogItem(exception, string.Empty));
		var message = (exception.InnerException ?? exception).Message + Environment.NewLine + Environment.NewLine + GetHint(exception, settings);
		return new UserMessageException(message, exception);
	}

	private static string? BuildHint(Exception exception, _Options.SendSettings settings)
	{
		// An exception that is already a UserMessageException gets no further hint, so wrapping
		// twice does not add a second one.
		if (exception == null || exception is UserMessageException) {
			return null;
		}

		var host = settings.Host ?? string.Empty;
		var smtpPort = settings.Port;
		var hasUserName = !string.IsNullOrWhiteSpace(settings.UserName);
		// Examples: SslOnConnect on any port counts as direct SSL; Auto on 465 does too; Auto on
		// 587 does not.
		var isDirectSsl = settings.SMTPEncryption == _Options.SendSettings.SMTPEncryptions.SslOnConnect || (settings.SMTPEncryption == _Options.SendSettings.SMTPEncryptions.Auto && smtpPort == 465);

		var directTls = SharedGlobalStrings.UnmittelbarSSLoderTLSverwenden;
		var onlyStartTls = SharedGlobalStrings.AusschließlichSTARTTLSzulassen;
		var automatic = SharedGlobalStrings.AutomatischAushandelnEmpfohlen;

		// Only the outer exception's type is matched here. A case that returns null ends the
		// search, so the socket and timeout checks below never run for these types.
		switch (exception) {
			case SslHandshakeException handshakeException: {
				// A certificate problem takes priority over the port/SSL mismatch hint.
				if (IsCertificateProblem(handshakeException)) {
					return string.Format(SharedGlobalStrings.HinweisSmtpZertifikatNichtGeprueft, host);
				}
				if (isDirectSsl) {
					return string.Format(SharedGlobalStrings.HinweisSmtpPortPasstNichtZuSslSofort, smtpPort, directTls, onlyStartTls, automatic);
				}
				return null;
			}
			// Always yields a hint: first by message markers (one matched case-sensitively, one
			// ignoring case), then by host, else a generic login-refused text.
			case AuthenticationException or SaslException: {
				var authenticationMessage = exception.Message ?? string.Empty;
				if (authenticationMessage.Contains(StringTable.Get(-839639954), StringComparison.Ordinal) || ContainsIgnoreCase(authenticationMessage, StringTable.Get(-839639968))) {
					return SharedGlobalStrings.HinweisExchangeOnlineAuthentifiziertesSmtpAus;
				}
				if (IsMicrosoft365Host(host)) {
					return SharedGlobalStrings.HinweisSmtpMicrosoft365KontotypExchangeOnline;
				}
				return SharedGlobalStrings.HinweisSmtpAnmeldungAbgelehnt;
			}
			case ServiceNotAuthenticatedException: {
				return BuildNotAuthenticatedHint(exception.Message, hasUserName, automatic);
			}
			case SmtpCommandException commandException: {
				return BuildCommandHint(commandException, settings, hasUserName, automatic);
			}
			case NotSupportedException: {
				var notSupportedMessage = exception.Message ?? string.Empty;
				if (ContainsIgnoreCase(notSupportedMessage, StringTable.Get(-839528412))) {
					return string.Format(SharedGlobalStrings.HinweisSmtpStarttlsNichtVerfuegbar, smtpPort, automatic, directTls);
				}
				if (ContainsIgnoreCase(notSupportedMessage, StringTable.Get(-839528395))) {
					// For the second marker the hint depends on whether any encryption is
					// configured.
					return settings.SMTPEncryption != _Options.SendSettings.SMTPEncryptions.None ? string.Format(SharedGlobalStrings.HinweisSmtpKeineAnmeldungAufPort, smtpPort, automatic) : string.Format(SharedGlobalStrings.HinweisSmtpVerschluesselungErforderlich, automatic);
				}
				return null;
			}
		}

		// Searches the exception itself and all inner exceptions, and takes the outermost
		// SocketException.
		var socketException = FindInnerException<SocketException>(exception);
		if (socketException != null) {
			// Unlisted socket codes return null without going on to the timeout check.
			switch (socketException.SocketErrorCode) {
				case SocketError.HostNotFound:
				case SocketError.TryAgain:
				case SocketError.NoData: {
					return string.Format(SharedGlobalStrings.HinweisSmtpServernameUnbekannt, host);
				}
				case SocketError.ConnectionRefused: {
					return string.Format(SharedGlobalStrings.HinweisSmtpVerbindungAbgelehnt, host, smtpPort);
				}
				case SocketError.NetworkDown:
				case SocketError.NetworkUnreachable:
				case SocketError.TimedOut:
				case SocketError.HostUnreachable: {
					return BuildUnreachableHint(settings, isDirectSsl, directTls, automatic);
				}
				case SocketError.ConnectionAborted:
				case SocketError.ConnectionReset: {
					return BuildPort465Hint(settings, isDirectSsl, directTls, automatic);
				}
				default: {
					return null;
				}
			}
		}

		// A TimeoutException anywhere in the chain is treated like an unreachable host.
		if (FindInnerException<TimeoutException>(exception) != null) {
			return BuildUnreachableHint(settings, isDirectSsl, directTls, automatic);
		}

		// Checked on the outer exception only, not its inner chain.
		if (exception is SmtpProtocolException) {
			return BuildPort465Hint(settings, isDirectSsl, directTls, automatic);
		}

		return null;
	}

	private static string? BuildCommandHint(SmtpCommandException commandException, _Options.SendSettings settings, bool hasUserName, string automatic)
	{
		var message = commandException.Message ?? string.Empty;
		var smtpStatusCode = (int)commandException.StatusCode;

		// && binds tighter than ||, so status 552 alone suffices; otherwise the first marker plus
		// any one of the other three is needed.
		if (smtpStatusCode == 552 || ContainsIgnoreCase(message, StringTable.Get(-839528256)) && (ContainsIgnoreCase(message, StringTable.Get(-839528235)) || ContainsIgnoreCase(message, StringTable.Get(-839528216)) || ContainsIgnoreCase(message, StringTable.Get(-839528200)))) {
			return string.Format(SharedGlobalStrings.HinweisSmtpNachrichtZuGross, SharedGlobalStrings.DateiKomprimieren);
		}
		if (smtpStatusCode == 530) {
			return BuildNotAuthenticatedHint(message, hasUserName, automatic);
		}
		// Status codes below 500 (transient replies in SMTP) get no hint unless the checks above
		// matched.
		if (smtpStatusCode < 500) {
			return null;
		}

		switch (commandException.ErrorCode) {
			case SmtpErrorCode.SenderNotAccepted: {
				if (ContainsIgnoreCase(message, StringTable.Get(-839528308)) || ContainsIgnoreCase(message, StringTable.Get(-839528289)) || ContainsIgnoreCase(message, StringTable.Get(-839528276)) || ContainsIgnoreCase(message, StringTable.Get(-839528258))) {
					// Falls back from the mailbox the server rejected to the configured sender
					// address, then to the user name.
					var sender = commandException.Mailbox?.Address;
					if (string.IsNullOrEmpty(sender)) {
						sender = !string.IsNullOrEmpty(settings.SenderEmailAddress) ? settings.SenderEmailAddress : settings.UserName;
					}
					return string.Format(SharedGlobalStrings.HinweisSmtpAbsenderAbgelehnt, sender);
				}
				return null;
			}
			case SmtpErrorCode.RecipientNotAccepted: {
				if (ContainsIgnoreCase(message, StringTable.Get(-839528114))) {
					// With a user name configured this returns null at once, and the recipient
					// markers below are never checked.
					return hasUserName ? null : SharedGlobalStrings.HinweisSmtpAnmeldungErforderlich;
				}
				// Mailbox must be non-null because its address is put into the hint.
				if (commandException.Mailbox != null && (ContainsIgnoreCase(message, StringTable.Get(-839528126)) || ContainsIgnoreCase(message, StringTable.Get(-839528108)) || ContainsIgnoreCase(message, StringTable.Get(-839528092)) || ContainsIgnoreCase(message, StringTable.Get(-839528079)) || ContainsIgnoreCase(message, StringTable.Get(-839528164)))) {
					return string.Format(SharedGlobalStrings.HinweisSmtpEmpfaengerAbgelehnt, commandException.Mailbox.Address);
				}
				return null;
			}
			default: {
				return null;
			}
		}
	}

	/// <summary>
	/// Shared by ServiceNotAuthenticatedException and SMTP status 530. The encryption marker wins;
	/// otherwise a login hint is given only when no user name is set.
	/// </summary>
	private static string? BuildNotAuthenticatedHint(string? text, bool hasUserName, string automatic)
	{
		var message = text ?? string.Empty;
		if (ContainsIgnoreCase(message, StringTable.Get(-839528412))) {
			return string.Format(SharedGlobalStrings.HinweisSmtpVerschluesselungErforderlich, automatic);
		}
		return hasUserName ? null : SharedGlobalStrings.HinweisSmtpAnmeldungErforderlich;
	}

	private static string BuildUnreachableHint(_Options.SendSettings settings, bool isDirectSsl, string directTls, string automatic)
	{
		// Never returns null. Example: port 465 with encryption None gives the port-465 hint,
		// while port 25 gives the unreachable text with host and port.
		return BuildPort465Hint(settings, isDirectSsl, directTls, automatic) ?? string.Format(SharedGlobalStrings.HinweisSmtpServerNichtErreichbar, settings.Host, settings.Port);
	}

	private static string? BuildPort465Hint(_Options.SendSettings settings, bool isDirectSsl, string directTls, string automatic)
	{
		// Applies only on port 465 when encryption is neither SslOnConnect nor Auto, since Auto on
		// 465 already counts as direct SSL.
		return settings.Port == 465 && !isDirectSsl ? string.Format(SharedGlobalStrings.HinweisSmtpPort465OhneSslSofort, directTls, automatic) : null;
	}

	private static bool IsCertificateProblem(SslHandshakeException handshakeException)
	{
		// Any server certificate on the handshake exception counts as a certificate problem,
		// without looking at the inner exceptions.
		if (handshakeException.ServerCertificate != null) {
			return true;
		}
		for (var innerException = handshakeException.InnerException; innerException != null; innerException = innerException.InnerException) {
			// Matches the .NET AuthenticationException, not MailKit's type of the same name,
			// anywhere in the inner chain.
			if (innerException is System.Security.Authentication.AuthenticationException && (ContainsIgnoreCase(innerException.Message, StringTable.Get(-839528146)) || ContainsIgnoreCase(innerException.Message, StringTable.Get(-839528132)))) {
				return true;
			}
		}
		return false;
	}

	private static bool IsMicrosoft365Host(string? hostName)
	{
		// The name is trimmed and lowercased before the ordinal suffix comparison.
		var host = (hostName ?? string.Empty).Trim().ToLowerInvariant();
		return host.EndsWith(StringTable.Get(-839527989), StringComparison.Ordinal) || host.EndsWith(StringTable.Get(-839527977), StringComparison.Ordinal) || host.EndsWith(StringTable.Get(-839527963), StringComparison.Ordinal);
	}

	private static T? FindInnerException<T>(Exception exception) where T : Exception
	{
		// Includes the starting exception and returns the outermost match.
		for (var current = exception; current != null; current = current.InnerException) {
			if (current is T match) {
				return match;
			}
		}
		return null;
	}

	private static bool ContainsIgnoreCase(string? text, string value)
	{
		// Null text is treated as empty; the comparison is ordinal and ignores case.
		return (text ?? string.Empty).Contains(value, StringComparison.OrdinalIgnoreCase);
	}
}
