using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Client.Properties;
using Client.SskWebService;
using SSK.SSKClient.UIHelper;
using Xunit;
using DataStore = SSK.SSKClient.ClientStorage.DataStore;

/// <summary>
/// Starts the stand-in web service on a free loopback port for the tests of one class.
/// </summary>
public class StandInService : IDisposable
{
    /// <summary>
    /// FreePort releases its port before the child binds it, so the port is very likely, but not
    /// certainly, still free.
    /// </summary>
    public readonly int Port = ClientTests.FreePort();
    private readonly Process _process;

    public StandInService()
    {
        ProcessStartInfo start = new ProcessStartInfo("mono", "SskWebService.exe " + Port);
        start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        _process = Process.Start(start);
        // it prints one line once it listens
        _process.StandardOutput.ReadLine();
    }

    public void Dispose()
    {
        _process.Kill();
        _process.Dispose();
    }
}

public class ClientTests : IClassFixture<StandInService>
{
    private const string Product = "CodeGeneratorPro";
    private const string DevToken = "CGP-TOKEN-1";
    /// <summary>
    /// This is the client's store file in the startup folder. Deleting it makes the next DataStore
    /// build a fresh store with a new machine id.
    /// </summary>
    private static readonly string DataStoreFile = Path.Combine(Application.StartupPath, "SskClientDataStore.xml");
    private readonly Form _form = new Form();
    private readonly StandInService _service;

    public ClientTests(StandInService service)
    {
        _service = service;
        UseService(service.Port);
        // the first proxy of a process takes long to build; built here, it is ready before the
        // next tick of the short polling interval
        new SharewareService().Dispose();
        // These values seed every new DataStore. They keep the abort, poll-limit and cancel tests
        // down to a few seconds.
        Settings.Default["PollingInterval"] = 200;
        Settings.Default["AbortTimerLength"] = 2000;
        Settings.Default["MaxPollNum"] = 2;
        Settings.Default["LoggingEnabled"] = false;
        // each test starts on a machine whose store is made from these settings
        File.Delete(DataStoreFile);
    }

