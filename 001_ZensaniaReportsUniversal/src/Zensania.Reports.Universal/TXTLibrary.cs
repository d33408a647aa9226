using System;
using System.Windows.Forms;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    /// <summary>
    /// Writes delimited text to a LegacyFile. TXTInitialiseCharacters must run before TXTTab,
    /// because ktxtTabChar is empty until then and TXTTab would write nothing.
    /// </summary>
    public static class TXTLibrary
    {
        /////////////////////////////////////////////////////////////////////////////////
        // TXTLibrary CONSTANTS
        /////////////////////////////////////////////////////////////////////////////////
        // custom ASCII
        public static int ktxtTabAscii = 9;

        // get to grips with asc and char setting characters and tabs
        public static string ktxtTabChar = string.Empty;

        // system object
        private static FusionSystem kSystem = new FusionSystem();

        /////////////////////////////////////////////////////////////////////////////////
        // TXTLibrary FUNCTIONS
        /////////////////////////////////////////////////////////////////////////////////
        /*
        FUNCTION: TXTInitialiseCharacters()
        DESCRIPTION: Accepts a fusion object, establishes the tab character
                     for Windows Txt file editing
        PARAMS: (object) _object - the fusion object
        RETURNS: (bool) true if ok
        */
        public static bool TXTInitialiseCharacters(FusionSystem _object)
        {
            // The tab character is built from code 9.
            ktxtTabChar = ((char)ktxtTabAscii).ToString();

            return true;
        }

        /*
        FUNCTION: TXTSplitAndExport()
        DESCRIPTION: Accepts a fusion txt file object, a string array, a number of columns and a delimiter,
                     it loops through the string array until it runs out of items and places those
                     items into rows of delimited strings
        PARAMS: (VAR fusion txt file) _object - the fusion TXT file object
                (VAR string array) theArray - the stirng array to be processed
                (int) numberOfCols - the total number of items in a row before going to a new row
                (string) theDelimChar - the delimiter character or string used as the field delimter within a row
        RETURNS: (bool) true if ok
        */
        public static bool TXTSplitAndExport(LegacyFile _object, LegacyArray<string> theArray, int numberOfCols, string theDelimChar)
        {
            // only split if we have columns
            if (numberOfCols > 0)
            {
                // how many rows are there (array items divided by number of items in a row)
                int arrayItems = theArray.Count();

                // Rounds up so a partial last row is still written. Example: 7 items in 3 columns
                // give (7 + 2) / 3 = 3 rows of 3, 3 and 1. A numberOfCols of 0 or less, or an
                // empty array, writes nothing.
                int rowQty = (arrayItems + numberOfCols - 1) / numberOfCols;

                {
                    // loop through and populate each row
                    int arrayPosition = 1;
                    // arrayPosition carries on across rows, so each item is written once and in
                    // order; the last row gets no empty padding fields.
                    for (int row = 1; row <= rowQty; row++)
                    {
                        int item = 1;

                        // define an array to hold the bits for each row
                        LegacyArray<string> rowArray = new LegacyArray<string>();

                        // populate the array for the row with the right number of bits
                        for (; item <= numberOfCols && arrayPosition <= arrayItems; item++)
                        {
                            // add it to this row's array
                            rowArray.AddItem(theArray[arrayPosition]);

                            // increment the arrayPosition marker to avoid lengthy row type calcuations
                            arrayPosition++;
                        }

                        // create the output row
                        TXTCreateRow(_object, rowArray, theDelimChar);
                    }
                }

            }

            // Returns true whatever was written.
            return true;
        }

        /*
        FUNCTION: TXTNewLine()
        DESCRIPTION: Accepts a fusion txt file object, inserts a new line character into the document
        PARAMS: (VAR fusion txt file) _object - the fusion TXT file object
        RETURNS: (bool) true if the file is still open
        */
        public static bool TXTNewLine(LegacyFile _object)
        {
            bool fileOpen = true;

            if (_object.IsOpen() == true)
            {
                // An empty string with the new-line flag set ends the current line. When the file
                // is closed, nothing is written and the result is false.
                _object.WriteString(string.Empty, true);
            }
            else
            {
                fileOpen = false;
            }

            return fileOpen;

        }

        /*
        FUNCTION: TXTTab()
        DESCRIPTION: Accepts a fusion txt file object, inserts a tab into the document
        PARAMS: (VAR fusion txt file) _object - the fusion TXT file object
        RETURNS: (bool) true if the file is still open
        */
        public static bool TXTTab(LegacyFile _object)
        {
            bool fileOpen = true;

            if (_object.IsOpen() == true)
            {
                // Writes ktxtTabChar with no new line.
                _object.WriteString(ktxtTabChar, false);
            }
            else
            {
                fileOpen = false;
            }

            return fileOpen;
        }

        /*
        FUNCTION: TXTWriteText()
        DESCRIPTION: Accepts an fusion txt object, the text that is to be written into the
                     file and a new line (true or false) indicator, it then writes the text into the
                     document
        PARAMS: (VAR fusion txt file) _object - the fusion TXT file object
                (string) textToWrite - The text to write into the file
                (bool) newLine - If TRUE start a new line after the text
        RETURNS: (bool) true if ok
        */
        public static bool TXTWriteText(LegacyFile _object, string textToWrite, bool newLine)
        {
            bool fileOpen = true;

            if (_object.IsOpen() == true)
            {
                // The new line, when asked for, comes only after the text.
                _object.WriteString(textToWrite, false);
                if (newLine == true)
                {
                    TXTNewLine(_object);
                }
            }
            else
            {
                fileOpen = false;
            }

            return fileOpen;
        }

        /*
        FUNCTION: TXTCreateRow()
        DESCRIPTION: Accepts an fusion txt object, a string array (rowText) and a delimiter (delimChar) it writes out a
                     delimited field row to the txt object
        PARAMS: (VAR fusion txt) _object - the fusion TXT object
                (VAR string array) rowText - the text to be written into the document - one string per field
                (string) delimChar - the delimiter character or string to use
        RETURNS: (bool) true if ok
        */
        public static bool TXTCreateRow(LegacyFile _object, LegacyArray<string> rowText, string delimChar)
        {
            // The delimiter goes between fields only, and a new line follows the last field.
            // Example: "a" and "b" with "," write "a,b" and then a new line. An empty rowText
            // writes nothing, not even a new line.
            int items = rowText.Count();
            for (int item = 1; item <= items; item++)
            {
                // do we need a delimiter at the end of a the row
                bool newLineShare = false;
                string delimString = delimChar;
                if (item == items)
                {
                    // no delim - and make sure we do a new line
                    delimString = string.Empty;
                    newLineShare = true;
                }

                // get the text to output
                string textToOutput = rowText[item] + delimString;

                // write it into the document
                TXTWriteText(_object, textToOutput, newLineShare);
            }

            // Returns true even when the file is closed, because TXTWriteText's result is ignored.
            return true;
        }

        /*
        FUNCTION: TXTDumpTimeString()
        DESCRIPTION: Accepts a fusion txt object and dumps the current time into the
                     document
        PARAMS: (VAR fusion txt file) _object - the fusion TXT file object
        RETURNS: (bool) true if ok
        */
        public static bool TXTDumpTimeString(LegacyFile _object)
        {
            // get the time from the fusion system object
            DateTime fusTime = kSystem.CurrentDateTime;

            // dump it into the txt file
            TXTWriteText(_object, fusTime.TimeAsString(), false);

            // The time comes from this class's own kSystem and is written with no new line after
            // it.
            return true;
        }
    }
}
