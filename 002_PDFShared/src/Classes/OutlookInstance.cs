/*
 * Holds the Outlook application and namespace objects as untyped references, so callers can store
 * and pass them without a compile-time interop type. AssignNullToValues drops the application
 * reference and sends any exception to the shared ErrorLog.
 */
using System;

namespace PDFShared.Classes {
    public class OutlookInstance {
        #region private fields
        private object _outlookApplication;
        private object _outlookNameSpace;
        #endregion

        #region public properties
        public object OutlookApplication {
            get { return this._outlookApplication; }
            set { this._outlookApplication = value; }
        }
        public object OutlookNameSpace {
            get { return this._outlookNameSpace; }
            set { this._outlookNameSpace = value; }
        }
        #endregion

        #region constructors
        public OutlookInstance() { }
        #endregion

        /// <summary>
        /// Only the application property is set to null; the namespace reference is left as it is.
        /// </summary>
        public void AssignNullToValues() {
            try {
                this.OutlookApplication = null;
            } catch ( Exception ex ) {
                ErrorLog.Instance.Add( new ErrorLogItem( ex, String.Empty ) );
            }
        }
    }
}
