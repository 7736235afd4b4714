/*
 * Starts the desktop app. It sets up log4net, may pass the first argument through a token check
 * keyed by the "Product Id" setting, and then, given exactly two arguments, takes them as an input
 * file path and an output file name. It refuses to start a second copy, shows the splash form, and
 * once that form's message loop ends, runs the main form with the two paths. Errors at each stage
 * are logged and end Main quietly.
 */
using log4net.Config;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Log = log4net.LogManager;
using ILog = log4net.ILog;
using SysFramework.Tools;
using SkypeBackup;
using SysStartUpHelper;

namespace PrinoVex.SkypeBackup
{
    static class Program
    {
        static ILog m_objLogFile;
        [STAThread]
        static void Main(string[] args)
        {
            string FUNCTION_NAME = "Main";
            try
            {
                // Reads the log4net settings from the application config file before the logger
                // below is fetched.
                XmlConfigurator.Configure();
                m_objLogFile = Log.GetLogger("Program");

                try
                {
                    // The token check runs only when the setting has a value; without it the raw
                    // arguments go on unchecked. If args is empty, args[0] throws here, and the
                    // catch below logs it and exits.
                    if (!string.IsNullOrEmpty(Common.GetSettingValue("Product Id")))
                    {
                        args[0] = ValidateParameters.ValidateJwtToken(args[0], Common.GetSettingValue("Product Id"));
                        m_objLogFile.Error(args[0]);

                        // An empty string returned by the check ends the program before any window
                        // opens.
                        if (args[0] == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        m_objLogFile.Error("Function Name" + FUNCTION_NAME + "Product Id key is not present in config file");
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Function Name" + FUNCTION_NAME + ex);
                    return;
                }
                // Any other argument count falls through, and Main ends without showing a window.
                if (args.Length == 2)
                {
                    string Filepath = args[0];
                    string outFilename = args[1];

                    if (CheckIfAppRunning())
                    {
                        SysUtil.ShowAlert(Common.COMPANY + Common.ProductName, "An instance of the application is already running. Please close the previous instance and re-launch the application.", Choice.OK, IconType.Information);
                        return;
                    }
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    // Show splash
                    Application.Run(new FrmSplash());
                    
                    // Application.Run blocks until the splash form closes, so the main form starts
                    // only after it.
                    Application.Run(new FrmMain(Filepath,outFilename));
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function Name" + FUNCTION_NAME + ex);
            }
        }
        /// <summary>
        /// Method to check if the application already running
        /// </summary>
        static bool CheckIfAppRunning()
        {
            string FUNCTION_NAME = "CheckIfAppRunning";
            bool bReturn = false;
            try
            {
                // The current process is in this list too, so a count above one means another
                // process with the same name exists. On an error the result stays false, so launch
                // goes on.
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function Name" + FUNCTION_NAME + ex);
            }
            return bReturn;
        }
    }
}
