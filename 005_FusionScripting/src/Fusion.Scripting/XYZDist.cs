/*
 * Wraps a native script object and tracks dependent disposables keyed by the native pointers they
 * wrap, so subscribers can register and drop themselves. Disposal runs Cleanup on either path and
 * reaches the base Dispose through a finally block even when cleanup throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Fusion.Scripting
{
    public partial class XYZDist : Base, ISubscribable, IDisposable
    {
        unsafe private CssXYZDistObject* fScriptObj;
        private Dictionary<IntPtr, IDisposable> fDependencies;
        private ISubscribable fSubscriber;

        #region protected methods

        unsafe internal CssXYZDistObject* GetScriptObj()
        {
            return fScriptObj;
        }

        unsafe public virtual void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            // With no dependency map, nothing is recorded; a pointer already present keeps its
            // first dependency and the new one is ignored.
            if (fDependencies != null)
            {
                IntPtr key = new IntPtr(scriptObj);
                if (!fDependencies.ContainsKey(key))
                    fDependencies.Add(key, dependency);
            }
        }

        unsafe public virtual void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                // Removal goes by the pointer alone; the dependency argument is not consulted.
                IntPtr key = new IntPtr(scriptObj);
                if (fDependencies.ContainsKey(key))
                    fDependencies.Remove(key);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally blocks make sure the base Dispose runs with the same disposing flag
                // even if Cleanup throws.
                try { fnCleanup(); }
                finally { base.Dispose(true); }
            }
            else
            {
                try { fnCleanup2(); }
                finally { base.Dispose(false); }
            }
        }

        private void fnCleanup()
        {
            Cleanup();
        }

        private void fnCleanup2()
        {
            Cleanup();
            // Only the non-disposing path suppresses finalization here.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
