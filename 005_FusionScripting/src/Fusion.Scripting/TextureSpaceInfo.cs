/*
 * Wraps a natively allocated texture-space object so managed code can own it and dispose of it.
 * Construction has two steps: allocate raw memory and run the native constructor on it, then
 * record the pointer here and register it with the base class through SetScriptObj. A failure in
 * the first step frees the memory, and a failure anywhere disposes the base. Other script objects
 * can register themselves as dependents through Subscribe, keyed by their native address. Disposal
 * and finalization both go through Cleanup before the base class releases its share.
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
    public partial class TextureSpaceInfo : Base, ISubscribable
    {
        /// <summary>
        /// The values are fixed explicitly, so inserting a member elsewhere in the list does not
        /// shift the numbers of the existing members.
        /// </summary>
        public enum EShaderClass
        {
            AutoAxis = 0,
            LocalAutoAxis = 1,
            ArbitraryPlane = 2,
            Cylindrical = 3,
            Spherical = 4,
            XPlane = 5,
            YPlane = 6,
            ZPlane = 7
        }
        /// <summary>
        /// Stays null when the allocation returned null, because the construction step is then
        /// skipped.
        /// </summary>
        private unsafe CcgSSTextureSpaceInfo* fScriptObj;

        /// <summary>
        /// Maps a dependent's native address to its disposable. Nothing is recorded while this
        /// field is null.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;

        private ISubscribable fSubscriber;

        public unsafe TextureSpaceInfo()
            : base(0L)
        {
            bool constructed = false;
            try
            {
                CcgSSTextureSpaceInfo* scriptObj = null;
                // A null result skips the native constructor, and the null pointer still goes on
                // to the field and to SetScriptObj.
                void* memory = Module1.utBaseAllocPtr(240ul);
                bool initialised = false;
                try
                {
                    if (memory != null)
                    {
                        scriptObj = Module1.ConstructSSTextureSpaceInfo((CcgSSTextureSpaceInfo*)memory);
                    }
                    initialised = true;
                }
                finally
                {
                    // This branch runs only if the native constructor threw before the flag was
                    // set. The memory is then returned through the unwind helper so it does not
                    // leak.
                    if (!initialised)
                    {
                        Module1.___CxxCallUnwindDelDtor(&Module1.FreeBytes, memory);
                    }
                }
                fScriptObj = scriptObj;
                SetScriptObj(scriptObj);
                // Prevents the collector from treating this instance as unreachable before the
                // pointer has been handed to the base class.
                GC.KeepAlive(this);
                constructed = true;
            }
            finally
            {
                // Disposes the base if any step after the base constructor threw, so a half-built
                // wrapper does not keep its base resources.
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

        internal unsafe CcgSSTextureSpaceInfo* GetScriptObj()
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
                // The first dependency registered for an address wins, and later calls with the
                // same address leave the map unchanged.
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
                // Lookup and removal use only the native address, so any dependency value stored
                // under that key is dropped.
                if (fDependencies.ContainsKey(key))
                {
                    fDependencies.Remove(key);
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool _disposing)
        {
            // The explicit-dispose branch returns early, so Cleanup runs exactly once per call.
            // Each branch ends with base disposal in a finally block, with the flag matching the
            // path taken.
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
