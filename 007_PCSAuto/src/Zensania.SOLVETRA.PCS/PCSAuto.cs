/*
 * Acts as a helper executable whose first argument names a parameter file read one value per line,
 * and whose behaviour depends on that file's name. A file named errData.txt makes it build
 * error-report settings from the lines, start the crash handler with those settings serialized as
 * its input, and write the handler's process ID beside the parameter file. Any other file is read
 * as launch settings for a Container window hosted under a parent window, with its lifetime tied
 * to a parent process. The statics sLogPath and fPCSContainer are set in Main and read later by
 * the logging and shutdown handlers. The resulting ermSolveTraErrors value becomes the process
 * exit code.
 */
using System;
using System.Diagnostics;
using System.IO;

using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Timers;
using Zensania;
using Zensania.Core;


namespace Zensania.SOLVETRA.PCS
{
	internal class PCSAuto
	{
		#region Arguments

		private const int kArgHProcess = 0;		// int representing hexadecimal
		private const int kArgHwndParent = 1;	// int representing hexadecimal
		private const int kArgPosType = 2;		// string representing POSTypeEnum
		private const int kArgLangCode = 3;		// string
		private const int kArgLogPath = 4;		// string
		private const int kArgTempPath = 5;		// string
		private const int kArgConfigFile = 6;	// string
		private const int kArgUsingCloudLicence = 7;    // bool
        private const int kArgInternetTestURL = 8;
        private const int kArgIsTempForChecking = 9;
        private const int kArgLicenceKey = 10;
        private const int kArgLicenceFlags = 11;
        private const int kArgCloud2Enabled = 12;

        private const int kArgMax = 13;

        private const int kArgProcessCS = 0;
        private const int kArgAppNameCS = 1;
        private const int kArgAppPathCS = 2;
        private const int kArgAppVersionCS = 3;
        private const int kArgLicenceCS = 4;
        private const int kArgTempPathCS = 5;
        private const int kArgPPPrefPathCS = 6;
        private const int kArgCatLibPathCS = 7;
        private const int kArgCrashHandlerPathCS = 8;
        private const int kArgDoDxDiagCS = 9;
        private const int kArgMachineInfoPathCS = 10;
        private const int kArgSendingOptionCS = 11;
        private const int kArgCrashRoomCS = 12;
        private const int kArgScriptingDumpCS = 13;
        private const int kArgActionLogCS = 14;

        private const int kArgMaxCS = 15;

        static string sLogPath;
        /// <summary>
        /// The hosted form, read by TerminatePCS when the parent process exits; it stays null in
        /// errData mode and whenever construction fails.
        /// </summary>
        static Container fPCSContainer;

        #endregion Arguments

