using System;
using System.Windows.Forms;
using static Fusion.Scripting.StringExtensions;

using Integer = global::System.Int32;

using Fusion.Scripting;

namespace Zensania.Reports.Universal
{

    //
    // Contains definitions of Global variables.  These are used locally by the
    // String Translation Library.
    // Note all Global variables defined here are named gTrans_xxx
    //
    public static class TranslationLibrary
    {
        /// <summary>
        /// This is re-entrant, because GetTranslationStrings calls it again for every chain line.
        /// The nesting count and gTrans_gOpenFiles must always move together. The top-level call
        /// pushes the default name and sets the count to 1. A chain line pushes its file name and
        /// increments the count before it recurses. Every call pops one entry and decrements the
        /// count on exit, so the count is back to 0 after the outermost load.
        /// </summary>
        public static bool LoadTranslationStrings(Integer uniqueScriptId, Integer uniqueAppId, FileSpec transFileSpec)
        {
            bool Result = true;

            // Set here because the field starts empty. Until the first load, the tab checks in
            // GetNthColumn match nothing.
            gTrans_kTabChar = '\t'.ToString();

            // Every line's first column is compared against this value in GetTranslationStrings.
            gTrans_kAppID = uniqueAppId;

            // Calculate the name of the File to open ( if nested )
            string nestedFile = String.Empty;   // VAR 

            if (gTrans_gNestingCount == 0)
            {
                nestedFile = gTrans_kDefaultFilename;
                gTrans_gOpenFiles.AddItem(nestedFile);
                gTrans_gNestingCount = 1;
            }
            else
            {
                // A nested call finds the name its chain line pushed at the current nesting level.
                nestedFile = gTrans_gOpenFiles[gTrans_gNestingCount];
            }

            // Declare a file pointer
            LegacyFile filePointer = new LegacyFile();

            if (FileLoader.RunFileLoader(transFileSpec, ref filePointer))
            {
                // Only do this once per script, leaves the gTrans_TranslationStrings array in memory so that we 
                // don't need to do a string compare ( which is where we lose all the speed gains ) twice per println.
                if (!gTrans_TranslationStringsLoaded || gTrans_gNestingCount > 1)
                {
                    // Strings are read only on the first top-level call, and later top-level calls
                    // return the cached flag. Nested chain loads, where the count is above 1,
                    // always read and append to the same arrays. The 4 and 4 are the value column
                    // and the required column count, which match gTrans_kValueIndex.
                    gTrans_TranslationStringsLoaded = GetTranslationStrings(filePointer, 4, 4, (Integer)uniqueScriptId);
                }
                // Result is the value returned from the call to LoadTranslationStrings
                Result = gTrans_TranslationStringsLoaded;
                // Close the file
                filePointer.CloseFile();
            }
            else
            {
                string fileName = string.Empty;   // VAR 
                transFileSpec.GetDetails(ref fileName, Convert.ToString(string.Empty), Convert.ToString(string.Empty));
                TransErrorMessage("Could not open string translation " + "file " + fileName);
                Result = false;
            }

            // Delete the filename that has just been processed
            gTrans_gOpenFiles.Delete(gTrans_gNestingCount);

            // Decrement the nestingCount
            gTrans_gNestingCount--;

            // Reset this value, just makes sure that future calls to the LoadStrings function work less via habit than design
            gTrans_gOverrideValues = false;

            // By here this call has popped its file entry, decremented the count and cleared the
            // override. An override set by a chain line therefore covers only the chained file,
            // not the remaining lines of its parent.
            return Result;

        }

        //
        // This function Gets the Translated string for the Integer Id.
        // It is simply a wrapper around the GetTranslatedStringForStringID() function to avoid the user having to
        // convert their Integer ID to a string.
        //
        public static String GetTranslatedString(Integer intStringID)
        {
            string stringID;  //VAR

            // The number is converted with no padding, so 42 looks up "42" and never "042".
            stringID = Convert.ToString(intStringID);
            return GetTranslatedStringForStringID(stringID);
        }

        //
        // This function Gets the Translated string for the string Id, it is a wrapper for
        // GetTranslatedFormattedString.  A Null LegacyArray is passed to the GetTranslatedFormattedString function
        // If the string contains a Layout Request, i.e. %x ( where x is any number ) the String that would be translated
        // would return the filename and throw an error.  This is different behaviour from translate and println functions in the
        // VAR/core language itself which will replace any %n token with a blank space.
        //
        public static String GetTranslatedStringForStringID(String stringID)
        {
            string Result = string.Empty;        // VAR
            string translatedString = string.Empty;  // VAR
            string layoutRequest = "%%"; // VAR

            if (gTrans_TranslationStringsLoaded)
            {
                Integer stringIdLocation = FindStringID(stringID);

                // An unknown ID leaves the text empty, and it is returned with no error raised.
                if ((stringIdLocation > 0) && (stringIdLocation <= gTrans_TranslationStrings.Count()))
                {
                    translatedString = gTrans_TranslationStrings[stringIdLocation];
                }

                // Check the string wasn't formatted, if so its an error
                if (translatedString.CountDelimitedFields(layoutRequest) > 1)
                {
                    // Text holding "%%" is a format string and has to go through
                    // GetFormattedString. Result stays empty.
                    TransErrorCode(gTrans_kErrIllglFrmtTokensInStr, 0, 0);
                }
                else
                {
                    Result = translatedString;
                }
            }
            else
            {
                TransErrorCode(gTrans_kErrTransStrsNotLoaded, 0, 0);
            }
            return Result;

        }

