/*
 * Carries the PPSystem that raised an event plus a Result flag that starts false and that handlers
 * may set; the flag's getter and setter are marked to marshal it as a one-byte value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
    public class PPSystemEventArgs : EventArgs
    {
        private PPSystem fSystem;
        private Boolean fResult;

        public PPSystemEventArgs(PPSystem system)
        {
            fSystem = system;
            fResult = false;
        }

        public PPSystem System
        {
            get
            {
                return fSystem;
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
