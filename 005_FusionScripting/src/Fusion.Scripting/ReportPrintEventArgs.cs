/*
 * Carries a report print request to handlers as a script and its entry point, both read-only, plus
 * a Result flag that starts false for handlers to set. It does not derive from EventArgs, and
 * Result is marked to marshal as a one-byte value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
    public class ReportPrintEventArgs
    {
        private String fScript;
        private String fEntryPoint;
        private Boolean fResult;

        public ReportPrintEventArgs(String script, String entryPoint)
        {
            fScript = script;
            fEntryPoint = entryPoint;
            fResult = false;
        }

        public String Script
        {
            get
            {
                return fScript;
            }
        }

        public String EntryPoint
        {
            get
            {
                return fEntryPoint;
            }
        }

        public Boolean Result
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return fResult;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                fResult = value;
            }
        }
    }
}
