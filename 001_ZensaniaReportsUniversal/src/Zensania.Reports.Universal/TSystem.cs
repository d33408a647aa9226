using System;
using System.Windows.Forms;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    /// <summary>
    /// Array helpers over LegacyArray, which is indexed from 1; that lets 0 serve as the not-found
    /// result of the lookups.
    /// </summary>
    public static class TSystem
    {
        /////////////////////////////////////////////////////////////////////////////////
        // TSYSTEM Constants
        /////////////////////////////////////////////////////////////////////////////////
        // definitions of values used in fuctions here
        public const int gkItemNotFoundInArray = 0;

        /////////////////////////////////////////////////////////////////////////////////
        // TSYSTEM FUNCTIONS
        /////////////////////////////////////////////////////////////////////////////////
        /*
        FUNCTION: IsItemInStringArray()
        DESCRIPTION: Accepts an array of strings (theArray) and a string (theItem), it
                     returns the index of that item (theItem) within (theArray) or
                     returns zero if it's not there
        PARAMS: (VAR string array) theArray - the array to be searched
                (string) theItem - the string item to search for
        RETURNS: (int) - the integer representing the string index within the array
        */
        public static int IsItemInStringArray(LegacyArray<string> theArray, string theItem)
        {
            // Returns the 1-based index of the first exact, case-sensitive match, or
            // gkItemNotFoundInArray.
            int foundItem = gkItemNotFoundInArray;
            int arrayCount = theArray.Count();

            for (int x = 1; x <= arrayCount; x++)
            {
                if (theItem == theArray[x])
                {
                    foundItem = x;
                    // Moving x past the count ends the loop at the first match.
                    x = arrayCount + 1;
                }
            }

            return foundItem;
        }

        /*
        FUNCTION: IsItemInIntegerArray()
        DESCRIPTION: Accepts an array of integers (theArray) and an integer (theItem), it
                     returns the index of that item (theItem) within (theArray) or
                     returns zero if it's not there
        PARAMS: (VAR int array) theArray - the array to be searched
                (int) theItem - the integer item to look for
        RETURNS: (int) - the integer representing the integer index within the array
        */
        public static int IsItemInIntegerArray(this LegacyArray<int> theArray, int theItem)
        {
            // Extension method with the same first-match rule as IsItemInStringArray.
            int foundItem = gkItemNotFoundInArray;
            int arrayCount = theArray.Count();

            for (int x = 1; x <= arrayCount; x++)
            {
                if (theItem == theArray[x])
                {
                    foundItem = x;
                    x = arrayCount + 1;
                }
            }

            return foundItem;
        }

        /*
        FUNCTION: IsItemInReportCatArray()
        DESCRIPTION: Accepts an array of integers (theArray) and an integer (theItem), it
                     returns the index of the item (theItem) within (theArray) for the
                     reports categories object and returns zero if it's not there
        PARAMS: (VAR int array) theArray - the array to be searched
                (int) theItem - the integer item to look for
        RETURNS: (int) - the integer representing the integer index within the array
        */
        public static int IsItemInReportCatArray(LegacyArray<int> theArray, int theItem)
        {
            // The same lookup, leaving with break instead of moving the counter.
            int foundItem = gkItemNotFoundInArray;
            int arrayCount = theArray.Count();

            for (int x = 1; x <= arrayCount; x++)
            {
                if (theItem == theArray[x])
                {
                    foundItem = x;
                    break;
                }
            }

            return foundItem;
        }


        public static int IsItemInCatRefArray(LegacyArray<CatRef> theArray, int theItem)
        {
            // Matches on each element's LocalCatId and returns the first matching index, or 0.
            int foundItem = gkItemNotFoundInArray;
            int arrayCount = theArray.Count();

            for (int x = 1; x <= arrayCount; x++)
            {
                if (theItem == theArray[x].LocalCatId)
                {
                    foundItem = x;
                    break;
                }
            }

            return foundItem;
        }

        /*
        FUNCTION: AppendArray()
        DESCRIPTION: Accepts a target array and source array, it appends the contents
                     of the source array to the end of the target array
        PARAMS: (VAR generic array) targetArray - the array to have new data appended to it
                (VAR generic array) sourceArray - the source of the data
        RETURNS: (bool) - boolean true if executed
        */
        public static bool AppendArray<_type_array>(LegacyArray<_type_array> targetArray, LegacyArray<_type_array> sourceArray)
        {
            // sourceCount is read once before adding, so passing the same array as both arguments
            // copies its items once instead of chasing its growing end.
            int sourceCount = sourceArray.Count();
            int targCount = targetArray.Count();

            // add things from the start
            for (int x = 1; x <= sourceCount; x++)
            {
                // Items are appended after whatever targetArray already holds.
                targetArray.AddItem(sourceArray[x]);
            }

            return true;
        }

        /*
        FUNCTION: EmptySuppliedArray()
        DESCRIPTION: Accepts an array (theArray), it empties the array
        PARAMS: (VAR generic array) theArray - the array that is to be emptied
        RETURNS: (bool) - boolean true if executed
        */
        public static bool EmptySuppliedArray<_type_theArray>(this LegacyArray<_type_theArray> theArray)
        {
            int sizeOfArray = theArray.Count();

            // use a downward count so each deletion doesn't shift the items still to be deleted
            int index = 0;
            for (index = sizeOfArray; index > 0; index--)
            {
                theArray.Delete(index);
            }

            return true;
        }

        /*
        FUNCTION: InitialiseArray()
        DESCRIPTION: Accepts a generic array (theArray), a default value (initialValue) and a number
                     of items (numberOfItems) and it populates the generic array with the number of items
                     and intialises each of them to the value supplied
        PARAMS: (VAR generic array) theArray - the array to be initialised
                (generic type) initialValue - the value to initialise the array to
                (int) numberOfItems - the size of the array
        RETURNS: (bool) - boolean true if executed
        */
        public static bool InitialiseArray<_type_array>(LegacyArray<_type_array> array, _type_array initialValue, int numberOfItems)
        {
            // if we have something in the array then get rid of it
            if (array.Count() > 0)
            {
                // clean out the array
                TSystem.EmptySuppliedArray<_type_array>(array);
            }

            // add the required number of items and assign the value to them
            for (int itemCount = 1; itemCount <= numberOfItems; itemCount++)
            {
                // The array ends with exactly numberOfItems entries, all set to initialValue; zero
                // or a negative count leaves it empty.
                array.AddItem(initialValue);
            }

            return true;
        }

        /*
        FUNCTION: GetSystemDate()
        DESCRIPTION: This function takes a fusion object as an argument and constructs a system date object
        PARAMS: (object) _object - The FUSION object
        RETURNS: (string) - A string version of the date
        */
        public static string GetSystemDate(FusionSystem _object)
        {
            // variables
            string returnString = string.Empty;
            string slashChar = "/";

            int Year = 0;
            int Month = 0;
            int Day = 0;

            // Written as day/month/year with "/" and no zero padding, so single-digit days and
            // months stay one digit.
            DateTime newDate = _object.CurrentDateTime;

            newDate.GetCDate(ref Year, ref Month, ref Day);

            returnString = System.Convert.ToString(Day) + slashChar + System.Convert.ToString(Month) + slashChar + System.Convert.ToString(Year);

            return returnString;
        }

        /*
        FUNCTION: EqualiseArrays()
        DESCRIPTION: Accepts two arrays, firstArray and secondArray, they may or may not be the same size.
                     This function chops of the tail end of the largest array until they're both the same size.
        PARAMS: (VAR generic array) firstArray - The first array to be equalised
                (VAR generic array) secondArray - The second array to be equalised
        RETURNS: (bool) - boolean true if either array was shortened
        */
        public static bool EqualiseArrays<_type_firstArray, _type_secondArray>(LegacyArray<_type_firstArray> firstArray, LegacyArray<_type_secondArray> secondArray)
        {
            // assume both aren't changed
            bool equalisationExecuted = false;

            // work out how each array compares in size
            int firstDiff = firstArray.Count();
            int secondDiff = secondArray.Count();
            // diffAns is the number of items to drop from the tail of the longer array. Example:
            // counts 5 and 3 remove items 5 and 4 from the first array. Equal counts change
            // nothing and return false.
            int diffAns = firstDiff - secondDiff;

            if (diffAns > 0)
            {
                // first array is bigger

                for (; diffAns != 0; diffAns--)
                {
                    // delete from the tail of the array
                    firstArray.Delete(firstArray.Count());

                    // indicate that we changed something
                    equalisationExecuted = true;
                }
            }
            else if (diffAns < 0)
            {
                // second array is bigger

                for (; diffAns != 0; diffAns++)
                {
                    // delete from the tail of the array
                    secondArray.Delete(secondArray.Count());

                    // indicate that we changed something
                    equalisationExecuted = true;
                }
            }

            return equalisationExecuted;
        }

        /*
        FUNCTION: SumIntArray()
        DESCRIPTION: Accepts an array of integers (array) and totals up the values within that array,
                     returns that value
        PARAMS: (VAR generic array) array - The array of integers to be summated
        RETURNS: (Int) - the summation of all the values within the generic array
        */
        public static int SumIntArray(LegacyArray<int> array)
        {
            // set up a variable for the summation of ints
            int summation = 0;

            // how big is the array
            int sizeArray = array.Count();

            // loop through and keep adding until we reach the end of the array
            if (sizeArray > 0)
            {
                // don't bother if there's nothing in there
                // loop through all ones
                for (int c = 1; c <= sizeArray; c++)
                {
                    summation = summation + array[c];
                }
            }

            // return it
            return summation;
        }

        /*
        FUNCTION: SumStrArray()
        DESCRIPTION: Accepts an array of strings (array) and totals up each string within that array
                     into a single string value, returns that value
        PARAMS: (object) _object - The fusion object - we need this for our fusion system object
                (VAR generic array) array - The array of strings to be summated
        RETURNS: (string) - the concatenation of all the strings within the generic array
        */
        public static string SumStrArray(FusionSystem _object, LegacyArray<string> array)
        {
            // set up a variable for the summation of strings
            string summation = string.Empty;

            // how big is the array
            int sizeArray = array.Count();

            // loop through and keep adding until we reach the end of the array
            if (sizeArray > 0)
            {
                // don't bother if there's nothing in there
                // loop through all ones
                for (int c = 1; c <= sizeArray; c++)
                {
                    // Items are joined with no separator; an empty array gives an empty string.
                    summation = summation + array[c];
                }
            }

            // return it
            return summation;
        }

        /*
        FUNCTION: CreateFileSpecFromScriptName()
        DESCRIPTION: This function takes the name of the report script and uses it to construct a suitable filespec
                     object which can then be used to output to a disk file
        PARAMS: (VAR string) fileName - the newly created file name
                (string) fileType - the string containing the type of file extension and MIME association we need
                (string) fileNameToUse - the name to base the file name on
        RETURNS: (FileSpec) - the new file spec object
        */
        public static FileSpec CreateFileSpecFromScriptName(ref string VARfileName, string fileType, string fileNameToUse)
        {
            // define new filespec
            FileSpec returnFileSpec = new FileSpec();

            // determine the name of the file to use
            string installedPath = "ReportFile";  // fall back when no name has been supplied

            // do we want to try and name the file after the script?
            string fileReportName = fileNameToUse;
            // An empty fileNameToUse keeps the "ReportFile" base name. Otherwise only the text
            // before the first UniversalReport.kFileDelimiter is kept, and fileType takes the
            // place of the rest.
            if (fileReportName != string.Empty)
            {
                // seek out the name of the script file before the first '.' and use that
                installedPath = fileReportName.NthDelimitedField(UniversalReport.kFileDelimiter, 1);
            }

            // determine the file name
            VARfileName = installedPath + UniversalReport.kFileDelimiter + fileType;

            // set the file name and extension
            returnFileSpec.SetFileName(VARfileName, fileType);

            // VARfileName hands back the full name with fileType appended, and SetFileName
            // received that same full name along with fileType.
            return returnFileSpec;
        }

        /*
        FUNCTION: FileSpecsAreSame()
        DESCRIPTION: Accepts two file specs object (fileSpecOne, fileSpecTwo) and compares them to see
                     if they're the same, returns TRUE if they are
        PARAMS: (VAR FileSpec) fileSpecOne - the first file spec object to compare
                (VAR FileSpec) fileSpecTwo - the second file spec object to compare
        RETURNS: (bool) - TRUE if the file specs are the same
        */
        public static bool FileSpecsAreSame(FileSpec fileSpecOne, FileSpec fileSpecTwo)
        {
            // If either spec is null the result is false. Path, name and extension are each
            // compared ignoring case, and all three must match.
            bool returnValue = false;
            bool returnOne = false;
            bool returnTwo = false;
            bool returnExt = false;

            if ((fileSpecOne) != null && (fileSpecTwo != null))
            {
                // create variables to hold the file spec values
                string fileSpecPathOne = string.Empty;
                string fileSpecNameOne = string.Empty;
                string fileSpecExtOne = string.Empty;
                string fileSpecPathTwo = string.Empty;
                string fileSpecNameTwo = string.Empty;
                string fileSpecExtTwo = string.Empty;

                // get the values for each of the objects
                fileSpecOne.GetDetails(ref fileSpecPathOne, ref fileSpecNameOne, ref fileSpecExtOne);
                fileSpecTwo.GetDetails(ref fileSpecPathTwo, ref fileSpecNameTwo, ref fileSpecExtTwo);

                // compare values
                returnOne = (fileSpecPathOne.ToUpperCase() == fileSpecPathTwo.ToUpperCase()); // check the file path
                returnTwo = (fileSpecNameOne.ToUpperCase() == fileSpecNameTwo.ToUpperCase()); // check the file name 
                returnExt = (fileSpecExtOne.ToUpperCase() == fileSpecExtTwo.ToUpperCase()); // check the extension
            }

            // return true if the file is the same
            returnValue = (returnOne & returnTwo & returnExt);

            return returnValue;
        }
    }
}
