using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Client.Properties;
using Client.SskWebService;

namespace SSK.SSKClient.ClientStorage
{
    /// <summary>
    /// The client state stored on this machine: timer lengths, poll limit, machine ID, licence
    /// and registration. It is kept as a ClientAppConfig in an XML file in the application's
    /// folder, and each change is written at once.
    /// </summary>
    public class DataStore : IDisposable
    {
        private static XmlSerializer serializer = new XmlSerializer(typeof(ClientAppConfig));
        private string _path = Application.StartupPath + "\\SskClientDataStore.xml";
        private ClientAppConfig _config;

        public DataStore(Form form)
        {
            if (File.Exists(_path))
            {
                using (FileStream fs = new FileStream(_path, FileMode.Open, FileAccess.Read))
                {
                    _config = (ClientAppConfig)serializer.Deserialize(fs);
                }
            }
            else
            {
                // first use on this machine: start from the application settings
                _config = new ClientAppConfig();
                _config.PollingTimerLength = Settings.Default.PollingInterval;
                _config.AbortTimerLength = Settings.Default.AbortTimerLength;
                _config.BuyNowMaxNumPoll = Settings.Default.MaxPollNum;
                _config.DataStoreSettings = new Client.SskWebService.DataStore();
                _config.DataStoreSettings.UniqueMachineID = Guid.NewGuid().ToString();
                Save();
            }
        }

        public int PollingTimerLength { get { return _config.PollingTimerLength; } }

        public int AbortTimerLength { get { return _config.AbortTimerLength; } }

        public int BuyNowMaxNumPoll { get { return _config.BuyNowMaxNumPoll; } }

        public string UniqueMachineID { get { return _config.DataStoreSettings.UniqueMachineID; } }

        public bool UserRegistered
        {
            get { return _config.DataStoreSettings.UserInfoRegistered; }
            set
            {
                _config.DataStoreSettings.UserInfoRegistered = value;
                Save();
            }
        }

        /// <summary>
        /// Stores the licence key and level the server issued. An empty key or level is refused.
        /// </summary>
        public bool SetRegistrationKey(string key, string licenseLevel)
        {
            if (String.IsNullOrEmpty(key) || String.IsNullOrEmpty(licenseLevel))
                return false;
            _config.DataStoreSettings.RegistrationKey = key;
            _config.DataStoreSettings.LicenseLevel = licenseLevel;
            Save();
            return true;
        }

        private void Save()
        {
            using (FileStream fs = new FileStream(_path, FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(fs, _config);
            }
        }

        /// <summary>
        /// Each change is already written, so no file is held open.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
