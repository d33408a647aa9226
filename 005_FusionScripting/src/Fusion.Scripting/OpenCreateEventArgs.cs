/*
 * Carries a room open or create notice to handlers: the owning PPSystem, a 16-bit room reference
 * and the reason. All three are set once by the constructor and exposed read-only.
 */
using System;
using System.Runtime.CompilerServices;

namespace Fusion.Scripting
{
    public class OpenCreateEventArgs : EventArgs
    {
        private Int16 fRoomRef;
        private RoomOpenCreateReason fReason;
        private PPSystem fPPSystem;

        /// <summary>
        /// No argument is checked, so a null system is stored as given.
        /// </summary>
        public OpenCreateEventArgs(PPSystem ppSystem, Int16 roomRef, RoomOpenCreateReason reason)
        {
            fRoomRef = roomRef;
            fReason = reason;
            fPPSystem = ppSystem;
        }

        public Int16 RoomRef
        {
            get
            {
                return fRoomRef;
            }
        }

        public RoomOpenCreateReason Reason
        {
            get
            {
                return fReason;
            }
        }

        public PPSystem PPSystem
        {
            get
            {
                return fPPSystem;
            }
        }
    }
}
