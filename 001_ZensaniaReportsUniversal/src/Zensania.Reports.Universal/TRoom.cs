/*
 * Groups, counts, sorts and looks up the room objects of a Room for reporting, working on 1-based
 * LegacyArray lists of RoomObj that callers pass in and that most methods change in place. The
 * Quantify methods merge matching objects into one entry each and record the merged count in a
 * parallel quantity list at the same position. The Sort methods reorder by annotation, order code
 * or link index using bubble sort or insertion. The QSort methods build a parallel list of integer
 * keys and hand both lists to TRoom_QuickSort, which swaps keys and objects together. The
 * remaining methods read catalogue, unit and file details from the Room.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    public static class TRoom
    {
        /// <summary>
        /// Single shared instance, created when the class is first used.
        /// </summary>
        private static Fusion.Scripting.FusionSystem kSystem = new Fusion.Scripting.FusionSystem();

        /// <summary>
        /// Collapses objects with the same OrderCode into the first one and counts them. When
        /// VARobjQtys starts empty, codes [A,B,A,A] leave objects [A,B] and quantities [3,1].
        /// </summary>
        public static bool TRoom_QuantifyObjsByOrderCode(Room _object, ref LegacyArray<RoomObj> VARobjects, ref LegacyArray<int> VARobjQtys)
        {
            int objectCount = VARobjects.Count();
            if (objectCount > 0)
            {
                // Seeds one quantity of 1 per object, so quantity positions line up with object
                // positions before any merging.
                for (int i = 1; i <= objectCount; i++)
                {
                    VARobjQtys.AddItem(1);
                }
                string orderCode = string.Empty;
                // The bound is read again on each pass, so deletions below shrink the range and
                // removed positions are never visited.
                for (int j = 1; j <= objectCount; j++)
                {
                    RoomObj roomObj = VARobjects[j];
                    if (roomObj != null)
                    {
                        orderCode = roomObj.OrderCode;
                        int k = j + 1;
                        // k is not advanced after a match, because the Delete shifts the next
                        // object down into position k, which must then be checked.
                        while (k <= objectCount)
                        {
                            RoomObj otherObj = VARobjects[k];
                            if (otherObj != null)
                            {
                                if (otherObj.OrderCode == orderCode)
                                {
                                    // Both lists are shortened at the same position so that each
                                    // quantity stays beside its object.
                                    VARobjQtys[j]++;
                                    VARobjQtys.Delete(k);
                                    VARobjects.Delete(k);
                                    objectCount--;
                                }
                                else
                                {
                                    k++;
                                }
                            }
                            else
                            {
                                k++;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Merges objects with the same UnitName into the first occurrence and appends one count
        /// per remaining object to objQtys. Input [X,Y,X] leaves objects [X,Y] and counts [2,1].
        /// Only objectsArray is shortened, and objQtys is only appended to.
        /// </summary>
        public static bool TRoom_QuantifyObjsByUnitName(Room _object, LegacyArray<RoomObj> objectsArray, LegacyArray<int> objQtys)
        {
            RoomObj roomObj = null;
            RoomObj otherObj = null;
            int objectCount = objectsArray.Count();
            // The bound is read again on each pass, so it follows objectCount as duplicates are
            // removed.
            for (int i = 1; i <= objectCount; i++)
            {
                int quantity = 1;
                // Pairs with a null object on either side never merge, so each null keeps its own
                // count of 1.
                for (int j = i + 1; j <= objectCount; j++)
                {
                    roomObj = objectsArray[i];
                    otherObj = objectsArray[j];
                    if (roomObj != null && otherObj != null && roomObj.UnitName == otherObj.UnitName && j != i)
                    {
                        quantity++;
                        // The j-- cancels the loop's j++, so the object that shifts into position
                        // j is compared next.
                        objectsArray.Delete(j);
                        j--;
                        objectCount--;
                    }
                }
                // A count is appended for each surviving position i, in order, so objQtys lines up
                // with the shortened objectsArray.
                objQtys.AddItem(quantity);
            }
            return false;
        }

        /// <summary>
        /// Merges later objects into an earlier one only when every compared property matches, and
        /// adds to that object's quantity. The properties are order code, description, retail and
        /// surcharge price, VAT category, handing, sizes and the DLT block entries. A null object
        /// keeps its place with a quantity of 1.
        /// </summary>
        public static bool TRoom_QuantifyObjsByDifferences(Room _object, ref LegacyArray<RoomObj> VARobjectsArray, ref LegacyArray<int> VARobjQtys)
        {
            int objectCount = VARobjectsArray.Count();
            if (objectCount > 0)
            {
                int i = 1;
                while (i <= objectCount)
                {
                    RoomObj roomObj = VARobjectsArray[i];
                    // The quantity for position i is appended before any merging, so VARobjQtys[i]
                    // exists when matches below increment it.
                    VARobjQtys.AddItem(1);
                    if (roomObj != null)
                    {
                        int otherIndex = i + 1;
                        while (otherIndex <= objectCount)
                        {
                            // isSame starts true and each failed test clears it. A pair is merged
                            // only if no test clears it.
                            bool isSame = true;
                            RoomObj otherObj = VARobjectsArray[otherIndex];
                            if (otherObj != null)
                            {
                                // The cheap field comparisons come first, and each nested test
                                // runs only when all earlier ones passed.
                                if (roomObj.OrderCode == otherObj.OrderCode)
                                {
                                    if (roomObj.Description == otherObj.Description)
                                    {
                                        if (roomObj.RealRetailPrice == otherObj.RealRetailPrice)
                                        {
                                            if (roomObj.SurchargePrice == otherObj.SurchargePrice)
                                            {
                                                if (roomObj.VATCategory == otherObj.VATCategory)
                                                {
                                                    // Both handing flags must agree, so a left-handed
                                                    // object never merges with a right-handed or
                                                    // unhanded one.
                                                    bool isLeftHanded = roomObj.IsLeftHanded();
                                                    bool isRightHanded = roomObj.IsRightHanded();
                                                    bool otherIsLeftHanded = otherObj.IsLeftHanded();
                                                    bool otherIsRightHanded = otherObj.IsRightHanded();
                                                    if (isLeftHanded == otherIsLeftHanded && isRightHanded == otherIsRightHanded)
                                                    {
                                                        // GetSizes fills the three distances through ref, so
                                                        // they are seeded with zero first.
                                                        Distance xSize = new Distance(0.0);
                                                        Distance ySize = new Distance(0.0);
                                                        Distance zSize = new Distance(0.0);
                                                        roomObj.GetSizes(ref xSize, ref ySize, ref zSize);
                                                        Distance otherXSize = new Distance(0.0);
                                                        Distance otherYSize = new Distance(0.0);
                                                        Distance otherZSize = new Distance(0.0);
                                                        otherObj.GetSizes(ref otherXSize, ref otherYSize, ref otherZSize);
                                                        // All three dimensions must be equal. For example,
                                                        // 600 by 720 by 560 against 600 by 720 by 580 stays
                                                        // separate.
                                                        if (otherXSize == xSize && otherYSize == ySize && otherZSize == zSize)
                                                        {
                                                            DLTBlock dltblock = roomObj.GetObjectDLTBlockObj();
                                                            DLTBlock dltblock2 = otherObj.GetObjectDLTBlockObj();
                                                            // If either object has no DLT block, this whole
                                                            // check is skipped, isSame stays true, and the pair
                                                            // is merged on the earlier tests alone.
                                                            if (dltblock2 != null && dltblock != null)
                                                            {
                                                                LegacyArray<int> dltTypes = new LegacyArray<int>();
                                                                LegacyArray<int> otherDltTypes = new LegacyArray<int>();
                                                                dltTypes = dltblock.GetTypesWithValidEntries(false);
                                                                otherDltTypes = dltblock2.GetTypesWithValidEntries(false);
                                                                int typeCount = dltTypes.Count();
                                                                int otherTypeCount = otherDltTypes.Count();
                                                                // The two lists of types with valid entries must
                                                                // match in length and then position by position, so
                                                                // the same types in a different order do not count
                                                                // as the same.
                                                                if (typeCount == otherTypeCount)
                                                                {
                                                                    int j = 1;
                                                                    // Exits as soon as any type differs, because isSame
                                                                    // guards the loop.
                                                                    while (j <= typeCount && isSame)
                                                                    {
                                                                        int dltType = dltTypes[j];
                                                                        int otherDltType = otherDltTypes[j];
                                                                        if (dltType == otherDltType)
                                                                        {
                                                                            string dltTypeDescription = dltblock.GetDLTTypeDescription(dltType);
                                                                            string dltTypeDescription2 = dltblock2.GetDLTTypeDescription(otherDltType);
                                                                            if (dltTypeDescription == dltTypeDescription2)
                                                                            {
                                                                                string dltEntryDescription = dltblock.GetDLTEntryDescription(dltType);
                                                                                string dltEntryDescription2 = dltblock2.GetDLTEntryDescription(otherDltType);
                                                                                if (dltEntryDescription == dltEntryDescription2)
                                                                                {
                                                                                    // For each type, the colour link counts must match,
                                                                                    // then each nth link, its description and its
                                                                                    // material description.
                                                                                    int colourLinkCount = dltblock.CountDLTColourLinks(dltType);
                                                                                    int otherColourLinkCount = dltblock2.CountDLTColourLinks(otherDltType);
                                                                                    if (colourLinkCount == otherColourLinkCount)
                                                                                    {
                                                                                        int k = 1;
                                                                                        while (k <= colourLinkCount && isSame)
                                                                                        {
                                                                                            int nthDLTColourLink = dltblock.GetNthDLTColourLink(dltType, k);
                                                                                            // The first object's dltType is passed for both
                                                                                            // blocks, which is equal to otherDltType because of
                                                                                            // the test above.
                                                                                            int nthDLTColourLink2 = dltblock2.GetNthDLTColourLink(dltType, k);
                                                                                            if (nthDLTColourLink == nthDLTColourLink2)
                                                                                            {
                                                                                                string dltcolourLinkDescription = dltblock.GetDLTColourLinkDescription(nthDLTColourLink);
                                                                                                string dltcolourLinkDescription2 = dltblock2.GetDLTColourLinkDescription(nthDLTColourLink2);
                                                                                                if (dltcolourLinkDescription == dltcolourLinkDescription2)
                                                                                                {
                                                                                                    string dltmaterialDescription = dltblock.GetDLTMaterialDescription(nthDLTColourLink);
                                                                                                    string dltmaterialDescription2 = dltblock2.GetDLTMaterialDescription(nthDLTColourLink2);
                                                                                                    if (!(dltmaterialDescription == dltmaterialDescription2))
                                                                                                    {
                                                                                                        isSame = false;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    isSame = false;
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                isSame = false;
                                                                                            }
                                                                                            k++;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        isSame = false;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    isSame = false;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                isSame = false;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            isSame = false;
                                                                        }
                                                                        j++;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    isSame = false;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            isSame = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        isSame = false;
                                                    }
                                                }
                                                else
                                                {
                                                    isSame = false;
                                                }
                                            }
                                            else
                                            {
                                                isSame = false;
                                            }
                                        }
                                        else
                                        {
                                            isSame = false;
                                        }
                                    }
                                    else
                                    {
                                        isSame = false;
                                    }
                                }
                                else
                                {
                                    isSame = false;
                                }
                                // On a match the duplicate is deleted. otherIndex-- cancels the
                                // otherIndex++ below, so the object that shifts into that position
                                // is checked next.
                                if (isSame)
                                {
                                    VARobjectsArray.Delete(otherIndex);
                                    objectCount--;
                                    otherIndex--;
                                    VARobjQtys[i]++;
                                }
                            }
                            otherIndex++;
                        }
                    }
                    i++;
                }
            }
            return true;
        }

        /// <summary>
        /// Bubble sorts objects in place by their Annotation read as an integer, ascending. A
        /// non-numeric annotation parses as 0 and sorts first. An empty list returns false, and a
        /// single object returns true unchanged.
        /// </summary>
        public static bool TRoom_SortObjsByAnnotPos(Room _object, ref LegacyArray<RoomObj> VARobjectsArray)
        {
            bool result = true;
            int objectCount = VARobjectsArray.Count();
            if (objectCount > 0)
            {
                // After each pass the largest key of positions 1..i+1 has moved to i+1, so the
                // next pass stops one position earlier.
                for (int i = objectCount - 1; i > 0; i--)
                {
                    bool swapped = false;
                    for (int j = 1; j <= i; j++)
                    {
                        int annotation = 0;
                        int nextAnnotation = 0;
                        // TryParse sets the value to 0 on failure, so "12" gives 12 and "A1" gives
                        // 0.
                        int.TryParse(VARobjectsArray[j].Annotation, out annotation);
                        int.TryParse(VARobjectsArray[j + 1].Annotation, out nextAnnotation);
                        if (annotation > nextAnnotation)
                        {
                            VARobjectsArray.Swap(j, j + 1);
                            swapped = true;
                        }
                    }
                    // A pass with no swaps means the list is already ordered.
                    if (swapped)
                    {
                        swapped = false;
                    }
                    else
                    {
                        // Setting i to 0 makes the loop test fail after the decrement, which ends
                        // the sort early.
                        i = 0;
                    }
                }
            }
            else
            {
                // Only an empty list gives false.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same bubble sort as TRoom_SortObjsByAnnotPos, ordering by OrderCode strings instead. Two
        /// objects are swapped when StringExtensions.IsGreater reports the first code as greater.
        /// An empty list returns false.
        /// </summary>
        public static bool TRoom_SortObjsByOrderCode(Room _object, ref LegacyArray<RoomObj> VARobjectsArray)
        {
            bool result = true;
            int objectCount = VARobjectsArray.Count();
            if (objectCount > 0)
            {
                for (int i = objectCount - 1; i > 0; i--)
                {
                    bool swapped = false;
                    for (int j = 1; j <= i; j++)
                    {
                        string orderCode = VARobjectsArray[j].OrderCode;
                        string orderCode2 = VARobjectsArray[j + 1].OrderCode;
                        // Equal codes are never swapped, so objects that share a code keep their
                        // relative order.
                        if (StringExtensions.IsGreater(orderCode, orderCode2))
                        {
                            VARobjectsArray.Swap(j, j + 1);
                            swapped = true;
                        }
                    }
                    if (swapped)
                    {
                        swapped = false;
                    }
                    else
                    {
                        i = 0;
                    }
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the list in ascending order of ObjectLinkIndex, read as an integer, by
        /// inserting each object into a new list. Null objects are left out of the result. Objects
        /// with equal indexes keep their input order.
        /// </summary>
        public static bool TRoom_SortObjsByItemListPos(Room _object, ref LegacyArray<RoomObj> VARobjectsArray)
        {
            int objectCount = VARobjectsArray.Count();
            if (objectCount > 0)
            {
                // The sorted copy replaces the caller's list only at the end, through the ref
                // parameter.
                LegacyArray<RoomObj> sortedObjects = new LegacyArray<RoomObj>();
                for (int i = 1; i <= objectCount; i++)
                {
                    RoomObj roomObj = VARobjectsArray[i];
                    if (roomObj != null)
                    {
                        string objectLinkIndex = roomObj.ObjectLinkIndex;
                        int sortedCount = sortedObjects.Count();
                        // The first non-null object starts the sorted list, since there is nothing
                        // to compare it with.
                        if (sortedCount == 0)
                        {
                            sortedObjects.AddItem(roomObj);
                        }
                        else
                        {
                            // With sorted keys [3,7], key 5 fails against 3, then goes before 7 at
                            // position 2. Key 9 fails against both and is appended when j reaches
                            // the last position.
                            for (int j = 1; j <= sortedCount; j++)
                            {
                                string objectLinkIndex2 = sortedObjects[j].ObjectLinkIndex;
                                // Convert.ToInt32 throws on text that is not an integer, so every
                                // link index must be numeric.
                                int linkIndex = Convert.ToInt32(objectLinkIndex);
                                int sortedLinkIndex = Convert.ToInt32(objectLinkIndex2);
                                // After inserting, j is pushed past sortedCount so the loop ends
                                // and the append below cannot also run.
                                if (linkIndex < sortedLinkIndex)
                                {
                                    sortedObjects.InsertItem(roomObj, j);
                                    j = sortedCount + 1;
                                }
                                // Reaching the last sorted position without inserting means the
                                // key is not below any existing one, so the object goes at the
                                // end.
                                if (j == sortedCount)
                                {
                                    sortedObjects.AddItem(roomObj);
                                }
                            }
                        }
                    }
                }
                // An empty input leaves the caller's list untouched.
                VARobjectsArray = sortedObjects;
            }
            return true;
        }

        /// <summary>
        /// Orders objects in place by ObjectListPos through TRoom_QuickSort. Null objects get key
        /// 0, so they sort among any objects whose position is 0 or less.
        /// </summary>
        public static bool TRoom_QSortRoomObjsByItemList(Room _object, LegacyArray<RoomObj> objectsArray)
        {
            LegacyArray<int> sortKeys = new LegacyArray<int>();
            int objectCount = objectsArray.Count();
            for (int i = 1; i <= objectCount; i++)
            {
                RoomObj roomObj = objectsArray[i];
                if (roomObj != null)
                {
                    int objectListPos = roomObj.ObjectListPos;
                    sortKeys.AddItem(objectListPos);
                }
                else
                {
                    // A key is added for every position, including nulls, so key i always belongs
                    // to object i.
                    sortKeys.AddItem(0);
                }
            }
            // 1 and objectCount bound the whole 1-based list. For an empty or one-object list,
            // QuickSort does nothing.
            TRoom_QuickSort<RoomObj>(_object, sortKeys, objectsArray, 1, objectCount);
            return true;
        }

        /// <summary>
        /// Orders objects by the number that TRoom_ConvertToAscii builds from each Annotation. This
        /// is numeric order of joined character codes, not alphabetical order.
        /// </summary>
        public static bool TRoom_QSortRoomObjsByAnnot(Room _object, LegacyArray<RoomObj> objectsArray)
        {
            LegacyArray<int> sortKeys = new LegacyArray<int>();
            int objectCount = objectsArray.Count();
            for (int i = 1; i <= objectCount; i++)
            {
                RoomObj roomObj = objectsArray[i];
                if (roomObj != null)
                {
                    // "B" gives 66 and "AB" gives 6566, so "B" sorts before "AB". Long annotations
                    // all become int.MaxValue and tie.
                    int sortKey = TRoom_ConvertToAscii(_object, roomObj.Annotation);
                    sortKeys.AddItem(sortKey);
                }
                else
                {
                    sortKeys.AddItem(0);
                }
            }
            TRoom_QuickSort<RoomObj>(_object, sortKeys, objectsArray, 1, objectCount);
            return true;
        }

        /// <summary>
        /// Orders objects by the number built from each OrderCode by TRoom_ConvertToAscii. Null
        /// objects get key 0, the same key as an empty code.
        /// </summary>
        public static bool TRoom_QSortRoomObjsByOrderCode(Room _object, LegacyArray<RoomObj> objectsArray)
        {
            LegacyArray<int> sortKeys = new LegacyArray<int>();
            int objectCount = objectsArray.Count();
            for (int i = 1; i <= objectCount; i++)
            {
                RoomObj roomObj = objectsArray[i];
                if (roomObj != null)
                {
                    string orderCode = roomObj.OrderCode;
                    int sortKey = TRoom_ConvertToAscii(_object, orderCode);
                    sortKeys.AddItem(sortKey);
                }
                else
                {
                    sortKeys.AddItem(0);
                }
            }
            TRoom_QuickSort<RoomObj>(_object, sortKeys, objectsArray, 1, objectCount);
            return true;
        }

        /// <summary>
        /// Orders objects by the number built from each UnitName, with the same key rules as the
        /// other QSort methods.
        /// </summary>
        public static bool TRoom_QSortRoomObjsByUnitName(Room _object, LegacyArray<RoomObj> objectsArray)
        {
            LegacyArray<int> sortKeys = new LegacyArray<int>();
            int objectCount = objectsArray.Count();
            for (int i = 1; i <= objectCount; i++)
            {
                RoomObj roomObj = objectsArray[i];
                if (roomObj != null)
                {
                    string unitName = roomObj.UnitName;
                    int sortKey = TRoom_ConvertToAscii(_object, unitName);
                    sortKeys.AddItem(sortKey);
                }
                else
                {
                    sortKeys.AddItem(0);
                }
            }
            TRoom_QuickSort<RoomObj>(_object, sortKeys, objectsArray, 1, objectCount);
            return true;
        }

        /// <summary>
        /// Recursive quicksort over positions lo..hi of sortArray. Every swap is repeated on
        /// realArray, so each object keeps its own key. Both arrays must have at least hi items
        /// with matching positions. Equal keys may change relative order.
        /// </summary>
        public static bool TRoom_QuickSort<_type_realArray>(Room _object, LegacyArray<int> sortArray, LegacyArray<_type_realArray> realArray, int lo, int hi)
        {
            int i = lo;
            int j = hi;
            int pivot = 0;
            if (hi > lo)
            {
                // The pivot is the key at the middle position. For lo=1 and hi=4, that is position
                // 2.
                pivot = sortArray[(lo + hi) / 2];
                while (i <= j)
                {
                    // The i < hi and j > lo limits keep both scans inside the range.
                    while (i < hi && sortArray[i] < pivot)
                    {
                        i++;
                    }
                    while (j > lo && sortArray[j] > pivot)
                    {
                        j--;
                    }
                    // Keys equal to the pivot are swapped too. Both indices then step past the
                    // swapped pair.
                    if (i <= j)
                    {
                        sortArray.Swap(i, j);
                        realArray.Swap(i, j);
                        i++;
                        j--;
                    }
                }
                // After the partition, lo..j holds keys no greater than the pivot and i..hi holds
                // keys no smaller. Each part is sorted only if it has more than one position.
                if (lo < j)
                {
                    TRoom_QuickSort<_type_realArray>(_object, sortArray, realArray, lo, j);
                }
                if (i < hi)
                {
                    TRoom_QuickSort<_type_realArray>(_object, sortArray, realArray, i, hi);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds an integer sort key by joining the decimal character codes of each character. For
        /// example, "AB" becomes "65"+"66", which is 6566. An empty string gives 0.
        /// </summary>
        public static int TRoom_ConvertToAscii(Room _object, string stringToConvert)
        {
            int result = 0;
            int length = StringExtensions.StringLength(stringToConvert);
            if (length > 0)
            {
                string digits = string.Empty;
                for (int i = 1; i <= length; i++)
                {
                    int charCode = StringExtensions.Ascii(StringExtensions.MidString(stringToConvert, i, 1));
                    // Each character adds two or three digits, so only strings of up to about four
                    // or five characters fit in an int.
                    digits += Convert.ToString(charCode);
                }
                // If the joined digits are too large for an int, TryParse fails and the key
                // becomes int.MaxValue. All such strings then share that key.
                if (!int.TryParse(digits, out result))
                {
                    result = int.MaxValue;
                }
            }
            return result;
        }

        /// <summary>
        /// Gives the manufacturer name of the room's main catalogue reference, or an empty string
        /// when there is no main reference or it has no catalogue.
        /// </summary>
        public static string TRoom_GetMainManfName(Room _object)
        {
            string result = string.Empty;
            CatRef catRef = _object.GetMainCatRef();
            if (catRef != null)
            {
                Catalogue cat = catRef.GetCat();
                if (cat != null)
                {
                    result = cat.CatManfName;
                }
            }
            return result;
        }

        /// <summary>
        /// Searches the catalogues of the room's references in order and returns the unit named
        /// theUnitName from the first catalogue that has one, or null if none does.
        /// </summary>
        public static Unit TRoom_GetCatUnitBasedOnName(Room _object, string theUnitName)
        {
            Unit result = null;
            int catRefCount = _object.CountCatRefs();
            for (int i = 1; i <= catRefCount; i++)
            {
                CatRef catRef = _object.GetCatRef(i);
                if (catRef != null)
                {
                    Catalogue cat = catRef.GetCat();
                    if (cat != null)
                    {
                        // A miss sets result to null, so a later catalogue still gets its turn.
                        result = cat.GetUnit(theUnitName);
                        if (result != null)
                        {
                            // Pushing i past the bound stops the search at the first hit.
                            i = catRefCount + 1;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first of the room's objects whose UnitName equals theUnitName, or null if
        /// none does or the room has no objects.
        /// </summary>
        public static RoomObj TRoom_GetUnitBasedOnName(Room _object, string theUnitName)
        {
            RoomObj result = null;
            int objectCount = _object.CountObjects();
            if (objectCount > 0)
            {
                for (int i = 1; i <= objectCount; i++)
                {
                    result = _object.GetNthObject(i);
                    if (result != null && result.UnitName == theUnitName)
                    {
                        // Setting i past the bound ends the loop with result still holding the
                        // match.
                        i = objectCount + 1;
                    }
                    else
                    {
                        // Clearing result on each miss means a search that ends without a match
                        // returns null and not the last object checked.
                        result = null;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gives only the file name part of TRoom_GetRoomFileDetails. The extension and path are
        /// filled into locals that are then discarded. Passing askToSave true lets an unsaved room
        /// be saved first.
        /// </summary>
        public static string TRoom_GetRoomFileName(Room _object, bool askToSave)
        {
            string result = string.Empty;
            string theRoomFileExtension = string.Empty;
            string theRoomFilePath = string.Empty;
            TRoom_GetRoomFileDetails(_object, askToSave, ref result, ref theRoomFileExtension, ref theRoomFilePath);
            return result;
        }

        /// <summary>
        /// Fills name, extension and path from the room's FileSpec through the ref parameters. If
        /// there is no FileSpec and askToSave is true, it saves the room and tries once more. With
        /// no FileSpec and askToSave false, the ref values are left as the caller passed them.
        /// </summary>
        public static bool TRoom_GetRoomFileDetails(Room _object, bool askToSave, ref string VARroomFileName, ref string VARroomFileExtension, ref string VARroomFilePath)
        {
            bool result = false;
            FileSpec fileSpec = (FileSpec)_object.RoomFileSpec;
            if (fileSpec != null)
            {
                fileSpec.GetDetails(ref VARroomFileName, ref VARroomFileExtension, ref VARroomFilePath);
            }
            else if (askToSave)
            {
                _object.SaveRoom();
                // The retry passes false for askToSave, so at most one save is attempted even if
                // no FileSpec exists after saving.
                result = TRoom_GetRoomFileDetails(_object, false, ref VARroomFileName, ref VARroomFileExtension, ref VARroomFilePath);
            }
            return result;
        }
    }
}
