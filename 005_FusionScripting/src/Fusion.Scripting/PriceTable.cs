using System;
using System.Collections.Generic;

namespace Fusion.Scripting
{
    /// <summary>
    /// A price table usually used for the appliance price tables. That is, these types of tables are defined within a catalogue so options can be selected within the Cabinet (especially plustools) to give the user total cost of cabinet
    /// </summary>
    public partial class PriceTable : Table, ISubscribable, IDisposable
    {
        /// <summary>
        /// The block Table Type
        /// </summary>
        public enum EBlockTableType
        {
            /// <summary>
            /// The exclusion table type - there is nothing to define in the table, the block is either included or excluded
            /// </summary>
            Exclusion = 1,
            /// <summary>
            /// The normal table type - select the block using a standard cost argument value or using an expression
            /// </summary>
            Normal = 0,
            /// <summary>
            /// The surcharge table type - priced by whether any surcharge criteria is applied
            /// </summary>
            Surcharge = 2,
        }
        /// <summary>
        /// The internal Script Pointer Cast Object.
        /// </summary>
        private unsafe CcgSSTable* fScriptObj;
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
            // Cleanup runs before the base disposal in both branches. The finally ensures
            // base.Dispose still runs when Cleanup throws, and the exception then propagates.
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
                // With _disposing false, this branch also suppresses finalization and passes false
                // to the base.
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
        internal unsafe CcgSSTable* GetScriptObj()
        {
            // Returns the stored native pointer as is, with no null check.
            return fScriptObj;
        }

        /// <summary>
        /// Subscribes the specified dependency.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="scriptObj">The script object.</param>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            // A null dictionary means the dependency is not kept.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // Entries are keyed by native address. A repeat subscription is ignored, so the
                // first dependency remains and Add cannot throw on a duplicate.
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
            // A null dictionary means nothing is removed.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // Only the address is used to find the entry. An unknown address leaves the
                // dictionary unchanged.
                if (fDependencies.ContainsKey(ptr))
                {
                    fDependencies.Remove(ptr);
                }
            }
        }
    }
}
