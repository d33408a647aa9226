// Stand-in of the maker's error-report library used by PCSAuto's crash-report launch (errData.txt):
// MngErrorReportingData writes the crash data it is given as XML, ProcessLauncher starts the crash handler and
// hands it that data on its standard input. Only the members PCSAuto uses. See README, stubs/.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Zensania
{
    public class MngErrorReportingData
    {
        public class IncludeFile
        {
            public IncludeFile(string path, bool deleteAfterSending, string name)
            {
                Path = path;
                DeleteAfterSending = deleteAfterSending;
                Name = name;
            }

            public string Path { get; }
            public bool DeleteAfterSending { get; }
            public string Name { get; }
        }

        private readonly List<IncludeFile> fIncludeFiles = new List<IncludeFile>();

        public int CrashProcessID { get; set; }
        public string ApplicationName { get; set; }
        public string ApplicationPath { get; set; }
        public string ApplicationVersion { get; set; }
        public bool DxDiag { get; set; }
        public bool IsProcess64bits { get; set; }
        public int MaxDmpSizeMB { get; set; }
        public string License { get; set; }
        public string TempWorkingDir { get; set; }
        public string DispatcherURL { get; set; }
        public int SendingOptionType { get; set; }

        public void AddIncludeFiles(IncludeFile file)
        {
            fIncludeFiles.Add(file);
        }

        public void WriteTo(TextWriter writer)
        {
            writer.Write(new XElement("ErrorReportingData",
                new XElement("CrashProcessID", CrashProcessID),
                new XElement("ApplicationName", ApplicationName),
                new XElement("ApplicationPath", ApplicationPath),
                new XElement("ApplicationVersion", ApplicationVersion),
                new XElement("DxDiag", DxDiag),
                new XElement("IsProcess64bits", IsProcess64bits),
                new XElement("MaxDmpSizeMB", MaxDmpSizeMB),
                new XElement("License", License),
                new XElement("TempWorkingDir", TempWorkingDir),
                new XElement("DispatcherURL", DispatcherURL),
                new XElement("SendingOptionType", SendingOptionType),
                new XElement("IncludeFiles", fIncludeFiles.Select(f => new XElement("IncludeFile",
                    new XAttribute("Path", f.Path ?? string.Empty), new XAttribute("DeleteAfterSending", f.DeleteAfterSending),
                    new XAttribute("Name", f.Name ?? string.Empty))))).ToString());
        }
    }

    public static class ProcessLauncher
    {
        // Starts the program on its own (no window, not tied to this process) with the bytes on its standard input.
        public static bool CreateBreakAwayProcessWithInput(string exePath, byte[] input, ref string processId)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(exePath)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                CreateNoWindow = true
            };
            using (Process process = Process.Start(startInfo))
            {
                process.StandardInput.BaseStream.Write(input, 0, input.Length);
                process.StandardInput.Close();
                processId = process.Id.ToString();
            }
            return true;
        }
    }
}
