using System;
using System.Diagnostics;

// sets up output to the log file
// uses don't have to do anything in particular, just use Logger.Log("Text")
// Logger class uses the Settings.LoggingEnabled to determine whether or not to write to the log file

namespace SSK.SSKClient.UIHelper
{
  public class Logger
  {
    public bool AlreadySetup
    {
        get { return bSetup; }
    }

    public Logger( string path, string fileName )
    {
            // upon creation, create the tracelistener (has to get added to trace listeners collection
            // only one time, once we create this textwriter, then all of these will get written to the
            // log

            // only add the listener once!
            if (bSetup == false)
            {
                // A failure to open the file is swallowed, and bSetup is still set, so later
                // Loggers do not retry. Logging then reaches no file.
                try 
                {
                    System.Diagnostics.Trace.Listeners.Add(
                            new System.Diagnostics.TextWriterTraceListener(
                            path + "\\" + fileName) );
                    // AutoFlush writes each line to disk as soon as it is logged, so the log
                    // survives a crash.
                    System.Diagnostics.Trace.AutoFlush = true;
                }
                catch(Exception) {}
                bSetup = true;
            }
        }

        /// <summary>
        /// This is static, so only the first Logger in the process adds the file listener.
        /// </summary>
        private static bool bSetup = false;
        
  	    public static void Log(string s)
	    {
		    // check setting to see whether or not to write to the file
		    if(Client.Properties.Settings.Default.LoggingEnabled == true)
		    {
                System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString() + " : " + s);
		    }
		    else
		    {
		        // don't write
		    }
	    }
    }

}
