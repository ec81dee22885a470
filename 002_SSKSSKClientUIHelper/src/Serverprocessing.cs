using System;
using System.Windows.Forms;
using SSK.SSKClient.ClientStorage;
using DataStore = SSK.SSKClient.ClientStorage.DataStore;
using System.Diagnostics;
using Client.SskWebService;
using System.Net.Cache;
using System.Xml;
using System.Timers;
namespace SSK.SSKClient.UIHelper
{
    /// <summary>
    /// Do all the process which transact with server
    /// </summary>
    public class Serverprocessing : IDisposable
    {
        // declare private and public members
        //============================================================

        // declare public members
        //============================================================
      
        #region --- Public Properties ---
      
       
        private int _timerCount;
        /// <summary>
        /// Stays null only for a DataStoreInfo request. In that case the polling interval, abort
        /// length and poll limit all come from the application settings.
        /// </summary>
        private DataStore _ds;
       
        //Provide processingfailed & processingcomplete event methods.
        #region --- Events ---
        public EventHandler<ProcessingCompletedEvent> Processingcomplete
        {
            get { return _processingcomplete; }
            set { _processingcomplete = value; }
        }


        public EventHandler<ProcessingFailedEvent> Processingfailed
        {
            get { return _processingfailed; }
            set { _processingfailed = value; }
        }

      
   
        #endregion
       
        #region --- Private Properties ---
        #endregion

        #region --- public data members ---
        #endregion

        #region --- private data member ---
      
        /// <summary>
        /// Building this field sets up the trace file listener when it is the first Logger in the
        /// process. The static Logger.Log calls below write through that listener.
        /// </summary>
        private Logger logger = new Logger(System.Windows.Forms.Application.StartupPath, "SskClientLog.txt");
        private System.Timers.Timer pollingTimer = new System.Timers.Timer();
        private System.Timers.Timer abortTimer = new System.Timers.Timer();
        /// <summary>
        /// wsInProgress lets only one request be in flight at a time; ticks test and set it under
        /// wsLock. wsResultReceived makes HandleCompleted act on one completion per request.
        /// formClosed, set by Cancelprocessing, makes the form-bound results be ignored.
        /// </summary>
        private object wsLock = new object();
        private bool wsInProgress = false;
        private bool wsResultReceived = false;
        private bool formClosed = false;
        private SharewareService _webservice;
        private EventHandler<ProcessingCompletedEvent> _processingcomplete;
        private EventHandler<ProcessingFailedEvent> _processingfailed;
        private object _info;

       
        #endregion
        #endregion

        #region --- Class Constructors/Destructors--- & Finalizers
       

        /// <summary>
        /// The type of info decides everything that follows. Only exact matches count, so a
        /// subclass of one of these info types gets no datastore and no request. Any type other
        /// than DataStoreInfo gets a DataStore built on its form.
        /// </summary>
        public Serverprocessing(object info)
        {
            Logger.Log("ServerProcessing : Constructor : Beginning");
            //if this is not a constructor call to the datastore
            //constructor, then setup the local datastore for use
            if (info.GetType() != typeof(DataStoreInfo))
            {
                if (info.GetType() == typeof(FeedbackInfo))
                {
                    FeedbackInfo Feedbackinfo = (FeedbackInfo)info;
                    _ds = new DataStore(Feedbackinfo.FormRef);
                }
                if (info.GetType() == typeof(ExceptionInfo))
                {
                    ExceptionInfo Exceptioninfo = (ExceptionInfo)info;
                    _ds = new DataStore(Exceptioninfo.FormRef);
                }
                if (info.GetType() == typeof(BuyNowInfo))
                {
                    BuyNowInfo Buynowinfo = (BuyNowInfo)info;
                    _ds = new DataStore(Buynowinfo.FormRef);

                }
                if (info.GetType() == typeof(RegisterInfo))
                {
                    RegisterInfo Registerinfo = (RegisterInfo)info;
                    _ds = new DataStore(Registerinfo.FormRef);
                }
               
            }
            //cache the object
            _info = info;
            Logger.Log("ServerProcessing : Constructor : Completed");
        }
        #endregion

        #region --- Class Events ---
        /// <summary>
        /// Every proxy completion handler sends its args into HandleCompleted, which works out the
        /// operation from the exact type of the args.
        /// </summary>
        void _webservice_SubmitExceptionCompleted(object sender, SubmitExceptionCompletedEventArgs args)
        {
            Logger.Log("ServerProcessing : HandleCompleted : _webservice_SubmitExceptionCompleted");
            HandleCompleted(args);
           
        }
        void _webservice_SubmitIssueCompleted(object sender, SubmitIssueCompletedEventArgs args)
        {
            Logger.Log("ServerProcessing : HandleCompleted : _webservice_SubmitIssueCompleted");
            HandleCompleted(args);

        }
        void _webservice_RegisterUserCompleted(object sender, RegisterUserCompletedEventArgs args)
        {
           
            Logger.Log("ServerProcessing : HandleCompleted : _webservice_RegisterUserCompleted");
            HandleCompleted(args);
        }
        void _webservice_GetClientAppConfigCompleted(object sender, GetClientAppConfigCompletedEventArgs args)
        {
            Logger.Log("ServerProcessing : HandleCompleted : _webservice_GetClientAppConfigCompleted");
            HandleCompleted(args);
        }
        void _webservice_GetLicenseCompleted(object sender, GetLicenseCompletedEventArgs args)
        {
            Logger.Log("ServerProcessing : HandleCompleted : _webservice_GetLicenseCompleted");

            HandleCompleted(args);

        }
        #endregion

