/*
 * Client-side SOAP proxy for a shareware licensing service, plus the data types that carry its
 * replies. SharewareService sends each operation to the URL held in application settings. Each
 * operation has a blocking form that returns the unpacked reply, and an Async form that returns at
 * once. When an Async call finishes, its matching Completed event is raised with an EventArgs
 * subclass holding the raw result array. ClientAppConfig, DataStore, PaymentSettings and
 * LicenseLevelsPrice are the XML-serialized shapes that GetClientAppConfig returns. They hold no
 * logic and only mirror the elements in the service's namespace.
 */
namespace Client.SskWebService {
    using System.Web.Services;
    using System;
    using System.Xml.Serialization;

	/// <summary>
	/// Reply of GetClientAppConfig, filled in by XmlSerializer through the public read/write
	/// properties. Renaming a property changes the XML element name it binds to, so the value would
	/// then silently stay at its default.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class ClientAppConfig {
		
		/// <summary>
		/// Nested object; stays null if the reply has no matching element, so check it before
		/// reading its members.
		/// </summary>
		private DataStore dataStoreSettingsField;
		
		/// <summary>
		/// Value-type fields like this stay 0 when the reply omits them. Callers that use them as
		/// counts or limits get zero, not an error.
		/// </summary>
		private int buyNowMaxNumPollField;
		
		private int activateNowMaxNumPollField;
		
		private int trialLengthDaysField;
		
		/// <summary>
		/// Only carried here; the unit and meaning of this length come from the service, not from
		/// this class.
		/// </summary>
		private int abortTimerLengthField;
		
		private int pollingTimerLengthField;
		
		private string devTokenField;
		
		/// <summary>
		/// Held as an opaque string exactly as received; nothing in this class parses or checks it.
		/// </summary>
		private string serverPublicKeyField;
		
		/// <summary>
		/// May be null or empty depending on the reply, so check both before indexing or looping.
		/// </summary>
		private LicenseLevelsPrice[] licenseLevelPricesField;
		
		/// <summary>
		/// Nested payment details. Like DataStoreSettings, it is null when absent from the reply.
		/// </summary>
		private PaymentSettings paymentSettingsField;
		
		private string productNameField;
		
		public DataStore DataStoreSettings {
			get {
				return this.dataStoreSettingsField;
			}
			set {
				this.dataStoreSettingsField = value;
			}
		}
		
		public int BuyNowMaxNumPoll {
			get {
				return this.buyNowMaxNumPollField;
			}
			set {
				this.buyNowMaxNumPollField = value;
			}
		}
		
		public int ActivateNowMaxNumPoll {
			get {
				return this.activateNowMaxNumPollField;
			}
			set {
				this.activateNowMaxNumPollField = value;
			}
		}
		
		public int TrialLengthDays {
			get {
				return this.trialLengthDaysField;
			}
			set {
				this.trialLengthDaysField = value;
			}
		}
		
		public int AbortTimerLength {
			get {
				return this.abortTimerLengthField;
			}
			set {
				this.abortTimerLengthField = value;
			}
		}
		
		public int PollingTimerLength {
			get {
				return this.pollingTimerLengthField;
			}
			set {
				this.pollingTimerLengthField = value;
			}
		}
		
		public string DevToken {
			get {
				return this.devTokenField;
			}
			set {
				this.devTokenField = value;
			}
		}
		
		public string ServerPublicKey {
			get {
				return this.serverPublicKeyField;
			}
			set {
				this.serverPublicKeyField = value;
			}
		}
		
		public LicenseLevelsPrice[] LicenseLevelPrices {
			get {
				return this.licenseLevelPricesField;
			}
			set {
				this.licenseLevelPricesField = value;
			}
		}
		
		public PaymentSettings PaymentSettings {
			get {
				return this.paymentSettingsField;
			}
			set {
				this.paymentSettingsField = value;
			}
		}
		
