using System.Windows.Forms;

using Fusion.FusionSystem;
using Fusion.FusionType;
using Fusion.FusionTypeConverter;
using Fusion.Room;
using Fusion.Catalogue;
using Fusion.FusionScripting;
using Newtonsoft.Json;
using PPSCompanyComponent;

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