        #region --- Class Methods ---
        /// <summary>
        /// Execute the serverprocessing
        /// </summary>
        public void HandleProcessing()
        {
            Logger.Log("ServerProcessing : HandleProcessing : Beginning");
            //enable the timer and start polling as an invoice# is entered
            pollingTimer.AutoReset = true;
            // Each call adds another Elapsed handler, so calling this more than once on an
            // instance makes each tick run pollingTimer_Elapsed more than once. Nothing is sent
            // until the first tick, one interval after Start.
            pollingTimer.Elapsed += new ElapsedEventHandler(pollingTimer_Elapsed);
            // get the number of elapse time
            if (_ds == null)
            {
                // The interval is in milliseconds. For example, 5000 means the first request goes
                // out about 5 s after this call.
                pollingTimer.Interval = Client.Properties.Settings.Default.PollingInterval;
            }
            else
            {
                pollingTimer.Interval = _ds.PollingTimerLength;
            }
           
            pollingTimer.Start();
            Logger.Log("ServerProcessing : HandleProcessing : Polling Timer =" + pollingTimer.Interval.ToString() + " ms");
            Logger.Log("ServerProcessing : HandleProcessing : Completed");
            return ;

        }
        /// <summary>
        /// description : this timer will actually call the async methods
        /// </summary>
        private void ContactServer()
        {
            Logger.Log("ServerProcessing : ContactServer : Beginning");

           

            Logger.Log("ServerProcessing : ContactServer : WsInProgress : " + wsInProgress.ToString());
            // While a request is out, ticks do nothing here. They still count towards the poll
            // limit in pollingTimer_Elapsed.
            lock (wsLock)
            if (wsInProgress == false)
            {
              
                    // A new proxy is made for each request because HandleCompleted disposes the
                    // previous one.
                    _webservice = new SharewareService();
                    wsInProgress = true;
                    //get object type
                    Type t = _info.GetType();

                    //is this a buy now?
                    if (t == typeof(BuyNowInfo))
                    {
                        Logger.Log("ServerProcessing : ContactServer : GetLicenseAsync : Beginning");
                        BuyNowInfo Buynowinfo = (BuyNowInfo)_info;
                        _webservice.GetLicenseCompleted += new GetLicenseCompletedEventHandler(_webservice_GetLicenseCompleted);
                        // The polling timer is left running only for a licence request. The server
                        // may not know the invoice yet, and a null result makes HandleCompleted
                        // restart polling.
                        _webservice.GetLicenseAsync(Client.Properties.Settings.Default.ProductName, _ds.UniqueMachineID, Buynowinfo.LicenseLevel, Buynowinfo.Invoice, Client.Properties.Settings.Default.DevID, _ds.UniqueMachineID);
                        Logger.Log("ServerProcessing : ContactServer : GetLicenseAsync : Completed");
                    }
                    //is this feedback?
                    if (t == typeof(FeedbackInfo))
                    {
                        Logger.Log("ServerProcessing : ContactServer : Submit Feedback asynch : Beginning");
                        FeedbackInfo Feedbackinfo = (FeedbackInfo)_info;
                        _webservice.SubmitIssueCompleted += new SubmitIssueCompletedEventHandler(_webservice_SubmitIssueCompleted);
                        _webservice.SubmitIssueAsync(Feedbackinfo.ProductName, Feedbackinfo.LicenseLevel, Feedbackinfo.Email, Feedbackinfo.FirstName, Feedbackinfo.LastName, Feedbackinfo.Description, Feedbackinfo.DevToken, _ds.UniqueMachineID);
                        // Feedback, error reports, registration and config requests are sent once,
                        // so polling stops as soon as the request is sent.
                        pollingTimer.Stop();
                        Logger.Log("ServerProcessing : ContactServer : Submit Feedback asynch : Completed");
                    }
                    //is this an exception?
                    if (t == typeof(ExceptionInfo))
                    {
                        Logger.Log("ServerProcessing : ContactServer : Submit Exception asynch : Beginning");
                        ExceptionInfo Exceptioninfo = (ExceptionInfo)_info;
                        _webservice.SubmitExceptionCompleted += new SubmitExceptionCompletedEventHandler(_webservice_SubmitExceptionCompleted);
                        _webservice.SubmitExceptionAsync(Exceptioninfo.Message, Exceptioninfo.Source, Exceptioninfo.StackTrace, Exceptioninfo.MethodName, Exceptioninfo.ProductName, Exceptioninfo.DevToken, _ds.UniqueMachineID, Exceptioninfo.LicenseLevel);
                        pollingTimer.Stop();
                        Logger.Log("ServerProcessing : ContactServer : Submit Exception asynch : Completed");
                    }
                    // is this a registration?
                    if (t == typeof(RegisterInfo))
                    {
                        Logger.Log("ServerProcessing : ContactServer : Submit Registration asynch : Beginning");
                        RegisterInfo Registerinfo = (RegisterInfo)_info;
                        _webservice.RegisterUserCompleted += new RegisterUserCompletedEventHandler(_webservice_RegisterUserCompleted);
                        _webservice.RegisterUserAsync(Registerinfo.LastName, Registerinfo.FirstName, Registerinfo.Address, Registerinfo.City, Registerinfo.State, Registerinfo.Zipcode, Registerinfo.Phone, Registerinfo.Email, Registerinfo.DevToken, Registerinfo.ProductName, _ds.UniqueMachineID, Registerinfo.LicenseLevel);
                        pollingTimer.Stop();
                        Logger.Log("ServerProcessing : ContactServer : Submit Registration asynch : Completed");

                    }
                    //is this a request for datastore info?
                    if (t == typeof(DataStoreInfo))
                    {
                        Logger.Log("ServerProcessing : ContactServer : Get Datastore asynch : Beginning");
                        DataStoreInfo dsInfo = (DataStoreInfo)_info;
                        _webservice.GetClientAppConfigCompleted += new GetClientAppConfigCompletedEventHandler(_webservice_GetClientAppConfigCompleted);
                        _webservice.GetClientAppConfigAsync(dsInfo.ProductName, dsInfo.DevId, dsInfo.UniqueClientId, dsInfo.StartDateTime);
                        pollingTimer.Stop();
                        Logger.Log("ServerProcessing : ContactServer : Get Datastore asynch : Completed");
                    }

                    //get the abort timer length from the system datastore
                    if (_ds == null)
                    {
                        // If this timer elapses before a completion arrives, the pending call is
                        // cancelled.
                        abortTimer.Interval = Client.Properties.Settings.Default.AbortTimerLength;
                    }
                    else
                    {
                        abortTimer.Interval = _ds.AbortTimerLength;
                    }
                    Logger.Log("ServerProcessing : ContactServer : Get Datastore asynch : Abort timer length: " + abortTimer.Interval.ToString());

                    // hook up the abort timer
                    abortTimer.Elapsed += new ElapsedEventHandler(abortTimer_Elapsed);
                    //only want to abort one time after ws call is made
                    abortTimer.AutoReset = false;
                    // This runs after the async call has been started, so the abort window begins
                    // at the same moment as the request.
                    abortTimer.Start();
                    Logger.Log("ServerProcessing : ContactServer : Completed");
            }
                
        }
        /*==============================================================================

         purpose:      This method takes a dynamic object and uses reflection to setup processingcomplete, processingfailed events
                       based on the object type.
                     
         returns:      Nothing. 
                     
         arguments:    object - The type of argument that was passed.
                     
        ==============================================================================*/
        private void HandleCompleted(object eventArgs)
        {
            // Both timers are stopped before anything else. This keeps a late abort from
            // cancelling a call that has already finished, and keeps a new poll from starting
            // while this result is handled.
            Logger.Log("ServerProcessing : HandleCompleted : Beginning");
            // the proxy of this request; a poll restarted below may make the next one
            SharewareService webservice = _webservice;
            // the request to the webservice completed, cancel abort timer.
            abortTimer.Stop();
            Logger.Log("ServerProcessing : HandleCompleted : Abort Timer Stop");
            // stop the polling timer, we are done.
            pollingTimer.Stop();
            Logger.Log("ServerProcessing : HandleCompleted : Polling Timer Stop");
            // at this point, we have completed our web service request, so
            // reset wsInProgress to false.
            wsInProgress = false;
            //we are getting back a dynamic type, find out what it is and cast to the correct operation
            Type t = eventArgs.GetType();
            // A completion is acted on only while this is false. Only a null licence result sets
            // it back, so extra callbacks for the same request raise no second event.
            Logger.Log("ServerProcessing : HandleCompleted : wsResultReceived: " + wsResultReceived.ToString());
            // make sure we are only doing this once, got a few too many
            // callbacks on the async methods.
            if (wsResultReceived == false)
            {
                // set wsResultReceived to true so that callback will fire
                //just one time, Timer was causing multiple requests and failures
                // even when processed correctly.
                wsResultReceived = true;

                // determine the event args type and handle accordingly.
                if (t == typeof(GetLicenseCompletedEventArgs))
                {
                    Logger.Log("ServerProcessing : HandleCompleted : License : Get license beginning");
                    GetLicenseCompletedEventArgs eventArgsConv = (GetLicenseCompletedEventArgs)eventArgs;
                    // The cast holds because the licence completion handler is only hooked when
                    // _info is a BuyNowInfo.
                    BuyNowInfo Buynowinfo = (BuyNowInfo)_info;
                    // if the form was closed we will ignore processing any results.
                    if (!formClosed)
                    {
                        // check to see if the request was cancelled
                        if (eventArgsConv.Cancelled)
                        {
                            Logger.Log("ServerProcessing : HandleCompleted : License : get license Web service was cancelled");
                            //load the failure info class and propagate the
                            // information back to the calling class
                            FailureInfo failure = HandleWebServiceCancelled(eventArgsConv);
                            //fire off UI passing processing failed event from the
                            // UIThreadHelper class, already in the correct thread
                            // context
                            Processingfailed(this, new ProcessingFailedEvent(failure, Buynowinfo.FormRef));
                            // Ends the method at once, so the disposal of the proxy at the end of
                            // this method is skipped on this path.
                            return;
                        }
                        else
                        {
                            // check to see if the ws call threw an error
                            if (eventArgsConv.Error != null)
                            {
                                Logger.Log("ServerProcessing : HandleCompleted : License : get license Web service error: " + CrackReason(eventArgsConv.Error));
                                //crack the error that was thrown back to the user as a
                                //better message
                                FailureInfo error = HandleWebServiceException(eventArgsConv.Error);
                                //fire off UI passing processing failed event from the
                                // UIThreadHelper class, already in the correct thread
                                // context
                                Processingfailed(this, new ProcessingFailedEvent(error, Buynowinfo.FormRef));
                            }
                            else
                            {
                                if (eventArgsConv.Result != null)
                                {
                                    Logger.Log("ServerProcessing : HandleCompleted : License :  get license Web service result received");
                                    // load the XML result that we got back from the web
                                    // service.
                                    XmlDocument buynowXml = new XmlDocument();
                                    // With no resolver, no external DTDs or entities are fetched
                                    // while the server's reply is parsed.
                                    buynowXml.XmlResolver = null;
                                    // The first AuthenticatedLicense and LicenseLevel elements
                                    // found anywhere in the reply are handed to
                                    // SetRegistrationKey. A false return is reported as an invalid
                                    // licence response.
                                    buynowXml.LoadXml(eventArgsConv.Result);
                                    // Received the values from the server,
                                    // now save them to the datastore
                                    if (_ds.SetRegistrationKey(buynowXml.SelectSingleNode("//AuthenticatedLicense").InnerText, buynowXml.SelectSingleNode("//LicenseLevel").InnerText))
                                    {
                                        Logger.Log("ServerProcessing : HandleCompleted : License :  Set License Key Successful");
                                        //fire off UI passing processing complete event from the
                                        // UIThreadHelper class, already in the correct thread
                                        // context
                                        string sm = "Activation Complete!  Please click below to register.";
                                        Processingcomplete(this, new ProcessingCompletedEvent(sm, Buynowinfo.FormRef));
                                    }
                                    else
                                    {
                                        Logger.Log("ServerProcessing : HandleCompleted : License :  Set License Key Failed");
                                        // error storing the license key, return
                                        // a FailureInfo object back to the callee
                                        FailureInfo error = new FailureInfo();
                                        error.Message = "License response received from web service is invalid.  Please verify the server configuration.";
                                        error.Alert = FailureInfo.AlertType.None;
                                        //fire off UI passing processing failed event from the
                                        // UIThreadHelper class, already in the correct thread
                                        // context
                                        Processingfailed(this, new ProcessingFailedEvent(error, Buynowinfo.FormRef));
                                    }
                                }
                                else
                                {
                                    // A null result means the server has not yet processed the
                                    // invoice. Polling resumes, and the result flag is cleared so
                                    // the next completion is handled.
                                    if (eventArgsConv.Result == null)
                                    {
                                        Logger.Log("ServerProcessing : HandleCompleted : License : Null Result Received");
                                        // Okay!! the result is null, this means that the server is still processing
                                        // the invoice request and we need to instruct the client to poll again.
                                        // restart the timer
                                        pollingTimer.Start();
                                        Logger.Log("ServerProcessing : HandleCompleted : License : Polling Timer Started");
                                        // set wsResultReceived back to false, as we are going to poll
                                        // again.
                                        wsResultReceived = false;
                                        Logger.Log("ServerProcessing : HandleCompleted : License : wsResultReceived = false");
                                    }
                                }
                            }
                        }
                    }
                    Logger.Log("ServerProcessing : HandleCompleted : License :  Completed");
                }
                if (t == typeof(RegisterUserCompletedEventArgs))
                {
                    Logger.Log("ServerProcessing : HandleCompleted : Registration : Beginning");
                    RegisterUserCompletedEventArgs eventArgsConv = (RegisterUserCompletedEventArgs)eventArgs;
                    RegisterInfo Registerinfo = (RegisterInfo)_info;
                    // if the form was closed we will ignore processing any results.
                    if (!formClosed)
                    {
                        // check to see if the request was cancelled
                        if (eventArgsConv.Cancelled)
                        {
                            Logger.Log("ServerProcessing : HandleCompleted : Registration : Registration Web service was cancelled");
                            //load the failure info class and propagate the
                            // information back to the calling class
                            FailureInfo failure = HandleWebServiceCancelled(eventArgsConv);
                            //fire off UI passing processing failed event from the
                            // UIThreadHelper class, already in the correct thread
                            // context
                            Processingfailed(this, new ProcessingFailedEvent(failure, Registerinfo.FormRef));
                        }
                        else
                        {   // check to see if the ws call threw an error
                            if (eventArgsConv.Error != null)
                            {
                                Logger.Log("ServerProcessing : HandleCompleted : Registration : Registration error : " + CrackReason(eventArgsConv.Error));
                                //crack the error that was thrown back to the user as a
                                //better message
                                FailureInfo error = HandleWebServiceException(eventArgsConv.Error);
                                //fire off UI passing processing failed event from the
                                // UIThreadHelper class, already in the correct thread
                                // context
                                Processingfailed(this, new ProcessingFailedEvent(error, Registerinfo.FormRef));
                            }
                            else
                            {
                                // was is it a success?
                                if (eventArgsConv.Result == true)
                                {
                                    Logger.Log("ServerProcessing : HandleCompleted : Registration : Success");
                                    // the server received the request just fine.
                                    string sm = "Your registration was successful.";
                                    // The registration flag is set before the event is raised, so
                                    // handlers already see the user as registered.
                                    _ds.UserRegistered = true;
                                    //fire off UI passing processing complete event from the
                                    // UIThreadHelper class, already in the correct thread
                                    // context
                                    Processingcomplete(this, new ProcessingCompletedEvent(sm, Registerinfo.FormRef));
                                }
                                else
                                {
                                    Logger.Log("ServerProcessing : HandleCompleted : Registration : Failed");
                                    // failed to process the request, return a generic failure
                                    // case.
                                    FailureInfo failure = new FailureInfo();
                                    failure.Message = "There was an error processing your registration request.";
                                    failure.Alert = FailureInfo.AlertType.None;
                                    //fire off UI passing processing failed event from the
                                    // UIThreadHelper class, already in the correct thread
                                    // context
                                    Processingfailed(this, new ProcessingFailedEvent(failure, Registerinfo.FormRef));
                                }
                            }
                        }
                        Logger.Log("ServerProcessing : HandleCompleted : Registration : Completed");
                    }
                }
                if (t == typeof(SubmitExceptionCompletedEventArgs))
                {
                    Logger.Log("ServerProcessing : HandleCompleted : Exception : Beginning");
                    SubmitExceptionCompletedEventArgs eventArgsConv = (SubmitExceptionCompletedEventArgs)eventArgs;
                    ExceptionInfo Exceptioninfo = (ExceptionInfo)_info;
                    //if the form was closed we will ignore processing any results.
                    if (!formClosed)
                    {
                        // check to see if the request was cancelled
                        if (eventArgsConv.Cancelled)
                        {
                            Logger.Log("ServerProcessing : HandleCompleted : Exception : Web service was cancelled");
                            //load the failure info class and propagate the
                            // information back to the calling class
                            FailureInfo failure = HandleWebServiceCancelled(eventArgsConv);
                            //fire off UI passing processing failed event from the
                            // UIThreadHelper class, already in the correct thread
                            // context
                            Processingfailed(this, new ProcessingFailedEvent(failure, Exceptioninfo.FormRef));
                        }
                        else
                        {
                            // check to see if the ws call threw an error
                            if (eventArgsConv.Error != null)
                            {
                                Logger.Log("ServerProcessing : HandleCompleted : Exception : Error : " + CrackReason(eventArgsConv.Error));
                                //crack the error that was thrown back to the user as a
                                // better message
                                FailureInfo error = HandleWebServiceException(eventArgsConv.Error);
                                //fire off UI passing processing failed event from the
                                // UIThreadHelper class, already in the correct thread
                                // context
                                Processingfailed(this, new ProcessingFailedEvent(error, Exceptioninfo.FormRef));
                            }
                            else
                            {
                                // was is it a success?
                                if (eventArgsConv.Result == true)
                                {
                                    Logger.Log("ServerProcessing : HandleCompleted : Exception : Success");
                                    //  the server received the request just fine.
                                    string sm = "Your error information was successfully submitted.";
                                    //fire off UI passing processing complete event from the
                                    // UIThreadHelper class, already in the correct thread
                                    // context
                                    Processingcomplete(this, new ProcessingCompletedEvent(sm, Exceptioninfo.FormRef));
                                }
                                else
                                {
                                    Logger.Log("ServerProcessing : HandleCompleted : Exception : Failed");
                                    //  failed to process the request, return a generic failure
                                    // case.
                                    FailureInfo failure = new FailureInfo();
                                    failure.Message = "There was an error processing your exception submission.";
                                    failure.Alert = FailureInfo.AlertType.None;
                                    //fire off UI passing processing failed event from the
                                    // UIThreadHelper class, already in the correct thread
                                    // context
                                    Processingfailed(this, new ProcessingFailedEvent(failure, Exceptioninfo.FormRef));
                                }

                            }
                        }
                    }
                    Logger.Log("ServerProcessing : HandleCompleted : Exception : Completed");
                }
                if (t == typeof(SubmitIssueCompletedEventArgs))
                {
                    Logger.Log("ServerProcessing : HandleCompleted : Feedback/Issue : Beginning");
                    SubmitIssueCompletedEventArgs eventArgsConv = (SubmitIssueCompletedEventArgs)eventArgs;
                    FeedbackInfo Feedbackinfo = (FeedbackInfo)_info;
                    //if the form was closed we will ignore processing any results.
                    if (!formClosed)
                    {

                        // check to see if the request was cancelled
                        if (eventArgsConv.Cancelled)
                        {
                            Logger.Log("ServerProcessing : HandleCompleted : Feedback/Issue : Web service was cancelled");
                            //load the failure info class and propagate the
                            // information back to the calling class
                            FailureInfo failure = HandleWebServiceCancelled(eventArgsConv);
                            //fire off UI passing processing failed event from the
                            // UIThreadHelper class, already in the correct thread
                            // context
                            Processingfailed(this, new ProcessingFailedEvent(failure, Feedbackinfo.FormRef));
                        }
                        else
                        {
                            // check to see if the ws call threw an error
                            if (eventArgsConv.Error != null)
                            {
                                Logger.Log("ServerProcessing : HandleCompleted : Feedback/Issue : Error : " + CrackReason(eventArgsConv.Error));
                                //crack the error that was thrown back to the user as a
                                // better message
                                FailureInfo error = HandleWebServiceException(eventArgsConv.Error);
                                //fire off UI passing processing failed event from the
                                // UIThreadHelper class, already in the correct thread
                                // context
                                Processingfailed(this, new ProcessingFailedEvent(error, Feedbackinfo.FormRef));
                            }
                            else
                            {
                                // was is it a success?
                                if (eventArgsConv.Result == true)
                                {
                                    Logger.Log("ServerProcessing : HandleCompleted : Feedback/Issue : Success");
                                    // the server received the request just fine.
                                    string sm = "Your feedback was successfully submitted.";
                                    //fire off UI passing processing complete event from the
                                    // UIThreadHelper class, already in the correct thread
                                    // context
                                    Processingcomplete(this, new ProcessingCompletedEvent(sm, Feedbackinfo.FormRef));
                                }
                                else
                                {
                                    Logger.Log("ServerProcessing : HandleCompleted : Feedback/Issue : Failed");
                                    // failed to process the request, return a generic failure
                                    // case.
                                    FailureInfo failure = new FailureInfo();
                                    failure.Message = "There was an error processing your feedback submission";
                                    failure.Alert = FailureInfo.AlertType.None;
                                    //fire off UI passing processing failed event from the
                                    // UIThreadHelper class, already in the correct thread
                                    // context
                                    Processingfailed(this, new ProcessingFailedEvent(failure, Feedbackinfo.FormRef));
                                }
                            }
                        }
                    }
                    Logger.Log("ServerProcessing : HandleCompleted : Feedback/Issue : Completed");
                }
                if (t == typeof(GetClientAppConfigCompletedEventArgs))
                {
                    Logger.Log("ServerProcessing : HandleCompleted : GetClientAppConfig : Beginning");
                    // Unlike the other operations, this one has no formClosed check, so a config
                    // result is still delivered after Cancelprocessing.
                    GetClientAppConfigCompletedEventArgs eventArgsConv = (GetClientAppConfigCompletedEventArgs)eventArgs;
                    DataStoreInfo dsInfo = (DataStoreInfo)_info;
                    //check to see if the request was cancelled
                    if (eventArgsConv.Cancelled)
                    {
                        Logger.Log("ServerProcessing : HandleCompleted : GetClientAppConfig : Web service was cancelled");
                        //load the failure info class and propagate the
                        // information back to the calling class
                        FailureInfo failure = HandleWebServiceCancelled(eventArgsConv);
                        //fire off UI passing processing failed event from the
                        // UIThreadHelper class, already in the correct thread
                        // context
                        Processingfailed(this, new ProcessingFailedEvent(failure, dsInfo.FormRef));
                    }
                    else
                    {
                        // check to see if the ws call threw an error
                        if (eventArgsConv.Error != null)
                        {
                            // Only the raw exception message is logged here. The text the user
                            // sees still comes from CrackReason through HandleWebServiceException.
                            Logger.Log("ServerProcessing : HandleCompleted : GetClientAppConfig : Error : " + eventArgsConv.Error.Message);
                            //crack the error that was thrown back to the user as a
                            // better message
                            FailureInfo error = HandleWebServiceException(eventArgsConv.Error);
                            //fire off UI passing processing failed event from the
                            // UIThreadHelper class, already in the correct thread
                            // context
                            Processingfailed(this, new ProcessingFailedEvent(error, dsInfo.FormRef));
                        }
                        else
                        {
                            // was is it a success?
                            if (eventArgsConv.Result != null)
                            {
                                // The result is passed on by itself, with no form reference, for
                                // the caller to use as the new configuration.
                                Logger.Log("ServerProcessing : HandleCompleted : GetClientAppConfig : Success");
                                // the server received the request just fine.
                                // we will return a new datastore to the calling function
                                Processingcomplete(this, new ProcessingCompletedEvent(eventArgsConv.Result));
                            }
                            else
                            {
                                Logger.Log("ServerProcessing : HandleCompleted : GetClientAppConfig : Failed");
                                // failed to process the request, return a generic failure
                                // case.
                                FailureInfo failure = new FailureInfo();
                                failure.Message = "There was a problem obtaining the configuration settings from the seb service.";
                                failure.Alert = FailureInfo.AlertType.None;
                                //fire off UI passing processing failed event from the
                                // UIThreadHelper class, already in the correct thread
                                // context
                                Processingfailed(this, new ProcessingFailedEvent(failure, dsInfo.FormRef));
                            }
                        }
                    }
                    Logger.Log("ServerProcessing : HandleCompleted : GetClientAppConfig : Completed");
                }
            }
            // This runs for every callback, including ignored duplicates. The next poll creates a
            // new proxy in ContactServer.
            webservice.Dispose();
        }
        #endregion

