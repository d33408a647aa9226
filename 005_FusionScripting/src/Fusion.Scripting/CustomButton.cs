/*
 * CustomButtonEvent keeps an ordered list of click handlers for one CustomButton. Its + and -
 * operators change that list and call the button's UpdateHandler after each change. DoClick runs
 * the handlers in the order they were added. CustomButton holds display settings (text, two icons,
 * tooltip, description and a small-icon flag) plus an Id. The Id starts at UInt32.MaxValue until
 * the internal setter assigns one. The button also holds a native system pointer, set at
 * construction or later through SetSystem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Fusion.Scripting
{
    public class CustomButtonEvent : IDisposable
    {
        private CustomButton fButton;
        private List<CustomButtonEventHandler> fHandlers;

        public CustomButtonEvent(CustomButton button)
        {
            fButton = button;
            fHandlers = new List<CustomButtonEventHandler>();
        }

        private void fnCleanup()
        {
        }

        /// <summary>
        /// This mutates left and returns the same instance, so `evt += h` keeps the event object. A
        /// null left throws NullReferenceException.
        /// </summary>
        public static CustomButtonEvent operator + (CustomButtonEvent left, CustomButtonEventHandler right)
        {
            left.fHandlers.Add(right);
            left.fButton.UpdateHandler();
            return left;
        }

        public static CustomButtonEvent operator -(CustomButtonEvent left, CustomButtonEventHandler right)
        {
            // List.Remove drops only the first matching handler. Removing a handler that is not
            // present changes nothing, but UpdateHandler is still called.
            left.fHandlers.Remove(right);
            left.fButton.UpdateHandler();
            return left;
        }

        #region protected methods

        /// <summary>
        /// Unlike the operators, AddHandler and RemoveHandler change the list without calling
        /// UpdateHandler on the button.
        /// </summary>
        internal void AddHandler(CustomButtonEventHandler handler)
        {
            fHandlers.Add(handler);
        }

        internal void RemoveHandler(CustomButtonEventHandler handler)
        {
            fHandlers.Remove(handler);
        }

        internal void DoClick(Object sender, PPSystemEventArgs e)
        {
            CustomButtonEventHandler action;

            // Handlers run in the order they were added. If one throws, the rest are skipped. If a
            // handler changes the list during the loop, the List enumerator throws
            // InvalidOperationException on the next MoveNext.
            IEnumerator<CustomButtonEventHandler> i = fHandlers.GetEnumerator();

            if (i.MoveNext())
            {
                do
                {
                    action = i.Current;
                    action(sender, e);
                } while (i.MoveNext());
            }
        }
        /// <summary>
        /// MarshalAs U1 marshals the flag as a single byte.
        /// </summary>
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

    public partial class CustomButton
    {
        /// <summary>
        /// The parameterless constructor creates this field; the internal constructor leaves its
        /// setup to Init.
        /// </summary>
        public CustomButtonEvent OnClick;
        private UInt32 fId;
        private CustomButtonEventHandler fOnClick;
        private String fButtonText;
        private Icon fIcon;
        private Icon fSmallIcon;
        private String fToolTip;
        private String fDescription;
        private Boolean fUseSmallIcon;
        unsafe private CffPPSystem* fSystem;

        unsafe internal CustomButton(CffPPSystem* system, CffEventCustomAction* action)
        {
            fId = UInt32.MaxValue;
            fSystem = system;
            // The event action pointer is reinterpreted as a CffCustomAction so Init can read it.
            Init(system, (CffCustomAction*)action);
        }

        unsafe public CustomButton()
        {
            fId = UInt32.MaxValue;
            fOnClick = null;
            fButtonText = "";
            fIcon = null;
            fSmallIcon = null;
            fToolTip = "";
            fDescription = "";
            fUseSmallIcon = false;
            fSystem = null;
            // The event is created last and is given this button, so its operators can call
            // UpdateHandler on it.
            OnClick = new CustomButtonEvent(this);
        }

        unsafe internal void SetSystem(CffPPSystem* system)
        {
            // This replaces the pointer given at construction; later native lookups use the new
            // system.
            fSystem = system;
        }

        public UInt32 Id
        {
            get
            {
                return fId;
            }
            internal set
            {
                fId = value;
            }
        }

        public String Text
        {
            get
            {
                return fButtonText;
            }
            set
            {
                fButtonText = value;
            }
        }

        public Icon Icon
        {
            get
            {
                return fIcon;
            }
            set
            {
                fIcon = value;
            }
        }

        public Icon SmallIcon
        {
            get
            {
                return fSmallIcon;
            }
            set
            {
                fSmallIcon = value;
            }
        }

        public String ToolTip
        {
            get
            {
                return fToolTip;
            }
            set
            {
                fToolTip = value;
            }
        }

        public String Description
        {
            get
            {
                return fDescription;
            }
            set
            {
                fDescription = value;
            }
        }

        public Boolean UseSmallIcon
        {
            // The flag is marshalled as one byte both on the getter's return and on the setter's
            // parameter.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return fUseSmallIcon;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                fUseSmallIcon = value;
            }
        }
    }
}
