/*
 * Holds handlers of one delegate type for a system event type, each delegate keyed in a dictionary
 * to a GCHandle. The + and - operators add or remove a handler on the left operand and return that
 * same instance, so += and -= keep the object in place; disposing clears the list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
    public partial class PPSystemEvent<_Type> : IDisposable where _Type : Delegate
    {
        private PPSystemBase fSystem;
        private Dictionary<_Type, GCHandle> fEventList;
        private essSystemEventType fEventType;

        public static PPSystemEvent<_Type> operator + (PPSystemEvent<_Type> left, _Type right) 
        {
            // Calling Add on a null left operand throws NullReferenceException, so the event
            // object must exist before handlers are added.
            left.Add(right);
            return left;
        }

        public static PPSystemEvent<_Type> operator -(PPSystemEvent<_Type> left, _Type right)
        {
            left.Remove(right);
            return left;
        }

        #region Implementation

        protected Dictionary<_Type, GCHandle> GetEventList()
        {
            return fEventList;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                Clear();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
