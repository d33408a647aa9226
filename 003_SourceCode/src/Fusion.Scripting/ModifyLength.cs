/*
 * Modifier that sets the parent object's first size to 1200 while keeping its other two sizes as
 * read, and returns true; the passed object's own sizes are not changed.
 */
using System.Windows.Forms;

using Newtonsoft.Json;

namespace Fusion.Scripting
{
	public class ModifyLength 
	{
        [ModifierAttribute()]
        public static bool ScriptMain(RoomObj obj, int type)
        {
            RoomObj parent = obj.GetParentObject();

		    Distance AX = new Distance(0);
		    Distance AY = new Distance(0);
		    Distance AZ = new Distance(0);
		    parent.GetSizes(ref AX, ref AY, ref AZ);

			Distance newLength = new Distance(1200);
			parent.SetSizes(newLength, AY, AZ);

			return true;
		}
	}
}
