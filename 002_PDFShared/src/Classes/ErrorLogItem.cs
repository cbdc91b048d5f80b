/*
 * Holds one error log entry that is serialised with Newtonsoft.Json: a message, stack trace,
 * occurrence time, repeat count and application version. The exception constructor takes the
 * message and trace from the innermost exception and appends the outer message when it adds
 * information. ThrottleSignature is derived from the message and stack trace through
 * ErrorLog.BuildThrottleSignature. It is excluded from JSON, while OccurrenceCount and
 * LastOccurrenceTime carry the count and last time of matching entries.
 */
using Newtonsoft.Json;
using System;

namespace PDFShared.Classes
{
    public class ErrorLogItem
    {
        private ErrorLog.ApplicationNames _ApplicationName;
        private string? _ThrottleSignature;
        private string? _ApplicationVersion;
        /// <summary>
        /// Defaults to local time at construction.
        /// </summary>
        private DateTime _OccurrenceTime = DateTime.Now;
        private string _ExceptionMessage = string.Empty;
        private string _StackTrace = string.Empty;
        private int _OccurrenceCount = 1;
        /// <summary>
        /// Remains DateTime.MinValue unless it is set.
        /// </summary>
        private DateTime _LastOccurrenceTime = DateTime.MinValue;

        public ErrorLogItem() { }

        public ErrorLogItem(Exception exception, string additionalInfo = "")
        {
            // Set before the null check, so a null exception still yields an entry with a version
            // and an empty message and trace.
            ApplicationVersion = GetApplicationVersion();

            if (exception == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(additionalInfo))
            {
                additionalInfo = @" (" + additionalInfo + @")";
            }

            // GetBaseException follows InnerException to the innermost exception.
            Exception inner = exception.GetBaseException() ?? exception;
            ExceptionMessage = inner.Message + additionalInfo;
            StackTrace = inner.StackTrace;

            // For an outer "Save failed" wrapping an inner "Disk error" with info "x", the message
            // becomes "Disk error (x)  Save failed"; the outer text is skipped when it already
            // contains the inner text.
            if (!ReferenceEquals(inner, exception) && !string.IsNullOrWhiteSpace(exception.Message) && !exception.Message.Contains(inner.Message))
            {
                ExceptionMessage += @"  " + exception.Message;
            }
        }

        public ErrorLog.ApplicationNames ApplicationName 
        { 
            get { return _ApplicationName; }
            set { _ApplicationName = value; }
        }

        public DateTime OccurrenceTime 
        { 
            get { return _OccurrenceTime; }
            set { _OccurrenceTime = value; }
        }

        public string ExceptionMessage 
        { 
            get { return _ExceptionMessage; }
            set { _ExceptionMessage = value; }
        }

        public string StackTrace 
        { 
            get { return _StackTrace; }
            set { _StackTrace = value; }
        }

        /// <summary>
        /// Include makes the count appear in JSON even when it equals the default of 1.
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public int OccurrenceCount
        {
            get { return _OccurrenceCount; }
            set { _OccurrenceCount = value; }
        }

        /// <summary>Last time an exception with the same signature was recorded (collapsed logging).</summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public DateTime LastOccurrenceTime
        {
            get { return _LastOccurrenceTime; }
            set { _LastOccurrenceTime = value; }
        }

        [JsonIgnore]
        public string ThrottleSignature
        {
            // Computed on first read and cached, so later changes to ExceptionMessage or
            // StackTrace leave the signature unchanged.
            get { return _ThrottleSignature ??= ErrorLog.BuildThrottleSignature(ExceptionMessage, StackTrace); }
        }

        /// <summary>
        /// Omitted from JSON when null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? ApplicationVersion
        {
            get { return _ApplicationVersion; }
            set { _ApplicationVersion = value; }
        }

        private static string? GetApplicationVersion()
        {
            try
            {
                return System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version?.ToString(3);
            }
            catch
            {
                return null;
            }
        }
    }
}