        //
        // This function Gets the Translated string for the passed Format Id.  Then it parses the string looking
        // For format markups ( %x where x is a number ) and carries out the substitutions as requested in the 
        // parameterStrings LegacyArray.
        //
        // e.g. If the Translation Format String was "Is %1 working? It should be working by %2!" then the second
        // parameter should be a LegacyArray consisting of two strings.  The first would be substituted for the %1 and
        // the second for the %2
        //
        public static String GetFormattedString(String formatStringID, LegacyArray<String> parameterStrings)
        {
            string layoutRequest = "%"; // VAR
            string formattedString = string.Empty;   // VAR  The return value

            if (gTrans_TranslationStringsLoaded)
            {
                string formatString = GetTranslatedFormatString(formatStringID); // VAR

                if (formatString.StringLength() > 0)
                {
                    int strLength = formatString.StringLength();
                    Integer paramCount = parameterStrings.Count();
                    bool seenPossibleLayoutRequest = false;
                    bool gotLayoutRequest = false;
                    int i = 0;   // VAR
                    // A parameter marker is two percent signs followed by one digit from 1 to 8,
                    // whatever the %x wording above says. For example, "Is %%1 due by %%2?" with
                    // {"it", "Friday"} gives "Is it due by Friday?". A single % followed by any
                    // other character is kept, so "100% sure" is left as it is.
                    for (i = 1; i <= strLength; ++i)
                    {
                        string c = formatString.MidString((Integer)i, 1);   // Current character 
                        if (gotLayoutRequest)
                        {
                            Integer paramNumber;
                            Int32.TryParse(c, out paramNumber);
                            // TryParse leaves 0 for a character that is not a digit, so "%%x",
                            // "%%0" and "%%9" all raise the expected-parameter error, and that
                            // character is dropped from the output.
                            if ((paramNumber > 0) && (paramNumber < 9))
                            {
                                if (paramNumber <= paramCount)
                                {
                                    // Parameters are 1-based, so %%1 takes parameterStrings[1]. A
                                    // number above the count reports both numbers and inserts
                                    // nothing.
                                    formattedString = formattedString + parameterStrings[paramNumber];
                                }
                                else
                                {
                                    TransErrorCode(gTrans_kErrParamSpecTooLarge, paramNumber, paramCount);
                                }
                            }
                            else
                            {
                                TransErrorCode(gTrans_kErrExpectedParamSpec, 0, 0);
                            }
                            gotLayoutRequest = false;
                        }
                        else if (seenPossibleLayoutRequest)
                        {
                            if (c == layoutRequest)
                            {
                                gotLayoutRequest = true;
                                seenPossibleLayoutRequest = false;
                            }
                            else
                            {
                                formattedString = formattedString + layoutRequest + c;
                                seenPossibleLayoutRequest = false;
                            }
                        }
                        else if (c == layoutRequest)
                        {
                            seenPossibleLayoutRequest = true;
                        }
                        else
                        {
                            formattedString = formattedString + c;
                        }
                    }

                    // A single % at the very end is written back, so a text ending in "%" keeps
                    // it. A "%%" at the end with no digit after it is reported below instead.
                    if (seenPossibleLayoutRequest)
                    {
                        formattedString = formattedString + layoutRequest;
                    }
                    if (gotLayoutRequest)
                    {
                        TransErrorCode(gTrans_kErrIncompParamSpec, 0, 0);
                    }
                }
            }
            else
            {
                TransErrorCode(gTrans_kErrTransStrsNotLoaded, 0, 0);
            }
            return formattedString;
        }

        //
        // This function returns true if the string passed has a corresponding Translated String in the loaded string translation file
        // It returns false if no translated string exists, or the string is not equal to a valid string id.
        //
        public static Boolean IsValidStringId(String stringID)
        {
            bool Result = false;

            if (gTrans_TranslationStringsLoaded)
            {
                if (FindStringID(stringID) > 0)
                {
                    // return that the string is a valid one.
                    Result = true;
                }
            }
            else
            {
                TransErrorCode(gTrans_kErrTransStrsNotLoaded, 0, 0);
            }

            return Result;

        }


