/*
 * Carries the inputs of a configuration request. When Serverprocessing sees this type it creates
 * no local DataStore, and it sends ProductName, DevId, UniqueClientId and StartDateTime to
 * GetClientAppConfigAsync. Without a DataStore, the timer lengths and the poll limit come from the
 * application settings.
 */
using System;
using System.Windows.Forms;


namespace SSK.SSKClient.UIHelper
{/// <summary>
    /// This class will handle unique various methods like product name, unique client id, startdatetime
    /// and no need of constructor method
    /// </summary>
    public class DataStoreInfo
    {
        #region --- Public Properties ---
        /// <summary>
        /// Only the failure events use this form; a successful configuration reply carries the
        /// result alone.
        /// </summary>
        public Form FormRef { get { return _form; } }
        public DateTime StartDateTime
        {
            get { return _dateTime; }
        }
        public string DevId
        {
            get { return _devId; }
        }
        public string ProductName
        {
            get { return _productname; }
        }
        public string UniqueClientId
        {
            get { return _uniqueClientId; }
        }

        #endregion

        #region --- private data members ---
        private string _devId;
        private string _productname;
        private string _uniqueClientId;
        private DateTime _dateTime;
        private Form _form;
        #endregion
        /// <summary>
        /// Values are stored as given with no checks, and no setter changes them afterward.
        /// </summary>
        public DataStoreInfo(string devId,
            string productName, string uniqueClientId, DateTime startDateTime, Form form)
        {
            _devId = devId;
            _productname = productName;
            _uniqueClientId = uniqueClientId;
            _dateTime = startDateTime;
            _form = form;

        }
    }
}
