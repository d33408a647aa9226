using System;
using System.Collections.Generic;
using System.Reflection;

namespace Fusion.Scripting
{
    /// <summary>
    /// A parameter within a unit or cabinet
    /// </summary>
    public partial class Parameter : SeriesDependent, ISubscribable, IDisposable
    {
        /// <summary>
        /// When a calculation uses more than a single operator, it will evaluate one or two operators at a time, according to the following:
        /// </summary>
        public enum EParamCalculation
        {
            /// <summary>
            /// Only the first combination of arguments are used, based upon the declared order.
            /// </summary>
            First = 1,
            /// <summary>
            /// The first combinations of arguments are combined (based on the order listed in the 'parameter entries' table) - and these are then available to the second-combinations of arguments.
            /// </summary>
            Second = 2,
            /// <summary>
            /// The first and second combinations of arguments are combined (based on the order listed in the 'parameter entries' table) - and these are then available to third-combinations of arguments.
            /// </summary>
            Third = 3,
        }
        /// <summary>
        /// The type of Operator
        /// </summary>
        public enum EOperator
        {
            /// <summary>
            /// Set or Return value
            /// </summary>
            Equals = 0,
            /// <summary>
            /// Plus
            /// </summary>
            Plus = 1,
            /// <summary>
            /// Minus (subtraction)
            /// </summary>
            Minus = 2,
            /// <summary>
            /// Multiply
            /// </summary>
            Multiply = 3,
            /// <summary>
            /// Divide
            /// </summary>
            Divide = 4,
            /// <summary>
            /// Multiply by SIN
            /// </summary>
            MultiplySin = 5,
            /// <summary>
            /// Multiply by Cos
            /// </summary>
            MultiplyCos = 6,
            /// <summary>
            /// Multiply by Tan
            /// </summary>
            MultiplyTan = 7,
        }
        /// <summary>
        /// The internal Script Pointer Cast Object.
        /// </summary>
        private unsafe CcgSSParam* fScriptObj;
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
            // Both branches call Cleanup before the base disposal. The base call sits in a
            // finally, so it still runs when Cleanup throws, and the exception then reaches the
            // caller.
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
                // When _disposing is false this branch also calls GC.SuppressFinalize, and the
                // base is disposed with false.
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
        internal unsafe CcgSSParam* GetScriptObj()
        {
            // The native pointer is handed back exactly as stored, with no null or disposal check.
            return fScriptObj;
        }

        /// <summary>
        /// Subscribes the specified dependency.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="scriptObj">The script object.</param>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            // If fDependencies is null the dependency is not recorded anywhere.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // Each native address has at most one entry. Subscribing an address again keeps
                // the first dependency and skips Add, which would otherwise throw on the duplicate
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
            // If fDependencies is null the call returns without change.
            if (fDependencies != null)
            {
                IntPtr ptr = new IntPtr(scriptObj);
                // The address alone picks the entry, whatever dependency is passed. An address
                // never subscribed leaves the dictionary as it was.
                if (fDependencies.ContainsKey(ptr))
                {
                    fDependencies.Remove(ptr);
                }
            }
        }
    }
}
