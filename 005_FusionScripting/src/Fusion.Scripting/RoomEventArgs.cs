/*
 * Carries the room an event concerns, read-only, and a Result flag that starts false and that
 * handlers may set; the flag's accessors are marked to marshal it as a one-byte value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
    public class RoomEventArgs : EventArgs
    {
        private Room fRoom;
        private Boolean fResult;

        public RoomEventArgs(Room room)
        {
            fRoom = room;
            fResult = false;
        }

        public Room Room
        {
            get
            {
                return fRoom;
            }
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
}
