/*
 * Defines the event arguments for a menu action, whose Result starts false for handlers to set,
 * and a custom menu item holding an id, button text and a click event. The internal constructor
 * ties the item to a native system and action through Init, while the public one leaves it unbound
 * with a new OnClick event of its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
    public class MenuEventArgs : EventArgs
    {
        private Boolean fResult;

        public MenuEventArgs()
        {
            fResult = false;
        }

        public Boolean Result
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return fResult;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                fResult = value;
            }
        }
    }

    public partial class CustomMenu
    {
        public CustomMenuEvent OnClick;
        private UInt32 fId;
        private String fButtonText;
        unsafe private CffPPSystem* fSystem;

        unsafe internal CustomMenu(CffPPSystem* system, CffCustomMenuAction* action)
        {
            // UInt32.MaxValue is the starting id in both constructors; only code in this assembly
            // can change it, through the internal setter.
            fId = UInt32.MaxValue;
            fSystem = system;
            Init(system, action);
        }

        unsafe public CustomMenu()
        {
            fId = UInt32.MaxValue;
            fSystem = null;
            OnClick = new CustomMenuEvent();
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
    }
}
