using System;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    public static class TRoomObj
    {
        public static int GetGenNumValue(RoomObj _object, int num)
        {
            int result = 0;
            Unit unit = null;
            unit = _object.GetCatUnit();
            if (unit != null)
            {
                GenDataBlock generalDataBlock = null;
                generalDataBlock = unit.GetGeneralDataBlock();
                if (generalDataBlock != null)
                {
                    result = generalDataBlock.GetGeneralNumValue(num);
                }
            }
            return result;
        }

        public static string GetGenTextValue(RoomObj _object, int num)
        {
            string result = string.Empty;
            Unit unit = null;
            unit = _object.GetCatUnit();
            if (unit != null)
            {
                GenDataBlock generalDataBlock = null;
                generalDataBlock = unit.GetGeneralDataBlock();
                if (generalDataBlock != null)
                {
                    result = generalDataBlock.GetGeneralTextValue(num);
                }
            }
            return result;
        }

        public static string GetUnitHanding(RoomObj _object, bool reportHandStrLong)
        {
            return GetFullHanding(_object, reportHandStrLong);
        }

        public static string GetFullHanding(RoomObj _object, bool returnShortHandingString)
        {
            string result = string.Empty;
            int num = 17217;
            int num2 = 1010;
            int msgID = 1;
            int msgID2 = 2;
            int msgID3 = 3;
            int msgID4 = 4;
            string userString = kSystem.GetUserString(num, num2, msgID);
            string userString2 = kSystem.GetUserString(num, num2, msgID2);
            string userString3 = kSystem.GetUserString(num, num2, msgID3);
            string userString4 = kSystem.GetUserString(num, num2, msgID4);
            if (!returnShortHandingString)
            {
                userString = StringExtensions.MidString(userString, 1, 1);
                userString2 = StringExtensions.MidString(userString2, 1, 1);
                userString3 = StringExtensions.MidString(userString3, 1, 1);
                userString4 = StringExtensions.MidString(userString4, 1, 1);
            }
            bool flag = _object.IsLeftHanded();
            bool flag2 = _object.IsRightHanded();
            bool flag3 = flag && flag2;
            if (!(flag || flag2))
            {
                result = userString;
            }
            else if (flag3)
            {
                result = userString4;
            }
            else if (flag2)
            {
                result = userString3;
            }
            else if (flag)
            {
                result = userString2;
            }
            return result;
        }

        public static bool GetCanAnnotateUnit(RoomObj _object)
        {
            bool result = false;
            Unit unit = null;
            unit = _object.GetCatUnit();
            if (unit != null)
            {
                result = unit.CanAnnotate;
            }
            return result;
        }

        public static bool PrefixMatches(RoomObj _object, string nsuId)
        {
            bool result = false;
            string unitName = _object.UnitName;
            if (StringExtensions.CountDelimitedFields(unitName, gRoomObj_kNSUDelimChar) > 0 && StringExtensions.ToUpperCase(StringExtensions.NthDelimitedField(unitName, gRoomObj_kNSUDelimChar, 1)) == nsuId)
            {
                result = true;
            }
            return result;
        }

        public static bool IsNonVat(RoomObj _object)
        {
            return _object.VATCategory <= 0 || _object.VAT == Convert.ToDouble(0);
        }

        public static bool IsNSU(RoomObj _object)
        {
            bool result = false;
            if (_object.ObjectClass == EObjectClass.eobject_NonStandard)
            {
                result = true;
            }
            else
            {
                CatRef catRef = null;
                catRef = _object.GetObjectsCatRef();
                if (catRef != null)
                {
                    Catalogue cat = null;
                    cat = catRef.GetCat();
                    if (cat != null)
                    {
                        string unitName = _object.UnitName;
                        Unit unit = null;
                        unit = cat.GetUnit(unitName);
                        if (unit == null)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        public static bool IsFromDifferentCatalogue(RoomObj _object, RoomObj compareObject)
        {
            bool result = true;
            CatRef catRef = null;
            catRef = _object.GetObjectsCatRef();
            if (catRef != null)
            {
                CatRef catRef2 = null;
                catRef2 = compareObject.GetObjectsCatRef();
                if (catRef2 != null)
                {
                    int catUniqueId = catRef.CatUniqueId;
                    int catUniqueId2 = catRef2.CatUniqueId;
                    if (catUniqueId == catUniqueId2)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        public static string GetReportCategoryString(RoomObj _object)
        {
            int num = 17223;
            int num2 = 810;
            return kSystem.GetUserString(num, num2, Convert.ToInt32(_object.ReportCategory) + 1);
        }

        public static bool GetRoomObjGraphicDimensions(RoomObj _object, ref Distance VARgraphicXDim, ref Distance VARgraphicYDim, ref Distance VARgraphicZDim)
        {
            bool result = false;
            ObjectDimensions objectDimensions = new ObjectDimensions();
            objectDimensions = _object.GetDimensions();
            if (objectDimensions != null)
            {
                objectDimensions.GetGraphic(ref VARgraphicXDim, ref VARgraphicYDim, ref VARgraphicZDim);
                result = true;
            }
            return result;
        }

        public static bool GetRoomObjOrderDimensions(RoomObj _object, ref Distance VARorderXDim, ref Distance VARorderYDim, ref Distance VARorderZDim)
        {
            bool result = false;
            ObjectDimensions objectDimensions = new ObjectDimensions();
            objectDimensions = _object.GetDimensions();
            if (objectDimensions != null)
            {
                objectDimensions.GetOrder(ref VARorderXDim, ref VARorderYDim, ref VARorderZDim);
                result = true;
            }
            return result;
        }

        public static int GetObjectsLocalCatID(RoomObj _object)
        {
            int result = 0;
            CatRef catRef = null;
            catRef = _object.GetObjectsCatRef();
            if (catRef != null)
            {
                result = catRef.LocalCatId;
            }
            return result;
        }

        private static FusionSystem kSystem = new FusionSystem();
        public static string gRoomObj_kNSUDelimChar = ":";
    }
}
