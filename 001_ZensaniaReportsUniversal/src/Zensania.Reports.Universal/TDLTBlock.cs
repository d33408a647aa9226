/*
 * Static helpers that read a DLTBlock through its indexed accessors. Some find the first entry
 * whose type or colour type matches a given string; others append every type, entry name, colour
 * description, material or type ID to a caller's LegacyArray. The Nth methods walk positions
 * 1..CountDLTEntries directly, while the All methods walk 1..CountTotalTypes and pass each
 * position through GetTotalNthDLTType before calling the non-Nth getters. Lookups return an empty
 * string when nothing matches, and collectors return true only if they appended at least one item.
 * The last two methods turn type IDs into DLTEntry objects and read the first general text value
 * of each entry's general data block.
 */
using System;
using System.Linq;

using Fusion.Scripting;

namespace Zensania
{
    namespace Reports
    {
        namespace Universal
        {
            public static class TDLTBlock
            {
                #region Private global variables

                private static FusionSystem kSystem = new FusionSystem();

                #endregion


                /// <summary>
                /// DLT_GetEntryNameForType: 
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="typeDescription"></param>
                /// <returns></returns>
                public static string DLT_GetEntryNameForType(DLTBlock _object, string typeDescription)
                {
                    // Stays empty if the block has no entries or no type description matches, so a
                    // caller can't tell a missing type from a matching entry whose name is empty.
                    string entryDescription = string.Empty;

                    int DLTMax = _object.CountDLTEntries();
                    // Positions run from 1 to CountDLTEntries inclusive, so the block's Nth
                    // accessors are treated as 1-based; a count of zero skips the loop and leaves
                    // the result empty.
                    for (int DLTCount = 1; DLTCount <= DLTMax; DLTCount++)
                    {
                        if (_object.GetNthDLTTypeDescription(DLTCount) == typeDescription)
                        {
                            entryDescription = _object.GetNthDLTEntryName(DLTCount);
                            // Setting the counter to its maximum ends the loop after this pass,
                            // because the increment then pushes it past DLTMax. With DLTMax 5 and
                            // a match at 2, the counter becomes 5, then 6, and the loop stops. The
                            // first matching position wins, and later entries with the same type
                            // description are ignored.
                            DLTCount = DLTMax;
                        }
                    }
                    return entryDescription;
                }

                /// <summary>
                /// DLT_GetColourDescForType
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="colourType"></param>
                /// <returns></returns>
                public static string DLT_GetColourDescForType(DLTBlock _object, string colourType)
                {
                    // Searches every colour of every entry for the first colour whose type equals
                    // colourType and returns that colour's description; which entry owns the
                    // colour plays no part in the match.
                    string materialDescription = string.Empty;

                    int DLTMax = _object.CountDLTEntries();
                    for (int DLTCount = 1; DLTCount <= DLTMax; DLTCount++)
                    {
                        int colourMax = _object.CountColoursForNthDLTType(DLTCount);
                        for (int colourCount = 1; colourCount <= colourMax; colourCount++)
                        {
                            // The colour position comes first and the entry position second, the
                            // reverse of the loop nesting.
                            if (_object.GetNthColourTypeForNthDLTType(colourCount, DLTCount) == colourType)
                            {
                                materialDescription = _object.GetNthColourDescForNthDLTType(colourCount, DLTCount);
                                // Both counters are forced to their maxima so the inner loop ends
                                // and then the outer one does, which returns the first match in
                                // entry-then-colour order.
                                colourCount = colourMax;
                                DLTCount = DLTMax;
                            }
                        }
                    }
                    return materialDescription;
                }

