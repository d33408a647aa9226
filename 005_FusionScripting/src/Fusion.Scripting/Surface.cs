/*
 * Holds a native CcgSSSurface pointer for a Base subtype, exposed through GetScriptObj, and
 * defines the ESpecialSurfaceType enumeration. Subscribe maps a CssObject address to an
 * IDisposable dependency and Unsubscribe removes that mapping by address; both are no-ops while
 * the map is null. Dispose sends explicit disposal through OnDispose and finalization through
 * OnFinalize, each calling Cleanup, and then always runs the base class disposal.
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
    public partial class Surface : Base, ISubscribable
    {
        /// <summary>
        /// None is zero, so a default ESpecialSurfaceType reads as None; All is a distinct value,
        /// not a combination of the others.
        /// </summary>
        public enum ESpecialSurfaceType
        {
            None = 0,
            All = 1,
            Cornice = 2,
            Pelmet = 3,
            Plinth = 4,
            Worktop = 5,
            CeilingFiller = 6
        }
        private unsafe CcgSSSurface* fScriptObj;

        /// <summary>
        /// Keyed by CssObject address, giving at most one dependency per native object.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;

        private ISubscribable fSubscriber;

        private void OnDispose()
        {
            Cleanup();
        }

        private void OnFinalize()
        {
            Cleanup();
            // During finalization, clears any pending finalization request once Cleanup has run.
            GC.SuppressFinalize(this);
        }

        internal unsafe CcgSSSurface* GetScriptObj()
        {
            return fScriptObj;
        }

        public unsafe virtual void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            Dictionary<IntPtr, IDisposable> dictionary;
            dictionary = fDependencies;
            if (dictionary != null)
            {
                // An address already in the map is left alone, so the first dependency registered
                // for it wins.
                IntPtr key = new IntPtr(scriptObj);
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
                // The entry is chosen by address only; the dependency passed in is not compared.
                IntPtr key = new IntPtr(scriptObj);
                if (fDependencies.ContainsKey(key))
                {
                    fDependencies.Remove(key);
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool _disposing)
        {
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
                // In finally, so base finalization still runs if OnFinalize throws.
                base.Dispose(false);
            }
        }
    }
}