        // Simply returns how many parameters are required for a given Format ID, if any.  Note it does not check to see how many
        // the calling application is prepared to supply.
        public static Integer GetNumberParamsRequired(String formatStringID)
        {
            Integer Result = 0;
            string layoutRequest = "%"; // VAR


            if (gTrans_TranslationStringsLoaded)
            {
                string formatString = GetTranslatedFormatString(formatStringID);
                if (formatString.StringLength() > 0)
                {
                    int strLength = formatString.StringLength();
                    bool seenPossibleLayoutRequest = false;
                    bool seenLayoutRequest = false;
                    int i = 0;    // VAR
                    for (i = 1; i <= strLength; ++i)
                    {
                        string c = formatString.MidString((Integer)i, 1);   // Current character 

                        if (seenLayoutRequest)
                        {
                            Integer paramNumber;
                            Int32.TryParse(c, out paramNumber);
                            if ((paramNumber > 0) && (paramNumber < 9))
                            {
                                // Is it the highest param number so far
                                if (Result < paramNumber)
                                {
                                    // This keeps the highest marker number, not a count, so a text
                                    // holding only "%%3" needs 3. Gaps are not checked.
                                    Result = paramNumber;
                                }
                            }
                            else
                            {
                                TransErrorCode(gTrans_kErrExpectedParamSpec, 0, 0);
                            }
                            seenLayoutRequest = false;
                        }
                        else if (seenPossibleLayoutRequest)
                        {
                            if (c == layoutRequest)
                            {
                                seenLayoutRequest = true;
                                seenPossibleLayoutRequest = false;
                            }
                            else
                            {
                                seenPossibleLayoutRequest = false;
                            }
                        }
                        else if (c == layoutRequest)
                        {
                            seenPossibleLayoutRequest = true;
                        }
                    }
                    if (seenLayoutRequest)

                    {
                        TransErrorCode(gTrans_kErrIncompParamSpec, 0, 0);
                    }
                }
            }
            else
            {
                TransErrorCode(gTrans_kErrTransStrsNotLoaded, 0, 0);
            }

            return Result;

        }


        // Simply calls an OK with a prefix stating that its an error message from the translation library.
        public static Boolean TransErrorMessage(String errorMessage)
        {
            // Each call opens a modal box that blocks until it is dismissed. It always returns
            // true.
            MessageBox.Show("String Translation Error :" + errorMessage);
            return true;
        }

        //
        // This function will simply return an Error Message for the supplied error code and associated one or two data values
        // It is to vastly reduce the overhead in creating large numbers of strings for generic errors
        //
        public static Boolean TransErrorCode(Integer errCode, Integer errData1, Integer errData2)
        {
            // For example, code -4 with 3 and 2 shows "String Translation Error Code : -4 ( 3 , 2
            // )".
            System.Windows.Forms.MessageBox.Show("String Translation Error Code : " + Convert.ToString(errCode) + " ( " + Convert.ToString(errData1) + " , " + Convert.ToString(errData2) + " )");
            return true;
        }

        //
        // This function finds the position of the passed stringID in the Global array containing the Translation String
        // ID's.  It returns 0 if the string ID is not found.
        //
        // It does this by means of a fast binary chop alogorithm.
        //
        public static Integer FindStringID(String idToMatch)
        {
            // This requires gTrans_TranslationStringIDs to be sorted ascending in
            // IsGreater/IsLesser order, which SortTranslationStringsByID leaves after each load.
            // IDs match only by exact string equality. Positions are 1-based, and 0 means not
            // found.
            Integer Result = 0;

            if (gTrans_TranslationStringIDs.Count() == 0)
            {
                // Return result.
                return Result;
            }

            //
            // The chop alogorithm part
            //
            Integer minIndex = 1, maxIndex = gTrans_TranslationStringIDs.Count();
            bool keepLooping = true;

            Integer checkIndex = 0;
            // Before going into the alogorithm check that the item searched for is between the max and min values in the string ID array
            // if not there is no point in carrying on

            if ((idToMatch.IsGreater(gTrans_TranslationStringIDs[maxIndex])) || (idToMatch.IsLesser(gTrans_TranslationStringIDs[minIndex])))
            {
                // An ID outside the first and last entries cannot be present, so the search is
                // skipped and the result stays 0.
                keepLooping = false;
            }

            // Also check that there is more than one member in the array
            if (maxIndex == 1)
            {
                // A single entry cannot be halved, so it is compared directly.
                keepLooping = false;
                if (idToMatch == gTrans_TranslationStringIDs[1])
                {
                    Result = 1;
                }
            }

            // Each pass compares both ends and the midpoint. With min 1 and max 10, it compares
            // entries 1, 10 and 5.
            while (keepLooping)
            {
                // The Mid Index ( minIndex + HalfRange )
                checkIndex = minIndex + ((maxIndex - minIndex) / 2);

                if (idToMatch == gTrans_TranslationStringIDs[minIndex])
                {
                    keepLooping = false;
                    Result = minIndex;
                }
                else if (idToMatch == gTrans_TranslationStringIDs[maxIndex])
                {
                    keepLooping = false;
                    Result = maxIndex;
                }
                else if (idToMatch == gTrans_TranslationStringIDs[checkIndex])
                {
                    keepLooping = false;
                    Result = checkIndex;
                }
                else if (idToMatch.IsGreater(gTrans_TranslationStringIDs[checkIndex]))
                {
                    // Moving the bound onto the midpoint rather than past it is enough, because
                    // both bounds are compared again on the next pass.
                    minIndex = checkIndex;
                }
                else if (idToMatch.IsLesser(gTrans_TranslationStringIDs[checkIndex]))
                {
                    maxIndex = checkIndex;
                }

                // Once the bounds are adjacent, both have already been compared, so the search
                // ends with 0.
                if ((maxIndex - minIndex) == 1)
                {
                    // Exit the search alogorithm, nothing is found so leave Result as zero.
                    keepLooping = false;
                }

            }//endwhile      

            // Return result.
            return Result;
        }


