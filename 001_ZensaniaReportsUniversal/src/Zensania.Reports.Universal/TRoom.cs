using System;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    public static class TRoom
    {
        private static Fusion.Scripting.FusionSystem kSystem = new Fusion.Scripting.FusionSystem();

        public static bool TRoom_QuantifyObjsByOrderCode(Room _object, ref LegacyArray<RoomObj> VARobjects, ref LegacyArray<int> VARobjQtys)
        {
            int num = VARobjects.Count();
            if (num > 0)
            {
                for (int i = 1; i <= num; i++)
                {
                    VARobjQtys.AddItem(1);
                }
                string text = string.Empty;
                for (int j = 1; j <= num; j++)
                {
                    RoomObj roomObj = null;
                    roomObj = VARobjects[j];
                    if (roomObj != null)
                    {
                        text = roomObj.OrderCode;
                        int k = j + 1;
                        while (k <= num)
                        {
                            RoomObj roomObj2 = null;
                            roomObj2 = VARobjects[k];
                            if (roomObj2 != null)
                            {
                                if (roomObj2.OrderCode == text)
                                {
                                    VARobjQtys[j]++;
                                    VARobjQtys.Delete(k);
                                    VARobjects.Delete(k);
                                    num--;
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

        public static bool TRoom_QuantifyObjsByUnitName(Room _object, LegacyArray<RoomObj> objectsArray, LegacyArray<int> objQtys)
        {
            RoomObj roomObj = null;
            RoomObj roomObj2 = null;
            int num = objectsArray.Count();
            for (int i = 1; i <= num; i++)
            {
                int num2 = 1;
                for (int j = i + 1; j <= num; j++)
                {
                    roomObj = objectsArray[i];
                    roomObj2 = objectsArray[j];
                    if (roomObj != null && roomObj2 != null && roomObj.UnitName == roomObj2.UnitName && j != i)
                    {
                        num2++;
                        objectsArray.Delete(j);
                        j--;
                        num--;
                    }
                }
                objQtys.AddItem(num2);
            }
            return false;
        }

        public static bool TRoom_QuantifyObjsByDifferences(Room _object, ref LegacyArray<RoomObj> VARobjectsArray, ref LegacyArray<int> VARobjQtys)
        {
            int num = VARobjectsArray.Count();
            if (num > 0)
            {
                int i = 1;
                while (i <= num)
                {
                    RoomObj roomObj = null;
                    roomObj = VARobjectsArray[i];
                    VARobjQtys.AddItem(1);
                    if (roomObj != null)
                    {
                        int num2 = i + 1;
                        while (num2 <= num)
                        {
                            bool flag = true;
                            RoomObj roomObj2 = null;
                            roomObj2 = VARobjectsArray[num2];
                            if (roomObj2 != null)
                            {
                                string orderCode = roomObj.OrderCode;
                                if (roomObj2.OrderCode == orderCode)
                                {
                                    string description = roomObj.Description;
                                    if (roomObj2.Description == description)
                                    {
                                        double realRetailPrice = roomObj.RealRetailPrice;
                                        if (roomObj2.RealRetailPrice == realRetailPrice)
                                        {
                                            double surchargePrice = roomObj.SurchargePrice;
                                            if (roomObj2.SurchargePrice == surchargePrice)
                                            {
                                                int vatcategory = roomObj.VATCategory;
                                                int vatcategory2 = roomObj2.VATCategory;
                                                if (vatcategory == vatcategory2)
                                                {
                                                    bool flag2 = roomObj.IsLeftHanded();
                                                    bool flag3 = roomObj.IsRightHanded();
                                                    bool flag4 = roomObj2.IsLeftHanded();
                                                    bool flag5 = roomObj2.IsRightHanded();
                                                    if (flag2 == flag4 && flag3 == flag5)
                                                    {
                                                        Distance distance = new Distance(0.0);
                                                        Distance distance2 = new Distance(0.0);
                                                        Distance distance3 = new Distance(0.0);
                                                        roomObj.GetSizes(ref distance, ref distance2, ref distance3);
                                                        Distance distance4 = new Distance(0.0);
                                                        Distance distance5 = new Distance(0.0);
                                                        Distance distance6 = new Distance(0.0);
                                                        roomObj2.GetSizes(ref distance4, ref distance5, ref distance6);
                                                        if (distance4 == distance && distance5 == distance2 && distance6 == distance3)
                                                        {
                                                            DLTBlock dltblock = null;
                                                            dltblock = roomObj.GetObjectDLTBlockObj();
                                                            DLTBlock dltblock2 = null;
                                                            dltblock2 = roomObj2.GetObjectDLTBlockObj();
                                                            if (dltblock2 != null && dltblock != null)
                                                            {
                                                                LegacyArray<int> legacyArray = new LegacyArray<int>();
                                                                LegacyArray<int> legacyArray2 = new LegacyArray<int>();
                                                                legacyArray = dltblock.GetTypesWithValidEntries(false);
                                                                legacyArray2 = dltblock2.GetTypesWithValidEntries(false);
                                                                int num3 = legacyArray.Count();
                                                                int num4 = legacyArray2.Count();
                                                                if (num3 == num4)
                                                                {
                                                                    int j = 1;
                                                                    while (j <= num3 && flag)
                                                                    {
                                                                        int num5 = legacyArray[j];
                                                                        int num6 = legacyArray2[j];
                                                                        if (num5 == num6)
                                                                        {
                                                                            string dltTypeDescription = dltblock.GetDLTTypeDescription(num5);
                                                                            string dltTypeDescription2 = dltblock2.GetDLTTypeDescription(num6);
                                                                            if (dltTypeDescription == dltTypeDescription2)
                                                                            {
                                                                                string dltEntryDescription = dltblock.GetDLTEntryDescription(num5);
                                                                                string dltEntryDescription2 = dltblock2.GetDLTEntryDescription(num6);
                                                                                if (dltEntryDescription == dltEntryDescription2)
                                                                                {
                                                                                    int num7 = dltblock.CountDLTColourLinks(num5);
                                                                                    int num8 = dltblock2.CountDLTColourLinks(num6);
                                                                                    if (num7 == num8)
                                                                                    {
                                                                                        int k = 1;
                                                                                        while (k <= num7 && flag)
                                                                                        {
                                                                                            int nthDLTColourLink = dltblock.GetNthDLTColourLink(num5, k);
                                                                                            int nthDLTColourLink2 = dltblock2.GetNthDLTColourLink(num5, k);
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
                                                                                                        flag = false;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    flag = false;
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                flag = false;
                                                                                            }
                                                                                            k++;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        flag = false;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    flag = false;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                flag = false;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            flag = false;
                                                                        }
                                                                        j++;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    flag = false;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            flag = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        flag = false;
                                                    }
                                                }
                                                else
                                                {
                                                    flag = false;
                                                }
                                            }
                                            else
                                            {
                                                flag = false;
                                            }
                                        }
                                        else
                                        {
                                            flag = false;
                                        }
                                    }
                                    else
                                    {
                                        flag = false;
                                    }
                                }
                                else
                                {
                                    flag = false;
                                }
                                if (flag)
                                {
                                    VARobjectsArray.Delete(num2);
                                    num--;
                                    num2--;
                                    VARobjQtys[i]++;
                                }
                            }
                            num2++;
                        }
                    }
                    i++;
                }
            }
            return true;
        }

        public static bool TRoom_SortObjsByAnnotPos(Room _object, ref LegacyArray<RoomObj> VARobjectsArray)
        {
            bool result = true;
            int num = VARobjectsArray.Count();
            if (num > 0)
            {
                for (int i = num - 1; i > 0; i--)
                {
                    bool flag = false;
                    for (int j = 1; j <= i; j++)
                    {
                        int num2 = Convert.ToInt32(VARobjectsArray[j].Annotation);
                        int num3 = Convert.ToInt32(VARobjectsArray[j + 1].Annotation);
                        if (num2 > num3)
                        {
                            VARobjectsArray.Swap(j, j + 1);
                            flag = true;
                        }
                    }
                    if (flag)
                    {
                        flag = false;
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

        public static bool TRoom_SortObjsByOrderCode(Room _object, ref LegacyArray<RoomObj> VARobjectsArray)
        {
            bool result = true;
            int num = VARobjectsArray.Count();
            if (num > 0)
            {
                for (int i = num - 1; i > 0; i--)
                {
                    bool flag = false;
                    for (int j = 1; j <= i; j++)
                    {
                        string orderCode = VARobjectsArray[j].OrderCode;
                        string orderCode2 = VARobjectsArray[j + 1].OrderCode;
                        if (StringExtensions.IsGreater(orderCode, orderCode2))
                        {
                            VARobjectsArray.Swap(j, j + 1);
                            flag = true;
                        }
                    }
                    if (flag)
                    {
                        flag = false;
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

        public static bool TRoom_SortObjsByItemListPos(Room _object, ref LegacyArray<RoomObj> VARobjectsArray)
        {
            int num = VARobjectsArray.Count();
            if (num > 0)
            {
                LegacyArray<RoomObj> legacyArray = new LegacyArray<RoomObj>();
                for (int i = 1; i <= num; i++)
                {
                    RoomObj roomObj = null;
                    roomObj = VARobjectsArray[i];
                    if (roomObj != null)
                    {
                        string objectLinkIndex = roomObj.ObjectLinkIndex;
                        int num2 = legacyArray.Count();
                        if (num2 == 0)
                        {
                            legacyArray.AddItem(roomObj);
                        }
                        else
                        {
                            for (int j = 1; j <= num2; j++)
                            {
                                string objectLinkIndex2 = legacyArray[j].ObjectLinkIndex;
                                int num3 = Convert.ToInt32(objectLinkIndex);
                                int num4 = Convert.ToInt32(objectLinkIndex2);
                                if (num3 < num4)
                                {
                                    legacyArray.InsertItem(roomObj, j);
                                    j = num2 + 1;
                                }
                                if (j == num2)
                                {
                                    legacyArray.AddItem(roomObj);
                                }
                            }
                        }
                    }
                }
                VARobjectsArray = legacyArray;
            }
            return true;
        }

        public static bool TRoom_QSortRoomObjsByItemList(Room _object, LegacyArray<RoomObj> array)
        {
            LegacyArray<int> legacyArray = new LegacyArray<int>();
            int num = array.Count();
            for (int i = 1; i <= num; i++)
            {
                RoomObj roomObj = null;
                roomObj = array[i];
                if (roomObj != null)
                {
                    int objectListPos = roomObj.ObjectListPos;
                    legacyArray.AddItem(objectListPos);
                }
                else
                {
                    legacyArray.AddItem(0);
                }
            }
            TRoom_QuickSort<RoomObj>(_object, legacyArray, array, 1, num);
            return true;
        }

        public static bool TRoom_QSortRoomObjsByAnnot(Room _object, LegacyArray<RoomObj> array)
        {
            LegacyArray<int> legacyArray = new LegacyArray<int>();
            int num = array.Count();
            for (int i = 1; i <= num; i++)
            {
                RoomObj roomObj = null;
                roomObj = array[i];
                if (roomObj != null)
                {
                    int num2 = TRoom_ConvertToAscii(_object, roomObj.Annotation);
                    legacyArray.AddItem(num2);
                }
                else
                {
                    legacyArray.AddItem(0);
                }
            }
            TRoom_QuickSort<RoomObj>(_object, legacyArray, array, 1, num);
            return true;
        }

        public static bool TRoom_QSortRoomObjsByOrderCode(Room _object, LegacyArray<RoomObj> array)
        {
            LegacyArray<int> legacyArray = new LegacyArray<int>();
            int num = array.Count();
            for (int i = 1; i <= num; i++)
            {
                RoomObj roomObj = null;
                roomObj = array[i];
                if (roomObj != null)
                {
                    string orderCode = roomObj.OrderCode;
                    int num2 = TRoom_ConvertToAscii(_object, orderCode);
                    legacyArray.AddItem(num2);
                }
                else
                {
                    legacyArray.AddItem(0);
                }
            }
            TRoom_QuickSort<RoomObj>(_object, legacyArray, array, 1, num);
            return true;
        }

        public static bool TRoom_QSortRoomObjsByUnitName(Room _object, LegacyArray<RoomObj> array)
        {
            LegacyArray<int> legacyArray = new LegacyArray<int>();
            int num = array.Count();
            for (int i = 1; i <= num; i++)
            {
                RoomObj roomObj = null;
                roomObj = array[i];
                if (roomObj != null)
                {
                    string unitName = roomObj.UnitName;
                    int num2 = TRoom_ConvertToAscii(_object, unitName);
                    legacyArray.AddItem(num2);
                }
                else
                {
                    legacyArray.AddItem(0);
                }
            }
            TRoom_QuickSort<RoomObj>(_object, legacyArray, array, 1, num);
            return true;
        }

        public static bool TRoom_QuickSort<_type_realArray>(Room _object, LegacyArray<int> sortArray, LegacyArray<_type_realArray> realArray, int lo, int hi)
        {
            int i = lo;
            int num = hi;
            int num2 = 0;
            if (hi > lo)
            {
                num2 = sortArray[(lo + hi) / 2];
                while (i <= num)
                {
                    while (i < hi && sortArray[i] < num2)
                    {
                        i++;
                    }
                    while (num > lo && sortArray[num] > num2)
                    {
                        num--;
                    }
                    if (i <= num)
                    {
                        sortArray.Swap(i, num);
                        realArray.Swap(i, num);
                        i++;
                        num--;
                    }
                }
                if (lo < num)
                {
                    TRoom_QuickSort<_type_realArray>(_object, sortArray, realArray, lo, num);
                }
                if (i < hi)
                {
                    TRoom_QuickSort<_type_realArray>(_object, sortArray, realArray, i, hi);
                }
            }
            return true;
        }

        public static int TRoom_ConvertToAscii(Room _object, string stringToConvert)
        {
            int num = 0;
            int num2 = StringExtensions.StringLength(stringToConvert);
            if (num2 > 0)
            {
                string text = string.Empty;
                for (int i = 1; i <= num2; i++)
                {
                    int padChar = StringExtensions.Ascii(StringExtensions.MidString(stringToConvert, i, 1));
                    text += Convert.ToString(padChar);
                }
                if (!int.TryParse(text, out num))
                {
                    num = int.MaxValue;
                }
            }
            return num;
        }

        public static string TRoom_GetMainManfName(Room _object)
        {
            string result = string.Empty;
            CatRef catRef = null;
            catRef = _object.GetMainCatRef();
            if (catRef != null)
            {
                Catalogue cat = null;
                cat = catRef.GetCat();
                if (cat != null)
                {
                    result = cat.CatManfName;
                }
            }
            return result;
        }

        public static Unit TRoom_GetCatUnitBasedOnName(Room _object, string theUnitName)
        {
            Unit result = null;
            int num = _object.CountCatRefs();
            for (int i = 1; i <= num; i++)
            {
                CatRef catRef = null;
                catRef = _object.GetCatRef(i);
                if (catRef != null)
                {
                    Catalogue cat = null;
                    cat = catRef.GetCat();
                    if (cat != null)
                    {
                        result = cat.GetUnit(theUnitName);
                        if (result != null)
                        {
                            i = num + 1;
                        }
                    }
                }
            }
            return result;
        }

        public static RoomObj TRoom_GetUnitBasedOnName(Room _object, string theUnitName)
        {
            RoomObj result = null;
            int num = _object.CountObjects();
            if (num > 0)
            {
                for (int i = 1; i <= num; i++)
                {
                    result = _object.GetNthObject(i);
                    if (result != null && result.UnitName == theUnitName)
                    {
                        i = num + 1;
                    }
                    else
                    {
                        result = null;
                    }
                }
            }
            return result;
        }

        public static string TRoom_GetRoomFileName(Room _object, bool askToSave)
        {
            string result = string.Empty;
            string theRoomFileExtension = string.Empty;
            string theRoomFilePath = string.Empty;
            TRoom_GetRoomFileDetails(_object, askToSave, ref result, ref theRoomFileExtension, ref theRoomFilePath);
            return result;
        }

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
                result = TRoom_GetRoomFileDetails(_object, false, ref VARroomFileName, ref VARroomFileExtension, ref VARroomFilePath);
            }
            return result;
        }
    }
}