        #region --- Private Member Functions ---
       

        #endregion

        #region --- Static Member Functions ---
        /// <summary>
        /// This function will handle the error that was caused by cancelling
        /// the web service calls
        /// </summary>
        /// <param name="args">The dynamic object returned from the HandleCompleted method.  This argument will need to be cast back to the correct object type.</param>
        /// <returns>The FailureInfo object that containes the information to display  to the client.</returns>
        private FailureInfo HandleWebServiceCancelled(object args)
        {
           
                // args is not read. A cancel comes either from the abort timer or from
                // Cancelprocessing, and both give the same "did not respond in a timely manner"
                // text.
                FailureInfo fail = new FailureInfo();
                fail.Message = "An error occurred while contacting the web service. ";
                fail.Message += "The server did not respond in a timely manner.  Please verify your internet ";
                fail.Message += "connection and try again.";
                fail.Alert = FailureInfo.AlertType.None;
                return fail;
         }
        /// <summary>
        /// This function will take the exception and pass back
        /// a FailureInfo object describing the exception in a meaningful way
        /// to display to the client.
        /// </summary>
        /// <param name="ex">A reference to the system.exception that was thrown</param>
        /// <returns>An object with the information to display to the client.</returns>
        private FailureInfo HandleWebServiceException(Exception ex)
        {
            // When the inner exception is a SocketException, CrackReason has already given the
            // connectivity text, and the URL hint is added after it.
            FailureInfo failedInfo = new FailureInfo();
            failedInfo.Message = CrackReason(ex);
            //check to de is this a connection error?  if so, check to see if the port is open on the url provided
            if (ex.InnerException != null)
            {
                if (ex.InnerException.GetType() == typeof(System.Net.Sockets.SocketException))
                {
                    // it's a connection exception
                    failedInfo.Message += " Please verify the following URL is available using internet explorer: " + Client.Properties.Settings.Default.Client_SskWebService_SharewareService;
                    // Port marks a socket-level connection failure. The message names the
                    // configured service URL for the user to check.
                    failedInfo.Alert = FailureInfo.AlertType.Port;
                }
                else
                {
                    failedInfo.Alert = FailureInfo.AlertType.None;
                }
            }
            else
            {
                failedInfo.Alert = FailureInfo.AlertType.None;
            }
            return failedInfo;
        }
        /// <summary>
        ///This method will take the system.exception thrown and parse it so that we can 
        ///show a meaningfull message to the user.
        /// </summary>
        /// <param name="exception">The system.exception thrown from the web service.</param>
        /// <returns>The error message to show to the user.</returns>
        
