using System;
using System.Text;
using System.Windows.Forms;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    public static class TString
    {
        // Constants
        public static int kTString_ErrNotFound = -1;
        public const int kTString_PadLeft = 1;
        public const int kTString_PadRight = 2;
        public const int kTString_FirstValidCharCode = 32;         // in ASCII
        public const int kTString_LastValidCharCode = 255;         // in ASCII
        public const string kTString_FileDelimiter = ".";
        public const string kTString_DirDelimiter = "\\";
        public const int kTString_QuoteAscii = 34;       // in ASCII
        public const int kString_ZeroAscii = 48;       // in ASCII - we don't check other ASCII values for zero
        public const int kString_NineAscii = 57;       // in ASCII - we don't check other ASCII values for 9

        // system object
        private static FusionSystem kSystem = new FusionSystem();

        /////////////////////////////////////////////////////////////////////////////////
        // TSTRING functions
        /////////////////////////////////////////////////////////////////////////////////
        /*
        FUNCTION: Find()
        DESCRIPTION: Accepts a string (object), a substring (substr) and a start position
                     (startPos), it searches the first string (object) for the occurrance
                     of the substring beginning at the specified start position and
                     returns the character position of the first occurrance of the
                     substring (substr). 
        PARAMS: (string) object - The string containing the substring
                (string) substr - the substring which is to be found
                (int) startPos - the start position for the search
        RETURNS: (int) - the character position of the substring in object
        */
        public static int Find(string _object, string substr, int startPos)
        {
            // variables
            int foundPos = kTString_ErrNotFound;
            int lengthCompSubstr = substr.StringLength();
            int lengthObject = _object.StringLength();

            // determine "range" for searching based on lengths
            // we have to do this to ensure we don't fall off the end of
            // the string we're searching if the length of the search string
            // or compare string are longer than neccessary
            for (int x = startPos; x <= ((lengthObject - lengthCompSubstr) + 1); x++)
            {
                if (_object.MidString(x, lengthCompSubstr) == substr)
                {
                    foundPos = x;
                    // force jump out of loop
                    x = (lengthObject - lengthCompSubstr) + 1;
                }
            }

            return foundPos;
        }

        /*
        FUNCTION: Replace()
        DESCRIPTION: Accepts a string (_object), a string to replace (strOld) and a
                     replacement string (strNew) it searches the first string (_object)
                     for each occurrance of the strOld string, and replaces it
                     with the strNew string - it then returns the newly constructed
                     string
        PARAMS: (string) _object - The string containing the substring to be replaced
                (string) strOld - the string which is to be replaced
                (string) strNew - the string which is going to replace the old string
        RETURNS: (string) - the new string with the replacement string
        */
        public static string Replace(string _object, string strOld, string strNew)
        {
            // variables
            int strOldLength = strOld.StringLength();
            string newString = string.Empty;
            int startPos = 1;

            // go looking for the old string
            int foundString = 1;
            while (foundString != kTString_ErrNotFound)
            {
                // find the old string
                foundString = Find(_object, strOld, startPos);

                // if found - construct a new string otherwise exit
                if (foundString != kTString_ErrNotFound)
                {
                    newString = newString + _object.MidString(startPos, foundString - startPos) + strNew;
                    startPos = foundString + strOldLength;
                }
                else
                {
                    // no more instances found in string so exit loop and...
                    // tag on the rest of the string
                    newString = newString + _object.MidString(startPos, _object.StringLength() - startPos + 1);
                }
            }

            return newString;
        }

        /*
        FUNCTION: PadOut()
        DESCRIPTION: Accepts a string (_object), the pad string (padChr), the pad direction
                     (padDir) and the number of pad strings to add (numChr) it returns a
                     padded-out string
        PARAMS: (string) _object - The string to be padded
                (string) padChr - The character or string to be used in the padding
                (int) padDir - The direction or position to be padded (left/right/both)
                (int) numChr - The number of pad strings to add
        RETURNS: (string) - The padded string
        */
        public static string PadOut(string _object, string padChr, int padDir, int numChr)
        {
            // variables
            string newString = _object;
            string padString = CreateFromChar(padChr, numChr);

            if (padDir == kTString_PadLeft)
            {
                newString = padString + newString;
            }
            else if (padDir == kTString_PadRight)
            {
                newString = newString + padString;
            }
            else
            {
                // pad both sides of the string
                newString = padString + newString + padString;
            }

            return newString;
        }

        /*
        FUNCTION: CreateFromChar()
        DESCRIPTION: Accepts a character (theChar) and a size (num), it creates a string object made up of
                     the character times the size
        PARAMS: (string) theChar - The character to be used to create the new string - this can also be a string
                (int) num - The number of characters in the new string
        RETURNS: (string) - The constructed string
        */
        public static string CreateFromChar(string theChar, int num)
        {
            // variables
            string newString = string.Empty;

            for (int x = 1; x <= num; x++)
            {
                newString = newString + theChar;
            }

            return newString;
        }

        /*
        FUNCTION: GetStrArrayAsStrList()
        DESCRIPTION: Accepts an array of strings (array), returns a string representation
                     of the array in the form [str1,str2,str3] where the separator (should
                     that information be supplied) is used instead of the commma
        PARAMS: (VAR string array) - an array of string objects
                (string) opening - a string containing the opening bracket or character to use
                (string) closing - a string containing the closing bracket or character to use
                (string) separator - a string containing the separator to use
        RETURNS: (string) - a string summation of the data in the supplied array
        */
        public static string GetStrArrayAsStrList(LegacyArray<string> array, string opening, string closing, string separator)
        {
            // variables
            string returnString = string.Empty;
            int count = array.Count();

            // check that there's at least one item to add to the return string
            if (count > 0)
            {
                // add the opening bracket
                returnString = opening;

                // loop through the array adding string and separator
                for (int x = 1; x <= count; x++)
                {
                    returnString = returnString + array[x];
                    if (x < count)
                    {
                        returnString = returnString + separator;
                    }
                }

                // add the closing bracket
                returnString = returnString + closing;
            }

            return returnString;
        }

        /*
        FUNCTION: TrimLeft()
        DESCRIPTION: Accepts a string (_object) it returns the string with any
                     leading spaces or tabs removed 
        PARAMS: (string) _object - The string to be trimmed
        RETURNS: (string) - The string stripped of leading tabs/spaces
        */
        public static string TrimLeft(string _object)
        {
            // variables
            string charSpace = " ";
            string charTab = string.Empty;
            charTab = '\t'.ToString();
            string returnString = string.Empty;
            bool foundChar = false;

            // loop around string until we find the FIRST occurrance of a character that
            // isn't a space or tab
            int strPos = 1;
            for (; (strPos <= _object.StringLength()) && (!foundChar); strPos++)
            {
                // if we encounter a non-space or tab, exit out
                if ((_object.MidString(strPos, 1) != charSpace) && (_object.MidString(strPos, 1) != charTab))
                {
                    foundChar = true;
                }
            }

            // update return string
            if (foundChar == true)
            {
                returnString = _object.MidString(strPos - 1, _object.StringLength() - strPos + 2);
            }
            else
            {
                returnString = string.Empty;
            }

            return returnString;
        }

        /*
        FUNCTION: TrimRight()
        DESCRIPTION: Accepts a string (_object) it returns the string with any
                     trailing spaces or tabs removed 
        PARAMS: (string) _object - The string to be trimmed
        RETURNS: (string) - The string stripped of trailing tabs/spaces
        */
        public static string TrimRight(string _object)
        {
            // variables
            string charSpace = " ";
            string charTab = string.Empty;
            charTab = '\t'.ToString();
            string returnString = string.Empty;
            bool foundChar = false;

            // loop around string until we find the LAST occurrance of a character that
            // isn't a space or tab - start at the END of the string
            int strPos = _object.StringLength();
            for (; strPos <= _object.StringLength() && (!foundChar); strPos--)
            {
                // if we encounter a non-space or tab, exit out
                if ((_object.MidString(strPos, 1) != charSpace) && (_object.MidString(strPos, 1) != charTab))
                {
                    foundChar = true;
                }
            }

            // update return string
            if (foundChar == true)
            {
                returnString = _object.MidString(1, strPos + 1);
            }
            else
            {
                returnString = string.Empty;
            }

            return returnString;
        }

        /*
        FUNCTION: StripCharLeft()
        DESCRIPTION: Accepts a string (_object), and a character (charToStrip) it returns the string
                     with any leading occurences of the character removed 
        PARAMS: (string) _object - The string to be prcessed
                (string) charToStrip - the character or symbol that is to be removed
        RETURNS: (string) - The string stripped of leading "charToStrip"
        */
        public static string StripCharLeft(string _object, string charToStrip)
        {
            // variables
            string returnString = string.Empty;
            bool foundChar = false;

            // loop around string until we find the FIRST occurrance of a character that
            // isn't charToStrip
            int strPos = 1;
            for (; (strPos <= _object.StringLength()) && (!foundChar); strPos++)
            {
                // if we encounter a non-charToStrip, exit out
                if (_object.MidString(strPos, 1) != charToStrip)
                {
                    foundChar = true;
                }
            }

            // update return string
            if (foundChar == true)
            {
                returnString = _object.MidString(strPos - 1, _object.StringLength() - strPos + 2);
            }
            else
            {
                returnString = string.Empty;
            }

            return returnString;
        }

        /*
        FUNCTION: StripCharRight()
        DESCRIPTION: Accepts a string (_object), and a character (charToStrip) it returns the string
                     with any trailing occurences of the character removed 
        PARAMS: (string) _object - The string to be prcessed
                (string) charToStrip - the character or symbol that is to be removed
        RETURNS: (string) - The string stripped of trailing "charToStrip"
        */
        public static string StripCharRight(string _object, string charToStrip)
        {
            // variables
            string returnString = string.Empty;
            bool foundChar = false;

            // loop around string until we find the LAST occurrance of a character that
            // isn't charToStrip - start at the END of _object
            int strPos = _object.StringLength();
            for (; strPos <= _object.StringLength() && (!foundChar); strPos--)
            {
                // if we encounter a non-charToStrip, exit out
                if (_object.MidString(strPos, 1) != charToStrip)
                {
                    foundChar = true;
                }
            }

            // update return string
            if (foundChar == true)
            {
                returnString = _object.MidString(1, strPos + 1);
            }
            else
            {
                returnString = string.Empty;
            }

            return returnString;
        }

        /*
        FUNCTION: MakeLiteralString()
        DESCRIPTION: Accepts a string (_object), it constructs a literal string specifier by putting
                     &quot; around the original string
                     e.g. old string = Name - new string = "Name"
        PARAMS: (string) _object - The string to be made a literal string
        RETURNS: (string) - The string containing the literal string formatting option
        */
        public static string MakeLiteralString(string _object)
        {
            // variables
            string literalDelim = string.Empty;

            // use &quot; to refer to double quotes for .NET
            literalDelim = '"'.ToString();

            // construct new string
            return (literalDelim + _object + literalDelim);
        }

        /*
        FUNCTION: IsValidAscii()
        DESCRIPTION: Accepts a string (_object), it validates this string to ensure it contains only
                     values permissable in the ASCII character API
        PARAMS: (string) _object - The string to be validated
        RETURNS: (bool) - TRUE if the string contains valid ASCII only
        */
        public static bool IsValidAscii(string _object)
        {
            // assume valid
            bool validAscii = true;

            for (int x = 1; x <= _object.StringLength(); x++)
            {
                int curVal = _object.MidString(x, 1).Ascii();
                if ((curVal < kTString_FirstValidCharCode) || (curVal > kTString_LastValidCharCode))
                {
                    validAscii = false;
                    // get jump out of loop - no need to continue
                    x = _object.StringLength();
                }
            }

            return validAscii;
        }

        /*
        FUNCTION: ConvertToAscii()
        DESCRIPTION: Accepts a string (_object), converts it into the ASCII representation of it into an integer
                     object which can be used by a function API or BarCodeType enum
        PARAMS: (string) _object - The string to be converted
        RETURNS: (int) - The newly converted integer object
        */
        public static int ConvertToAscii(string _object)
        {
            // asume zero so we don't miss the return in a mix with type conversion and ascii checking
            int convertedAscii = 0;

            // convert the value
            int count = _object.StringLength();
            if (count > 0)
            {
                string convertedString = string.Empty;

                for (int x = 1; x <= count; x++)
                {
                    int curVal = _object.MidString(x, 1).Ascii();
                    convertedString = convertedString + System.Convert.ToString(curVal);
                }

                int.TryParse(convertedString, out convertedAscii);
            }

            return convertedAscii;
        }

        /*
        FUNCTION: ToCaps()
        DESCRIPTION: Accepts a string (_object), and capitalises this strings first character
        PARAMS: (string) _object - The string to be capitalised
        RETURNS: (string) - The newly capitalised string
        */
        public static string ToCaps(string _object)
        {
            // variables
            string returnString = string.Empty;

            string tempString = _object;
            tempString = tempString.ToLowerCase();

            return (tempString.MidString(1, 1).ToUpperCase() + tempString.MidString(2, tempString.StringLength()));
        }

        /*
        FUNCTION: GetFileSpecFromFileNameString()
        DESCRIPTION: Accepts a string (_object), and constructs a File Spec object from the data within given the
                     string contains the path as well as the file name
        PARAMS: (VAR string) _object - The string object from which to generate the File Spec
        RETURNS: (FileSpec) - The newly constructed File Spec object
        */
        public static FileSpec GetFileSpecFromFileNameString(string _object)
        {
            FileSpec returnFileSpec = new FileSpec();

            int numberPathChars = _object.CountDelimitedFields(kTString_DirDelimiter);

            // do we have a file path?
            if (numberPathChars > 1)
            {
                // strip the file path from the full file name
                string pathString = Replace(_object, _object.NthDelimitedField(kTString_DirDelimiter, numberPathChars), string.Empty);
                returnFileSpec.SetFilePath(pathString);
            }

            // get the file extension
            string fileExt = GetFileExtensionFromFileName(_object);

            // strip the file name - no path
            string fileName = _object.NthDelimitedField(kTString_DirDelimiter, numberPathChars);
            returnFileSpec.SetFileName(fileName, fileExt);

            return returnFileSpec;
        }

        /*
        FUNCTION: GetFileExtensionFromFileName()
        DESCRIPTION: Accepts a string (_object), returns the file extension accompanying that file name
        PARAMS: (string) _object - The string file name from which to take the extension
        RETURNS: (string) - The newly extracted string extension
        */
        public static string GetFileExtensionFromFileName(string _object)
        {
            string returnString = string.Empty;
            int numberPathChars = _object.CountDelimitedFields(kTString_FileDelimiter);

            // do we have a file extension?
            if (numberPathChars > 1)
            {
                returnString = _object.NthDelimitedField(kTString_FileDelimiter, numberPathChars);
            }

            return returnString;
        }

        /*
        FUNCTION: CompareStrings()
        DESCRIPTION: Accepts a string (_object), and another string (comparisonString) it compares two
                     objects together and returns true if they're the same
        PARAMS: (string) _object - The string to have their UPPER CASE compared
                (string) comparisonString - The string to be comapred
        RETURNS: (bool) - TRUE if the two strings can be found to match
        */
        public static bool CompareStrings(string _object, string comparisonString)
        {
            bool stringCompareResult = false;

            if (_object.ToUpperCase() == comparisonString.ToUpperCase())
            {
                stringCompareResult = true;
            }

            return stringCompareResult;
        }

        /*
        FUNCTION: StringExistsInString()
        DESCRIPTION: Accepts a string (_object), and a string (findString) and ascertains if the second
                     string exists within the first one
        PARAMS: (string) _object - The string that is going to be searched for the findString
                (string) findString - The string that is to be found within _object
        RETURNS: (bool) - TRUE if the string has been found within the orginal string
        */
        public static bool StringExistsInString(string _object, string findString)
        {
            bool stringFoundResult = false;

            // get the number of instances of the string n the original string
            int count = _object.CountDelimitedFields(findString);

            // we'll assume that anything with a value greater than one will exist in the main string
            if (count > 1)
            {
                stringFoundResult = true;
            }

            return stringFoundResult;
        }

        /*
        FUNCTION: GetStringBetweenDelimFields()
        DESCRIPTION: Accepts a string object (_object), two delimiter strings (firstDelimiter and secondDelimiter)
                     and a nth callout, it finds the nth string field within (nth) within first delimited
                     string, then finds the nth+1 string of the second delimiter within the first. It then returns
                     the first string conatained within the first and second delimiter from the second search
                     as a string.
        PARAMS: (string) _object - The string to be searched
                (string) firstDelimiter - First delimiter string to look for
                (string) secondDelimiter - Second delimiter string to look for
                (int) nth - integer which defines which instance of the first delimiter to look within
        RETURNS: (string) - The string found within the first and second delimiters
        */
        public static string GetStringBetweenDelimFields(string _object, string firstDelimiter, string secondDelimiter, int nth)
        {
            // variables
            string returnString = string.Empty;

            // check that the delimiters are found in the object
            int count1 = _object.CountDelimitedFields(firstDelimiter);
            int count2 = _object.CountDelimitedFields(secondDelimiter);

            // there must be at least one of each so...
            if ((count1 > 1) && (count2 > 1))
            {
                string firstGrab = _object.NthDelimitedField(firstDelimiter, nth + 1);
                returnString = firstGrab.NthDelimitedField(secondDelimiter, 1);
            }

            return returnString;
        }

        /*
        FUNCTION: DelimStringToArray()
        DESCRIPTION: Accepts a string (_object), and a delimiter string or char (delimiter) it
                     extracts the strings which are found between the delimiters and constructs
                     a string array from these strings
        PARAMS: (string) _object - The string to be split into lines
                (string) delimiter - the delimiter to look for
                (VAR string array) VARdelimArray - the string array to be created
                (bool) includeDelim - boolean which determines if we include the delim chars in the array
        RETURNS: (bool) - true if the string is successfully split
        */
        public static bool DelimStringToArray(string _object, string delimiter, ref LegacyArray<string> VARdelimArray, bool includeDelim)
        {
            // define your string object
            int noFields = _object.CountDelimitedFields(delimiter);

            // loop through the string and grab all the substrings and place them into the array
            for (int x = 1; x <= noFields; x++)
            {
                // grab the substring
                string extract = _object.NthDelimitedField(delimiter, x);

                // put it in the array
                VARdelimArray.AddItem(extract);

                if (includeDelim == true && x != noFields)
                {
                    // add the delimiter for neatness
                    VARdelimArray.AddItem(delimiter);
                }
            }

            return true;
        }

        /*
        FUNCTION: LengthStringToArray()
        DESCRIPTION: Accepts a string (_object), and a string length (stringLength) it
                     extracts the strings which are found within the string length and
                     constructs an array from them
        PARAMS: (string) _object - The string to be split into lines
                (int) stringLength - The length of the string in characters
                (VAR string array) VARlengthArray - The array of strings constructed
                (bool) wholeWord - if true - returns whole words
        RETURNS: (bool) - true if the string is successfully split
        */
        public static bool LengthStringToArray(string _object, int stringLength, ref LegacyArray<string> VARlengthArray, bool wholeWord)
        {
            // we need to chop the string up by length
            // algorithm - cut line from string, find last " " and chop that from the string as well,
            // place chopped line in array, update single line of string and repeat.
            string pString = _object;
            int strLength = stringLength;

            while (pString.MidString(1, pString.StringLength()).StringLength() > 0)
            {
                string chunk = string.Empty;

                // we only bother if we want whole chunks
                if (wholeWord == true)
                {
                    // 1) is there a whole word to extract?
                    if (pString.MidString(1, pString.StringLength()).StringLength() > strLength)
                    {
                        // seek out the last " "
                        string charString = pString.MidString(strLength - 1, 1);
                        string spaceChar = " ";
                        while ((charString != spaceChar) && (strLength > 0))
                        {
                            charString = pString.MidString(strLength - 1, 1);
                            strLength = strLength - 1;
                        }

                        // extract that chunk
                        if (strLength <= 0)
                        {
                            strLength = stringLength;
                        }
                        chunk = pString.MidString(1, strLength);
                        strLength = stringLength;
                    }
                    else
                    {
                        // there isn't enough to make a chunk so use all we've got
                        chunk = pString;
                    }
                }
                else
                {
                    chunk = pString.MidString(1, strLength);
                }

                // put it in the array
                VARlengthArray.AddItem(chunk);

                // cut this chunk from the front of the string
                pString = pString.MidString(chunk.StringLength() + 1, pString.StringLength() - chunk.StringLength());
            }

            return true;
        }

        /*
        FUNCTION: GuessStringWidth()
        DESCRIPTION: Accepts a string (_object), and a font Size (fontSize) it guesses the width
                     of that string so we can see if we're going to make a silly or not with what
                     we're trying to write
        PARAMS: (string) _object - The string to be calculated
                (int) fontSize - The font size in half-points
        RETURNS: (Distance) - The Distance object which determines the length of the string
        */
        public static Distance GuessStringWidth(string _object, int fontSize)
        {
            Distance returnWidth = new Distance(0.0);

            // define some constants
            int E_NARR = 2;
            int E_SPACE = 3;
            int E_ALPHA = 4;
            int E_JJJJJ = 8;

            // define some arrays of narr and shapely
            LegacyArray<string> calcArrayOne = new LegacyArray<string>();
            LegacyArray<string> calcArrayTwo = new LegacyArray<string>();


            // NARROW characters
            calcArrayOne.AddItem("t");
            calcArrayOne.AddItem("i");
            calcArrayOne.AddItem("f");
            calcArrayOne.AddItem("j");
            calcArrayOne.AddItem("l");
            calcArrayOne.AddItem("1");
            calcArrayOne.AddItem("!");
            calcArrayOne.AddItem("*");
            calcArrayOne.AddItem("(");
            calcArrayOne.AddItem(")");
            calcArrayOne.AddItem("{");
            calcArrayOne.AddItem("}");
            calcArrayOne.AddItem("[");
            calcArrayOne.AddItem("]");
            calcArrayOne.AddItem(";");
            calcArrayOne.AddItem(":");
            calcArrayOne.AddItem("'");

            // WIDE characters
            calcArrayTwo.AddItem("w");
            calcArrayTwo.AddItem("m");
            calcArrayTwo.AddItem("_");
            calcArrayTwo.AddItem("@");
            calcArrayTwo.AddItem("~");
            calcArrayTwo.AddItem("#");

            // we've assumed the system.font chose is arial - since we cut font size by /20 on the Windows side
            // we should be able to see if any adjustment should be made to the croma - we could do something with
            // the dimensions of the barcode if too narrow or increase the numbers assigned to the narrow shapley
            // constants to make the font even narrower

            // loop through the string doning a tally of kNarr, then kShapley and kEverythingelse
            int totalNarr = 0;
            int lengthString = _object.StringLength();
            for (int strPos = 1; strPos <= lengthString; strPos++)
            {
                // get the string character
                string extractedChar = _object.MidString(strPos, 1);

                // if it's not a space get more checking
                if (extractedChar != " ")
                {
                    bool hasBeenCounted = false;
                    bool checkingWide = false;

                    // check the wide list first
                    int calcCount = calcArrayTwo.Count();
                    for (int x = 1; x <= calcCount; x++)
                    {
                        string arrayChar = calcArrayTwo[x];
                        if (extractedChar == arrayChar)
                        {
                            totalNarr = totalNarr + E_JJJJJ;
                            x = calcCount;
                            hasBeenCounted = true;
                        }
                    }

                    if (hasBeenCounted == false)
                    {
                        // check the narrow list
                        int calcCountOne = calcArrayOne.Count();
                        for (int x = 1; x <= calcCountOne; x++)
                        {
                            string arrayChar = calcArrayOne[x];
                            if (extractedChar == arrayChar)
                            {
                                totalNarr = totalNarr + E_NARR;
                                x = calcCountOne;
                                checkingWide = true;
                            }
                        }

                        // if we've not found it in either
                        if (checkingWide == false)
                        {
                            totalNarr = totalNarr + E_ALPHA;
                        }
                    }
                }
                else
                {
                    // ok - so it's a space
                    totalNarr = totalNarr + E_SPACE;
                }
            }

            // we should now have a score for the overall width of the string in narr points
            // taking font size half-points into account
            double stringWidth = fontSize;
            double totalCropNarr = totalNarr;
            double widthpersePoint = stringWidth / 20.0;
            double totalIntegerWidth = totalCropNarr * widthpersePoint;

            // assign the value to the distance
            returnWidth.SetDistance(0, System.Convert.ToInt32(totalIntegerWidth));

            return returnWidth;
        }

        /*
        FUNCTION: StripStringToInteger()
        DESCRIPTION: Accepts string (_object), it returns an integer from within that string, stripping
                     out non integer values
        PARAMS: (string) _object - The string from which to strip non integer values
        RETURNS: (int) - The integer obtained from within the string
        */
        public static int StripStringToInteger(string _object)
        {
            // strings
            string newString = string.Empty;

            // loop around _object checking for ASCII 48 to 57 only
            int totalStringCharacters = _object.StringLength();
            for (int strPos = 1; strPos <= totalStringCharacters; strPos++)
            {
                // get the string character
                string cutChar = _object.MidString(strPos, 1);

                // compare with ASCII integer
                int asciiID = cutChar.Ascii();

                // only want certain values - all numbers ASCII 48 - 57
                if (((asciiID >= kString_ZeroAscii) && (asciiID <= kString_NineAscii)))
                {
                    newString = newString + cutChar;
                }
            }

            // convert the new string to integer
            int returnValue = 0;
            int.TryParse(newString, out returnValue);

            return returnValue;
        }

        /*
        FUNCTION: StripStringToFloat()
        DESCRIPTION: Accepts string (_object), it returns a floating point number from within that string, stripping
                     out non floating points
        PARAMS: (string) _object - The string from which to strip non floating point values
        RETURNS: (double) - The float obtained from within the string
        */
        public static double StripStringToFloat(string _object)
        {
            // check the decimal delimiter
            string decimalDelim = kSystem.DecimalDelimiter;

            // strings
            string newString = string.Empty;
            bool decimalFound = false;

            // loop around _object checking for ASCII 48 to 57 and decimal character only
            int totalStringCharacters = _object.StringLength();
            for (int strPos = 1; strPos <= totalStringCharacters; strPos++)
            {
                // get the string character
                string cutChar = _object.MidString(strPos, 1);

                // compare with ASCII integer
                int asciiID = cutChar.Ascii();

                // we want integers or floating point characters
                if (((asciiID >= kString_ZeroAscii) && (asciiID <= kString_NineAscii)))
                {
                    newString = newString + cutChar;
                }
                else if ((cutChar == decimalDelim) && (decimalFound == false))
                {
                    newString = newString + cutChar;
                    decimalFound = true;
                }
            }

            // convert the new string to double
            double returnValue = 0;
            double.TryParse(newString, out returnValue);

            return returnValue;
        }

        /*
        FUNCTION: GetFormattedPriceForPriceString()
        DESCRIPTION: Accepts a string (_object), an integer (currencyType) defining the type of currency
                     (optionally a double) , and a boolean value (currrencyConvert) it returns the formatted
                     price for the double, optionally performing a currency conversion for the specified
                     group of the index
        PARAMS: (string) _object - The string object which contains the value to be converted
                (int) currencyType - The price type to be used to obtain the current value
                (bool) currencyConvert - If TRUE - performs the currency conversion
        RETURNS: (string) - The new formatted string
        */
        public static string GetFormattedPriceForPriceString(string _object, int currencyType, bool currencyConvert)
        {
            string newString = _object;
            double newDouble = System.Convert.ToDouble(newString);

            // do nothing if the number is 0.00
            if (newDouble != 0)
            {
                // multiply the double by 100 to give an integer with pennies
                int newInteger = System.Convert.ToInt32(newDouble * 100);

                // do the currency conversion if required
                if (currencyConvert == true)
                {
                    newInteger = newInteger.CurrencyConvert((EPriceType)currencyType);
                }

                // format for price
                newString = newInteger.GetAsCurrency(((EPriceType)currencyType), true, true);
            }

            return newString;
        }

        /*
        FUNCTION: IsInteger()
        DESCRIPTION: Accepts a string (_object) and validates it to ensure that it only contains values
                     that are integers i.e. 1,2,3,4,5,6,7,8,9,0
        PARAMS: (string) _object - The string to be validated
        RETURNS: (bool) - TRUE if string contains only ints
        */
        public static bool IsInteger(string _object)
        {
            // strings
            bool isInt = true;

            // loop around _object checking for ASCII 48 to 57 only
            int totalStringCharacters = _object.StringLength();
            for (int strPos = 1; strPos <= totalStringCharacters; strPos++)
            {
                // get the string character
                string cutChar = _object.MidString(strPos, 1);

                // compare with ASCII integer
                int asciiID = cutChar.Ascii();

                // only want certain values - all numbers ASCII 48 - 57
                if (((asciiID < kString_ZeroAscii) || (asciiID > kString_NineAscii)))
                {
                    strPos = totalStringCharacters;
                    isInt = false;
                }
            }

            return isInt;
        }

        /*
        FUNCTION: IsFloat()
        DESCRIPTION: Accepts a string (_object) and validates it to ensure that it only contains values
                     that are floats i.e. 1,2,3,4,5,6,7,8,9,0 and the decimal delimiter used by the
                     system
        PARAMS: (string) _object - The string to be validated
        RETURNS: (bool) - TRUE if string contains only floats
        */
        public static bool IsFloat(string _object)
        {
            // strings
            bool isFloat = true;

            // get the decimal delimiter ASCII value
            int floatPoint = kSystem.DecimalDelimiter.Ascii();

            // loop around _object checking for ASCII 48 to 57 and the decimal delimiter
            int totalStringCharacters = _object.StringLength();
            for (int strPos = 1; strPos <= totalStringCharacters; strPos++)
            {
                // get the string character
                string cutChar = _object.MidString(strPos, 1);

                // compare with ASCII integer
                int asciiID = cutChar.Ascii();

                // only want certain values - all numbers ASCII 48 - 57
                if ((asciiID < kString_ZeroAscii) || (asciiID > kString_NineAscii))
                {
                    // so if it's not a number - it MUST be a decimal point
                    if (asciiID != floatPoint)
                    {
                        strPos = totalStringCharacters;
                        isFloat = false;
                    }
                }
            }

            return isFloat;
        }

        /*
        FUNCTION: IsAlpha()
        DESCRIPTION: Accepts a string (_object) and validates it to ensure that it contains no numbers
        PARAMS: (string) _object - The string to be validated
        RETURNS: (bool) - TRUE if string is valid
        */
        public static bool IsAlpha(string _object)
        {
            // strings
            bool isAlpha = true;

            // loop around _object checking for ASCII 48 to 57
            int totalStringCharacters = _object.StringLength();
            for (int strPos = 1; strPos <= totalStringCharacters; strPos++)
            {
                // get the string character
                string cutChar = _object.MidString(strPos, 1);

                // compare with ASCII integer
                int asciiID = cutChar.Ascii();

                // only want certain values - all numbers ASCII 48 - 57
                if ((asciiID >= kString_ZeroAscii) && (asciiID <= kString_NineAscii))
                {
                    strPos = totalStringCharacters;
                    isAlpha = false;
                }
            }

            return isAlpha;
        }

        /*
        FUNCTION: MultipleReplace()
        DESCRIPTION: Accepts a string (_object), a string array (tagStrings) containing
                     the strings to look for and a matching array of replacement strings (replacementStrings)
        PARAMS: (string) _object - The string to be scrutinised
                (string array) tagStrings - The string array to search for
                (string array) replacementStrings - The string array of strings to replace the items in the _object
        RETURNS: (string) - The newly constructed string
        */
        public static string MultipleReplace(string _object, LegacyArray<string> tagStrings, LegacyArray<string> replacementStrings)
        {
            // variables
            string returnString = _object;
            int originalArrayCount = tagStrings.Count();
            int replacementArrayCount = replacementStrings.Count();

            // replace each tag with its matching replacement, as far as both arrays go
            for (int x = 1; x <= originalArrayCount && x <= replacementArrayCount; x++)
            {
                // get the items
                string searchItem = tagStrings[x];
                string replaceWithItem = replacementStrings[x];

                // do replacement
                returnString = Replace(returnString, searchItem, replaceWithItem);

            }

            return returnString;
        }
    }
}