		public string ProductName {
			get {
				return this.productNameField;
			}
			set {
				this.productNameField = value;
			}
		}
	}
	
	/// <summary>
	/// Per-client record nested in ClientAppConfig. Its DateTime fields default to
	/// DateTime.MinValue when the reply omits them, and a missing bool reads as false.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class DataStore {
		
		private string registrationKeyField;
		
		private System.DateTime dateTimeField;
		
		private string licenseLevelField;
		
		/// <summary>
		/// Integer day count as sent by the service; this class does not derive it from StartDate.
		/// </summary>
		private int numberOfTrialDaysElapsedField;
		
		private System.DateTime startDateField;
		
		private bool userInfoRegisteredField;
		
		private string uniqueMachineIDField;
		
		public string RegistrationKey {
			get {
				return this.registrationKeyField;
			}
			set {
				this.registrationKeyField = value;
			}
		}
		
		public System.DateTime DateTime {
			get {
				return this.dateTimeField;
			}
			set {
				this.dateTimeField = value;
			}
		}
		
		public string LicenseLevel {
			get {
				return this.licenseLevelField;
			}
			set {
				this.licenseLevelField = value;
			}
		}
		
		public int NumberOfTrialDaysElapsed {
			get {
				return this.numberOfTrialDaysElapsedField;
			}
			set {
				this.numberOfTrialDaysElapsedField = value;
			}
		}
		
		public System.DateTime StartDate {
			get {
				return this.startDateField;
			}
			set {
				this.startDateField = value;
			}
		}
		
		public bool UserInfoRegistered {
			get {
				return this.userInfoRegisteredField;
			}
			set {
				this.userInfoRegisteredField = value;
			}
		}
		
		public string UniqueMachineID {
			get {
				return this.uniqueMachineIDField;
			}
			set {
				this.uniqueMachineIDField = value;
			}
		}
	}
	
	/// <summary>
	/// Payment details delivered inside ClientAppConfig. The string members stay null and the two
	/// flags stay false when missing from the reply.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class PaymentSettings {
		
		private string payPalAccountEmailField;
		
		private string payPalItemNumberField;
		
		/// <summary>
		/// Defaults to 0 if the reply lacks it, which a caller building an order should not pass on
		/// unchecked.
		/// </summary>
		private int payPalQuantityField;
		
		private string payPalCurrencyCodeField;
		
		private string payPalNotifyURLField;
		
		private bool payPalRequireShippingAddressField;
		
		private bool payPalIncludeNoteField;
		
		private string payPalLogoURLField;
		
		private string payPalTagField;
		
		private string payPalNoteTitleField;
		
		private string payPalSuccessURLField;
		
		private string payPalCancelURLField;
		
		private string paymentURLField;
		
		public string PayPalAccountEmail {
			get {
				return this.payPalAccountEmailField;
			}
			set {
				this.payPalAccountEmailField = value;
			}
		}
		
		public string PayPalItemNumber {
			get {
				return this.payPalItemNumberField;
			}
			set {
				this.payPalItemNumberField = value;
			}
		}
		
		public int PayPalQuantity {
			get {
				return this.payPalQuantityField;
			}
			set {
				this.payPalQuantityField = value;
			}
		}
		
		public string PayPalCurrencyCode {
			get {
				return this.payPalCurrencyCodeField;
			}
			set {
				this.payPalCurrencyCodeField = value;
			}
		}
		
		public string PayPalNotifyURL {
			get {
				return this.payPalNotifyURLField;
			}
			set {
				this.payPalNotifyURLField = value;
			}
		}
		
		public bool PayPalRequireShippingAddress {
			get {
				return this.payPalRequireShippingAddressField;
			}
			set {
				this.payPalRequireShippingAddressField = value;
			}
		}
		
		public bool PayPalIncludeNote {
			get {
				return this.payPalIncludeNoteField;
			}
			set {
				this.payPalIncludeNoteField = value;
			}
		}
		
		public string PayPalLogoURL {
			get {
				return this.payPalLogoURLField;
			}
			set {
				this.payPalLogoURLField = value;
			}
		}
		
		public string PayPalTag {
			get {
				return this.payPalTagField;
			}
			set {
				this.payPalTagField = value;
			}
		}
		
		public string PayPalNoteTitle {
			get {
				return this.payPalNoteTitleField;
			}
			set {
				this.payPalNoteTitleField = value;
			}
		}
		
		public string PayPalSuccessURL {
			get {
				return this.payPalSuccessURLField;
			}
			set {
				this.payPalSuccessURLField = value;
			}
		}
		
		public string PayPalCancelURL {
			get {
				return this.payPalCancelURLField;
			}
			set {
				this.payPalCancelURLField = value;
			}
		}
		
		public string PaymentURL {
			get {
				return this.paymentURLField;
			}
			set {
				this.paymentURLField = value;
			}
		}
	}
	
	/// <summary>
	/// One entry of ClientAppConfig.LicenseLevelPrices, pairing a license level with its price and
	/// a trial flag.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class LicenseLevelsPrice {
		
		private string descriptionField;
		
		private int licenseLevelIDField;
		
		private bool isTrialLicensekeyField;
		
		private string licenseLevelField;
		
		/// <summary>
		/// Stored as a binary double, so a price such as 19.99 is not held exactly. Round or format
		/// it before display or equality checks.
		/// </summary>
		private double licenseLevelPriceField;
		
		public string Description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}
		
		public int LicenseLevelID {
			get {
				return this.licenseLevelIDField;
			}
			set {
				this.licenseLevelIDField = value;
			}
		}
		
		public bool IsTrialLicensekey {
			get {
				return this.isTrialLicensekeyField;
			}
			set {
				this.isTrialLicensekeyField = value;
			}
		}
		
		public string LicenseLevel {
			get {
				return this.licenseLevelField;
			}
			set {
				this.licenseLevelField = value;
			}
		}
		
		public double LicenseLevelPrice {
			get {
				return this.licenseLevelPriceField;
			}
			set {
				this.licenseLevelPriceField = value;
			}
		}
	}
	
	/// <summary>
	/// Proxy of the SharewareService web service. Each operation is sent as a document/literal
	/// SOAP request to the URL in the application settings.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="SharewareServiceSoap", Namespace="http://tempuri.org/")]
	public partial class SharewareService : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		/// <summary>
		/// Reads the endpoint once per instance from application settings. Changing the setting
		/// affects proxies created afterward, not ones already built.
		/// </summary>
		public SharewareService() {
			this.Url = global::Client.Properties.Settings.Default.Client_SskWebService_SharewareService;
		}
		
		/// <summary>
		/// Raised when GetLicenseAsync finishes; handlers get the license string through e.Result.
		/// </summary>
		public event GetLicenseCompletedEventHandler GetLicenseCompleted;
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLicense", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string GetLicense(string productName, string uniqueMachineId, string licenseLevel, string invoice, string devId, string uniqueClientId) {
			// Blocking call that holds the calling thread until the reply or a failure arrives.
			// Invoke maps the array by position to this method's parameters. Since all six are
			// strings, swapping two still compiles but sends the wrong values.
			object[] results = this.Invoke("GetLicense", new object[] {
						productName,
						uniqueMachineId,
						licenseLevel,
						invoice,
						devId,
						uniqueClientId});
			// The reply's single return element, cast to the declared type; it may be null if the
			// service sent no value.
			return ((string)(results[0]));
		}
		
		/// <summary>
		/// Returns at once; the outcome arrives only through GetLicenseCompleted. The user state
		/// passed is null, so handlers see a null e.UserState.
		/// </summary>
		public void GetLicenseAsync(string productName, string uniqueMachineId, string licenseLevel, string invoice, string devId, string uniqueClientId) {
			this.InvokeAsync("GetLicense", new object[] {
						productName,
						uniqueMachineId,
						licenseLevel,
						invoice,
						devId,
						uniqueClientId}, delegate(object arg) {
				// The base class hands back a loosely typed argument. It carries the results, any
				// error, the cancel flag and the user state.
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// With no subscriber the result is dropped, including any error, so a caller must
				// subscribe before starting the call.
				if ((this.GetLicenseCompleted != null)) {
					// All four values are copied as received. On failure Results may be unusable,
					// which is why the args class checks before indexing.
					this.GetLicenseCompleted(this, new GetLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}, null);
		}
		
		/// <summary>
		/// Raised when SubmitIssueAsync finishes; e.Result is the service's boolean answer.
		/// </summary>
		public event SubmitIssueCompletedEventHandler SubmitIssueCompleted;
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SubmitIssue", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool SubmitIssue(string productName, string licenseLevel, string email, string firstName, string lastName, string description, string devToken, string uniqueMachineId) {
			// Eight positional strings; the devToken and uniqueMachineId order here differs from
			// SubmitException and RegisterUser, so check the order at each call site.
			object[] results = this.Invoke("SubmitIssue", new object[] {
						productName,
						licenseLevel,
						email,
						firstName,
						lastName,
						description,
						devToken,
						uniqueMachineId});
			// Unboxes the reply; the service's boolean becomes the return value directly.
			return ((bool)(results[0]));
		}
		
		public void SubmitIssueAsync(string productName, string licenseLevel, string email, string firstName, string lastName, string description, string devToken, string uniqueMachineId) {
			// Same pattern as GetLicenseAsync: fire and return, with the result delivered only
			// through SubmitIssueCompleted.
			this.InvokeAsync("SubmitIssue", new object[] {
						productName,
						licenseLevel,
						email,
						firstName,
						lastName,
						description,
						devToken,
						uniqueMachineId}, delegate(object arg) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				if ((this.SubmitIssueCompleted != null)) {
					this.SubmitIssueCompleted(this, new SubmitIssueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}, null);
		}
		
		/// <summary>
		/// Raised when SubmitExceptionAsync finishes; e.Result holds the service's boolean answer.
		/// </summary>
		public event SubmitExceptionCompletedEventHandler SubmitExceptionCompleted;
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SubmitException", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool SubmitException(string message, string source, string stackTrace, string methodName, string productName, string devToken, string uniqueMachineId, string licenseLevel) {
			// Exception details go first and licenseLevel goes last. This order differs from
			// SubmitIssue, where licenseLevel is second, and all positions are plain strings, so
			// mix-ups compile silently.
			object[] results = this.Invoke("SubmitException", new object[] {
						message,
						source,
						stackTrace,
						methodName,
						productName,
						devToken,
						uniqueMachineId,
						licenseLevel});
			return ((bool)(results[0]));
		}
		
		public void SubmitExceptionAsync(string message, string source, string stackTrace, string methodName, string productName, string devToken, string uniqueMachineId, string licenseLevel) {
			// Non-blocking version; any failure reaches the caller only through
			// SubmitExceptionCompleted's Error, not as a thrown exception.
			this.InvokeAsync("SubmitException", new object[] {
						message,
						source,
						stackTrace,
						methodName,
						productName,
						devToken,
						uniqueMachineId,
						licenseLevel}, delegate(object arg) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				if ((this.SubmitExceptionCompleted != null)) {
					this.SubmitExceptionCompleted(this, new SubmitExceptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}, null);
		}
		
		/// <summary>
		/// Raised when RegisterUserAsync finishes; e.Result holds the service's boolean answer.
		/// </summary>
		public event RegisterUserCompletedEventHandler RegisterUserCompleted;
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool RegisterUser(string lastName, string firstName, string address, string city, string state, string zipcode, string phone, string email, string devToken, string productName, string uniqueMachineId, string licenseLevel) {
			// Twelve positional strings, with lastName before firstName. For example, passing
			// ("Ann", "Lee", ...) sends "Ann" as the last name.
			object[] results = this.Invoke("RegisterUser", new object[] {
						lastName,
						firstName,
						address,
						city,
						state,
						zipcode,
						phone,
						email,
						devToken,
						productName,
						uniqueMachineId,
						licenseLevel});
			return ((bool)(results[0]));
		}
		
		public void RegisterUserAsync(string lastName, string firstName, string address, string city, string state, string zipcode, string phone, string email, string devToken, string productName, string uniqueMachineId, string licenseLevel) {
			// Non-blocking version; the outcome, including errors, reaches the caller only through
			// RegisterUserCompleted.
			this.InvokeAsync("RegisterUser", new object[] {
						lastName,
						firstName,
						address,
						city,
						state,
						zipcode,
						phone,
						email,
						devToken,
						productName,
						uniqueMachineId,
						licenseLevel}, delegate(object arg) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				if ((this.RegisterUserCompleted != null)) {
					this.RegisterUserCompleted(this, new RegisterUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}, null);
		}
		
		/// <summary>
		/// Raised when GetClientAppConfigAsync finishes; e.Result is the deserialized
		/// ClientAppConfig.
		/// </summary>
		public event GetClientAppConfigCompletedEventHandler GetClientAppConfigCompleted;
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetClientAppConfig", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public ClientAppConfig GetClientAppConfig(string productName, string devId, string uniqueClientId, System.DateTime startDateTime) {
			// The only operation here that takes a non-string argument; the DateTime is boxed into
			// the array like the others.
			object[] results = this.Invoke("GetClientAppConfig", new object[] {
						productName,
						devId,
						uniqueClientId,
						startDateTime});
			// The object graph is built by XmlSerializer from the data classes above, so nested
			// members may be null as noted on them.
			return ((ClientAppConfig)(results[0]));
		}
		
		public void GetClientAppConfigAsync(string productName, string devId, string uniqueClientId, System.DateTime startDateTime) {
			// Non-blocking version; the config reaches the caller only through
			// GetClientAppConfigCompleted.
			this.InvokeAsync("GetClientAppConfig", new object[] {
						productName,
						devId,
						uniqueClientId,
						startDateTime}, delegate(object arg) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				if ((this.GetClientAppConfigCompleted != null)) {
					this.GetClientAppConfigCompleted(this, new GetClientAppConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}, null);
		}
		
		/// <summary>
		/// Forwards straight to the base class. When a Completed event then fires with Cancelled
		/// set, reading its Result throws.
		/// </summary>
		public new void CancelAsync(object userState) {
			base.CancelAsync(userState);
		}
	}
	
	/// <summary>
	/// Handler signature for GetLicenseCompleted.
	/// </summary>
	public delegate void GetLicenseCompletedEventHandler(object sender, GetLicenseCompletedEventArgs e);
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class GetLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		/// <summary>
		/// Raw reply array; only element 0 is read.
		/// </summary>
		private object[] results;
		
		/// <summary>
		/// Internal, so only the proxy's completion callback creates these args.
		/// </summary>
		internal GetLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
			this.results = results;
		}
		
		public string Result {
			get {
				// Throws instead of returning when the call failed or was cancelled. A failure is
				// wrapped in a TargetInvocationException, and a cancel raises
				// InvalidOperationException. Check e.Error and e.Cancelled first to avoid this.
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[0]));
			}
		}
	}
	
	/// <summary>
	/// Handler signature for SubmitIssueCompleted.
	/// </summary>
	public delegate void SubmitIssueCompletedEventHandler(object sender, SubmitIssueCompletedEventArgs e);
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class SubmitIssueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		/// <summary>
		/// Raw reply array; element 0 holds the boxed bool.
		/// </summary>
		private object[] results;
		
		internal SubmitIssueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
			this.results = results;
		}
		
		public bool Result {
			get {
				// Same guard as GetLicenseCompletedEventArgs.Result; on failure the unboxing below
				// is never reached.
				this.RaiseExceptionIfNecessary();
				return ((bool)(this.results[0]));
			}
		}
	}
	
	/// <summary>
	/// Handler signature for SubmitExceptionCompleted.
	/// </summary>
	public delegate void SubmitExceptionCompletedEventHandler(object sender, SubmitExceptionCompletedEventArgs e);
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class SubmitExceptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		private object[] results;
		
		internal SubmitExceptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
			this.results = results;
		}
		
		public bool Result {
			get {
				// Throws on failure or cancel, so a handler that only reads Result will see an
				// exception rather than false.
				this.RaiseExceptionIfNecessary();
				return ((bool)(this.results[0]));
			}
		}
	}
	
	/// <summary>
	/// Handler signature for RegisterUserCompleted.
	/// </summary>
	public delegate void RegisterUserCompletedEventHandler(object sender, RegisterUserCompletedEventArgs e);
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class RegisterUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		private object[] results;
		
		internal RegisterUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
			this.results = results;
		}
		
		public bool Result {
			get {
				// Throws on failure or cancel before the unboxing below runs.
				this.RaiseExceptionIfNecessary();
				return ((bool)(this.results[0]));
			}
		}
	}
	
	/// <summary>
	/// Handler signature for GetClientAppConfigCompleted.
	/// </summary>
	public delegate void GetClientAppConfigCompletedEventHandler(object sender, GetClientAppConfigCompletedEventArgs e);
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class GetClientAppConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
		
		private object[] results;
		
		internal GetClientAppConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState) {
			this.results = results;
		}
		
		public ClientAppConfig Result {
			get {
				// Throws on failure or cancel. On success the returned config may still have null
				// nested members.
				this.RaiseExceptionIfNecessary();
				return ((ClientAppConfig)(this.results[0]));
			}
		}
	}
}