        private static string CrackReason(System.Exception exception)
        {
            // A SocketException, either thrown directly or as the inner exception, gets a fixed
            // connectivity message. Otherwise the text between "Reason: '" and the next quote is
            // taken.
            Logger.Log("ServerProcessing : CrackReason : Crack Reason Raw Message : " + exception.Message);
            string res;
            //is this a disconnet exception?
            if (exception.GetType() == typeof(System.Net.Sockets.SocketException))
            {
                string disconnectMessage = "There was an error contacting the server.  Please ensure you have ";
                disconnectMessage += "internet connectivity or try again later.";
                return disconnectMessage;
            }
            if (exception.InnerException != null)
            {
                if (exception.InnerException.GetType() == typeof(System.Net.Sockets.SocketException))
                {
                    // internet connection problem.
                    string disconnectMessage = "There was an error contacting the server.  Please ensure you have ";
                    disconnectMessage += "internet connectivity or try again later.";
                    return disconnectMessage;
                }
            }
            //look thru the exception and find the "reason" portion of the
            //message and return it.
            int locator = exception.Message.IndexOf("Reason: '");
            // Adding 9, the length of "Reason: '", moves past the marker. For example, a marker at
            // index 20 gives 29, the first character of the reason. If the marker is missing,
            // IndexOf gives -1 and no reason is looked for.
            locator += 9;
            int locator2 = locator < 9 ? -1 : exception.Message.IndexOf("'", locator);
            // A closing quote must be found after locator. Otherwise the whole raw message is
            // appended to a generic text.
            if (locator2 > 0)
            {
                res = exception.Message.Substring(locator, locator2 - locator);
            }
            else
            {
                res = "An unknown error occurred while contacting the server." + exception.Message;
            }
            Logger.Log("ServerProcessing : CrackReason : Crack Reason User Message : " + res + " : Exception : " + exception.Message);
            return res;
        }
        #endregion
        /// <summary>
        /// description : this event will handle the abortTimer elapsed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void abortTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // AutoReset is false, so this runs once per request. The cancel should come back
            // through HandleCompleted with Cancelled set.
            Logger.Log("ServerProcessing : abortTimer_Elapsed : Abort timer elapsed");
            // time to cancel the request ... 
            _webservice.CancelAsync(null);
        }
        /// <summary>
        /// description : this timer will actually call the async methods
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pollingTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The limit is BuyNowMaxNumPoll from the datastore, or MaxPollNum from settings when
            // there is no datastore.
            Logger.Log("ServerProcessing : pollingTimer_Elapsed : Beginning");
            //should we stop polling ???
            int maxNumPolls;
            if (_ds == null)
            {
                maxNumPolls = Client.Properties.Settings.Default.MaxPollNum;
            }
            else
            {
                maxNumPolls = _ds.BuyNowMaxNumPoll;
            }
            Logger.Log("ServerProcessing : pollingTimer_Elapsed : Timer Count:" + _timerCount.ToString() + " Max num polls:" + maxNumPolls.ToString());
            // _timerCount goes up on every tick, including ticks spent waiting on a request. With
            // a limit of 3, the ticks at counts 0, 1 and 2 may contact the server, and the fourth
            // tick stops polling.
            if (_timerCount < maxNumPolls)
            {
                Logger.Log("ServerProcessing : pollingTimer_Elapsed : ContactServer : Beginning");
                //execute the async call
                ContactServer();
                Logger.Log("ServerProcessing : pollingTimer_Elapsed : ContactServer : Completed");
            }//max num polls exceeded
            else
            {
                Logger.Log("ServerProcessing : pollingTimer_Elapsed : PollingTimer.Stop");
                //close the polling timer
                pollingTimer.Stop();
                //verify if this is a buy now
                if (_info.GetType() == typeof(BuyNowInfo))
                {
                    BuyNowInfo Buynowinfo = (BuyNowInfo)_info;
                    //invoice not in the database
                    string sm = "Sorry, your invoice is not in the database. Please try again later.";
                    Logger.Log("ServerProcessing : pollingTimer_Elapsed : max num polls exceeded");
                    //show the msg
                    Processingfailed(this, new ProcessingFailedEvent(sm, Buynowinfo.FormRef));
                 
                }
            }
            //increment the timer
            _timerCount++;

