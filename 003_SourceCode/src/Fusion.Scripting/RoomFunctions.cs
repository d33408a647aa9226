
/*
 * Extension methods on Room that find a unit by name: one searches the room's catalogues and
 * returns the first catalogue Unit found, and the other returns the first placed RoomObj whose
 * UnitName matches. Both count from 1, skip null entries, return null when nothing matches and end
 * their loop by pushing the index past the count.
 */
namespace Fusion.Scripting
{
	internal static class RoomFunctions
	{
		public static Unit TRoom_GetCatUnitBasedOnName(this Room theParam, string theUnitName)
		{
			Unit returnUnit = null;

			int catCount = theParam.CountCatRefs();
			for (int i = 1; i <= catCount; i++)
			{
				CatRef currentRef = theParam.GetCatRef(i);
				if (currentRef != null)
				{
					Catalogue cat = currentRef.GetCat();
					if (cat != null)
					{
						returnUnit = cat.GetUnit(theUnitName);
						if (returnUnit != null)
						{
							i = catCount + 1;
						}
					}
				}
			}

			return returnUnit;
		}

		public static RoomObj TRoom_GetUnitBasedOnName(this Room theParam, string theUnitName)
		{
			RoomObj theUnit = null;

			int objectCount = theParam.CountObjects();
			if (objectCount > 0)
			{
				for (int i = 1; i <= objectCount; ++i)
				{
					RoomObj currentObj = theParam.GetNthObject(i);

					// Names are compared with ==, an exact, case-sensitive match.
					if ((currentObj != null) && (currentObj.UnitName == theUnitName))
					{
						theUnit = currentObj;
						i = objectCount + 1;
					}
				}
			}

			return theUnit;
		}
	}
}
