/*
 * Checks that a room's objects accept a change to their IsInternal flag only when they are doors
 * or windows, showing a message box for each object that breaks this. Each object's flag is
 * flipped, read back and then restored, so the room ends as it started. It always returns true, so
 * failures show only as message boxes.
 */
using System.Windows.Forms;

using Fusion;
using Fusion.Scripting;

namespace Zensania.Example
{
    public class TestRmObject
	{
        [Main, EntryName("TestRmObject")]
        public static bool TestRoomObject(Room room)
        {
	      int nObjects = room.CountObjects();
	      // Object indices run from 1 up to and including the count; null objects are skipped.
	      for (int i = 1; i <= nObjects; ++i)
	      {
	          RoomObj obj = room.GetNthObject(i);
	          if (obj == null) continue;
		
                bool fInternal;
		
	          fInternal = obj.IsInternal;
	      
	          EObjectClass eObjClass = obj.ObjectClass;
	          if (eObjClass == EObjectClass.Door)
	          {
			obj.SetIsInternal(!fInternal);
			if (obj.IsInternal == fInternal)
			{
		            MessageBox.Show("TestRoomObject failed: Cannot set the 'IsInternal' flag for door objects");    
			}
			else	obj.SetIsInternal(fInternal);
	          } else if (eObjClass == EObjectClass.Window)
	          {
			obj.SetIsInternal(!fInternal);
			if (obj.IsInternal == fInternal)
			{
		            MessageBox.Show("TestRoomObject failed: Cannot set the 'IsInternal' flag for window objects"); 
			}
			else	obj.SetIsInternal(fInternal);
	          } 
	          else
	          {
			// Other classes should ignore the set; restoring is needed only if the flag changed.
			obj.SetIsInternal(!fInternal);
			if (obj.IsInternal != fInternal)
			{
		            MessageBox.Show("TestRoomObject failed: Can set the 'IsInternal' flag for objects that are not a door/window");
			    obj.SetIsInternal(fInternal);
			} 
	          }
	      }  // for i

            return true;
        }
    }
}
