/*
 * Wraps a native CcgSSListOfUnits pointer for a Base subtype and exposes it through GetScriptObj.
 * Subscribe and Unsubscribe manage IDisposable dependencies keyed by CssObject address and do
 * nothing while that map is null. GetNthUnitApplicableWorktops adapts a LegacyArray of ids to the
 * List-based overload by copying in, calling it, and copying the result back. Dispose routes to
 * OnDispose or OnFinalize, each calling Cleanup, then disposes the base class.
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
    public partial class UnitList : Base, ISubscribable
    {
        private unsafe CcgSSListOfUnits* fScriptObj;

        /// <summary>
        /// At most one dependency per native CssObject address.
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
            // On the finalizer path, clears any pending finalization request once Cleanup has run.
            GC.SuppressFinalize(this);
        }

        internal unsafe CcgSSListOfUnits* GetScriptObj()
        {
            return fScriptObj;
        }

        public unsafe virtual void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            Dictionary<IntPtr, IDisposable> dictionary;
            dictionary = fDependencies;
            if (dictionary != null)
            {
                // Repeated subscriptions for the same native address keep the first dependency,
                // because an existing key is never overwritten.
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
                // Only the address selects what is removed; the dependency argument is not
                // checked.
                IntPtr key = new IntPtr(scriptObj);
                if (fDependencies.ContainsKey(key))
                {
                    fDependencies.Remove(key);
                }
            }
        }

        /// <summary>
        /// Takes ids in a LegacyArray and hands them to the List-based overload as a List, then
        /// writes whatever that list holds afterwards back into ids. For example, if ids holds 4
        /// and 7 and the overload leaves the list holding 7 and 9, ids ends holding 7 and 9. The
        /// original order is kept on the way in.
        /// </summary>
        public void GetNthUnitApplicableWorktops(int nth, ref LegacyArray<int> ids)
        {
            List<int> list = null;
            list = new List<int>();
            using (IEnumerator<int> enumerator = ids.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int item = enumerator.Current;
                    list.Add(item);
                }
            }
            // The list is passed by ref, so the list read back below is the one the overload
            // leaves in this variable, whether or not it is the instance created here.
            GetNthUnitApplicableWorktops(nth, ref list);
            // Cleared only after the overload returns, so if it throws, ids keeps its original
            // contents.
            ids.EmptyArray();
            List<int>.Enumerator enumerator2 = list.GetEnumerator();
            // An empty result leaves ids empty, since it has already been cleared.
            if (!enumerator2.MoveNext())
            {
                return;
            }
            do
            {
                int current = enumerator2.Current;
                ids.AddItem(current);
            }
            while (enumerator2.MoveNext());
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
                    // In finally so base disposal runs even when OnDispose throws.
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
