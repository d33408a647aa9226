/*
 * Carries a window handle and whether the window is being shown or hidden; both are read-only, so
 * handlers cannot change the outcome through this object, and it does not derive from EventArgs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
    public class ShowWindowEventArgs
    {
        private IntPtr fHandle;
        private Boolean fShow;

        public ShowWindowEventArgs(IntPtr handle, [MarshalAs(UnmanagedType.U1)] Boolean show)
        {
            fHandle = handle;
            fShow = show;
        }

        public IntPtr Handle
        {
            get
            {
                return fHandle;
            }
        }

        public Boolean Show
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return fShow;
            }
        }
    }
}
