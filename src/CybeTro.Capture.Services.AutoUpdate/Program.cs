/*
 * Entry point that runs UpdateService under the service control manager when started
 * non-interactively, and otherwise acts on one command-line switch. The switch can install or
 * uninstall the service through the managed installer, or run it in the console until a key is
 * pressed. Each path returns its own exit code: 0 for success, -1 for an unrecognised switch, and
 * -2, -3 and -4 for failures while installing, uninstalling or running in the console.
 */
using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.ServiceProcess;
using System.Reflection;

namespace CybeTro.Capture.Services.AutoUpdate
{
    internal static class Program
    {
        static int Main(string[] args)
        {
            // Environment.UserInteractive is false when the service control manager starts the
            // process, so this branch blocks inside ServiceBase.Run until the service is stopped.
            if (!Environment.UserInteractive)
            {
                var service = new UpdateService();
                ServiceBase.Run(service);
            }
            else
            {
                //Capture the command line argument first
                var commandLine = string.Join("", args);

                //Check if the service should be installed...
                if (commandLine == "-i" || commandLine == "-install")
                {
                    try
                    {
                        // InstallHelper runs the installer components found in this executable;
                        // given only the assembly path it installs, while the "/u" form used below
                        // removes the service.
                        ManagedInstallerClass.InstallHelper(new [] { Assembly.GetExecutingAssembly().Location });
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        return -2;
                    }
                }
                else //Check if the service should be uninstalled...
                if (commandLine == "-u" || commandLine == "-uninstall")
                {
                    try
                    {
                        ManagedInstallerClass.InstallHelper(new [] { "/u", Assembly.GetExecutingAssembly().Location });
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        return -3;
                    }
                }
                else //Check if the service should run as a console program...
                if (commandLine == "-c" || commandLine == "-console")
                {
                    try
                    {
                        Console.WriteLine("Initializing...");

                        //Create the service instance
                        var service = new UpdateService();
                        // Start calls OnStart directly, so a console run goes through the same
                        // setup as the service, including the pipe server and the update worker
                        // thread.
                        service.Start();

                        // Blocks until any key is pressed; Stop then signals the worker and waits
                        // for it to end before the process returns 0.
                        Console.ReadKey(true);
                        service.Stop();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        return -4;
                    }
                }
                else //The argument isn't valid, report it...
                {
                    // Arguments are joined without separators, so running with no arguments gives
                    // an empty string and lands here, as do combined switches: "-c -i" becomes
                    // "-c-i".
                    Console.Error.WriteLine("Argument not expected: " + commandLine);
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Calls to this method are kept only in builds that define the DEBUG symbol.
        /// </summary>
        [Conditional("DEBUG")]
        internal static void DebugMode()
        {
            if (!Debugger.IsAttached)
            {
                //Wait for the debugger...
                Debugger.Launch();
            }

            //I want to stop here
            Debugger.Break();
        }
    }
}
