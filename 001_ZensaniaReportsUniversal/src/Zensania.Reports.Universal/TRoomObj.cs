/*
 * Helpers that read report data for a single room object. They read general data from its
 * catalogue unit, pick handing and report category text from FusionSystem user strings, and
 * classify the object as non-standard or non-VAT. Other helpers compare its catalogue with another
 * object's and read its dimensions and local catalogue id. Missing units, catalogue refs or
 * dimension objects give a default result (0, empty string, false or true) instead of an error.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    public static class TRoomObj
    {
        /// <summary>
        /// Reads a numeric general value by id from the object's catalogue unit, returning 0 when
        /// the unit or its general data block is missing.
        /// </summary>
        public static int GetGenNumValue(RoomObj _object, int id)
        {
            int result = 0;
            Unit unit = _object.GetCatUnit();
            if (unit != null)
            {
                GenDataBlock generalDataBlock = unit.GetGeneralDataBlock();
                if (generalDataBlock != null)
                {
                    result = generalDataBlock.GetGeneralNumValue(id);
                }
            }
            return result;
        }

        /// <summary>
        /// Text counterpart of GetGenNumValue; returns an empty string when the unit or data block
        /// is missing.
        /// </summary>
        public static string GetGenTextValue(RoomObj _object, int id)
        {
            string result = string.Empty;
            Unit unit = _object.GetCatUnit();
            if (unit != null)
            {
                GenDataBlock generalDataBlock = unit.GetGeneralDataBlock();
                if (generalDataBlock != null)
                {
                    result = generalDataBlock.GetGeneralTextValue(id);
                }
            }
            return result;
        }

        public static string GetUnitHanding(RoomObj _object, bool reportHandStrLong)
        {
            return GetFullHanding(_object, reportHandStrLong);
        }

        /// <summary>
        /// Returns the user string for the object's handing: none, both, right or left, looked up
        /// by ids 1 to 4 under one app and script id. The short form keeps only the first character
        /// of each string. Both flags set gives the both-hands text, and neither set gives the
        /// no-handing text.
        /// </summary>
        public static string GetFullHanding(RoomObj _object, bool returnLongHandingString)
        {
            string result = string.Empty;
            int appId = 17217;
            int scriptId = 1010;
            int noHandingID = 1;
            int leftHandingID = 2;
            int rightHandingID = 3;
            int bothHandingID = 4;
            string noHandingText = kSystem.GetUserString(appId, scriptId, noHandingID);
            string leftHandingText = kSystem.GetUserString(appId, scriptId, leftHandingID);
            string rightHandingText = kSystem.GetUserString(appId, scriptId, rightHandingID);
            string bothHandingText = kSystem.GetUserString(appId, scriptId, bothHandingID);
            if (!returnLongHandingString)
            {
                noHandingText = StringExtensions.MidString(noHandingText, 1, 1);
                leftHandingText = StringExtensions.MidString(leftHandingText, 1, 1);
                rightHandingText = StringExtensions.MidString(rightHandingText, 1, 1);
                bothHandingText = StringExtensions.MidString(bothHandingText, 1, 1);
            }
            bool isLeftHanded = _object.IsLeftHanded();
            bool isRightHanded = _object.IsRightHanded();
            bool isBothHanded = isLeftHanded && isRightHanded;
            if (!(isLeftHanded || isRightHanded))
            {
                result = noHandingText;
            }
            else if (isBothHanded)
            {
                result = bothHandingText;
            }
            else if (isRightHanded)
            {
                result = rightHandingText;
            }
            else if (isLeftHanded)
            {
                result = leftHandingText;
            }
            return result;
        }

        /// <summary>
        /// Reports the catalogue unit's CanAnnotate flag, or false when the object has no unit.
        /// </summary>
        public static bool GetCanAnnotateUnit(RoomObj _object)
        {
            bool result = false;
            Unit unit = _object.GetCatUnit();
            if (unit != null)
            {
                result = unit.CanAnnotate;
            }
            return result;
        }

        /// <summary>
        /// True when the first gRoomObj_kNSUDelimChar-separated field of UnitName, upper-cased,
        /// equals nsuId exactly. nsuId therefore has to be upper case to match.
        /// </summary>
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

        /// <summary>
        /// Treats the object as non-VAT when its VAT category is zero or negative or its VAT value
        /// is exactly 0.0.
        /// </summary>
        public static bool IsNonVat(RoomObj _object)
        {
            return _object.VATCategory <= 0 || _object.VAT == 0.0;
        }

        /// <summary>
        /// True for objects of class eobject_NonStandard, or when the object's catalogue loads but
        /// has no unit with its UnitName. A missing catalogue ref or catalogue gives false.
        /// </summary>
        public static bool IsNSU(RoomObj _object)
        {
            bool result = false;
            if (_object.ObjectClass == EObjectClass.eobject_NonStandard)
            {
                result = true;
            }
            else
            {
                CatRef catRef = _object.GetObjectsCatRef();
                if (catRef != null)
                {
                    Catalogue cat = catRef.GetCat();
                    if (cat != null)
                    {
                        string unitName = _object.UnitName;
                        Unit unit = cat.GetUnit(unitName);
                        if (unit == null)
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Defaults to true and returns false only when both objects have catalogue refs with the
        /// same CatUniqueId, so a missing ref counts as a different catalogue.
        /// </summary>
        public static bool IsFromDifferentCatalogue(RoomObj _object, RoomObj compareObject)
        {
            bool result = true;
            CatRef catRef = _object.GetObjectsCatRef();
            if (catRef != null)
            {
                CatRef compareCatRef = compareObject.GetObjectsCatRef();
                if (compareCatRef != null)
                {
                    int catUniqueId = catRef.CatUniqueId;
                    int compareCatUniqueId = compareCatRef.CatUniqueId;
                    if (catUniqueId == compareCatUniqueId)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        public static string GetReportCategoryString(RoomObj _object)
        {
            int appId = 17223;
            int scriptId = 810;
            // Report categories are offset by one, so category 0 reads user string id 1.
            return kSystem.GetUserString(appId, scriptId, Convert.ToInt32(_object.ReportCategory) + 1);
        }

        /// <summary>
        /// Copies the graphic X, Y and Z sizes into the ref arguments and returns true; with no
        /// dimensions it returns false and leaves them unchanged.
        /// </summary>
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

        /// <summary>
        /// Same as GetRoomObjGraphicDimensions, but reads the order sizes.
        /// </summary>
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

        /// <summary>
        /// Returns the LocalCatId of the object's catalogue ref, or 0 when there is none.
        /// </summary>
        public static int GetObjectsLocalCatID(RoomObj _object)
        {
            int result = 0;
            CatRef catRef = _object.GetObjectsCatRef();
            if (catRef != null)
            {
                result = catRef.LocalCatId;
            }
            return result;
        }

        /// <summary>
        /// Source of the user strings read by GetFullHanding and GetReportCategoryString.
        /// </summary>
        private static FusionSystem kSystem = new FusionSystem();
        /// <summary>
        /// Separator that PrefixMatches uses to split the prefix field from UnitName.
        /// </summary>
        public static string gRoomObj_kNSUDelimChar = ":";
    }
}
