/*
 * Keeps the result of the latest Outlook creation attempt in static fields behind one lock and
 * turns it into a user-facing message. A caller runs Reset before an attempt, then RecordFailure
 * or RecordTimeout if it fails. GetErrorMessage then reads that state and adds a hint from GetHint
 * to the base text. GetHint checks in a fixed order: session 0, timeout, type library, known
 * HRESULT codes, then a general fallback.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using PDFShared.Classes._Options;

namespace PDFShared.Classes {
    public static class OutlookInstantiationDiagnostics {
        /// <summary>
        /// The unchecked casts store these HRESULTs as negative ints, so they compare directly with
        /// Exception.HResult.
        /// </summary>
        public const int HResultClassNotRegistered = unchecked((int)0x80040154);
        public const int HResultServerExecFailure = unchecked((int)0x80080005);
        public const int HResultAccessDenied = unchecked((int)0x80070005);
        public const int HResultServerCallRetryLater = unchecked((int)0x8001010a);
        public const int HResultRpcServerUnavailable = unchecked((int)0x800706ba);
        public const int HResultCantLoadTypeLib = unchecked((int)0x80029c4a);

        private static int? _lastHResult;
        private static string _lastMessage;
        private static bool _timedOut;
        /// <summary>
        /// Separates "nothing recorded" from "failure with no HRESULT", which a timeout leaves.
        /// </summary>
        private static bool _hasFailure;
        private static readonly object _lockRoot = new object();

        public static void Reset() {
            lock ( _lockRoot ) {
                _lastHResult = null;
                _lastMessage = null;
                _timedOut = false;
                _hasFailure = false;
            }
        }

        public static void RecordFailure( Exception ex ) {
            // A null exception is ignored, and the earlier state stays.
            if ( ex == null )
                return;

            // The inner exception's code and message are used when there is one. If its HResult is
            // 0, the outer exception's HResult is used instead.
            Exception relevantException = ex.InnerException ?? ex;

            lock ( _lockRoot ) {
                _hasFailure = true;
                _timedOut = false;
                _lastHResult = relevantException.HResult != 0 ? relevantException.HResult : ex.HResult;
                _lastMessage = GetFirstLine( relevantException.Message );
            }
        }

        public static void RecordTimeout() {
            lock ( _lockRoot ) {
                _hasFailure = true;
                _timedOut = true;
                _lastHResult = null;
                _lastMessage = null;
            }
        }

        public static string GetErrorMessage() {
            string hint;

            lock ( _lockRoot ) {
                // All stored fields are read in one lock, so the hint always comes from a single
                // recording.
                hint = GetHint( _lastHResult, _timedOut, GetIsSessionZero(), _lastMessage, _hasFailure );
            }

            if ( !String.IsNullOrEmpty( hint ) )
                return SharedGlobalStrings.OutlookKonnteNichtInstanziiertWerden + " " + hint;

            return SharedGlobalStrings.OutlookKonnteNichtInstanziiertWerden;
        }

        /// <summary>
        /// Session 0 comes first, ahead of any recorded code. For example, hresult 0x80004005 with
        /// message "Foo" reaches the default case and gives OutlookHinweisFehlercode filled with
        /// "HRESULT=80004005", followed by ": Foo".
        /// </summary>
        public static string GetHint( int? hresult, bool timedOut, bool isSessionZero, string message = null, bool hasFailure = true ) {
            if ( isSessionZero )
                return SharedGlobalStrings.OutlookHinweisDienstbetrieb;

            if ( timedOut )
                return SharedGlobalStrings.OutlookHinweisZeitueberschreitung;

            if ( hresult == HResultCantLoadTypeLib || LooksLikeTypeLibraryIssue( message ) )
                return SharedGlobalStrings.OutlookHinweisTypbibliothek;

            if ( hresult.HasValue ) {
                switch ( hresult.Value ) {
                    case HResultClassNotRegistered:
                        return SharedGlobalStrings.OutlookHinweisNichtRegistriert;
                    case HResultAccessDenied:
                    case HResultServerExecFailure:
                        return SharedGlobalStrings.OutlookHinweisRechte;
                    case HResultServerCallRetryLater:
                    case HResultRpcServerUnavailable:
                        return SharedGlobalStrings.OutlookHinweisZeitueberschreitung;
                    default: {
                        string prefix = "HRESULT=" + hresult.Value.ToString( "X8", CultureInfo.InvariantCulture );
                        if ( !String.IsNullOrWhiteSpace( message ) )
                            return String.Format( SharedGlobalStrings.OutlookHinweisFehlercode, prefix ) + ": " + message;
                        return String.Format( SharedGlobalStrings.OutlookHinweisFehlercode, prefix );
                    }
                }
            }

            // With no code and no recorded failure the hint is empty, so GetErrorMessage returns
            // only the base text.
            if ( !hasFailure )
                return String.Empty;

            return SharedGlobalStrings.OutlookHinweisAllgemein;
        }

        /// <summary>
        /// A case-insensitive substring match, used when the HRESULT alone does not identify a type
        /// library problem.
        /// </summary>
        private static bool LooksLikeTypeLibraryIssue( string message ) {
            return !String.IsNullOrEmpty( message )
                && ( message.IndexOf( "Microsoft.Office.Interop.Outlook", StringComparison.OrdinalIgnoreCase ) >= 0
                    || message.IndexOf( "Type library", StringComparison.OrdinalIgnoreCase ) >= 0 );
        }

        /// <summary>
        /// Any exception while reading the process session counts as not session 0.
        /// </summary>
        public static bool GetIsSessionZero() {
            try {
                using ( Process process = Process.GetCurrentProcess() ) {
                    return process.SessionId == 0;
                }
            } catch {
                return false;
            }
        }

        /// <summary>
        /// A null options argument falls back to Options.Instance. A missing Transmissions or
        /// Notifications section counts as not Outlook, and any exception gives false.
        /// </summary>
        public static bool GetIsOutlookAccountConfigured( Options options = null ) {
            try {
                if ( options == null )
                    options = Options.Instance;

                return options.Transmissions?.AccountType == SendSettings.AccountTypes.Outlook
                    || options.Notifications?.AccountType == SendSettings.AccountTypes.Outlook;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Keeps the text before the first CR or LF and trims it; for example, "Access
        /// denied.\r\nMore" becomes "Access denied.".
        /// </summary>
        private static string GetFirstLine( string message ) {
            if ( String.IsNullOrWhiteSpace( message ) )
                return null;

            var newlineIndex = message.IndexOfAny( new[] { '\r', '\n' } );
            return ( newlineIndex >= 0 ? message.Substring( 0, newlineIndex ) : message ).Trim();
        }
    }
}
