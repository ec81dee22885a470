/*
 * Holds one feedback submission. Serverprocessing builds a DataStore from FormRef, sends the seven
 * text fields with the stored machine id to SubmitIssueAsync, and reports the outcome to FormRef.
 * All values are fixed by the constructor.
 */
using System.Windows.Forms;
namespace SSK.SSKClient.UIHelper
{
    /// <summary>
    ///Components as an FeedbackInfo
    /// </summary>
    public class FeedbackInfo
    {
        private string _productname;
        private string _licenselevel;
        private string _email;
        private string _firstname;
        private string _lastname;
        private string _description;
        private string _devToken;
        private Form _formReference;

        #region --- Constructor ---
        /// <summary>
        /// Stored unchecked; SubmitIssueAsync takes these in the same order, followed by the
        /// machine id from the DataStore.
        /// </summary>
        public FeedbackInfo(string productName, string licenseLevel, string email, string firstName, string lastName, string description, string devtoken, Form form)
        {
            _productname = productName;
            _licenselevel = licenseLevel;
            _email = email;
            _firstname = firstName;
            _lastname = lastName;
            _description = description;
            _devToken = devtoken;
            _formReference = form;
        }
        #endregion
        #region --- public member accessors --- (properties)
        public Form FormRef { get { return _formReference; } }
        public string ProductName
        {
            get { return _productname; }
        }
        public string LicenseLevel
        {
            get { return _licenselevel; }

        }
        public string Email
        {
            get { return _email; }
        }
        public string FirstName
        {
            get { return _firstname; }
        }
        public string LastName
        {
            get { return _lastname; }
        }
        /// <summary>
        /// Sent to SubmitIssueAsync as given; no length or empty check is made here or before the
        /// call.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }
        public string DevToken
        {
            get { return _devToken; }
        }
        #endregion
    }
}
