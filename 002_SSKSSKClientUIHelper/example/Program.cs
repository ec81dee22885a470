/*
 * Command-line driver that builds the request object named by the first argument from the
 * remaining arguments and hands it to Serverprocessing with a throwaway Form. It then blocks until
 * one of the two callbacks fires. Each callback prints the outcome and signals a ManualResetEvent.
 * Only the completion callback sets the exit code to 0, so any failure exits with 1. Configuration
 * replies carry a ClientAppConfig in ArgsObject and are printed field by field; other completions
 * print their message.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Client.SskWebService;
using SSK.SSKClient.UIHelper;

namespace Example
{
    /// <summary>
    /// Does a calling form's part for one request to the web service:
    ///   feedback  productName licenseLevel email firstName lastName description devToken
    ///   exception message source stackTrace methodName productName devToken uniqueMachineId licenseLevel
    ///   register  productName licenseLevel email firstName lastName devToken address city state zipcode phone uniqueMachineId
    ///   buynow    licenseLevel invoice
    ///   config    devId productName uniqueClientId startDateTime
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            Form form = new Form();
            object info = null;
            // With no arguments, args[0] throws IndexOutOfRangeException. A command not listed
            // here leaves info null, and that null still goes to Serverprocessing. Too few
            // arguments for a listed command throw before any request is made.
            switch (args[0])
            {
                case "feedback": info = new FeedbackInfo(args[1], args[2], args[3], args[4], args[5], args[6], args[7], form); break;
                case "exception": info = new ExceptionInfo(args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], form); break;
                case "register": info = new RegisterInfo(args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], args[9], args[10], args[11], args[12], form); break;
                case "buynow": info = new BuyNowInfo(args[1], args[2], form); break;
                // The start time is parsed with DateTime.Parse, so its format follows the current
                // culture.
                case "config": info = new DataStoreInfo(args[1], args[2], args[3], DateTime.Parse(args[4]), form); break;
            }
            int exitCode = 1;
            ManualResetEvent done = new ManualResetEvent(false);
            Serverprocessing processing = new Serverprocessing(info);
            // Both handlers are assigned before HandleProcessing is called, so they are in place
            // whenever the result arrives.
            processing.Processingcomplete = delegate(object sender, ProcessingCompletedEvent e)
            {
                ClientAppConfig config = e.ArgsObject as ClientAppConfig;
                if (config != null)
                    Console.WriteLine("ProductName: {0}\nDevToken: {1}\nTrialLengthDays: {2}\nPollingTimerLength: {3}\nAbortTimerLength: {4}\nBuyNowMaxNumPoll: {5}\nUniqueMachineID: {6}\nStartDate: {7}\nNumberOfTrialDaysElapsed: {8}",
                        config.ProductName, config.DevToken, config.TrialLengthDays, config.PollingTimerLength, config.AbortTimerLength, config.BuyNowMaxNumPoll,
                        config.DataStoreSettings.UniqueMachineID, config.DataStoreSettings.StartDate, config.DataStoreSettings.NumberOfTrialDaysElapsed);
                else
                    Console.WriteLine(e.Message);
                exitCode = 0;
                done.Set();
            };
            processing.Processingfailed = delegate(object sender, ProcessingFailedEvent e)
            {
                if (e.FailureInformation != null)
                    Console.WriteLine("Failed: " + e.FailureInformation.Message + " (Alert: " + e.FailureInformation.Alert + ")");
                else
                    Console.WriteLine("Failed: " + e.Message);
                done.Set();
            };
            processing.HandleProcessing();
            // There is no time-out here: the process only continues once a callback has called
            // Set. exitCode is read only after that point.
            done.WaitOne();
            processing.Dispose();
            return exitCode;
        }
    }
}
