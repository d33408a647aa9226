using System;
using System.Collections.Generic;

namespace Fusion.Scripting
{
    /// <summary>
    /// A Cursor movement
    /// </summary>
    public partial class CursorMove : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// Whether the movement should be done before the handling or after the handling.
        /// </summary>
        public enum ECursorMoveType
        {
            /// <summary>
            /// Post handling
            /// </summary>
            Post = 1,
            /// <summary>
            /// Pre handling
            /// </summary>
            Pre = 0,
        }
        /// <summary>
        /// Flag to indicate how the cursor move of the unit should be defined.
        /// </summary>
        public enum ECursorMoveFlag
        {
            /// <summary>
            /// movement distance is defined by 'specified dist'
            /// </summary>
            SpecifiedDist = 0,
            /// <summary>
            /// movement distance is equal to unit, in the negative direction
            /// </summary>
            UnitDistNeg = 2,
            /// <summary>
            /// movement distance is equal to unit, in the positive direction
            /// </summary>
            UnitDistPos = 1,
        }
        /// <summary>
        /// The internal Script Pointer Cast Object.
        /// </summary>
        private unsafe CcgSSCursorMove* fScriptObj;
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
            // Cleanup always runs before the base disposal. The finally makes sure base.Dispose
            // runs even when Cleanup throws.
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
                // On the false path GC.SuppressFinalize is also called, and base.Dispose receives
                // false.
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
        internal unsafe CcgSSCursorMove* GetScriptObj()
        {
            // The native pointer is returned as stored, without a null check.
            return fScriptObj;
        }

        /// <summary>
        /// Subscribes the specified dependency.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="scriptObj">The script object.</param>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            // A null dependency dictionary turns Subscribe into a no-op.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // Entries are keyed by native address. Subscribing the same address again keeps
                // the original dependency and avoids the exception Add would raise.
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
            // Unsubscribe likewise does nothing when the dictionary is null.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // Removal goes by address alone, and an unknown address changes nothing.
                if (fDependencies.ContainsKey(ptr))
                {
                    fDependencies.Remove(ptr);
                }
            }
        }
    }
}
