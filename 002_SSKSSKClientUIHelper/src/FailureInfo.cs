using System;
using System.Net;

namespace SSK.SSKClient.UIHelper
{
    /// <summary>
    /// this class has a public key class which contains various method which decides 
    /// alert messages, which are useful for invoking function.
    /// </summary>
    public class FailureInfo
    {
        // declare private and public members
        //============================================================

        // declare public members
        //============================================================
        public enum AlertType { Port, None };

        //Provide the various properties for alert message.
        #region --- Public Properties ---
        public string Message
        {
            // This text is shown to the user. It comes either from CrackReason or from a fixed
            // per-operation message.
            get { return _message; }
            set { _message = value; }
        }
        public AlertType Alert
        {
            // Port is set only when the web service error has a SocketException as its inner
            // exception. Every other failure built in Serverprocessing uses None.
            get { return _alert; }
            set { _alert = value; }
        }
        public WebException WebServiceException
        {
            get
            {
                return _webServiceException;
            }
            set
            {
                _webServiceException = value;
            }
        }
        #endregion

        #region --- private data members ---
        // declare private members
        //============================================================
        private string _message;
        private AlertType _alert;
        private WebException _webServiceException;

        #endregion


        #region --- Class Constructors/Destructors--- & Finalizers
        /// <summary>
        /// Constructor which handle alert message for various ways.
        /// </summary>
        public FailureInfo() { }
        #endregion
        /// <summary>
        /// IDisposable Interface
        /// </summary>
        #region Class IDisposable member Area
        #endregion

        #region --- Destructors (Finalizers) --- (only if needed)
        #endregion

        #region --- Class Events --- (only if needed)
        #endregion

        #region --- Class Methods --- (only if needed)
        #endregion
    }
}