    public static int FreePort()
    {
        // Port 0 lets the system pick a free loopback port, which is read back and then released
        // for the caller.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static string UseService(int port)
    {
        string url = "http://127.0.0.1:" + port + "/SharewareService.asmx";
        Settings.Default["Client_SskWebService_SharewareService"] = url;
        return url;
    }

    /// <summary>
    /// A server that accepts the request and never answers it.
    /// </summary>
    private static TcpListener SilentServer()
    {
        // The listener is started, but nothing here calls AcceptTcpClient. Connections therefore
        // wait in the backlog, and requests get no reply.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        UseService(((IPEndPoint)silent.LocalEndpoint).Port);
        return silent;
    }

    /// <summary>
    /// Runs one request as a form does, and gives the event it raised, or null.
    /// </summary>
    private static EventArgs Run(object info, int waitMilliseconds = 10000, Action<Serverprocessing> whileRunning = null)
    {
        // Both handlers write raised and set the same event, so the first event to arrive ends the
        // wait.
        EventArgs raised = null;
        ManualResetEvent done = new ManualResetEvent(false);
        using (Serverprocessing processing = new Serverprocessing(info))
        {
            processing.Processingcomplete = delegate(object sender, ProcessingCompletedEvent e) { raised = e; done.Set(); };
            processing.Processingfailed = delegate(object sender, ProcessingFailedEvent e) { raised = e; done.Set(); };
            processing.HandleProcessing();
            // whileRunning runs on the test thread once the request has started, so a test can act
            // on the live request, for example by cancelling it.
            if (whileRunning != null)
                whileRunning(processing);
            // A wait that times out is not an error. raised simply stays null, which the cancel
            // test relies on.
            done.WaitOne(waitMilliseconds);
        }
        return raised;
    }

    private static FailureInfo Failure(EventArgs raised)
    {
        // Asserts that the event was a failure and returns its FailureInfo, which holds the
        // message and the alert kind.
        return Assert.IsType<ProcessingFailedEvent>(raised).FailureInformation;
    }

    [Fact]
    public void FeedbackIsSubmittedAndRecorded()
    {
        // A fresh Guid makes the description unique, so the match below finds this run's line in
        // the shared submissions file.
        string description = "Feedback " + Guid.NewGuid();
        EventArgs raised = Run(new FeedbackInfo(Product, "Standard", "ann@example.com", "Ann", "Smith", description, DevToken, _form));

        ProcessingCompletedEvent completed = Assert.IsType<ProcessingCompletedEvent>(raised);
        Assert.Equal("Your feedback was successfully submitted.", completed.Message);
        Assert.Same(_form, completed.FormReference);
        string machineId = new DataStore(_form).UniqueMachineID;
        Assert.Contains(File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Submissions.txt")),
            line => line.Contains("SubmitIssue") && line.Contains("description=" + description) && line.Contains("uniqueMachineId=" + machineId));
    }

    [Fact]
    public void ErrorReportIsSubmitted()
    {
        EventArgs raised = Run(new ExceptionInfo("Object reference not set", "CodeGeneratorPro", "at MainForm.Save()", "Save", Product, DevToken, "unused", "Standard", _form));

        Assert.Equal("Your error information was successfully submitted.", Assert.IsType<ProcessingCompletedEvent>(raised).Message);
    }

    [Fact]
    public void RegistrationIsStoredOnTheMachine()
    {
        // The constructor deleted the store file, so this new store starts unregistered.
        Assert.False(new DataStore(_form).UserRegistered);

        EventArgs raised = Run(new RegisterInfo(Product, "Standard", "ann@example.com", "Ann", "Smith", DevToken, "1 Main St", "Springfield", "IL", "62701", "555-0100", "unused", _form));

        Assert.Equal("Your registration was successful.", Assert.IsType<ProcessingCompletedEvent>(raised).Message);
        Assert.True(new DataStore(_form).UserRegistered);
    }

    [Fact]
    public void BuyNowIsRefusedWhenThePollLimitIsReached()
    {
        EventArgs raised = Run(new BuyNowInfo("Standard", "INV-1001", _form));

        ProcessingFailedEvent failed = Assert.IsType<ProcessingFailedEvent>(raised);
        Assert.Equal("Sorry, your invoice is not in the database. Please try again later.", failed.Message);
        Assert.Same(_form, failed.FormReference);
    }

    [Fact]
    public void ConfigurationIsComputedForTheClient()
    {
        DateTime start = DateTime.Now.AddDays(-5);
        EventArgs raised = Run(new DataStoreInfo("CGP-DEV-1", Product, "client-7", start, _form));

        ClientAppConfig config = Assert.IsType<ClientAppConfig>(Assert.IsType<ProcessingCompletedEvent>(raised).ArgsObject);
        Assert.Equal(Product, config.ProductName);
        Assert.Equal(DevToken, config.DevToken);
        Assert.Equal(30, config.TrialLengthDays);
        Assert.Equal(3, config.BuyNowMaxNumPoll);
        Assert.Equal("client-7", config.DataStoreSettings.UniqueMachineID);
        // StartDate makes a round trip through XML, so it is compared within one second.
        Assert.Equal(start, config.DataStoreSettings.StartDate, TimeSpan.FromSeconds(1));
        Assert.Equal(5, config.DataStoreSettings.NumberOfTrialDaysElapsed);
    }

    [Fact]
    public void FalseAndNullAnswersGiveTheOperationsOwnMessage()
    {
        FailureInfo feedback = Failure(Run(new FeedbackInfo(Product, "Standard", "a@example.com", "A", "B", "text", "wrong token", _form)));
        Assert.Equal("There was an error processing your feedback submission", feedback.Message);
        Assert.Equal(FailureInfo.AlertType.None, feedback.Alert);

        FailureInfo register = Failure(Run(new RegisterInfo(Product, "Standard", "a@example.com", "A", "B", "wrong token", "", "", "", "", "", "", _form)));
        Assert.Equal("There was an error processing your registration request.", register.Message);
        // A refused registration must leave the store unregistered.
        Assert.False(new DataStore(_form).UserRegistered);

        FailureInfo config = Failure(Run(new DataStoreInfo("other developer", Product, "client-7", DateTime.Now, _form)));
        Assert.Equal("There was a problem obtaining the configuration settings from the seb service.", config.Message);
    }

    [Fact]
    public void AFaultGivesItsReason()
    {
        FailureInfo failure = Failure(Run(new ExceptionInfo("m", "s", "t", "n", "OtherProduct", DevToken, "unused", "Standard", _form)));

        Assert.Equal("The product OtherProduct is not served here.", failure.Message);
        Assert.Equal(FailureInfo.AlertType.None, failure.Alert);
    }

    [Fact]
    public void AnUnreachableServerIsReportedWithItsUrl()
    {
        // Nothing listens on a port that was found free and then released. The connection is
        // refused, which is reported as a Port alert that names the URL.
        string url = UseService(FreePort());

        FailureInfo failure = Failure(Run(new FeedbackInfo(Product, "Standard", "a@example.com", "A", "B", "text", DevToken, _form)));

        Assert.Equal(FailureInfo.AlertType.Port, failure.Alert);
        Assert.Contains(url, failure.Message);
    }

    [Fact]
    public void AServerThatNeverAnswersIsAbortedInTime()
    {
        TcpListener silent = SilentServer();
        try
        {
            // The silent listener never replies, so only the abort timer set in the constructor
            // can end the request, well inside Run's 10 s wait.
            FailureInfo failure = Failure(Run(new DataStoreInfo("CGP-DEV-1", Product, "client-7", DateTime.Now, _form)));

            Assert.True(failure.Message.Contains("The server did not respond in a timely manner."), failure.Message);
            Assert.Equal(FailureInfo.AlertType.None, failure.Alert);
        }
        finally
        {
            silent.Stop();
        }
    }

    [Fact]
    public void CancelStopsPollingAndRaisesNoEvent()
    {
        TcpListener silent = SilentServer();
        try
        {
            TcpClient inFlight = null;
            // Run waits only 3 s here because no event is expected after the cancel, so the wait
            // is meant to time out.
            EventArgs raised = Run(new BuyNowInfo("Standard", "INV-1001", _form), 3000, delegate(Serverprocessing processing)
            {
                // AcceptTcpClient blocks until the client's first poll connects, so the cancel
                // below hits a request that is in flight.
                inFlight = silent.AcceptTcpClient();
                processing.Cancelprocessing();
            });

            Assert.NotNull(inFlight);
            Assert.Null(raised);
            // With a 200 ms polling interval, a further connection would be queued by now if
            // polling had continued after the cancel.
            Assert.False(silent.Pending());
        }
        finally
        {
            silent.Stop();
        }
    }

    [Fact]
    public void DataStoreStartsFromTheSettingsAndKeepsItsState()
    {
        DataStore first = new DataStore(_form);
        Assert.Equal(200, first.PollingTimerLength);
        Assert.Equal(2000, first.AbortTimerLength);
        Assert.Equal(2, first.BuyNowMaxNumPoll);
        Assert.False(String.IsNullOrEmpty(first.UniqueMachineID));
        // A registration key is accepted only when both the key and the licence level are
        // non-empty.
        Assert.False(first.SetRegistrationKey("", "Standard"));
        Assert.False(first.SetRegistrationKey("KEY-1", ""));
        Assert.True(first.SetRegistrationKey("KEY-1", "Standard"));
        first.UserRegistered = true;

        // This setting changes after the store file exists. A later store reads that file and
        // keeps 200, so settings only seed a store that is new.
        Settings.Default["PollingInterval"] = 5000;
        DataStore later = new DataStore(_form);
        Assert.Equal(first.UniqueMachineID, later.UniqueMachineID);
        Assert.True(later.UserRegistered);
        Assert.Equal(200, later.PollingTimerLength);
        File.Delete(DataStoreFile);
        // Once the file is gone, a new store gets a new machine id.
        Assert.NotEqual(first.UniqueMachineID, new DataStore(_form).UniqueMachineID);
    }

    [Fact]
    public void LoggingWritesEachStepToTheLogFile()
    {
        string logFile = Path.Combine(Application.StartupPath, "SskClientLog.txt");
        FeedbackInfo feedback = new FeedbackInfo(Product, "Standard", "a@example.com", "A", "B", "text", "wrong token", _form);
        Run(feedback);
        // The baseline length is taken after one run, and the second run, with logging off, must
        // not grow the file.
        long before = File.Exists(logFile) ? new FileInfo(logFile).Length : 0;
        Run(feedback);
        Assert.Equal(before, File.Exists(logFile) ? new FileInfo(logFile).Length : 0);

        Settings.Default["LoggingEnabled"] = true;
        Run(feedback);

        string run;
        // FileShare.ReadWrite lets the read succeed while the client may still hold the log open.
        // Seeking to the old length limits the check to this run's lines.
        using (FileStream fs = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
            fs.Seek(before, SeekOrigin.Begin);
            run = new StreamReader(fs).ReadToEnd();
        }
        Assert.Contains("ServerProcessing : ContactServer : Submit Feedback asynch : Completed", run);
        Assert.Contains("ServerProcessing : HandleCompleted : Feedback/Issue : Failed", run);
    }
}
