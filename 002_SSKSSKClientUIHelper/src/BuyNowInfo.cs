/*
 * Immutable holder for a buy-now request: the licence level, the invoice number and the calling
 * form. The constructor sets all three once, and read-only properties expose them, with FormRef
 * giving back the form.
 */
using System.Windows.Forms;

namespace SSK.SSKClient.UIHelper
{
    /// <summary>
    ///Components as an BuyNowInfo: the licence purchase whose invoice is polled for
    /// </summary>
    public class BuyNowInfo
    {
        private string _licenselevel;
        private string _invoice;
        private Form _formReference;

        #region --- Constructor ---
        public BuyNowInfo(string licenseLevel, string invoice, Form form)
        {
            _licenselevel = licenseLevel;
            _invoice = invoice;
            _formReference = form;
        }
        #endregion

        #region --- public member accessors --- (properties)
        public Form FormRef { get { return _formReference; } }

        public string LicenseLevel
        {
            get { return _licenselevel; }
        }

        public string Invoice
        {
            get { return _invoice; }
        }
        #endregion
    }
}