                /// <summary>
                /// DLT_GetEntryNameForAllType
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="typeDescription"></param>
                /// <returns></returns>
                public static string DLT_GetEntryNameForAllType(DLTBlock _object, string typeDescription)
                {
                    string entryDescription = string.Empty;

                    int totalTypeMax = _object.CountTotalTypes();
                    for (int totalTypeCount = 1; totalTypeCount <= totalTypeMax; totalTypeCount++)
                    {
                        // GetTotalNthDLTType maps a position in the total type list to the index
                        // that the non-Nth getters expect; both calls below use that mapped index,
                        // not totalTypeCount.
                        var DLTCount = _object.GetTotalNthDLTType(totalTypeCount);
                        if (_object.GetDLTTypeDescription(DLTCount) == typeDescription)
                        {
                            entryDescription = _object.GetDLTEntryDescription(DLTCount);
                            // Only the single loop counter needs forcing here, so the first
                            // matching type in total-type order wins.
                            totalTypeCount = totalTypeMax;
                        }
                    }

                    return entryDescription;
                }

                /// <summary>
                /// DLT_GetColourDescForAllType
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="colourType"></param>
                /// <returns></returns>
                public static string DLT_GetColourDescForAllType(DLTBlock _object, string colourType)
                {
                    string materialDescription = string.Empty;

                    int totalTypeMax = _object.CountTotalTypes();
                    for (int totalTypeCount = 1; totalTypeCount <= totalTypeMax; totalTypeCount++)
                    {
                        // The position is mapped to a type index first, and that type's colour
                        // links are then enumerated from 1 to CountDLTColourLinks.
                        int DLTCount = _object.GetTotalNthDLTType(totalTypeCount);
                        int materialMax = _object.CountDLTColourLinks(DLTCount);
                        for (int materialCount = 1; materialCount <= materialMax; materialCount++)
                        {
                            var colourCount = _object.GetNthDLTColourLink(DLTCount, materialCount);
                            // The link index returned by GetNthDLTColourLink, not materialCount,
                            // is what both the description check and the material read take.
                            if (_object.GetDLTColourLinkDescription(colourCount) == colourType)
                            {
                                materialDescription = _object.GetDLTMaterialDescription(colourCount);
                                materialCount = materialMax;
                                // Forcing both counters stops the inner and then the outer loop,
                                // so the first matching link across all types is returned.
                                totalTypeCount = totalTypeMax;
                            }
                        }
                    }
                    return materialDescription;
                }

                /// <summary>
                /// DLT_HasValidEntries: 
                /// </summary>
                /// <param name="_object"></param>
                /// <returns></returns>
                public static bool DLT_HasValidEntries(DLTBlock _object)
                {
                    // Becomes true as soon as any entry has a non-empty name; an empty block, or
                    // one whose names are all empty, gives false.
                    bool hasEntries = false;

                    int noOfEntries = _object.CountDLTEntries();
                    for (int entryCount = 1; entryCount <= noOfEntries; entryCount++)
                    {
                        var dummy = _object.GetNthDLTTypeDescription(entryCount);
                        if (_object.GetNthDLTEntryName(entryCount) != string.Empty)
                        {
                            hasEntries = true;
                            entryCount = noOfEntries;
                        }
                    }
                    return hasEntries;
                }

                /// <summary>
                /// DLT_GetTypes: 
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARDLTTypes"></param>
                /// <returns></returns>
                public static bool DLT_GetTypes(DLTBlock _object, ref LegacyArray<string> VARDLTTypes)
                {
                    bool result = false;

                    int noOfEntries = _object.CountDLTEntries();
                    for (int entryCount = 1; entryCount <= noOfEntries; entryCount++)
                    {
                        string dLTType = _object.GetNthDLTTypeDescription(entryCount);
                        // Items are appended to whatever VARDLTTypes already holds, one per entry
                        // in position order with duplicates kept; the array is never cleared, so
                        // reusing it across calls accumulates values.
                        VARDLTTypes.AddItem(dLTType);
                        // The result ends true exactly when at least one item was appended, that
                        // is when the block has entries.
                        result = true;
                    }
                    return result;
                }

                /// <summary>
                /// DLT_GetEntries: 
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARDLTEntries"></param>
                /// <returns></returns>
                public static bool DLT_GetEntries(DLTBlock _object, ref LegacyArray<string> VARDLTEntries)
                {
                    bool result = false;

                    int noOfEntries = _object.CountDLTEntries();
                    for (int entryCount = 1; entryCount <= noOfEntries; entryCount++)
                    {
                        var dLTEntry = _object.GetNthDLTEntryName(entryCount);
                        // Entry names come out in the same position order as DLT_GetTypes, so
                        // after both calls on empty arrays the two lists line up item by item.
                        VARDLTEntries.AddItem(dLTEntry);
                        result = true;
                    }
                    return result;
                }

