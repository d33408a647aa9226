using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Cryptography;

namespace RenreRix
{
    static class Program
    {
        private const int kArgDataPath = 0;
        private const int kArgHProcess = 1;
        private const int kArgSchemaVersion = 2;
        private const int kArgTimerInterval = 3;
        private const int kArgUserName = 4;
        private const int kArgPassword = 5;
        private const int kArgURL = 6;
        private const int kArgMax1 = 7;
        private const int kArgVerbose = 7;
        private const int kArgMonthlyLogs = 8;
        private const int kArgMax2 = 9;

        private static Container fContainer;

        [STAThread]
        private static void Main(string[] in_args)
        {
            int argCount = in_args.Length;

            string [] args = null;
            if (argCount == 1)
                args = in_args[0].Split(',');

            if (args != null &&
                (args.Length == kArgMax1 ||
                 args.Length == kArgMax2))
            {
                try
                {
                    bool verbose = false;
                    bool monthlyLogs = true;

                    string [] fakeArgs = new[] {
                            args[kArgDataPath].Substring(0, (args[kArgDataPath].Length - 1)),
                            args[kArgHProcess],
                            args[kArgSchemaVersion],
                            args[kArgTimerInterval],
                            args[kArgUserName],
                            args[kArgPassword],
                            args[kArgURL],
                            null,
                            null};

                    if (args.Length == kArgMax2)
                    {
                        verbose = (args[kArgVerbose] == "1");
                        monthlyLogs = (args[kArgMonthlyLogs] == "1");
                    }

                    string dataPath = fakeArgs[kArgDataPath];
                    int hProcess = int.Parse(fakeArgs[kArgHProcess], NumberStyles.HexNumber);
                    string schemaVersion = fakeArgs[kArgSchemaVersion];
                    double timerInterval = Convert.ToDouble(fakeArgs[kArgTimerInterval]);
                    string loginName = fakeArgs[kArgUserName];
                    string loginPassword = fakeArgs[kArgPassword];
                    string url = fakeArgs[kArgURL];

                    Process process = Process.GetProcessById(hProcess);
                    if (process != null)
                    {
                        // Notification that the App has closed
                        process.EnableRaisingEvents = true;
                        process.Exited += (s, e) =>
                        {
                            CloseApp();
                        };

                        Application.ThreadException += (s, e) =>
                        {
                            HaveANiceDeath();
                        };

                        AppDomain.CurrentDomain.UnhandledException += (s, e) =>
                        {
                            HaveANiceDeath();
                        };
                    }

                    fContainer = new Container(dataPath, 
                                               schemaVersion, 
                                               timerInterval,
                                               loginName,
                                               loginPassword,
                                               url,
                                               verbose,
                                               monthlyLogs);
                    if (fContainer != null)
                    {
                        Application.Run(fContainer);
                    }
                    else
                    {
                        HaveANiceDeath();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private static void HaveANiceDeath()
        {
            try
            {
                Application.ExitThread();
            }
            catch (Exception)
            {
            }
            finally
            {
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        private static void CloseApp()
        {
            if (fContainer != null)
            { 
                fContainer.ApplicationExit();
            }
            HaveANiceDeath();
        }
    }
}
