// Stand-in of the Fusion host's side of PCSAuto's window-message exchange (see README, stubs/). It starts PCSAuto as
// Fusion does (a parameter file, `mono PCSAuto.exe <parameter file>`) and delivers commands to PCSAuto's window:
// - the window: the HWND PCSAuto sends in its StartUp message; a command is posted to it as an X client message
//   (Mono's own PostMessage event), carrying the registered message id, the command (wParam) and lParam;
// - lParam: the host window for the commands that take one, else the address of the command's UTF-16 text, written
//   into the host memory that the Win32 stand-in (stubs/Win32) maps into PCSAuto ($PCS_HOSTMEM);
// - what PCSAuto posts back to the host window is read from the Win32 stand-in's record ($PCS_POSTLOG).
// Usage: mono PCSHarness.exe <PCSAuto.exe> <work dir> <commands file> [internet-test URL]
//   The work dir holds pcs.config and its PCSdcf.dat; logs/, temp/ and the exchange files are made there.
//   Commands file, one a line: "<ermCommandMessage name> [text]" posts a command; "wait <ermTaskMessage name>" waits
//   for that message (each message answers one wait); "#" starts a comment. At the end the window gets WM_CLOSE.
// Prints every message PCSAuto posted ("<ermTaskMessage name> <data>") and PCSAuto's exit code.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace PCSHarness
{
    public static class Harness
    {
        private const int kWaitMs = 20000;
        private const int WM_CLOSE = 16;
        private static readonly string[] kWindowCommands = { "BrowseProducts", "Resize", "ResizeConfiguration", "SetLoginHandle", "Login", "BrowseConfiguration" };

        [StructLayout(LayoutKind.Sequential)]
        private struct XClientMessageEvent
        {
            public int type; public IntPtr serial; public int send_event; public IntPtr display; public IntPtr window;
            public IntPtr message_type; public int format; public IntPtr l0, l1, l2, l3, l4;
        }

        [StructLayout(LayoutKind.Explicit, Size = 192)]
        private struct XEvent { [FieldOffset(0)] public XClientMessageEvent ClientMessage; }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] private static extern IntPtr XCreateSimpleWindow(IntPtr display, IntPtr parent, int x, int y, uint width, uint height, uint border, UIntPtr borderColour, UIntPtr background);
        [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XEvent e);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern IntPtr XSetErrorHandler(XErrorHandler handler);

        // A window that is gone when a command reaches it (PCSAuto ended) is no reason to end, as Xlib would by default.
        private delegate int XErrorHandler(IntPtr display, IntPtr errorEvent);
        private static readonly XErrorHandler sIgnoreErrors = (display, errorEvent) => 0;

        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: PCSHarness.exe <PCSAuto.exe> <work dir> <commands file> [internet-test URL]");
                return 2;
            }
            int exitCode;
            foreach (string message in Run(args[0], args[1], File.ReadAllLines(args[2]), args.Length > 3 ? args[3] : "http://127.0.0.1/", out exitCode))
            {
                Console.WriteLine(message);
            }
            Console.WriteLine("exit " + exitCode);
            return 0;
        }

        // Runs PCSAuto through the commands; returns the messages it posted to the host window, in order.
        public static List<string> Run(string pcsAutoExe, string workDir, IEnumerable<string> commands, string internetTestURL, out int exitCode)
        {
            Assembly pcsAuto = Assembly.LoadFrom(pcsAutoExe);
            Type commandType = pcsAuto.GetType("ermCommandMessage");
            Type taskType = pcsAuto.GetType("ermTaskMessage");
            string logDir = Path.Combine(workDir, "logs") + Path.DirectorySeparatorChar;
            string tempDir = Path.Combine(workDir, "temp") + Path.DirectorySeparatorChar;
            string postLog = Path.Combine(workDir, "post.log");
            string hostMemory = Path.Combine(workDir, "hostmem.bin");
            Directory.CreateDirectory(logDir);
            Directory.CreateDirectory(tempDir);
            File.Delete(postLog);
            File.WriteAllBytes(hostMemory, new byte[1 << 20]);

            XSetErrorHandler(sIgnoreErrors);
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
            {
                throw new InvalidOperationException("no X display (run under xvfb-run)");
            }
            IntPtr hostWindow = XCreateSimpleWindow(display, XDefaultRootWindow(display), 0, 0, 800, 600, 0, UIntPtr.Zero, UIntPtr.Zero);
            string parameterFile = Path.Combine(workDir, "PCSParameters.txt");
            File.WriteAllLines(parameterFile, new[]
            {
                Process.GetCurrentProcess().Id.ToString("x"), hostWindow.ToInt64().ToString("x"), "Fusion", "en-GB", logDir, tempDir,
                Path.Combine(workDir, "pcs.config"), "False", internetTestURL, "False", "", "0", "True"
            });

            ProcessStartInfo startInfo = new ProcessStartInfo("mono", "\"" + pcsAutoExe + "\" \"" + parameterFile + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            startInfo.EnvironmentVariables["PCS_POSTLOG"] = postLog;
            startInfo.EnvironmentVariables["PCS_HOSTMEM"] = hostMemory;
            List<string[]> posted = new List<string[]>();
            HashSet<int> answered = new HashSet<int>();
            using (Process process = Process.Start(startInfo))
            using (StreamWriter console = new StreamWriter(Path.Combine(workDir, "PCSAuto.out")))
            using (FileStream memory = new FileStream(hostMemory, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                // what PCSAuto itself prints (Mono's X errors and the like) is kept in PCSAuto.out
                DataReceivedEventHandler keep = (s, e) => { lock (console) { console.WriteLine(e.Data); } };
                process.OutputDataReceived += keep;
                process.ErrorDataReceived += keep;
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                Func<string, int> waitFor = task =>
                {
                    Stopwatch watch = Stopwatch.StartNew();
                    while (watch.ElapsedMilliseconds < kWaitMs && !process.HasExited)
                    {
                        Read(postLog, posted, taskType);
                        for (int index = 0; index < posted.Count; index++)
                        {
                            if (posted[index][2] == task && answered.Add(index))
                            {
                                return index;
                            }
                        }
                        Thread.Sleep(50);
                    }
                    throw new TimeoutException((process.HasExited ? "PCSAuto ended without posting " : "PCSAuto did not post ") + task);
                };

                bool closed = false;
                try
                {
                    // PCSAuto's window: the HWND of its StartUp message;
                    // the login view's answer comes after OnLoad.
                    waitFor("LoginViewReady");
                    IntPtr window = (IntPtr)Convert.ToInt64(posted.Last(m => m[2] == "StartUp")[5], 16);
                    int messageId = Convert.ToInt32(posted[0][1], 16);
                    byte[] header = new byte[8];
                    memory.Read(header, 0, 8);
                    long baseAddress = BitConverter.ToInt64(header, 0);
                    long offset = 64;

                    foreach (string line in commands.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
                    {
                        string[] parts = line.Split(new[] { ' ' }, 2);
                        string text = parts.Length > 1 ? parts[1] : string.Empty;
                        if (parts[0] == "wait")
                        {
                            waitFor(text);
                            continue;
                        }
                        long lParam = hostWindow.ToInt64();
                        if (!kWindowCommands.Contains(parts[0]))
                        {
                            byte[] bytes = Encoding.Unicode.GetBytes(text + "\0");
                            memory.Seek(offset, SeekOrigin.Begin);
                            memory.Write(bytes, 0, bytes.Length);
                            memory.Flush();
                            lParam = baseAddress + offset;
                            offset += (bytes.Length + 7) & ~7;
                        }
                        Post(display, window, messageId, (int)Enum.Parse(commandType, parts[0]), lParam);
                    }

                    Post(display, window, WM_CLOSE, 0, 0);
                    closed = true;
                }
                finally
                {
                    if ((!closed || !process.WaitForExit(kWaitMs)) && !process.HasExited)
                    {
                        process.Kill();
                    }
                    process.WaitForExit();
                }
                exitCode = process.ExitCode;
            }
            XCloseDisplay(display);
            Read(postLog, posted, taskType);
            return posted.Select(m => m[2] + " " + m[5]).ToList();
        }

        private static void Post(IntPtr display, IntPtr window, int message, int wParam, long lParam)
        {
            XEvent e = new XEvent();
            e.ClientMessage.type = 33; // ClientMessage
            e.ClientMessage.display = display;
            e.ClientMessage.window = window;
            e.ClientMessage.message_type = XInternAtom(display, "_SWF_PostMessageAtom", false);
            e.ClientMessage.format = 32;
            e.ClientMessage.l0 = window;
            e.ClientMessage.l1 = (IntPtr)message;
            e.ClientMessage.l2 = (IntPtr)wParam;
            e.ClientMessage.l3 = (IntPtr)lParam;
            XSendEvent(display, window, false, IntPtr.Zero, ref e);
            XFlush(display);
        }

        // The record lines: "<hwnd> <msg> <task> <length> <boolean> <data>"; the task number is given its name.
        private static void Read(string postLog, List<string[]> posted, Type taskType)
        {
            if (!File.Exists(postLog))
            {
                return;
            }
            string[] lines;
            using (StreamReader reader = new StreamReader(new FileStream(postLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                lines = reader.ReadToEnd().Split('\n');
            }
            for (int i = posted.Count; i < lines.Length - 1; i++)
            {
                string[] fields = lines[i].Split(new[] { ' ' }, 6);
                fields[2] = Enum.GetName(taskType, int.Parse(fields[2])) ?? fields[2];
                posted.Add(fields);
            }
        }
    }
}