                /// <summary>
                /// DLT_GetColourDescs: 
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARDLTColourDescs"></param>
                /// <returns></returns>
                public static bool DLT_GetColourDescs(DLTBlock _object, ref LegacyArray<string> VARDLTColourDescs)
                {
                    bool result = false;

                    int noOfEntries = _object.CountDLTEntries();
                    for (int entryCount = 1; entryCount <= noOfEntries; entryCount++)
                    {
                        int colourMax = _object.CountColoursForNthDLTType(entryCount);
                        for (int colourCount = 1; colourCount <= colourMax; colourCount++)
                        {
                            // The output is flat, listing entry by entry and then each entry's
                            // colours in position order, so it no longer records which entry each
                            // description came from.
                            var dLTMaterialDescription = _object.GetNthColourDescForNthDLTType(colourCount, entryCount);
                            VARDLTColourDescs.AddItem(dLTMaterialDescription);
                            result = true;
                        }
                    }
                    return result;
                }

                /// <summary>
                /// DLT_GetAllTypes: 
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARDLTTypes"></param>
                /// <returns></returns>
                public static bool DLT_GetAllTypes(DLTBlock _object, ref LegacyArray<string> VARDLTTypes)
                {
                    bool result = false;

                    var totalTypes = _object.CountTotalTypes();
                    for (int totalTypesCount = 1; totalTypesCount <= totalTypes; totalTypesCount++)
                    {
                        // Uses the same position mapping as DLT_GetEntryNameForAllType, so types
                        // are listed in total-type order.
                        int totalDLTType = _object.GetTotalNthDLTType(totalTypesCount);
                        string thisDLTType = _object.GetDLTTypeDescription(totalDLTType);
                        VARDLTTypes.AddItem(thisDLTType);
                        result = true;
                    }
                    return result;
                }

                /// <summary>
                /// DLT_GetAllEntries: 
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARDLTEntries"></param>
                /// <returns></returns>
                public static bool DLT_GetAllEntries(DLTBlock _object, ref LegacyArray<string> VARDLTEntries)
                {
                    bool result = false;

                    int totalTypes = _object.CountTotalTypes();
                    for (int totalTypesCount = 1; totalTypesCount <= totalTypes; totalTypesCount++)
                    {
                        var totalDLTType = _object.GetTotalNthDLTType(totalTypesCount);
                        // The entry description is read for the mapped type index, matching
                        // DLT_GetAllTypes position for position.
                        string thisDLTEntry = _object.GetDLTEntryDescription(totalDLTType);
                        VARDLTEntries.AddItem(thisDLTEntry);
                        result = true;
                    }
                    return result;
                }

                /// <summary>
                /// DLT_GetAllMaterials
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARDLTMaterials"></param>
                /// <returns></returns>
                public static bool DLT_GetAllMaterials(DLTBlock _object, ref LegacyArray<string> VARDLTMaterials)
                {
                    bool result = false;

                    var totalTypes = _object.CountTotalTypes();
                    for (int totalTypesCount = 1; totalTypesCount <= totalTypes; totalTypesCount++)
                    {
                        var totalDLTType = _object.GetTotalNthDLTType(totalTypesCount);
                        var colourLinks = _object.CountDLTColourLinks(totalDLTType);
                        for (int colourLinksCount = 1; colourLinksCount <= colourLinks; colourLinksCount++)
                        {
                            // Materials are gathered per colour link of each mapped type, so a
                            // type with no links adds nothing and a type with several adds
                            // several.
                            int totalDLTColourLink = _object.GetNthDLTColourLink(totalDLTType, colourLinksCount);
                            string thisDLTMaterial = _object.GetDLTMaterialDescription(totalDLTColourLink);
                            VARDLTMaterials.AddItem(thisDLTMaterial);
                            result = true;
                        }
                    }
                    return result;
                }

