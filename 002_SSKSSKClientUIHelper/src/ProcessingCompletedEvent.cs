using System;
using System.Windows.Forms;

namespace SSK.SSKClient.UIHelper
{
    /// <summary>
    /// This class defines a ProcessCompleted event that will be raised
    /// </summary>
    public class ProcessingCompletedEvent : EventArgs
    {
        /// <summary>
        /// Each constructor fills a different subset, so handlers must null-check whichever field
        /// they read.
        /// </summary>
        private string message;
        private Form formReference;
        private Object _object;

        /// <summary>
        /// Constructor, represents the event that indicates a task is completed.
        /// </summary>
        public ProcessingCompletedEvent()
        {
        }

        /// <summary>
        /// Constructor, represents the event that indicates a task is completed, with a object argument.
        /// </summary>
        public ProcessingCompletedEvent(Object argsObject)
        {
            // Only the payload is set here; Message and FormReference stay null.
            this._object = argsObject;
        }

        /// <summary>
        /// Constructor, represents the event that indicates a task is completed, with specified message and form
        /// </summary>
        /// <param name="str">message in the event</param>
        /// <param name="form">form object that currently in use</param>
        public ProcessingCompletedEvent(string str, Form form)
        {
            // ArgsObject stays null when this constructor is used.
            this.message = str;
            this.formReference = form;
        }

        /// <summary>
        /// The read only property, the message of the event
        /// </summary>
        public string Message
        {
            get { return message; }
        }

        /// <summary>
        /// Get the form which triggered the event
        /// </summary>
        public Form FormReference
        {
            get { return formReference; }
        }

        /// <summary>
        /// Get the object returned by the event trigger
        /// </summary>
        public Object ArgsObject
        {
            get { return _object; }
        }
    }
}