        /// <summary>
        /// Each stage runs only while eErrorCode is still None, so the first failure decides the
        /// exit code and skips every later stage.
        /// </summary>
        private static int Main(string[] args)
        {
			ermSolveTraErrors eErrorCode = ermSolveTraErrors.None;

			try
			{
				if (args.Length > 0)
				{
					fPCSContainer = null;

					POSTypeEnum eType = default(POSTypeEnum);

                    // Only args[0] is used; any further command-line arguments are ignored.
                    string parameterFilePath = args[0];
                    String[] incomingArgs = File.ReadAllLines(parameterFilePath, Encoding.UTF8);
                    // String == is an ordinal, case-sensitive comparison, so a file named
                    // ErrData.txt takes the hosting branch.
                    if (Path.GetFileName(parameterFilePath) == "errData.txt")
                    {
                        String licenceArgument = incomingArgs[kArgAppPathCS];
                        var eWriter = new MngErrorReportingData();
                        eWriter.CrashProcessID = Convert.ToInt32(incomingArgs[kArgProcessCS]);
                        eWriter.ApplicationName = incomingArgs[kArgAppNameCS];
                        eWriter.ApplicationPath = licenceArgument;
                        eWriter.ApplicationVersion = incomingArgs[kArgAppVersionCS];
                        eWriter.DxDiag = Convert.ToBoolean(incomingArgs[kArgDoDxDiagCS]);
                        // These values are fixed here rather than taken from the file.
                        eWriter.IsProcess64bits = true;
                        eWriter.MaxDmpSizeMB = 100;
                        eWriter.License = incomingArgs[kArgLicenceCS];
                        eWriter.TempWorkingDir = incomingArgs[kArgTempPathCS];
                        String eDispatcherURL = "https://errorreporting-prod.example/api/GetBlobURL?code=YOUR_PROD_FUNCTION_KEY";
                        String destinationPath = Path.GetDirectoryName(licenceArgument);
                        char sep = Path.DirectorySeparatorChar;
                        // The dispatcher address switches to the second one only when the marker
                        // file sits in the application's directory.
                        if (File.Exists(destinationPath + sep + "UseErrorReportingDev.txt"))
                        {
                            eDispatcherURL = "https://errorreporting-dev.example/api/GetBlobURL?code=YOUR_DEV_FUNCTION_KEY";
                        }
                        eWriter.DispatcherURL = eDispatcherURL;
                        // Each attached file keeps its own file name as its name inside the
                        // report.
                        eWriter.AddIncludeFiles(new MngErrorReportingData.IncludeFile(incomingArgs[kArgPPPrefPathCS], false, Path.GetFileName(incomingArgs[kArgPPPrefPathCS])));
                        eWriter.AddIncludeFiles(new MngErrorReportingData.IncludeFile(incomingArgs[kArgCatLibPathCS], false, Path.GetFileName(incomingArgs[kArgCatLibPathCS])));
                        eWriter.AddIncludeFiles(new MngErrorReportingData.IncludeFile(incomingArgs[kArgMachineInfoPathCS], false, Path.GetFileName(incomingArgs[kArgMachineInfoPathCS])));
                        // With 14 lines, index 13 (scripting dump) is attached but index 14
                        // (action log) is not; with 15 lines both are attached.
                        if (incomingArgs.Length > kArgActionLogCS)
                        {
                            eWriter.AddIncludeFiles(new MngErrorReportingData.IncludeFile(incomingArgs[kArgActionLogCS], false, Path.GetFileName(incomingArgs[kArgActionLogCS])));
                        }
                        eWriter.SendingOptionType = Convert.ToInt32(incomingArgs[kArgSendingOptionCS]);
                        String crashRoomPath = incomingArgs[kArgCrashRoomCS];
                        // An empty crash-room line means no crash-room file is attached.
                        if (!String.IsNullOrEmpty(crashRoomPath))
                        {
                            eWriter.AddIncludeFiles(new MngErrorReportingData.IncludeFile(crashRoomPath, false, Path.GetFileName(crashRoomPath)));
                        }
                        if (incomingArgs.Length > kArgScriptingDumpCS)
                        {
                            eWriter.AddIncludeFiles(new MngErrorReportingData.IncludeFile(incomingArgs[kArgScriptingDumpCS], false, Path.GetFileName(incomingArgs[kArgScriptingDumpCS])));
                        }

                        // If WriteTo throws, the exception is swallowed and the crash handler
                        // still starts, receiving an empty input.
                        String serializedMessage = "";
                        try
                        {
                            using (var eBuilder = new StringWriter())
                            {
                                eWriter.WriteTo(eBuilder);
                                serializedMessage = eBuilder.ToString();
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                        string processId = string.Empty;
                        // The launcher fills processId by reference; that value is then written to
                        // processID.txt in the parameter file's directory, overwriting any earlier
                        // one.
                        ProcessLauncher.CreateBreakAwayProcessWithInput(incomingArgs[kArgCrashHandlerPathCS], Encoding.UTF8.GetBytes(serializedMessage), ref processId);
                        File.WriteAllText(Path.Combine(Path.GetDirectoryName(parameterFilePath), "processID.txt"), processId);
                    }
                    else
                    {
                        if (ermSolveTraErrors.None == eErrorCode)
                        {
                            // Enum.TryParse is case-sensitive here and also accepts numeric text;
                            // a failure sets PosType and skips every later stage.
                            if (!Enum.TryParse(incomingArgs[kArgPosType], out eType))
                            {
                                eErrorCode = ermSolveTraErrors.PosType;
                            }
                        }

                        if (ermSolveTraErrors.None == eErrorCode)
                        {
                            Process eProcess = Process.GetProcessById(
                                int.Parse(incomingArgs[kArgHProcess], System.Globalization.NumberStyles.HexNumber)
                            );

                            if (null != eProcess)
                            {
                                // Exited is raised only with EnableRaisingEvents set; without it,
                                // the parent's exit would never reach TerminatePCS.
                                eProcess.EnableRaisingEvents = true;
                                eProcess.Exited += (s, e) => { TerminatePCS(); };

                                // Attach uncaught exception handlers.
                                Application.ThreadException += (s, e) => { HaveANiceDeath(); };
                                // Any uncaught exception, on the UI thread or elsewhere, ends the
                                // whole process through HaveANiceDeath.
                                AppDomain.CurrentDomain.UnhandledException += (s, e) => { HaveANiceDeath(); };
                            }
                            else
                            {
                                eErrorCode = ermSolveTraErrors.NoProcess;
                            }
                        }

                        if (ermSolveTraErrors.None == eErrorCode)
                        {
                            #region PCSAuto

                            string eLangCode = incomingArgs[kArgLangCode];
                            sLogPath = incomingArgs[kArgLogPath];
                            string eTempPath = incomingArgs[kArgTempPath];
                            string eConfigFile = incomingArgs[kArgConfigFile];
                            // Convert.ToBoolean accepts only "True" or "False" in any letter case;
                            // other text throws and ends in NoControl.
                            bool eUsingCloudLicence = Convert.ToBoolean(incomingArgs[kArgUsingCloudLicence]);
                            String eInternetTestURL = incomingArgs[kArgInternetTestURL];
                            bool IsTempForChecking = Convert.ToBoolean(incomingArgs[kArgIsTempForChecking]);
                            String eLicenceKey = incomingArgs[kArgLicenceKey];
                            String eLicenceFlagsStr = incomingArgs[kArgLicenceFlags];
                            Boolean eCloud2Enabled = Convert.ToBoolean(incomingArgs[kArgCloud2Enabled]);

                            var eParentHandle = (IntPtr)int.Parse(incomingArgs[kArgHwndParent], System.Globalization.NumberStyles.HexNumber);

                            // The licence check runs only for a temporary-for-checking launch that
                            // carries a non-empty key.
                            if (IsTempForChecking && !String.IsNullOrEmpty(eLicenceKey))
                            {
                                // eResult stays Error when the core is not running; only Failed
                                // disables the core, sets LicenceNotValid and posts StartUp to the
                                // parent window, so Error lets startup continue.
                                eResultEnum eResult = eResultEnum.Error;

                                var eCoreObject = new TechCore();
                                if (eCoreObject.CoreRunning())
                                {
                                    eResult = eCoreObject.GetCore("Fusion", eLicenceKey, eLicenceFlagsStr);
                                }

                                if (eResultEnum.Failed == eResult)
                                {
                                    eCoreObject.DisableCore("Fusion", eLicenceKey, eLicenceFlagsStr);
                                    eErrorCode = ermSolveTraErrors.LicenceNotValid;
                                    Container.PostWindowMessageStatic(eParentHandle, ermTaskMessage.StartUp, 0, false, IntPtr.Zero);
                                }

                                // CoreData.txt in the temp path is overwritten with whatever
                                // result the check produced, including Failed.
                                using (StreamWriter strMsgLogTemp = new StreamWriter(Path.Combine(eTempPath, "CoreData.txt")))
                                {
                                    strMsgLogTemp.WriteLine("Result:" + eResult.ToString());
                                }
                            }

                            #region Check Code - Validation config file

                            // The relative name resolves against the current working directory;
                            // when that file exists, config validation is skipped entirely.
                            if (!File.Exists("SolveTra.Testing.Zensania.txt"))
                            {
                                // The PCSdcf.dat file is taken from the same directory as the
                                // config file.
                                var eValidatorConfig = new ValidateConfigFile(Path.Combine(Path.GetDirectoryName(eConfigFile), "PCSdcf.dat"), eConfigFile, eCloud2Enabled);

                                if (eValidatorConfig != null && !eValidatorConfig.mValidConfig)
                                {
                                    // The writer overwrites PCSAuto.err.log, so only the latest
                                    // message survives.
                                    using (var strMsgLogConfig = new StreamWriter(Path.Combine(sLogPath, "PCSAuto.err.log")))
                                    {
                                        strMsgLogConfig.WriteLine("Invalid config file");
                                    }

                                    eErrorCode = ermSolveTraErrors.NoControl;
                                }
                            }

                            #endregion Check Code - Validation config file

                            // After LicenceNotValid or an invalid config, no container is built
                            // and no window is shown.
                            if (ermSolveTraErrors.None == eErrorCode)
                            {
                                try
                                {
                                    // store version PCSAuto and PCS for evaluation
                                    Version eVersion = Assembly.GetExecutingAssembly().GetName().Version;
                                    // The container receives this executable's own assembly
                                    // version alongside the settings read from the file.
                                    fPCSContainer = new Container(
                                        eParentHandle,
                                        eType,
                                        eVersion,
                                        eLangCode,
                                        sLogPath,
                                        eTempPath,
                                        eConfigFile,
                                        eUsingCloudLicence,
                                        eInternetTestURL,
                                        IsTempForChecking,
                                        eLicenceKey,
                                        eCloud2Enabled
                                    );

                                    if (null == fPCSContainer)
                                    {
                                        eErrorCode = ermSolveTraErrors.NoControl;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions thrown by the Container constructor are logged
                                    // here and turn into NoControl instead of reaching the outer
                                    // catch.
                                    using (StreamWriter strMsgLogConfig = new StreamWriter(sLogPath + "\\PCSAuto.err.log"))
                                    {
                                        strMsgLogConfig.WriteLine(ex.ToString());
                                    }

                                    eErrorCode = ermSolveTraErrors.NoControl;
                                }
                            }

                            if ((ermSolveTraErrors.None == eErrorCode) && (null != fPCSContainer))
                            {
                                Form eTempForm = fPCSContainer;
                                // Application.Run blocks until the form closes; Main then returns
                                // None as the exit code.
                                Application.Run(eTempForm);
                            }

                            #endregion PCSAuto
                        }
                    }
                }
				else
				{
                    // Starting with no arguments at all yields the Args exit code.
                    eErrorCode = ermSolveTraErrors.Args;
				}
			}
			catch (Exception ex)
			{
                // Reached by failures such as a parameter file with too few lines, an unparsable
                // hex value or a failed process lookup.
                eErrorCode = ermSolveTraErrors.NoControl;
                try
                {
                    using (StreamWriter strMsgLogConfig = new StreamWriter(Path.Combine(sLogPath ?? Path.GetTempPath(), "PCSAuto.err.log")))
                    {
                        strMsgLogConfig.WriteLine(ex.ToString());
                    }
                }
                catch (Exception)
                {
                }
			}

			return (int)eErrorCode;

		}


		/// <summary>
		/// Appends to one log file per month under sLogPath, putting a local timestamp in front of
		/// each message.
		/// </summary>
		public static void WriteCrashReport(String message)
		{
			using (StreamWriter file = new StreamWriter(sLogPath + "PCSError_" + DateTime.Now.ToString("yy_MM") + ".log", true))
			{
				String strDTime = DateTime.Now.ToString("yyyy-MM-dd hh-mm-ss:");
				file.Write(strDTime);
				file.WriteLine(message);
			}
		}

		/// <summary>
		/// ExitThread asks the current thread's message loop to end, but the finally block kills
		/// the process whether or not that call succeeds.
		/// </summary>
		private static void HaveANiceDeath()
		{
			try
			{
				Application.ExitThread();
			}
			catch (System.Exception ex)
			{
			}
			finally
			{
				Process.GetCurrentProcess().Kill();
			}
		}

		/// <summary>
		/// Runs on the parent process's Exited event; when the container was never created, it does
		/// nothing, and any exception is ignored.
		/// </summary>
		private static void TerminatePCS()
		{
			try
			{
				if (fPCSContainer != null)
				{
					// We're here if the parent process died.
					// First, check if the container told us that we should be closing.

					// If we got asked to die, then we don't need to do anything else - the container
					// already has seen this request and is now knocking on our door.
					if (fPCSContainer.ContainerShuttingDown())
					{
						// Parent told us we're done, so leave.
					}
					else
					{
						// Parent is gone, but we didn't get a message from it to kill ourselves.
						// We'll do it anyway, because if we're here our parent is dead.
						HaveANiceDeath();
					}
				}
			}
			catch (System.Exception ex)
			{
				// Ignore exceptions
			}
		}
	}
}
