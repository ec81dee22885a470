using System;
using System.Windows.Forms;

namespace SSK.SSKClient.UIHelper
{
    /// <summary>
    /// This class defines a ProcessingFailedEvent that can be raised when something is wrong or an exception is found
    /// </summary>
    public class ProcessingFailedEvent : EventArgs
    {
        /// <summary>
        /// Any of these four fields may be null, because each constructor sets only its own subset.
        /// </summary>
        private FailureInfo failureInfo;
        private string message;
        private Form formReference;
        private Exception exception;

        /// <summary>
        /// Constructor, represents the event with no failure details
        /// </summary>
        public ProcessingFailedEvent()
        {
        }

        /// <summary>
        /// Constructor, represents the event that indicates a failure happened when there is a message that needs to be sent 
        /// </summary>
        /// <param name="str">message in the event</param>
        /// <param name="form">form object that currently in use</param>
        public ProcessingFailedEvent(string str, Form form)
        {
            // Sets only the message and form; FailureInformation and FailureException stay null.
            this.message = str;
            this.formReference = form;
        }

        /// <summary>
        /// Constructor, represents the event that indicates a failure is passed with the current form
        /// </summary>
        /// <param name="failure">failure object</param>
        /// <param name="form">form object that currently in use</param>
        public ProcessingFailedEvent(FailureInfo failure, Form form)
        {
            // Message and FailureException stay null here.
            this.failureInfo = failure;
            this.formReference = form;
        }

        /// <summary>
        /// Constructor, represents the event that indicates a failure is passed with no form passed
        /// </summary>
        /// <param name="failure">failure object</param>
        public ProcessingFailedEvent(FailureInfo failure)
        {
            // FormReference, Message and FailureException all stay null with this constructor.
            this.failureInfo = failure;
        }

        /// <summary>
        /// Constructor, represents the event that indicates an exception is passed and no form is passed
        /// </summary>
        /// <param name="ex">exception object</param>
        public ProcessingFailedEvent(Exception ex)
        {
            // Only the exception is kept. Handlers needing a form or message must not assume they
            // exist.
            this.exception = ex;
        }

        /// <summary>
        /// Gets or sets the failure information object in the event 
        /// </summary>
        public FailureInfo FailureInformation
        {
            get { return failureInfo; }
            // This is the only settable member, so FailureInformation can be replaced after the
            // event is built.
            set { failureInfo = value; }
        }

        /// <summary>
        /// read only property, Get back the message about the event 
        /// </summary>
        public string Message
        {
            get { return message; }
        }

        /// <summary>
        /// read only property, Get back the form that was passed
        /// </summary>
        public Form FormReference
        {
            get { return formReference; }
        }

        /// <summary>
        /// read only property, Get back the exception that was passed
        /// </summary>
        public Exception FailureException
        {
            get { return exception; }
        }
    }
}