                /// <summary>
                /// DLT_GetAllDLTTypeIDs
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARDLTTypeIDs"></param>
                /// <returns></returns>
                public static bool DLT_GetAllDLTTypeIDs(DLTBlock _object, ref LegacyArray<int> VARDLTTypeIDs)
                {
                    bool result = false;

                    int noOfEntries = _object.CountDLTEntries();
                    if (noOfEntries > 0)
                    {
                        for (int entryCount = 1; entryCount <= noOfEntries; entryCount++)
                        {
                            // Type IDs are collected in entry position order and can be passed on
                            // as the dltTypeIDs argument of DLT_GetAllLongDescForDLTTypeIDs.
                            var DLTTypeID = _object.GetNthDLTTypeID(entryCount);
                            VARDLTTypeIDs.AddItem(DLTTypeID);
                            result = true;
                        }
                    }
                    return result;
                }

                /// <summary>
                /// DLT_GetAllLongDescForDLTTypeIDs
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARDLTLongDescriptions"></param>
                /// <param name="dltTypeIDs"></param>
                /// <returns></returns>
                public static bool DLT_GetAllLongDescForDLTTypeIDs(DLTBlock _object, ref LegacyArray<string> VARDLTLongDescriptions, LegacyArray<int> dltTypeIDs)
                {
                    bool result = false;

                    // Position 1 of the general text values is the one read as the long
                    // description.
                    int genericBlockType = 1;

                    int dltTypeIDsMax = dltTypeIDs.Count();
                    if (dltTypeIDsMax > 0)
                    {
                        for (int dltTypeIDsCount = 1; dltTypeIDsCount <= dltTypeIDsMax; dltTypeIDsCount++)
                        {
                            // dltTypeIDs is indexed from 1 to Count(), matching the 1-based use of
                            // LegacyArray elsewhere in these helpers.
                            int dltTypeIDclear = dltTypeIDs[dltTypeIDsCount];
                            DLTEntry theDLTEntry = null;
                            theDLTEntry = _object.GetDLTEntry(dltTypeIDclear);
                            // IDs with no entry are skipped silently, so the output can be shorter
                            // than dltTypeIDs and its positions need not line up with the input.
                            if (theDLTEntry != null)
                            {
                                GenDataBlock dLTGenDataBlock = new GenDataBlock();
                                dLTGenDataBlock = theDLTEntry.GetGeneralDataBlock();
                                // A missing block, or one with no general text values, is skipped
                                // before position 1 is read.
                                if (dLTGenDataBlock != null && dLTGenDataBlock.CountGeneralTextValues() > 0)
                                {
                                    var VARDLTLongDescription = dLTGenDataBlock.GetGeneralTextValue(genericBlockType);
                                    // Empty descriptions are not appended, so result is true only
                                    // if at least one non-empty description was added.
                                    if (VARDLTLongDescription != string.Empty)
                                    {
                                        VARDLTLongDescriptions.AddItem(VARDLTLongDescription);
                                        result = true;
                                    }
                                }
                            }
                        }
                    }
                    return result;
                }

                /// <summary>
                /// DLT_GetLongDescForDLTTypeID
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="dltTypeID"></param>
                /// <returns></returns>
                public static string DLT_GetLongDescForDLTTypeID(DLTBlock _object, int dltTypeID)
                {
                    // Unlike the list version, this neither checks CountGeneralTextValues nor
                    // drops empty values. It returns empty when the entry or its block is missing,
                    // and otherwise whatever GetGeneralTextValue gives for position 1.
                    string result = string.Empty;

                    int genericBlockType = 1;

                    DLTEntry theDLTEntry = null;
                    theDLTEntry = _object.GetDLTEntry(dltTypeID);
                    if (theDLTEntry != null)
                    {
                        GenDataBlock dLTGenDataBlock = new GenDataBlock();
                        dLTGenDataBlock = theDLTEntry.GetGeneralDataBlock();
                        if (dLTGenDataBlock != null)
                        {
                            result = dLTGenDataBlock.GetGeneralTextValue(genericBlockType);
                        }
                    }

                    return result;
                }
            }
        }
    }
}
