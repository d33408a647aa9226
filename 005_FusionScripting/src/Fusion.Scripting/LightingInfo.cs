/*
 * Wraps a natively allocated lighting-info object in a disposable managed class. The constructor
 * allocates and builds the native object, then stores its pointer and hands it to the base class
 * through SetScriptObj. If either step throws, it frees the memory or disposes the base. Subscribe
 * and Unsubscribe maintain a map of dependent disposables keyed by native address. Dispose sends
 * both explicit disposal and finalization through Cleanup before the base class disposes.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Fusion.Scripting
{
#nullable disable
    public partial class LightingInfo : Base, ISubscribable
    {
        /// <summary>
        /// Each member has an explicit integer value, so reordering the members does not change the
        /// numbers they convert to.
        /// </summary>
        public enum ELightType
        {
            None = 0,
            Spot = 1,
            Point = 2
        }
        /// <summary>
        /// Points to the native object built in the constructor, and stays null if the allocation
        /// returned null.
        /// </summary>
        private unsafe CcgSSLightingInfo* fScriptObj;

        /// <summary>
        /// Keys are native object addresses. While this field is null, Subscribe and Unsubscribe do
        /// nothing.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;

        private ISubscribable fSubscriber;

        public unsafe LightingInfo()
            : base(0L)
        {
            bool constructed = false;
            try
            {
                CcgSSLightingInfo* scriptObj = null;
                // If the allocation returns null, the native constructor is skipped and the null
                // pointer is still passed to SetScriptObj.
                void* memory = Module1.utBaseAllocPtr(184ul);
                bool initialised = false;
                try
                {
                    if (memory != null)
                    {
                        scriptObj = Module1.ConstructSSLightingInfo((CcgSSLightingInfo*)memory);
                    }
                    initialised = true;
                }
                finally
                {
                    // The flag is still false here only if the native constructor threw, so the
                    // raw memory is released before the exception continues.
                    if (!initialised)
                    {
                        Module1.___CxxCallUnwindDelDtor(&Module1.FreeBytes, memory);
                    }
                }
                fScriptObj = scriptObj;
                SetScriptObj(scriptObj);
                // Keeps this instance reachable until the native pointer is registered with the
                // base, so finalization cannot start partway through construction.
                GC.KeepAlive(this);
                constructed = true;
            }
            finally
            {
                // An exception after the base constructor leaves a half-built object, so the base
                // is disposed before the exception propagates.
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        private void OnDispose()
        {
            Cleanup();
        }

        private void OnFinalize()
        {
            Cleanup();
            GC.SuppressFinalize(this);
        }

        internal unsafe CcgSSLightingInfo* GetScriptObj()
        {
            return fScriptObj;
        }

        public unsafe virtual void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            Dictionary<IntPtr, IDisposable> dictionary;
            dictionary = fDependencies;
            if (dictionary != null)
            {
                IntPtr key = new IntPtr(scriptObj);
                // A repeat subscription for the same native address is ignored, so the first
                // dependency registered for that address is kept.
                if (!fDependencies.ContainsKey(key))
                {
                    fDependencies.Add(key, dependency);
                }
            }
        }

        public unsafe virtual void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            Dictionary<IntPtr, IDisposable> dictionary;
            dictionary = fDependencies;
            if (dictionary != null)
            {
                IntPtr key = new IntPtr(scriptObj);
                // Removal is by native address alone, and the dependency argument is not compared
                // with the stored value.
                if (fDependencies.ContainsKey(key))
                {
                    fDependencies.Remove(key);
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool _disposing)
        {
            // True means an explicit Dispose call and false means the finalizer path. In both
            // cases the base disposal sits in a finally block, so it still runs if Cleanup throws.
            if (_disposing)
            {
                try
                {
                    OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            try
            {
                OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
