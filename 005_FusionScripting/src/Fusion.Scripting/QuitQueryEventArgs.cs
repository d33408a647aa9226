/*
 * Carries the room being asked about during a quit query and a CanQuit flag. The flag starts at
 * the constructor's value and handlers may overwrite it; its accessors are marked to marshal it as
 * a one-byte value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
    public class QuitQueryEventArgs : EventArgs
    {
        private Room fRoom;
        private Boolean fCanQuit;

        public QuitQueryEventArgs(Room room, [MarshalAs(UnmanagedType.U1)] Boolean canQuit)
        {
            fRoom = room;
            fCanQuit = canQuit;
        }

        public Room Room
        {
            get
            {
                return fRoom;
            }
        }

        public Boolean CanQuit
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return fCanQuit;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                fCanQuit = value;
            }
        }
    }
}
