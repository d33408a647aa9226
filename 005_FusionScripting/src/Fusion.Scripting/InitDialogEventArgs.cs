/*
 * Carries a dialog's window handle and id to handlers, both read-only; unlike most argument types
 * here, it does not derive from EventArgs.
 */
using System;

namespace Fusion.Scripting
{
    public class InitDialogEventArgs
    {
        private IntPtr fHandle;
        private Int32 fId;

        public InitDialogEventArgs(IntPtr handle, Int32 id)
        {
            fHandle = handle;
            fId = id;
        }

        public IntPtr Handle
        {
            get
            {
                return fHandle;
            }
        }

        public Int32 Id
        {
            get
            {
                return fId;
            }
        }
    }
}