            Logger.Log("ServerProcessing : pollingTimer_Elapsed : Completed");

        }
        /// <summary>
        /// description : cancel  processing macro
        /// </summary>
        public void Cancelprocessing()
        {
            // This stops polling and marks the form closed before cancelling. The cancelled
            // completion that follows then raises no event for the form-bound operations.
            Logger.Log("ServerProcessing : Cancelprocessing : Beginning");
            //close the polling timer
            pollingTimer.Stop();
            formClosed = true;
            Logger.Log("ServerProcessing : Cancelprocessing : Polling timer Stopped in cancel processing");
            //only cancel web request if there is one in progress
            if (wsInProgress)
            {
                //just in case we are testing at the same time the request completes
                wsInProgress = false;
                //stop the abort timer
                abortTimer.Stop();
                try
                {
                    // This uses the same cancel path as the abort timer, so any completion still
                    // goes through HandleCompleted.
                    _webservice.CancelAsync(null);
                }
                catch (System.Exception)
                {
                    throw;
                }

            }
            Logger.Log("ServerProcessing : Cancelprocessing : Completed");
            
        }
        /// <summary>
        /// IDisposable Interface
        /// </summary>
        #region Class IDisposable member Area
        public void Dispose()
        {
            Dispose(true);
            //take this object off of the finalizers list which will
            //invoke the dispose pattern twice otherwise, this indicates to the
            //garbage collector that this object has been cleaned up already and doesn't
            //need to be handled.
          
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the disposing path releases anything: the datastore and both timers. The proxy is
        /// disposed in HandleCompleted, not here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_ds != null)
                {
                    _ds.Dispose();
                }
                pollingTimer.Dispose();
                abortTimer.Dispose();
            }
        }
        #endregion

        #region --- Destructors (Finalizers) --- (only if needed)
        ~Serverprocessing()
        {
            //must here the same as the dispose pattern, only b/c we are cleaning up unmanaged
            //resources, this is a fail safe to clean up unmanaged resources if the developer
            //never calls dispose.  If everything is dispose()'d correctly, dispose should
            //dispose of both the managed and unmanaged otherwise the garbage collector will
            //never fire, because we will have called GC.SuppressFinalize()
            Dispose(false);
        }
        #endregion

      
    }
}
