using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
    public partial class LLUnitName : LinkList, ISubscribable, IDisposable
    {
        /// <summary>
        /// Defines the behaviour of a LinkList.
        /// </summary>
        public enum ELinkStatus
        {
            /// <summary>
            /// When a cabinet parent has this LinkList, the associated unit will REQUIRE the linked units if the linked units are not excluded.
            /// </summary>
            Compulsary = 0,
            /// <summary>
            /// When a cabinet parent has this LinkList, the associated unit will ALLOW the linked units to be added but the user will still have total control over whether the linked units are added.
            /// </summary>
            Optional = 1,
            /// <summary>
            /// When a cabinet parent has this LinkList, the associated unit will PROMPT the end user to decide whether or not the unit should be added to the cabinet or not. Users can also switch 'prompt user' off which will then adopt the specified default, ie automatically add or not depending on this setting.
            /// </summary>
            Prompted = 2,
        }
        /// <summary>
        /// The internal Script Pointer Cast Object.
        /// </summary>
        private unsafe CcgSSLLUnitName* fScriptObj;
        /// <summary>
        /// The internal subscribed dependencies dictionary.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;

        /// <summary>
        /// The subscriber.
        /// </summary>
        private ISubscribable fSubscriber;

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="_disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool _disposing)
        {
            // Cleanup precedes base disposal in both branches. Each base call is in a finally, so
            // it runs even if Cleanup throws and the exception then propagates.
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
                // This branch, taken when _disposing is false, also calls GC.SuppressFinalize and
                // passes false to the base.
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
        internal unsafe CcgSSLLUnitName* GetScriptObj()
        {
            // The native pointer is returned unchecked and may be null.
            return fScriptObj;
        }

        /// <summary>
        /// Subscribes the specified dependency.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="scriptObj">The script object.</param>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            // While fDependencies is null no subscription is kept.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // Subscriptions are keyed by native address. A second one for the same address is
                // ignored, so the original dependency stays and Add does not throw.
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
            // While fDependencies is null there is nothing to remove.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // The entry is found by address alone, whatever dependency is passed. An unknown
                // address leaves the dictionary unchanged.
                if (fDependencies.ContainsKey(ptr))
                {
                    fDependencies.Remove(ptr);
                }
            }
        }
    }
}
