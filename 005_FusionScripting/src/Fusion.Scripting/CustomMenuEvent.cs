/*
 * Keeps an ordered list of menu handlers. The + and - operators change that list in place, and
 * DoClick invokes the handlers in the order they were added. Unlike CustomButtonEvent, it has no
 * owning button, so no update call follows a change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
    public class CustomMenuEvent : IDisposable
    {
        private List<MenuEventHandler> fHandlers;

        public CustomMenuEvent()
        {
            fHandlers = new List<MenuEventHandler>();
        }

        private void fnCleanup()
        {
        }

        /// <summary>
        /// This mutates and returns left, so `evt += h` keeps the same instance. A null left throws
        /// NullReferenceException.
        /// </summary>
        public static CustomMenuEvent operator + (CustomMenuEvent left, MenuEventHandler right)
        {
            left.fHandlers.Add(right);
            return left;
        }

        public static CustomMenuEvent operator -(CustomMenuEvent left, MenuEventHandler right)
        {
            // Only the first matching handler is removed; removing one that is absent does
            // nothing.
            left.fHandlers.Remove(right);
            return left;
        }

        #region protected methods
        internal virtual void DoClick(Object sender, MenuEventArgs e)
        {
            MenuEventHandler action;

            // An exception from one handler stops the rest. Changing the list during the loop
            // makes the next MoveNext throw InvalidOperationException.
            IEnumerator<MenuEventHandler> i = fHandlers.GetEnumerator();

            if (i.MoveNext())
            {
                do
                {
                    action = i.Current;
                    action(sender, e);
                } while (i.MoveNext());
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                fnCleanup();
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
