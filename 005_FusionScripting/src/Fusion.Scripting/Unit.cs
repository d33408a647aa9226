using System;
using System.Collections.Generic;

namespace Fusion.Scripting
{
    public partial class Unit : SeriesDependent, ISubscribable, IDisposable
    {
        /// <summary>
        /// The joint definition within the unit - used by getEndExtremity
        /// </summary>
        public enum EJointType
        {
            /// <summary>
            /// The bisector
            /// </summary>
            Bisector = 5,
            /// <summary>
            /// The extrapolate left
            /// </summary>
            ExtrapolateLeft = 3,
            /// <summary>
            /// The extrapolate right
            /// </summary>
            ExtrapolateRight = 4,
            /// <summary>
            /// The middle
            /// </summary>
            Middle = 2,
            /// <summary>
            /// The normal left
            /// </summary>
            NormalLeft = 0,
            /// <summary>
            /// The normal right
            /// </summary>
            NormalRight = 1,
            /// <summary>
            /// The postform normal left
            /// </summary>
            PostformNormalLeft = 7,
            /// <summary>
            /// The postform normal right
            /// </summary>
            PostformNormalRight = 8,
            /// <summary>
            /// The user
            /// </summary>
            User = 6,
        }
        /// <summary>
        /// The type of window (Velux or Dormer)
        /// </summary>
        public enum EWindowType
        {
            /// <summary>
            /// The Dormer Roof window.
            /// </summary>
            Dormer = 0,
            /// <summary>
            /// The Roof Velux window.
            /// </summary>
            Velux = 1,
        }
        /// <summary>
        /// The internal Script Pointer Cast Object.
        /// </summary>
        private unsafe CcgSSUnit* fScriptObj;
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
            // Both branches run Cleanup before the base disposal. Placing the base call in a
            // finally means it still happens when Cleanup throws, and the exception then continues
            // to the caller.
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
                // This branch, for _disposing false, additionally calls GC.SuppressFinalize and
                // hands false to the base.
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
        internal unsafe CcgSSUnit* GetScriptObj()
        {
            // The stored native pointer is returned without a null or disposal check, so it may be
            // null.
            return fScriptObj;
        }

        /// <summary>
        /// Subscribes the specified dependency.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="scriptObj">The script object.</param>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            // If fDependencies is null the subscription is silently dropped.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // Each native address holds at most one dependency. A repeated address keeps the
                // first registration and never reaches Add, which would throw on the duplicate
                // key.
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
            // If fDependencies is null there is nothing to remove and the call returns.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // The entry is chosen by address alone, whatever dependency is passed. An address
                // that was never subscribed leaves the dictionary unchanged.
                if (fDependencies.ContainsKey(ptr))
                {
                    fDependencies.Remove(ptr);
                }
            }
        }
    }
}
