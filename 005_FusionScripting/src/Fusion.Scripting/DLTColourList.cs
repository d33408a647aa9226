using System;
using System.Collections.Generic;

namespace Fusion.Scripting
{
    public partial class DLTColourList : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// The internal Script Pointer Cast Object.
        /// </summary>
        private unsafe CcgSSDLTColourList* fScriptObj;
        /// <summary>
        /// The internal subscribed dependencies dictionary.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;

        /// <summary>
        /// The subscriber.
        /// </summary>
        private ISubscribable fSubscriber;

        /// <summary>
        /// Initializes a new instance of the <see cref="DLTColourList"/> class.
        /// </summary>
        public unsafe DLTColourList()
            : base(0)
        {
            // Any exception in this block disposes the base part before it leaves the constructor.
            try
            {
                // 40 bytes of native memory are allocated, and ConstructSSDLTColourList builds the
                // CcgSSDLTColourList in place inside them.
                void* memory = Module1.utBaseAllocPtr(40);
                CcgSSDLTColourList* scriptObj = null;
                try
                {
                    // A null allocation skips construction. scriptObj then stays null and that
                    // null is what gets stored.
                    if (memory != null)
                    {
                        scriptObj = Module1.ConstructSSDLTColourList((CcgSSDLTColourList*)memory);
                    }
                }
                catch
                {
                    // If construction throws, nothing owns the raw block yet, so it is freed here
                    // before the exception is rethrown.
                    Module1.FreeBytes(memory);
                    throw;
                }
                // This class's field and the base class receive the same pointer.
                fScriptObj = scriptObj;
                SetScriptObj(scriptObj);
                // Keeps this instance reachable until the pointer has been handed to SetScriptObj.
                GC.KeepAlive(this);
            }
            catch
            {
                // The base part is disposed with true so it is released before the exception
                // propagates.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="_disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool _disposing)
        {
            // Cleanup comes first, and the finally guarantees base.Dispose runs even if Cleanup
            // throws.
            if (_disposing)
            {
                try
                {
                    Cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }

            }
            else
            {
                // The false path additionally suppresses finalization before it reaches
                // base.Dispose(false).
                try
                {
                    Cleanup();
                    GC.SuppressFinalize(this);
                }
                finally
                {
                    base.Dispose(false);
                }

            }
        }

        /// <summary>
        /// Gets the script object.
        /// </summary>
        internal unsafe CcgSSDLTColourList* GetScriptObj()
        {
            // Returns the stored native pointer, which can be null if allocation returned null in
            // the constructor.
            return fScriptObj;
        }

        /// <summary>
        /// Subscribes the specified dependency.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="scriptObj">The script object.</param>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            // Nothing is recorded when fDependencies is null.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // Keys are native addresses. A second subscription for the same address is
                // ignored, so Add never sees a duplicate.
                if (!fDependencies.ContainsKey(ptr))
                {
                    fDependencies.Add(ptr, dependency);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the specified dependency.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="scriptObj">The script object.</param>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            // With no dependency dictionary this is a no-op.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // Only the address decides removal, and a missing address is silently ignored.
                if (fDependencies.ContainsKey(ptr))
                {
                    fDependencies.Remove(ptr);
                }
            }
        }

    }
}