        // This Function Gets the String that gives the Name of the Column in the Translation File that Full Pelmet should use to
        // translate strings.
        public static Boolean GetTranslationColumnLabel(FusionSystem _object, ref String VARColumnLabel)
        {
            // If the preferences file is not found, this stays true and the label is left as the
            // caller passed it.
            bool Result = true;

            // Const declarations
            string kFilename = "ppprefs.ini";
            string kSection = "Customise";
            string kEntry = "RptTranslationColumn";

            // File Variables
            FileSpec fileSpec = new FileSpec(kFilename.ToString());

            // Look for the pp prefs file to tell us which Translation Column to read
            // Do a custom file find this time, this is exceptionally Full Pelmet specific ( it is the only place this function is used )
            // Try and find the file in the current directory.
            if (TFilePath.FindTheScriptsFiles(fileSpec))
            {
                PrefList prefList = new PrefList();
                if (prefList.LoadPreferences(fileSpec.ToString()))
                {
                    // I do not want to force users to rename their translation file column label just so it matches something
                    // set elsewhere, so I shall keep the reading of the column label as generic as I can.
                    // If the read string length is greater than one, just assume that this is the column label and return True
                    VARColumnLabel = prefList.GetPrefString(kSection, kEntry, 1, 1);
                    // An empty or missing entry gives false.
                    if (VARColumnLabel.StringLength() < 1)
                    {
                        Result = false; ;
                    }
                }
                else
                {
                    TransErrorCode(gTrans_kErrCouldNotLoadPrefSets, 0, 0);
                    Result = false;
                }
            }
            // Return to caller.
            return Result;
        }


        // This function returns the format string for the supplied stringID.  It will return an empty
        // string if the format string ID, is not found.  This function will not carry out any
        // format string substitution, that is the function of the GetFormattedString() function call.
        public static String GetTranslatedFormatString(String formatStringID)
        {
            string Result = string.Empty;   // VAR

            // The loaded flag is not checked here. With empty arrays, FindStringID gives 0 and the
            // result is empty.
            Integer numberOfFormatStringID = FindStringID(formatStringID);

            if ((numberOfFormatStringID > 0) && (numberOfFormatStringID <= gTrans_TranslationStrings.Count()))
            {
                Result = gTrans_TranslationStrings[numberOfFormatStringID];
            }

            return Result;
        }

