/*
 * Defines a serializable exception type for a cancelled web service call. It adds no members and
 * only forwards each constructor to System.Exception. Serverprocessing reports a cancelled call
 * through a FailureInfo built by HandleWebServiceCancelled.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
namespace SSK.SSKClient.UIHelper
{
    /// <summary>
    ///Provide a project-specific exception class 
    /// </summary>
    [Serializable()]
    public class Webservicecancelledexception : System.Exception
    {
        #region --- Public Properties ---
        #endregion

        #region --- Private Properties ---
        #endregion

        #region --- public data members ---
        #endregion

        #region --- private data member ---
        #endregion

        #region --- Class Constructors/Destructors--- & Finalizers
        public Webservicecancelledexception() : base() { }
        public Webservicecancelledexception(string s) : base(s) { }
        /// <summary>
        /// Keeps innerE as InnerException so the underlying cause stays reachable.
        /// </summary>
        public Webservicecancelledexception(string s, Exception innerE) : base(s, innerE) { }
        /// <summary>
        /// Needed with [Serializable] so the runtime can rebuild the message and the inner
        /// exception when the object is deserialized.
        /// </summary>
        protected Webservicecancelledexception(SerializationInfo si, StreamingContext c) : base(si, c) { }
        #endregion

        #region --- Class Events ---
        #endregion

        #region --- Class Methods ---
        #endregion

        #region --- Private Member Functions ---
        #endregion

        #region --- Static Member Functions ---
        #endregion

        /// <summary>
        /// IDisposable Interface
        /// </summary>
        #region Class IDisposable member Area
        #endregion

        #region --- Destructors (Finalizers) --- (only if needed)
        #endregion
    }
}
