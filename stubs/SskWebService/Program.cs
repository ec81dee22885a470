// Stand-in for the SharewareService web service, which can't be had here. It answers the
// service's SOAP operations (document/literal, namespace http://tempuri.org/) for the one product
// in its App.config, with System.Net.HttpListener on http://127.0.0.1:8091/ or on the port given
// as its first argument. The licence server is not rebuilt: GetLicense never finds an invoice.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Client.SskWebService;

namespace SskWebService
{
    class Program
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNamespace = "http://tempuri.org/";
        private static NameValueCollection config = ConfigurationManager.AppSettings;

        static void Main(string[] args)
        {
            string prefix = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8091") + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("SharewareService stand-in listening on " + prefix + "SharewareService.asmx");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                using (HttpListenerResponse response = context.Response)
                {
                    XmlDocument request = new XmlDocument();
                    request.Load(context.Request.InputStream);
                    XmlElement call = (XmlElement)request.SelectSingleNode("/*/*[local-name()='Body']/*");
                    string reason = null;
                    object result = Answer(call, ref reason);
                    Console.WriteLine(call.LocalName + ": " + (reason ?? result ?? "null"));
                    response.ContentType = "text/xml; charset=utf-8";
                    if (reason != null)
                        response.StatusCode = 500;
                    XmlWriter writer = XmlWriter.Create(response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
                    writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                    writer.WriteStartElement("soap", "Body", SoapNamespace);
                    if (reason != null)
                    {
                        writer.WriteStartElement("soap", "Fault", SoapNamespace);
                        writer.WriteElementString("faultcode", "soap:Server");
                        writer.WriteElementString("faultstring", "Server was unable to process request. Reason: '" + reason + "'");
                        writer.WriteEndElement();
                    }
                    else
                    {
                        writer.WriteStartElement(call.LocalName + "Response", ServiceNamespace);
                        // a null result is omitted, as a SOAP service does
                        if (result != null)
                            new XmlSerializer(result.GetType(), new XmlRootAttribute(call.LocalName + "Result") { Namespace = ServiceNamespace }).Serialize(writer, result);
                        writer.WriteEndElement();
                    }
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Answers one operation, or sets the reason of the fault that refuses it.
        /// </summary>
        private static object Answer(XmlElement call, ref string reason)
        {
            if (call.LocalName == "GetLicense")
                return null;
            if (Parameter(call, "productName") != config["ProductName"])
            {
                reason = "The product " + Parameter(call, "productName") + " is not served here.";
                return null;
            }
            switch (call.LocalName)
            {
                case "SubmitIssue":
                case "SubmitException":
                case "RegisterUser":
                    if (Parameter(call, "devToken") != config["DevToken"])
                        return false;
                    StringBuilder line = new StringBuilder(DateTime.Now.ToString("s") + " " + call.LocalName);
                    foreach (XmlNode parameter in call.ChildNodes)
                        line.Append(" | " + parameter.LocalName + "=" + parameter.InnerText.Replace("\r", "").Replace("\n", "\\n"));
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, config["SubmissionsFile"]), line + Environment.NewLine);
                    return true;
                case "GetClientAppConfig":
                    if (Parameter(call, "devId") != config["DevID"])
                        return null;
                    DateTime start = XmlConvert.ToDateTime(Parameter(call, "startDateTime"), XmlDateTimeSerializationMode.Local);
                    ClientAppConfig clientConfig = new ClientAppConfig();
                    clientConfig.ProductName = config["ProductName"];
                    clientConfig.DevToken = config["DevToken"];
                    clientConfig.TrialLengthDays = int.Parse(config["TrialLengthDays"]);
                    clientConfig.PollingTimerLength = int.Parse(config["PollingTimerLength"]);
                    clientConfig.AbortTimerLength = int.Parse(config["AbortTimerLength"]);
                    clientConfig.BuyNowMaxNumPoll = int.Parse(config["BuyNowMaxNumPoll"]);
                    clientConfig.DataStoreSettings = new Client.SskWebService.DataStore();
                    clientConfig.DataStoreSettings.UniqueMachineID = Parameter(call, "uniqueClientId");
                    clientConfig.DataStoreSettings.StartDate = start;
                    clientConfig.DataStoreSettings.NumberOfTrialDaysElapsed = (int)(DateTime.Now - start).TotalDays;
                    return clientConfig;
            }
            reason = "The operation " + call.LocalName + " is not known.";
            return null;
        }

        private static string Parameter(XmlElement call, string name)
        {
            XmlElement parameter = call[name, ServiceNamespace];
            return parameter == null ? null : parameter.InnerText;
        }
    }
}