        // This function will take in the file pointer to the open string translation file, look through it, and assign
        // the value of the translateColumn'th string to the translated string index and, the first column to the Id
        public static Boolean GetTranslationStrings(LegacyFile _object, Integer translateColumn, Integer expectedNumberOfColumns, Integer thisScriptsID)
        {
            bool Result = true;
            string quote = '"'.ToString();   // VAR
            string quotelessValue = string.Empty;   // VAR
            string quotelessID3 = string.Empty;    // VAR

            if (translateColumn <= expectedNumberOfColumns)
            {
                string currentLine = string.Empty;
                // This is true while a line was read and false at the end, despite the variable's
                // name.
                bool endOfFile = GetNextLine(_object, ref currentLine);

                while (endOfFile)
                {
                    // Column 1 is the app ID or "chain", column 2 is the script ID or the chained
                    // file name, column 3 is the string ID and column 4 is the text.
                    string id3 = GetNthColumn(currentLine, gTrans_kID3Index);
                    string id2 = GetNthColumn(currentLine, gTrans_kID2Index);
                    string id1 = GetNthColumn(currentLine, gTrans_kID1Index);
                    Integer id1AsInt = 0;
                    // A first column that is not numeric leaves 0 here. With an app ID of 0, such
                    // a line passes the test below as well.
                    Int32.TryParse(id1, out id1AsInt);

                    // We should have an app's unique id ( from a script otl ) supplied.  If so then just carry out the tests as normal.  If not 
                    // then we are expecting that the first id is always the link statement, otherwise error.
                    if ((id1AsInt == gTrans_kAppID) || (id1 == gTrans_kChainStatement))
                    {
                        Integer columnNumber = CountColumns(currentLine);
                        if (columnNumber != expectedNumberOfColumns)
                        {
                            // A chain line has exactly three columns: "chain", a file name and an
                            // override flag.
                            if ((columnNumber == 3) && (id1 == gTrans_kChainStatement))

                            {
                                // This is a chain string
                                // Find out how nested we are, if more than four levels spew error message, to check that we don't get into
                                // an infinite processing loop ( unlikely but check anyway )
                                gTrans_gNestingCount = (Integer)(gTrans_gNestingCount + 1);
                                // The count is incremented before the check, and the top level is
                                // 1, so at most four chained levels load (counts 2 to 5).
                                if (gTrans_gNestingCount <= 5)
                                {
                                    // The name is pushed so the nested LoadTranslationStrings
                                    // reads it at this nesting level and pops it when it finishes.
                                    gTrans_gOpenFiles.AddItem(id2);

                                    // We want to override the previous strings in the array, if the id3 field is 1, else just check the ids are unique
                                    // Also if overriding we want to add the direct ones at the end of the array.
                                    if (id3 == "1")
                                    {
                                        // Only the exact text "1" turns on overriding.
                                        gTrans_gOverrideValues = true;
                                    }

                                    // Make sure that it has an .otl extension or something that is valid.
                                    string filenameExtension = id2.NthDelimitedField(".", 2);
                                    FileSpec nestedFileSpec = new FileSpec(id2.ToString());
                                    // The extension is the second "."-separated field of the name,
                                    // so "extra.otl" gives "otl".
                                    nestedFileSpec.SetFileExtension(filenameExtension);

                                    // The result is not checked. The chained file's strings go
                                    // into the same arrays and are sorted at the end of that
                                    // nested load.
                                    LoadTranslationStrings(thisScriptsID, gTrans_kAppID, nestedFileSpec);
                                }
                                else
                                {
                                    _object.OK("Error: Chain nesting limit " + "reached!");
                                }
                            }
                            else
                            {
                                string sLineNum = Convert.ToString(gTrans_TranslationFileLineNum);  // VAR
                                TransErrorMessage("Translation file ( line " + sLineNum + " ) does not contain " + Convert.ToString(expectedNumberOfColumns) + " columns.");
                            }
                        }
                        else
                        {
                            // Only load it into the array if we are actually translating this script other multiple or foreign languages make no sense.
                            // Also don't check app id's here, since it could be a prefix

                            Integer app_id;
                            // Convert.ToInt32 throws FormatException when the second column of a
                            // four-column line is not numeric. A script ID of 0 shares the string
                            // with every script.
                            app_id = Convert.ToInt32(id2);
                            if ((app_id == thisScriptsID) || (app_id == 0))
                            {
                                // A four-column line whose first column is "chain", or is not a
                                // number, reaches here with 0 and is rejected.
                                if (id1AsInt == 0)
                                {
                                    TransErrorMessage("Translation file ( line " + Convert.ToString(gTrans_TranslationFileLineNum) + " ) contains invalid module id : " + id1);
                                }
                                else
                                {
                                    // Strip quotes from the two return values.
                                    quotelessID3 = id3.StripChar(quote);
                                    quotelessValue = (GetNthColumn(currentLine, gTrans_kValueIndex)).StripChar(quote);

                                    bool foundDuplicate = false;
                                    // The duplicate check is a linear scan, so it does not depend
                                    // on the arrays being sorted.
                                    if (gTrans_gAtLeastOneStringAdded == true)
                                    {
                                        Integer mustBeHigherthanId1 = gTrans_TranslationStringIDs.Count();
                                        for (Integer i = 1; ((i <= mustBeHigherthanId1) && (foundDuplicate != true)); ++i)
                                        {

                                            if (gTrans_TranslationStringIDs[i] == quotelessID3)
                                            {
                                                foundDuplicate = true;
                                                // An override replaces only the text. The ID and its
                                                // position stay the same, so the two arrays stay
                                                // aligned.
                                                if (gTrans_gOverrideValues == true)
                                                {
                                                    // We have found a duplicate string ID in the current LegacyArray AND we need 
                                                    // To over-ride the value with the new value
                                                    gTrans_TranslationStrings[i] = quotelessValue;
                                                }
                                            }
                                        } // End of Look for id duplicates for loop 

                                    }// End if of there are contents yet in the loaded strings LegacyArray

                                    if (foundDuplicate)
                                    {
                                        if (gTrans_gOverrideValues == false)
                                        {
                                            TransErrorMessage("The string ID " + quotelessID3 + " is duplicated");
                                        }
                                    }
                                    else
                                    {
                                        // Don't add duplicate ID's but do add duplicate strings we might need our duplicate string in the same language at some point
                                        gTrans_TranslationStringIDs.AddItem(quotelessID3);
                                        // IDs and texts are always added as a pair.
                                        // SortTranslationStringsByID refuses to sort when the
                                        // counts differ.
                                        gTrans_TranslationStrings.AddItem(quotelessValue);
                                        gTrans_gAtLeastOneStringAdded = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        _object.OK("Error: Not a script translation file!");
                        _object.OK("ModuleID: " + id1);
                    }

                    endOfFile = GetNextLine(_object, ref currentLine);

                }//endwhile

                // The sort runs after every file, including chained ones, because FindStringID
                // needs sorted IDs. The flag is global, so a file that adds nothing still succeeds
                // if an earlier file added strings.
                if ((gTrans_gAtLeastOneStringAdded == true))
                {
                    Result = SortTranslationStringsByID(_object);
                }
                else
                {
                    // Do not load this file!
                    TransErrorMessage("No strings found for this script");
                    Result = false;
                }

            }
            else
            {
                TransErrorMessage("Assert : GetTranslationStrings(), translateColumn > expectedNumberOfColumns.");
                Result = false;
            }
            // Return to caller.
            return Result;
        }

        /// <summary>
        /// This skips blank lines and lines that begin with "//" or "#" in the first character. A
        /// comment marker after leading spaces is not treated as a comment.
        /// </summary>
        public static Boolean GetNextLine(LegacyFile _object, ref String VARcurrentLine)
        {
            bool Result = true;
            string kComment1 = "//";     // A Scripts file comment
            string kComment2 = "#";      // A Sccripts file comment_2

            // Working variables declarations
            string sLine = string.Empty;
            bool finished = false; // loop sentinel

            while (!finished)
            {
                if (_object.ReadLine(ref sLine))
                {
                    // Increment the line number as it does not do it on its own
                    gTrans_TranslationFileLineNum++;

                    //
                    // The next two lines check the string to see if we have a blank line, or another variation of comment.
                    //
                    bool line_is_comment_1 = (sLine.MidString((Integer)1, 2) == kComment1);
                    // The line counter above counts every physical line, including skipped ones,
                    // so error messages refer to real file lines.
                    bool line_is_comment_2 = (sLine.MidString((Integer)1, 1) == kComment2);
                    bool line_is_neither = ((!line_is_comment_1 && !line_is_comment_2));
                    if ((sLine.StringLength() > 0) & line_is_neither)

                    {
                        // If the line is not blank or a comment then return success.
                        VARcurrentLine = sLine;
                        finished = true;
                    }
                }
                else
                {
                    // Indicate end-of-file or error
                    finished = true;
                    // This returns false at the end of the file or on a read failure, and the
                    // caller's line is left unchanged.
                    Result = false;
                }
            }

            // Return to caller.
            return Result;
        }

        /// <summary>
        /// This is a bubble sort by ID. Each swap moves the ID and its text together, and it uses
        /// the same IsGreater order that FindStringID searches by. With zero or one entry, the
        /// inner loop does not run.
        /// </summary>
        public static Boolean SortTranslationStringsByID(LegacyFile _object)
        {
            bool Result = true;

            Integer swapCount = 0;  // How many times we have seen a pair of numbers that need to be swapped
            Integer loopCount = 0; // Used in For Loop - thats why Pelmet style guide has been broken
            Integer stringIDsLen = gTrans_TranslationStrings.Count();
            Integer TranslationStrings_len = gTrans_TranslationStringIDs.Count();

            if (stringIDsLen == TranslationStrings_len)
            {
                // Do the bubble sort
                swapCount = 1;
                while (swapCount > 0)
                {
                    swapCount = 0;
                    for (loopCount = 1; loopCount <= TranslationStrings_len - 1; ++loopCount)
                    {
                        if (gTrans_TranslationStringIDs[loopCount].IsGreater(gTrans_TranslationStringIDs[loopCount + 1]))
                        {
                            swapCount = (Integer)(swapCount + 1);
                            gTrans_TranslationStringIDs.Swap(loopCount, loopCount + 1);
                            gTrans_TranslationStrings.Swap(loopCount, loopCount + 1);
                        }
                    }
                }
            }
            else
            {
                // Despite the variable names, the first value is the number of IDs and the second
                // is the number of texts.
                TransErrorCode(gTrans_kErrNumIDsStrsMismatch, TranslationStrings_len, stringIDsLen);
                Result = false;
            }

            // Return to caller.
            return Result;
        }

        /// <summary>
        /// Whitespace is removed first, so "1 2" counts as numeric, and an empty string returns
        /// true. With isFloat set, one "." is allowed, so "3.5" passes and "3.5.1" fails. A sign
        /// such as "-" always fails.
        /// </summary>
        public static Boolean IsStringNumeric(String _object, Boolean isFloat)
        {
            bool Result = true;
            string currentCharacter = string.Empty;  // VAR

            // This function returns true if the passed string contains numeric values ONLY ( no separators or decimal spaces ), else it returns false.
            string noWhiteString = _object.DeWhiteSpace();
            int strLength = noWhiteString.StringLength();
            bool sawDecimal = false;

            for (Integer charToCheck = 1; charToCheck <= strLength; charToCheck = (Integer)(charToCheck + 1))
            {
                currentCharacter = noWhiteString.MidString(charToCheck, 1);
                if (currentCharacter.IsLesser("0") || currentCharacter.IsGreater("9"))
                {
                    if (isFloat)
                    {
                        if (sawDecimal || (currentCharacter != "."))
                        {
                            Result = false;
                            // Setting the index to the length ends the loop after the next
                            // increment.
                            charToCheck = strLength;
                        }
                        else
                        {
                            sawDecimal = true;
                        }
                    }
                    else
                    {
                        Result = false;
                        charToCheck = strLength;
                    }
                }
            }
            // Return to caller.
            return Result;
        }

        /// <summary>
        /// This cuts the text at the first "//" outside double quotes. Quotes are not escaped here,
        /// so every " toggles. For example, "a//b" // note keeps "a//b" and the space after it.
        /// </summary>
        public static String StripComments(String _object)
        {
            string Result = string.Empty;
            string checkForComment = "/";    // A Scripts file comment
            string quote = '"'.ToString();   // Contains a quote - VAR

            bool isInQuotes = false;
            int _c = 0;    // loop boundary
            Integer z = 0;     // VAR
            for (_c = _object.StringLength(), z = 1; z <= _c; z++)
            {
                string currentCharacter = _object.MidString(z, 1);
                if (currentCharacter == quote)
                {
                    if (isInQuotes)
                    {
                        isInQuotes = false;
                    }
                    else
                    {
                        isInQuotes = true;
                    }
                }

                // Check for the presence of a "//" marker, i.e. '/' & '/' Have to carry out three tests to see if this is the case
                if ((currentCharacter == checkForComment) && (!isInQuotes) && (z < _c) && (_object.MidString(z + 1, 1) == checkForComment))
                {
                    // Pushing z past the end also stops the first '/' from being appended by the
                    // test below.
                    z = _c + 1;  // If it is a comment then force the loop to exit, thereby truncating the string at the first two '/' chars
                }
                if (z <= _c)
                {
                    Result = Result + currentCharacter;  // We have located either an inverted comma, or a regular character, add it in.
                }
            }

            return Result;
        }


        /// <summary>
        /// This counts the commas outside quotes and adds one, so an empty line counts as 1 and
        /// 1,2,"a,b",x counts as 4. A \" does not toggle the quote state.
        /// </summary>
        public static Integer CountColumns(String _object)
        {
            Integer Result = 1;
            string escapeChar = "\\";  // The escape char used before a '"' to stop it from being treated as a '"' ( token) character.
            string token = ",";       // The token that designates a column seperator - VAR
            string quote = '"'.ToString();   // Contains a quote - VAR

            bool isInQuotes = false;
            int _c = 0;    // loop boundary
            Integer z = 0;     // VAR
            for (_c = _object.StringLength(), z = 1; z <= _c; z++)
            {
                string currentCharacter = _object.MidString(z, 1);
                string prevCharacter = string.Empty;   // VAR
                if ((z - 1) >= 1)
                {
                    prevCharacter = _object.MidString(z - 1, 1);
                }
                if (currentCharacter == quote)
                {
                    if (prevCharacter != escapeChar)
                    {
                        if (isInQuotes)
                        {
                            isInQuotes = false;
                        }
                        else
                        {
                            isInQuotes = true;
                        }
                    }
                }
                if (currentCharacter == token)
                {
                    if (!isInQuotes)
                    {
                        Result = (Integer)(Result + 1);
                    }
                }
            }

            if (isInQuotes)
            {
                // Unbalanced quotes are reported, but the count is still returned and used.
                _object.OK("Invalid number of quotes on line " + Convert.ToString(gTrans_TranslationFileLineNum) + ".");
            }
            // Return to caller.
            return Result;
        }


        /// <summary>
        /// Columns are 1-based. Spaces and tabs outside quotes are dropped, then comments,
        /// whitespace, tabs and quote characters are stripped from the extracted text.
        /// </summary>
        public static String GetNthColumn(String _object, Integer wantedColumnIndex)
        {
            string Result = string.Empty;
            string escapeChar = "\\";  // The escape char used before a '"' to stop it from being treated as a '"' ( token) character.
            string token = ",";       // The token that designates a column seperator - VAR
            string quote = '"'.ToString();   // Contains a quote - VAR

            bool isInQuotes = false;
            Integer currentColumn = 1;

            int _c = 0;    // loop boundary
            Integer z = 0;     // VAR
            for (_c = _object.StringLength(), z = 1; z <= _c; z++)
            {
                string currentCharacter = _object.MidString(z, 1);
                string prevCharacter = string.Empty;   // VAR
                if ((z - 1) >= 1)
                {
                    prevCharacter = _object.MidString(z - 1, 1);
                }
                if (currentCharacter == token)
                {
                    if (!isInQuotes)
                    {
                        currentColumn = (Integer)(currentColumn + 1);
                        if (z <= _c)
                        {
                            // The comma is stepped over, so it is never appended to the new
                            // column.
                            ++z;  // Skip this is an empty character as its the column separator token
                            currentCharacter = _object.MidString(z, 1);
                        }
                        else
                        {
                            currentCharacter = string.Empty;      // reached end
                        }
                    }
                }
                if (currentCharacter == quote)
                {
                    // If the '"' was preceded by an '\' then ignore it, it should be printed not treated as a string indicator
                    if (prevCharacter != escapeChar)
                    {
                        if (isInQuotes)
                        {
                            isInQuotes = false;
                        }
                        else
                        {
                            isInQuotes = true;
                        }
                    }
                }

                if (currentColumn == wantedColumnIndex)
                {
                    // This is the wanted column so do something about it
                    // Remove 0x09's and 0x20's that are "not in a string" (i.e. not contained between two '"' characters, but include if "in a string"
                    bool wasTabOrBackSlash = (currentCharacter == gTrans_kTabChar);
                    bool wasSpace = (currentCharacter == " ");

                    if (isInQuotes || (!wasTabOrBackSlash & !wasSpace))
                    {
                        Result = Result + currentCharacter;
                    }
                }
                else
                {
                    // exit loop 
                    if (currentColumn > wantedColumnIndex)
                    {
                        // Once past the wanted column, the loop is forced to end.
                        z = _c;
                    }
                }

            }

            // Strip comments
            Result = StripComments(Result);

            // Strip out the user-friendlyness spaces put in by wordpad
            Result = Result.DeWhiteSpace();

            // Strip out any Tabs
            Result = Result.StripChar(gTrans_kTabChar);

            // Finally strip off any leading and trailing double quote chars
            Result = Result.StripChar(quote);

            return Result;
        }
        // Declared here to negate the need to call the LoadTranslation...() function to create it each time. 
        public static Integer gTrans_kAppID = 0;

        /// <summary>
        /// This array and gTrans_TranslationStrings are parallel 1-based arrays. The same index
        /// pairs an ID with its text, and they are ordered by ID after each load.
        /// </summary>
        public static LegacyArray<String> gTrans_TranslationStringIDs = new LegacyArray<String>();

        public static LegacyArray<String> gTrans_TranslationStrings = new LegacyArray<String>();

        public static Integer gTrans_TranslationFileLineNum = 0;

        /// <summary>
        /// Lookups report an error and return empty or 0 while this is false.
        /// </summary>
        public static Boolean gTrans_TranslationStringsLoaded = false;

        //
        // Contains definitions of The String Translation Error Codes as Global Consts
        // Only refer to error codes by these Consts, this way we can renumber the errors.
        //
        public static Integer gTrans_kErrCouldNotFindStringID = -1;
        /// <summary>
        /// The codes are negative and are shown only through TransErrorCode message boxes.
        /// </summary>
        public static Integer gTrans_kErrIllglFrmtTokensInStr = -2;
        public static Integer gTrans_kErrTransStrsNotLoaded = -3;
        public static Integer gTrans_kErrParamSpecTooLarge = -4;
        public static Integer gTrans_kErrExpectedParamSpec = -5;
        public static Integer gTrans_kErrIncompParamSpec = -6;
        public static Integer gTrans_kErrCouldNotLoadPrefSets = -7;
        public static Integer gTrans_kErrNumIDsStrsMismatch = -8;

        // Global declarations

        // Holds how nested we are so far
        public static Integer gTrans_gNestingCount = 0;

        // Holds the names of the open ( chained to pelmetsy) files so that we can chain back to the parent
        public static LegacyArray<String> gTrans_gOpenFiles = new LegacyArray<String>();


        // We need to over-ride values for chained files so some versions are customisable.
        public static Boolean gTrans_gOverrideValues = false;

        // If no strings were added, don't try to update them when translating
        public static Boolean gTrans_gAtLeastOneStringAdded = false;


        /// <summary>
        /// This is compared with ==, so the match is exact and case-sensitive.
        /// </summary>
        public static string gTrans_kChainStatement = "chain";
        /// <summary>
        /// This is only the name recorded on the open-file list for the top level. The file
        /// actually read is the FileSpec passed in.
        /// </summary>
        public static string gTrans_kDefaultFilename = "stringtrans.txt";
        /// <summary>
        /// These are 1-based column positions used by GetNthColumn.
        /// </summary>
        public static Integer gTrans_kID1Index = 1;
        public static Integer gTrans_kID2Index = 2;
        public static Integer gTrans_kID3Index = 3;
        public static Integer gTrans_kValueIndex = 4;
        /// <summary>
        /// This stays empty until LoadTranslationStrings sets it to a tab.
        /// </summary>
        public static String gTrans_kTabChar = string.Empty;

    }
}
