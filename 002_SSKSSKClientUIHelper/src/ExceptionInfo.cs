/*
 * Holds one error report for Serverprocessing. It passes Message, Source, StackTrace, MethodName,
 * ProductName, DevToken and LicenseLevel to SubmitExceptionAsync, and attaches FormRef to the
 * failure and completion events. Every field is set once in the constructor and exposed read-only.
 */
using System;
using System.Windows.Forms;


namespace SSK.SSKClient.UIHelper
{
    /// <summary>
    /// it just define class public and private members, no other Object
    /// </summary>
    public class ExceptionInfo
    {
        private string _message;
        private string _source;
        private string _stacktrace;
        private string _methodname;
        private string _productname;
        private string _devToken;
        private string _uniqueMachineID;
        private string _licenseLevel;
        private Form _formReference;


        /// <summary>
        /// Arguments are stored as given with no null checks, in the same order
        /// SubmitExceptionAsync takes its parameters.
        /// </summary>
        public ExceptionInfo(string message, string source, string stackTrace, string methodName, string productName, string devToken, string uniqueMachineId, string licenseLevel, Form form)
        {
            _message = message;
            _source = source;
            _stacktrace = stackTrace;
            _methodname = methodName;
            _productname = productName;
            _devToken = devToken;
            _uniqueMachineID = uniqueMachineId;
            _licenseLevel = licenseLevel;
            _formReference = form;
        }
        /// <summary>
        /// The form for which Serverprocessing opens a DataStore and to which it reports the
        /// result.
        /// </summary>
        public Form FormRef { get { return _formReference; } }
        public string Message
        {
            get { return _message; }
        }

        public string Source
        {
            get { return _source; }
        }
        public string StackTrace
        {
            get { return _stacktrace; }
        }
        public string MethodName
        {
            get { return _methodname; }
        }
        public string ProductName
        {
            get { return _productname; }
        }
        public string DevToken
        {
            get { return _devToken; }
        }
        /// <summary>
        /// ContactServer sends _ds.UniqueMachineID, read from the local DataStore, in place of this
        /// value.
        /// </summary>
        public string UniqueMachineID
        {
            get { return _uniqueMachineID; }
        }
        public string LicenseLevel
        {
            get { return _licenseLevel; }
        }


    }
  
}
