/*
 * Treats a PrefList as a grid of cells, each stored under one section name and one entry name,
 * with the column and row as its two index arguments, so callers can keep tables of strings or
 * integers. Row numbers run from 1 to the entry count the PrefList reports, and column numbers run
 * from 1 to the value count it reports for that row. An empty string marks an empty cell: the
 * counting and collecting methods skip it, and the string insert shifts cells right only until it
 * meets one. Strings and integers share the same cells, and the integer collectors use the string
 * read to decide whether a cell is present.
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
            /// <summary>
            /// All members are static and no grid state is kept here; the PrefList passed in holds
            /// the cells. Every bool method returns true on every path, so its result carries no
            /// success information.
            /// </summary>
            public static class T2DArray
            {

                #region Private global variables

                private static FusionSystem kSystem = new FusionSystem();

                #endregion

                /// <summary>
                /// This is the section name used for every cell read and write. It is a public
                /// static field, so changing it redirects every method in this class, for every
                /// PrefList, to another section from the next call on.
                /// </summary>
                public static string gkArraySectionName = "ARRAY";
                /// <summary>
                /// This is the entry name paired with the section name above. The counting methods
                /// treat each row as one entry number under it and each column as one value number
                /// within that entry.
                /// </summary>
                public static string gkArrayItemEntryName = "ITEM";

                /// <summary>
                /// Initialise PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="maxRow"></param>
                /// <param name="maxColumn"></param>
                /// <returns></returns>
                public static bool Initialise(PrefList _object, int maxRow, int maxColumn)
                {
                    // Writes an empty string to every cell from row 1, column 1 to maxRow,
                    // maxColumn, so a 2 by 3 call makes six writes. Cells outside that rectangle
                    // keep their values, and a zero or negative bound writes nothing.
                    for (int rowCount = 1; rowCount <= maxRow; rowCount++)
                    {
                        for (int columnCount = 1; columnCount <= maxColumn; columnCount++)
                        {
                            _object.SetPrefString(string.Empty, gkArraySectionName, gkArrayItemEntryName, columnCount, rowCount);
                        }
                    }
                    return true;
                }

                /// <summary>
                /// DeleteItemOverridden: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="row"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static bool DeleteItemOverridden(PrefList _object, int row, int column)
                {
                    // Blanks the cell in place without moving the cells to its right, so a later
                    // InsertStringItem at this column stops here instead of shifting them.
                    _object.SetPrefString(string.Empty, gkArraySectionName, gkArrayItemEntryName, column, row);
                    return true;
                }

                /// <summary>
                /// Count all the items: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <returns></returns>
                public static int CountAllItems(PrefList _object)
                {
                    int result = 0;
                    // Sums the value count of each row without reading the cells, so unlike
                    // CountTotalItems it counts whatever slots the PrefList reports, blank or not.
                    // For example, an entry count of 2 with value counts 3 and 1 gives 4.
                    int rowMax = _object.CountPrefEntries(gkArraySectionName, gkArrayItemEntryName);
                    for (int rowCount = 1; rowCount <= rowMax; rowCount++)
                    {
                        int columnMax = _object.CountPrefValues(gkArraySectionName, gkArrayItemEntryName, rowCount);
                        result += columnMax;
                    }
                    return result;
                }

                /// <summary>
                /// CountTotalItems PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <returns></returns>
                public static int CountTotalItems(PrefList _object)
                {
                    int result = 0;
                    // Reads every reported cell and counts only non-empty strings. With row 1
                    // holding "A", "" and "B" and row 2 holding "C", the result is 3.
                    int rowMax = _object.CountPrefEntries(gkArraySectionName, gkArrayItemEntryName);
                    for (int rowCount = 1; rowCount <= rowMax; rowCount++)
                    {
                        int columnMax = _object.CountPrefValues(gkArraySectionName, gkArrayItemEntryName, rowCount);
                        for (int columnCount = 1; columnCount <= columnMax; columnCount++)
                        {
                            string item = _object.GetPrefString(gkArraySectionName, gkArrayItemEntryName, columnCount, rowCount);
                            if (item != string.Empty)
                            {
                                result++;
                            }
                        }
                    }
                    return result;
                }

                /// <summary>
                /// CountRowItems: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="row"></param>
                /// <returns></returns>
                public static int CountRowItems(PrefList _object, int row)
                {
                    int result = 0;
                    // Applies the same rule as CountTotalItems to one row: it checks columns 1 to
                    // that row's value count and counts only non-empty cells.
                    int columnMax = _object.CountPrefValues(gkArraySectionName, gkArrayItemEntryName, row);
                    for (int columnCount = 1; columnCount <= columnMax; columnCount++)
                    {
                        string item = _object.GetPrefString(gkArraySectionName, gkArrayItemEntryName, columnCount, row);
                        if (item != string.Empty)
                        {
                            result++;
                        }
                    }
                    return result;
                }

                /// <summary>
                /// CountColumnItems: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static int CountColumnItems(PrefList _object, int column)
                {
                    int result = 0;
                    // Walks each row from 1 to the entry count, reads the given column and counts
                    // the non-empty results. Unlike the row-wise methods, it does not check each
                    // row's own value count.
                    int rowMax = _object.CountPrefEntries(gkArraySectionName, gkArrayItemEntryName);
                    for (int rowCount = 1; rowCount <= rowMax; rowCount++)
                    {
                        string item = _object.GetPrefString(gkArraySectionName, gkArrayItemEntryName, column, rowCount);
                        if (item != string.Empty)
                        {
                            result++;
                        }
                    }
                    return result;
                }

                /// <summary>
                /// DumpContents: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <returns></returns>
                public static bool DumpContents(PrefList _object)
                {
                    int rowMax = _object.CountPrefEntries(gkArraySectionName, gkArrayItemEntryName);
                    for (int rowCount = 1; rowCount <= rowMax; rowCount++)
                    {
                        string resultString = string.Empty;
                        int columnMax = _object.CountPrefValues(gkArraySectionName, gkArrayItemEntryName, rowCount);
                        for (int columnCount = 1; columnCount <= columnMax; columnCount++)
                        {
                            resultString = resultString + "|" + GetStringItem(_object, rowCount, columnCount);
                        }
                    }

                    return true;
                }

                /// <summary>
                /// AddStringItem: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="item"></param>
                /// <param name="row"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static bool AddStringItem(PrefList _object, string item, int row, int column)
                {
                    // Overwrites whatever is in the cell. The PrefList call takes the column
                    // before the row, while this class's methods take the row before the column.
                    _object.SetPrefString(item, gkArraySectionName, gkArrayItemEntryName, column, row);
                    return true;
                }

                /// <summary>
                /// GetStringItem: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="row"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static string GetStringItem(PrefList _object, int row, int column)
                {
                    // Every read in the class passes through here or repeats this argument order,
                    // so the cell at row 2, column 5 is the index pair 5, 2 in the PrefList.
                    return _object.GetPrefString(gkArraySectionName, gkArrayItemEntryName, column, row);
                }

                /// <summary>
                /// InsertStringItem: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="item"></param>
                /// <param name="row"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static bool InsertStringItem(PrefList _object, string item, int row, int column)
                {
                    // Get the item we want to overwrite (which may be empty)
                    var overwrittenItem = GetStringItem(_object, row, column);

                    // If there's an item there already we need to shove it along (step right)
                    if (overwrittenItem != string.Empty)
                    {
                        // The recursion carries the displaced item one column right, and that call
                        // in turn displaces its own neighbour, so the shift runs until the first
                        // empty cell. With row 1 holding "A", "B", "" and "X" inserted at column
                        // 1, "B" goes to column 3, then "A" to 2, then "X" to 1.
                        var nextColumn = column + 1;
                        var result = InsertStringItem(_object, overwrittenItem, row, nextColumn);
                    }

                    // The new item is written only after the recursive call returns, because
                    // writing it first would replace the item that still has to be moved. An empty
                    // cell stops the shift, so a gap in the row absorbs it and cells past the gap
                    // stay put.
                    AddStringItem(_object, item, row, column);
                    return true;
                }


                /// <summary>
                /// AddStringItemsToRow: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="itemArray"></param>
                /// <param name="row"></param>
                /// <param name="VARcolumn"></param>
                /// <returns></returns>
                public static bool AddStringItemsToRow(PrefList _object, LegacyArray<string> itemArray, int row, ref int VARcolumn)
                {
                    // Reads itemArray at positions 1 through its count and writes them into
                    // consecutive columns, overwriting rather than shifting. VARcolumn is left one
                    // past the last written column, so starting at 3 with two items writes columns
                    // 3 and 4 and leaves 5, ready for a following call on the same row.
                    int arrayMax = itemArray.Count();
                    for (int count = 1; count <= arrayMax; count++)
                    {
                        AddStringItem(_object, itemArray[count], row, VARcolumn);
                        VARcolumn++;
                    }
                    return true;
                }

                /// <summary>
                /// AddStringItemsToColumn: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="itemArray"></param>
                /// <param name="VARrow"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static bool AddStringItemsToColumn(PrefList _object, LegacyArray<string> itemArray, ref int VARrow, int column)
                {
                    // Works like the row version but down a column: VARrow ends one past the last
                    // written row, and an empty itemArray leaves it unchanged.
                    int arrayMax = itemArray.Count();
                    for (int count = 1; count <= arrayMax; count++)
                    {
                        AddStringItem(_object, itemArray[count], VARrow, column);
                        VARrow++;
                    }
                    return true;
                }

                /// <summary>
                /// GetStringItemsFromRow: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARrowStrings"></param>
                /// <param name="row"></param>
                /// <returns></returns>
                public static bool GetStringItemsFromRow(PrefList _object, ref LegacyArray<string> VARrowStrings, int row)
                {
                    // Appends the row's non-empty items to VARrowStrings without clearing it
                    // first, so items already there stay ahead of them. Blank cells are dropped,
                    // so "A", "", "B" yields two items, and an item's position no longer equals
                    // its column.
                    int columnMax = _object.CountPrefValues(gkArraySectionName, gkArrayItemEntryName, row);
                    for (int columnCount = 1; columnCount <= columnMax; columnCount++)
                    {
                        string item = GetStringItem(_object, row, columnCount);
                        if (item != string.Empty)
                            VARrowStrings.AddItem(item);
                    }
                    return true;
                }

                /// <summary>
                /// GetStringItemsFromColumn: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARcolumnStrings"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static bool GetStringItemsFromColumn(PrefList _object, ref LegacyArray<string> VARcolumnStrings, int column)
                {
                    // Appends the non-empty cells of one column, taken from rows 1 to the entry
                    // count, with the same gap dropping and no clearing.
                    int rowMax = _object.CountPrefEntries(gkArraySectionName, gkArrayItemEntryName);
                    for (int rowCount = 1; rowCount <= rowMax; rowCount++)
                    {
                        string item = GetStringItem(_object, rowCount, column);
                        if (item != string.Empty)
                            VARcolumnStrings.AddItem(item);
                    }
                    return true;
                }

                /// <summary>
                /// AddIntegerItem: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="item"></param>
                /// <param name="row"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static bool AddIntegerItem(PrefList _object, int item, int row, int column)
                {
                    // Uses the same section, entry and index pair as the string methods, so
                    // integer and string writes address the same cells.
                    _object.SetPrefInteger(item, gkArraySectionName, gkArrayItemEntryName, column, row);
                    return true;
                }

                /// <summary>
                /// IncrementIntegerItem: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="item"></param>
                /// <param name="row"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static bool IncrementIntegerItem(PrefList _object, int item, int row, int column)
                {
                    // A cell holding 4 with item 3 becomes 7, and a negative item lowers it. A
                    // never-written cell starts from whatever GetPrefInteger returns for it.
                    int item2Be = GetIntegerItem(_object, row, column);
                    AddIntegerItem(_object, item + item2Be, row, column);
                    return true;
                }

                /// <summary>
                /// GetIntegerItem: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="row"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static int GetIntegerItem(PrefList _object, int row, int column)
                {
                    return _object.GetPrefInteger(gkArraySectionName, gkArrayItemEntryName, column, row);
                }

                /// <summary>
                /// InsertIntegerItem: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="item"></param>
                /// <param name="row"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static bool InsertIntegerItem(PrefList _object, int item, int row, int column)
                {
                    // Get the item we want to overwrite (which may be empty)
                    var overwrittenItem = GetIntegerItem(_object, row, column);

                    // Zero plays the role the empty string has in InsertStringItem: a stored 0 is
                    // treated as a free cell and is overwritten, not shifted. With 5, 0, 7 in
                    // columns 1 to 3, inserting 9 at column 1 moves 5 to column 2 and gives 9, 5,
                    // 7.
                    if (overwrittenItem != 0)
                    {
                        // Read the item to be overwritten and shove it along (step right)
                        var nextColumn = column + 1;
                        var result = InsertIntegerItem(_object, overwrittenItem, row, nextColumn);
                    }

                    // The new value is written after the recursion returns, so the displaced value
                    // is saved first.
                    AddIntegerItem(_object, item, row, column);
                    return true;
                }



                /// <summary>
                /// AddIntegerItemsToRow: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="itemArray"></param>
                /// <param name="row"></param>
                /// <param name="VARcolumn"></param>
                /// <returns></returns>
                public static bool AddIntegerItemsToRow(PrefList _object, LegacyArray<int> itemArray, int row, ref int VARcolumn)
                {
                    // Follows the same flow as AddStringItemsToRow: positions 1 to the count of
                    // itemArray go to consecutive columns, and VARcolumn ends one past the last
                    // column written.
                    int thisArrayMax = itemArray.Count();
                    for (int thisArrayCount = 1; thisArrayCount <= thisArrayMax; thisArrayCount++)
                    {
                        AddIntegerItem(_object, itemArray[thisArrayCount], row, VARcolumn);
                        VARcolumn++;
                    }
                    return true;
                }

                /// <summary>
                /// AddIntegerItemsToColumn: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="itemArray"></param>
                /// <param name="VARrow"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static bool AddIntegerItemsToColumn(PrefList _object, LegacyArray<int> itemArray, ref int VARrow, int column)
                {

                    // VARrow is advanced once per item, so it ends at the row after the last
                    // write.
                    int thisArrayMax = itemArray.Count();
                    for (int thisArrayCount = 1; thisArrayCount <= thisArrayMax; thisArrayCount++)
                    {
                        AddIntegerItem(_object, itemArray[thisArrayCount], VARrow, column);
                        VARrow++;
                    }
                    return true;
                }

                /// <summary>
                /// GetIntegerItemsFromRow: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARrowIntegers"></param>
                /// <param name="row"></param>
                /// <returns></returns>
                public static bool GetIntegerItemsFromRow(PrefList _object, ref LegacyArray<int> VARrowIntegers, int row)
                {
                    int columnMax = _object.CountPrefValues(gkArraySectionName, gkArrayItemEntryName, row);
                    for (int columnCount = 1; columnCount <= columnMax; columnCount++)
                    {
                        // Presence is decided by the string read of the cell, not by the integer
                        // value, so the cells collected match the rule the string counters use.
                        // Each collected cell is read twice, once as a string and once as an
                        // integer, and values are appended to VARrowIntegers without clearing it.
                        if (GetStringItem(_object, row, columnCount) != string.Empty)
                            VARrowIntegers.AddItem(GetIntegerItem(_object, row, columnCount));
                    }
                    return true;
                }

                /// <summary>
                /// GetIntegerItemsFromColumn: PrefList
                /// </summary>
                /// <param name="_object"></param>
                /// <param name="VARcolumnIntegers"></param>
                /// <param name="column"></param>
                /// <returns></returns>
                public static bool GetIntegerItemsFromColumn(PrefList _object, ref LegacyArray<int> VARcolumnIntegers, int column)
                {
                    int rowMax = _object.CountPrefEntries(gkArraySectionName, gkArrayItemEntryName);
                    for (int rowCount = 1; rowCount <= rowMax; rowCount++)
                    {
                        // Checks rows 1 to the entry count with the same string-based presence
                        // test as the row version, and appends values to VARcolumnIntegers in row
                        // order.
                        if (GetStringItem(_object, rowCount, column) != string.Empty)
                            VARcolumnIntegers.AddItem(GetIntegerItem(_object, rowCount, column));
                    }
                    return true;
                }


            }
        }
    }
}
