/*
 * Closes rooms for the scripting layer. CloseRoom disposes a Room directly. Unsubscribe closes the
 * native room behind a tracked script pointer, stores the native result in fLastError and stops
 * tracking the pointer.
 */
using System;
using System.Collections.Generic;

namespace Fusion.Scripting {
  public class RoomManager : Manager {

    public RoomManager() : base(IntPtr.Zero, UserFoldersMode.LegacyFolders) {
    }

    public void CloseRoom(Room room) {
      if (null != room) {
        room.Dispose();
      }
    }
    public unsafe override void Unsubscribe(IDisposable @object, CssObject* scriptObj) {
      if (null != fDependencies) {
        IntPtr desired = new IntPtr(scriptObj);
        if (fDependencies.ContainsKey(desired)) {
          Room r = @object as Room;
          if (null != r) {
            // If the Room has no script object, fLastError is reset to 0.
            Int32 retVal = 0;           
            CfnRoom* pRoom = r.GetScriptObj();
            if (null != pRoom) {
              retVal = Module1.rmCloseRoom(Module1.GetDocumentRoom(Module1.GetRoomDocument(pRoom))); 
            }
            // store the return value here so that it can be checked later if required
            fLastError = retVal;
          }
          // The key is removed even when the object is not a Room, so a repeat call with the same
          // pointer does nothing.
          fDependencies.Remove(desired);
        }
      }
      GC.KeepAlive(this);
    }
  }
}
