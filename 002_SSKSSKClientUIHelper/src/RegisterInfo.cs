/*
 * Holds one user registration. Serverprocessing opens a DataStore for FormRef and sends these
 * values to RegisterUserAsync. When the server returns true it marks the DataStore as registered,
 * and it reports the outcome to FormRef. Every value is fixed by the constructor and read through
 * getters.
 */
using System.Windows.Forms;

namespace SSK.SSKClient.UIHelper
{
       /// <summary>
        ///Components as an RegisterInfo
        /// </summary>
        public class RegisterInfo 
        {
            private string _productname;
            private string _licenselevel;
            private string _email;
            private string _firstname;
            private string _lastname;
            private string _devToken;
            private string _address;
            private string _city;
            private string _state;
            private string _zipcode;
            private string _phone;
            private string _uniqueMachineID;
            private Form _formReference;
            #region --- Constructor ---
            /// <summary>
            /// Values are stored unchecked. RegisterUserAsync takes them in a different order:
            /// LastName, FirstName, Address, City, State, Zipcode, Phone, Email, then DevToken,
            /// ProductName, the machine id and LicenseLevel. Adding a field means matching both
            /// lists.
            /// </summary>
            public RegisterInfo(string productName, string licenseLevel, string email, string firstName, string lastName, string devtoken, string address, string city, string state, string zipcode, string phone, string uniqueMachineID, Form form)
            {
                _productname = productName;
                _licenselevel = licenseLevel;
                _email = email;
                _firstname = firstName;
                _lastname = lastName;
                _devToken = devtoken;
                _address = address;
                _city = city;
                _state = state;
                _zipcode = zipcode;
                _phone = phone;
                _uniqueMachineID = uniqueMachineID;
                _formReference = form;



            }
            #endregion
            #region --- public member accessors --- (properties)
            /// <summary>
            /// Also names the form for which the failure or success event is raised.
            /// </summary>
            public Form FormRef { get { return _formReference; } }
            public string ProductName
            {
                get { return _productname; }
            }
            /// <summary>
            /// Sent last in the argument list of RegisterUserAsync.
            /// </summary>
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
            public string DevToken
            {
                get { return _devToken; }
            }
            public string Address
            {
                get { return _address; }
            }
            public string City
            {
                get { return _city; }
            }
            public string State
            {
                get { return _state; }
            }
            /// <summary>
            /// Passed through as text, with no format check.
            /// </summary>
            public string Zipcode
            {
                get { return _zipcode; }
            }
            public string Phone
            {
                get { return _phone; }
            }
            /// <summary>
            /// In this slot ContactServer passes _ds.UniqueMachineID from the local DataStore, not
            /// this property.
            /// </summary>
            public string UniqueMachineID
            {
                get { return _uniqueMachineID; }
            }
            #endregion
        }
} 
