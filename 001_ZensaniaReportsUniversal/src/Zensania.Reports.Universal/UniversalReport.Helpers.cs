/*
 * Static helpers for the universal report. They read VAT rates from a catalogue, format and parse
 * numbers with the system's delimiters, and swap or blank page-number tags in text. They also
 * scale dimensions by the user's measurement preference, total room prices, count colour lists on
 * a DLT entry and keep a shared list of VAT category entries. AddVatCategory writes delimited
 * strings into gVatCategoryList that GetVatCategory parses back, so both must use the same field
 * order and gkVatCatDelimiter. GetVatDiscountAmount chains AddDecimalPoint, RemoveFraction and
 * RemoveDecimalPoint to move between integer prices with two implied decimals and decimal values.
 */
using Fusion;
using Fusion.Scripting;
using System;
using System.Windows.Forms;

namespace Zensania.Reports.Universal
{
    public static partial class UniversalReport
    {
        /// <summary>
        /// Collects the catalogue's VAT rate for each slot from 1 to 15, in slot order. If the
        /// reference yields no catalogue, the array comes back empty rather than null, so callers
        /// can loop over Count() without a null check.
        /// </summary>
        public static LegacyArray<double> GetVatValues(CatRef _object)
        {
            LegacyArray<double> arrVATArray = new LegacyArray<double>();
            Catalogue currentCat = null;
            currentCat = _object.GetCat();
            if (currentCat != null)
            {
                // The slot range is fixed at 1 to 15 inclusive, so the array holds either 15 rates
                // or none.
                for (int n = 1, end = 15; n <= end; n++)
                {
                    {
                        arrVATArray.AddItem(((CatalogueBase)currentCat).GetCatVatRate(n));
                    }
                }
            }
            return arrVATArray;
        }
        /// <summary>
        /// Formats through FloatToString, so the system decimal delimiter and the display
        /// decimal-place count apply before kPercentChar is appended. For example, 17.5 with a
        /// comma delimiter becomes "17,5" followed by the percent character.
        /// </summary>
        public static string GetAsPercentage(double _object)
        {
            return FloatToString(_object) + UniversalReport.kPercentChar;
        }
        /// <summary>
        /// Returns one array item per line read. If the loader fails, the array is empty, which
        /// callers cannot tell apart from an empty file.
        /// </summary>
        public static LegacyArray<string> GetLinesFromFile(FileSpec _object)
        {
            LegacyArray<string> linesArray = new LegacyArray<string>();
            LegacyFile file = new LegacyFile();
            if (FileLoader.RunFileLoader(_object, ref file))
            {
                string loadingLine = string.Empty;
                // ReadLine fills loadingLine by reference and returns false once no line is left,
                // which ends the loop.
                while(file.ReadLine(ref loadingLine))
                {
                    string tempString = loadingLine;
                    linesArray.AddItem(tempString);
                }
            }
            return linesArray;
        }

        /// <summary>
        /// Replaces five page tags with the string form of the matching scripting page constants,
        /// so the report engine can fill them in later.
        /// </summary>
        public static string ProcessPageInformation(string _object)
        {
            string textBlock = _object;

            string cPageLabel = "<page>";
            string cTotalPageLabel = "<pagetotal>";
            string cSimplePages = "<simplepages>";
            string cSimplePagesSummary = "<simplepagessummary>";
            string cFullPagesSummary = "<fullpagessummary>";

            // Labels and values are paired by position in MultipleReplace, so both arrays must
            // keep the same order and length. The third label takes the third value, and so on.
            LegacyArray<string> arrLabels = new LegacyArray<string>();
            arrLabels.AddItem(cPageLabel);
            arrLabels.AddItem(cTotalPageLabel);
            arrLabels.AddItem(cSimplePages);
            arrLabels.AddItem(cSimplePagesSummary);
            arrLabels.AddItem(cFullPagesSummary);

            LegacyArray<string> arrValues = new LegacyArray<string>();
            arrValues.AddItem(Convert.ToString(Fusion.Scripting.Constants.kssCurPageNum));
            arrValues.AddItem(Convert.ToString(Fusion.Scripting.Constants.kssLastPageNum));
            arrValues.AddItem(Convert.ToString(Fusion.Scripting.Constants.kssSimplePageNumbers));
            arrValues.AddItem(Convert.ToString(Fusion.Scripting.Constants.kssSimplePageNumberSummary));
            arrValues.AddItem(Convert.ToString(Fusion.Scripting.Constants.kssFullPageNumberSummary));

            return TString.MultipleReplace(textBlock, arrLabels, arrValues);
        }

        /// <summary>
        /// Uses the same five tags as ProcessPageInformation but replaces each with an empty
        /// string, so the page tokens simply disappear from the text. A tag added to one method
        /// must be added here too, or it would survive in one output and not the other.
        /// </summary>
        public static string RemovePageInformation(string _object)
        {
            string textBlock = _object;

            string cPageLabel = "<page>";
            string cTotalPageLabel = "<pagetotal>";
            string cSimplePages = "<simplepages>";
            string cSimplePagesSummary = "<simplepagessummary>";
            string cFullPagesSummary = "<fullpagessummary>";

            LegacyArray<string> arrLabels = new LegacyArray<string>();
            arrLabels.AddItem(cPageLabel);
            arrLabels.AddItem(cTotalPageLabel);
            arrLabels.AddItem(cSimplePages);
            arrLabels.AddItem(cSimplePagesSummary);
            arrLabels.AddItem(cFullPagesSummary);

            // One empty value per label, matching the five labels added above by position.
            LegacyArray<string> arrValues = new LegacyArray<string>();
            arrValues.AddItem(string.Empty);
            arrValues.AddItem(string.Empty);
            arrValues.AddItem(string.Empty);
            arrValues.AddItem(string.Empty);
            arrValues.AddItem(string.Empty);

            return TString.MultipleReplace(textBlock, arrLabels, arrValues);
        }

        /// <summary>
        /// Returns a scale factor for a unit suffix, relative to the user's preferred measurement
        /// unit. Each branch builds a distance of 1 in the preferred unit, converts it to a target
        /// unit and divides the converted value by the original. Some branches then divide by a
        /// fixed scale. An empty or unrecognised suffix leaves the result at 0.0.
        /// </summary>
        public static double GetDimensionMultiplier(string _object)
        {
            double multipler = 0.0;

            string cMeter = "m";
            string cCentimeter = "cm";
            string cMillimeter = "mm";
            string cInch = "in";
            string cFoot = "ft";

            string cUserPreferencesCategory = "fnRoom";
            string cPrefMeasurementOption = "Measurement";

            // Enum value 0 is the fallback when there is no preference list or the
            // "fnRoom"/"Measurement" entry is not defined.
            Distance.EUnit measurementOption = (Distance.EUnit)0;

            PrefList thePrefList = new PrefList();
            thePrefList = kSystem.GetDefaultPrefs();

            if ((thePrefList != null  // if this PrefList exists
            && thePrefList.CountPrefEntries(cUserPreferencesCategory, cPrefMeasurementOption) > 0))	//  and Preference is defined
            {	//  assign distance measurement unit to measurement option
                measurementOption = (Distance.EUnit)(thePrefList.GetPrefInteger(cUserPreferencesCategory, cPrefMeasurementOption, 1, 1));
            }

            // An empty suffix skips every branch, so the caller gets 0.0 and any product with it
            // is zero.
            if ((_object != string.Empty))	//  checks for embedded works so '- null' will end up being zero
            {
                if ((TString.CompareStrings(_object, cMeter)))
                {
                    Distance originalMeasurement = new Distance(measurementOption, 1);
                    Distance convertedMeasurement = new Distance((Distance.EUnit)(0), 1);

                    convertedMeasurement = originalMeasurement.GetDistanceAs((Distance.EUnit)(0));
                    // The original distance is always 1, so the factor is the converted value
                    // divided by 1000. For example, a conversion result of 1000 gives a multiplier
                    // of 1.
                    multipler = (convertedMeasurement.DistanceValue / originalMeasurement.DistanceValue
                                  / 1000.0);
                }
                else if ((TString.CompareStrings(_object, cCentimeter)))
                {
                    Distance originalMeasurement = new Distance(measurementOption, 1);
                    Distance convertedMeasurement = new Distance((Distance.EUnit)(7), 1);

                    convertedMeasurement = originalMeasurement.GetDistanceAs((Distance.EUnit)(7));
                    // This suffix converts to target unit 7 with no extra scale, so the factor is
                    // the converted value itself.
                    multipler = (convertedMeasurement.DistanceValue / originalMeasurement.DistanceValue);
                }
                else if ((TString.CompareStrings(_object, cMillimeter)))
                {
                    Distance originalMeasurement = new Distance(measurementOption, 1);
                    Distance convertedMeasurement = new Distance((Distance.EUnit)(0), 1);

                    convertedMeasurement = originalMeasurement.GetDistanceAs((Distance.EUnit)(0));
                    // Uses the same target unit as the "m" branch but without the division by
                    // 1000. For the same preference, the "m" factor is therefore one thousandth of
                    // the "mm" factor.
                    multipler = (convertedMeasurement.DistanceValue / originalMeasurement.DistanceValue);
                }
                else if ((TString.CompareStrings(_object, cInch)))
                {
                    Distance originalMeasurement = new Distance(measurementOption, 1);
                    Distance convertedMeasurement = new Distance((Distance.EUnit)(1), 1);

                    convertedMeasurement = originalMeasurement.GetDistanceAs((Distance.EUnit)(1));
                    // The "in" and "ft" branches share one conversion and differ only in the
                    // divisor. Because 384 = 32 × 12, the "ft" factor is always one twelfth of the
                    // "in" factor.
                    multipler = (convertedMeasurement.DistanceValue / originalMeasurement.DistanceValue
                                  / 32.0);
                }
                else if ((TString.CompareStrings(_object, cFoot)))
                {
                    Distance originalMeasurement = new Distance(measurementOption, 1);
                    Distance convertedMeasurement = new Distance((Distance.EUnit)(1), 1);

                    convertedMeasurement = originalMeasurement.GetDistanceAs((Distance.EUnit)(1));
                    multipler = (convertedMeasurement.DistanceValue / originalMeasurement.DistanceValue
                                  / 384.0);
                }
            }

            return multipler;
        }

        /// <summary>
        /// Parses text using the system delimiters. It counts decimal-delimiter fields on the raw
        /// text, strips thousand delimiters, then converts the whole part and the fraction
        /// separately. A field count of 2 means exactly one decimal delimiter and 1 means none. Any
        /// other count, such as "1.2.3", returns 0.
        /// </summary>
        public static double StringToFloat(string _object)
        {
            double floatValue = 0f;

            //  Set kstrDecimalDelimiter and kstrThousandDelimiter
            //  Assumes a 1,000,000.00 Format.
            string kstrDecimalDelimiter = ((FusionSystemBase)kSystem).DecimalDelimiter;
            string kstrThousandDelimiter = ((FusionSystemBase)kSystem).ThousandDelimiter;

            double divider = 0.1;

            int numOfDelimiters = (_object).CountDelimitedFields(kstrDecimalDelimiter);

            string stringValue = (_object).StripChar(kstrThousandDelimiter);

            // if theres a decimal delimiter
            if ((numOfDelimiters == 2))
            {
                string tDecimal = (stringValue).NthDelimitedField(kstrDecimalDelimiter, 2);
                string tString = (stringValue).NthDelimitedField(kstrDecimalDelimiter, 1);

                // The fraction digits are parsed as a whole number and multiplied by 0.1 once per
                // digit of text length, so leading zeros still count. "1,234.05" strips to
                // "1234.05"; the fraction "05" parses to 5, two shifts give 0.05, and adding 1234
                // gives 1234.05.
                int lenDecimalField = (tDecimal).StringLength();
                int loopCount = 1;
                double decimalAmt = Convert.ToDouble(tDecimal);

                //  Shift the decimal digits down by one place per digit

                while (loopCount <= lenDecimalField)
                {
                    decimalAmt = decimalAmt * divider;
                    loopCount++;
                }

                double numberAmt = Convert.ToDouble(tString);
                // The sign is read from the text, not from numberAmt, because "-0.5" has a whole
                // part that converts to 0. Its result is then 0 - 0.5 = -0.5, and "-3.5" gives -3
                // - 0.5 = -3.5.
                floatValue = tString.Trim().StartsWith("-") ? numberAmt - decimalAmt : decimalAmt + numberAmt;
            }
            else if ((numOfDelimiters == 1))    // no decimal place
            {
                floatValue = Convert.ToDouble(stringValue);
            }


            return floatValue;
        }
        /// <summary>
        /// Sums the VAT-inclusive retail price of every priced unit in the room, with objects taken
        /// by 1-based index up to CountObjects. When the discount type is value 0 and the global
        /// discount is nonzero, Categories.GetDiscountedValue is subtracted from each item before
        /// it is added to the total.
        /// </summary>
        public static int GetRoomPrice(Room _object)
        {
            int roomTotal = 0;
            for (int i = 1, loopCount = _object.CountObjects(); i <= loopCount; i++)
            {
                RoomObj loadedItem = null;
                loadedItem = _object.GetNthObject(i);
                // IsValidPricedUnit filters out graphic items, fixtures and objects without a
                // valid price, so they add nothing to the total.
                if (loadedItem != null && IsValidPricedUnit(loadedItem))
                {
                    double globalDiscount = 0;
                    int itemPrice = loadedItem.RetailIncVatPrice;
                    if ((Convert.ToInt32(_object.DiscountType) == Convert.ToInt32((EDiscountType)(0))))
                    {
                        globalDiscount = _object.GlobalDiscount;
                        if (globalDiscount != 0.0)
                        {
                            //  Calls in categories fn to get discounted value
                            itemPrice -= Categories.GetDiscountedValue(_object, itemPrice, globalDiscount);
                        }
                    }
                    roomTotal += itemPrice;
                }
            }

            return roomTotal;
        }
        /// <summary>
        /// Converts with Convert.ToString. If the text holds exactly one ".", it swaps the point
        /// for the system decimal delimiter and cuts the fraction to NumOfDecimalPlaces characters,
        /// which truncates rather than rounds. For example, 2.789 with two places and a comma
        /// delimiter gives "2,78". Text without a single point is returned as Convert.ToString
        /// produced it.
        /// </summary>
        public static string FloatToString(double _object)
        {
            string floatString = Convert.ToString(_object);

            string kstrDecimalDelimiter = kSystem.DecimalDelimiter;
            string searchString = ".";

            int numOfDelimiters = floatString.CountDelimitedFields(searchString);

            //  if there's a decimal place
            if ((numOfDelimiters == 2))
            {
                string tValue = floatString.NthDelimitedField(searchString, 1);
                string tDecimal = floatString.NthDelimitedField(searchString, 2);

                int numOfDecimalPlacesInDisplay = kSystem.NumOfDecimalPlaces;
                tDecimal = tDecimal.MidString(1, numOfDecimalPlacesInDisplay);

                floatString = tValue + kstrDecimalDelimiter + tDecimal;

            }

            //  Now have the display version of this floating point number

            return floatString;
        }
        /// <summary>
        /// True only when the object is neither a graphic item nor a fixture and reports a valid
        /// price. GetRoomPrice uses this as its filter.
        /// </summary>
        public static bool IsValidPricedUnit(RoomObj _object)
        {
            bool isValideUnit = false;
            if ((!_object.IsGraphicItem() && !_object.IsFixture() && _object.HasValidPrice))
            {
                isValideUnit = true;
            }

            return isValideUnit;
        }
        /// <summary>
        /// Counts the colour lists on the entry that hold more than one colour; the block parameter
        /// is not read. Each list is looked up by the type that GetNthColourListType returns for a
        /// position, and a null lookup is skipped.
        /// </summary>
        public static int CountDisplayedColourLinks(DLTBlock _object, DLTEntry dltEntry)
        {
            int intValueDCL = 0;

            //  Go through every DLTColourList associated with this DLTEntry
            for (int i = 1, limit = dltEntry.CountColourLists(); i <= limit; i++)
            {

                //  Make sure it has more than one Colour associated with it.

                int intTYpeDCL = dltEntry.GetNthColourListType(i);

                DLTColourList currentColourList = null;
                currentColourList = dltEntry.GetColourList(intTYpeDCL);

                //  (a list with a single colour should not register as a display link)
                if (currentColourList != null && currentColourList.CountColours() > 1)
                {
                    intValueDCL++;
                }
            }

            return intValueDCL;
        }

        /// <summary>
        /// Returns the type of the nth list that passes the same filter as
        /// CountDisplayedColourLinks, so meaningful values of nthColourLink run from 1 to that
        /// count. Zero or an out-of-range n returns 0. For example, with lists holding 1, 3 and 2
        /// colours, n = 2 returns the type of the third list.
        /// </summary>
        public static int GetDisplayedColourLinkId(DLTBlock _object, DLTEntry dltEntry, int nthColourLink)
        {
            int iGDCL = 0;

            int intValueGDCL = 0;

            //  Go through every DLTColourList associated with this DLTEntry
            for (int i = 1, limit = dltEntry.CountColourLists(); i <= limit; i++)
            {
                //  Make sure it has more than one Colour associated with it.

                int intTYpeGDCL = dltEntry.GetNthColourListType(i);

                DLTColourList currentColourList = null;
                currentColourList = dltEntry.GetColourList(intTYpeGDCL);

                //  (a list with a single colour should not register as a display link)
                if (currentColourList != null && currentColourList.CountColours() > 1)
                {
                    //  Count the number of link we pass over here.
                    intValueGDCL++;

                    //  Get the Colour-Link type that is the nth entry.
                    if ((intValueGDCL == nthColourLink))
                    {
                        iGDCL = Convert.ToInt32(intTYpeGDCL);
                    }
                }
            }

            return iGDCL;
        }
        /// <summary>
        /// True as soon as any element is nonzero, and false for an empty or all-zero array. The
        /// room parameter is not read.
        /// </summary>
        public static bool HasValidPercentage(Room _object, LegacyArray<double> theArray)
        {
            bool validArray = false;
            for (int i = 1, limit = theArray.Count(); i <= limit; i++)
            {
                if ((theArray[i] != 0))
                {
                    validArray = true;
                }
            }
            return validArray;
        }

        /// <summary>
        /// Fills the three reference distances from the unit's suggested dimensions for the
        /// object's DLT series. Without a DLT block, they keep whatever values the caller passed
        /// in. The result is true in both cases, so it cannot show whether anything was filled.
        /// </summary>
        public static bool VS_GetSuggestedDims(RoomObj _object, Unit currentCatUnit, ref Distance VARcatUnitDimX, ref Distance VARcatUnitDimY, ref Distance VARcatUnitDimZ)
        {
            DLTBlock objectDLTObj = null;
            objectDLTObj = _object.GetObjectDLTBlockObj();

            if (objectDLTObj != null)
            {

                int kikSeriesID = objectDLTObj.SeriesID;
                

                currentCatUnit.GetSuggestedDims(kikSeriesID, ref VARcatUnitDimX, ref VARcatUnitDimY, ref VARcatUnitDimZ);
            }
            return true;
        }
        /// <summary>
        /// Keeps one entry per VAT category and manufacturer pair in gVatCategoryList. On a match,
        /// it adds vatTotalprice to that entry's total and keeps the percentage already stored,
        /// then returns false. Otherwise it appends a new entry and returns true. An entry reads
        /// category, manufacturer, total and percentage joined by gkVatCatDelimiter. For example,
        /// category 2 with total 1500 added twice keeps one entry whose total is 3000.
        /// </summary>
        public static bool AddVatCategory(Room _object, int vatCat, string manufacturer, int vatTotalprice, double vatPercentage)
        {
            bool newVATCategory = true;
            // Having newVATCategory in the loop condition stops the search at the first matching
            // entry, so only one entry is ever updated per call.
            for(int i = 1, loopCount = gVatCategoryList.CountArrayItems(); i <= loopCount && newVATCategory; i++)
            {
                //  Check to see if existing VATCat and Manufacturer are already in the list
                int tempVcat = 0;
                string tempManufacturer = string.Empty;
                int tempVTotal = 0;
                double tempVPercentage = 0.0;
                string keyElement = gVatCategoryList[i];

                // Entries that fail to parse are passed over, so they are never merged, and a new
                // entry is appended for the pair instead.
                if(GetVatCategory(keyElement, ref tempVcat, ref tempManufacturer, ref tempVTotal, ref tempVPercentage)
                    && vatCat == tempVcat && manufacturer == tempManufacturer)
                {
                    //  Increment the vatTotal
                    tempVTotal += vatTotalprice;

                    //  Rebuild
                    string rebuiltString = Convert.ToString(tempVcat) + 
                                            gkVatCatDelimiter +
                                            tempManufacturer + 
                                            gkVatCatDelimiter + 
                                            Convert.ToString(tempVTotal) + 
                                            gkVatCatDelimiter + 
                                            Convert.ToString(tempVPercentage);

                    //  Replace value in original place in array
                    gVatCategoryList[i] = rebuiltString;

                    //  Mark it as existing
                    newVATCategory = false;
                }
            }

            //  If new category needed the add it to the gloabl list
            if(newVATCategory)
            {
                //  build
                string newEntry = Convert.ToString(vatCat) +
                                    gkVatCatDelimiter +
                                    manufacturer +
                                    gkVatCatDelimiter +
                                    Convert.ToString(vatTotalprice) +
                                    gkVatCatDelimiter +
                                    Convert.ToString(vatPercentage);


                gVatCategoryList.AddItem(newEntry);
            }

            return newVATCategory;
        }
        /// <summary>
        /// Splits an entry built by AddVatCategory and fills the four reference values, returning
        /// false and leaving them untouched unless there are exactly four fields. A manufacturer
        /// containing gkVatCatDelimiter produces extra fields, so its entry is rejected.
        /// Non-numeric text in the category, total or percentage field makes Convert throw.
        /// </summary>
        public static bool GetVatCategory(string _object, ref int VARVatCat, ref string VARManufacturer, ref int VARVatTotal, ref double VARVatPercentage)
        {
            int kikNumDelimiters = 4; // number of delimiters to look for
            int kiNumVatCat = 1;
            int kiManufacturer = 2;
            int kiVatTotal = 3;
            int kiVatPercent = 4;
            bool validString = false;
            
            if((kikNumDelimiters == _object.CountDelimitedFields(gkVatCatDelimiter)))
            {
                VARVatCat = Convert.ToInt32(_object.NthDelimitedField(gkVatCatDelimiter, kiNumVatCat));
                VARManufacturer = _object.NthDelimitedField(gkVatCatDelimiter, kiManufacturer);
                VARVatTotal = Convert.ToInt32(_object.NthDelimitedField(gkVatCatDelimiter, kiVatTotal));
                VARVatPercentage = Convert.ToDouble(_object.NthDelimitedField(gkVatCatDelimiter, kiVatPercent));
                validString = true;
            }

            return validString;
        }
        /// <summary>
        /// Treats the integer as having two implied decimals and inserts a point before the last
        /// two digits. For example, 12345 becomes "123" + "." + "45", that is 123.45, and 9000
        /// becomes 90.00. The room parameter is not read.
        /// </summary>
        public static double AddDecimalPoint(Room _object, int discountTotal)
        {
            // STEP 1 find the length of the string
            int nthItem = Convert.ToString(discountTotal).StringLength() - 1;

            // STEP 2 assign portion 'int1' 
            string int1 = Convert.ToString(discountTotal).MidString(1, Convert.ToString(discountTotal).StringLength() - 2);

            // STEP3 assign portion 'int2'
            string int2 = Convert.ToString(discountTotal).MidString(nthItem, Convert.ToString(discountTotal).StringLength() + 2);

            return Convert.ToDouble(int1 + "." + int2);

        }
        public static string RemoveFraction(Room _object, double finalTotal)
        {
            //  Chops the value back to two decimal places,
            //  e.g. 7555.3073 becomes 7555.30

            string tempString = Convert.ToString(finalTotal);
            // The split is on ".", so this relies on Convert.ToString writing a point as the
            // decimal separator.
            string mainDelimiter = ".";
            string int1 = (tempString.NthDelimitedField(mainDelimiter, 1));
            string int2 = ((tempString.NthDelimitedField(mainDelimiter, 2)).MidString(1, 2));
            // Pads a one-digit fraction so the output always has two decimals, for example 7555.3
            // becoming "7555.30". This also keeps RemoveDecimalPoint's result scaled by 100.
            int2 = (int2 ?? string.Empty).PadRight(2, '0');

            return (int1 + mainDelimiter + int2);
        }
        /// <summary>
        /// Joins the whole part and the fraction, turning the two-decimal text from RemoveFraction
        /// back into an integer string. For example, "7555.30" becomes "755530". Text without
        /// exactly one "." returns an empty string.
        /// </summary>
        public static string RemoveDecimalPoint(string _object)
        {
            string compromise = string.Empty;
            string decimalString = string.Empty;

            int DelimiterCount = 2;
            int int1index = 1;
            int int2index = 2;

            if ((_object.CountDelimitedFields(".") == DelimiterCount))
            {
                string int1 = _object.NthDelimitedField(".", int1index);
                decimalString = _object.NthDelimitedField(".", int2index);

                compromise = int1 + decimalString;
            }

            return compromise;
        }
        /// <summary>
        /// Returns the VAT portion of a unit price as an integer with two implied decimals, chosen
        /// by the room's discount type: value 0 for global, 1 for manufacturer and 2 for report
        /// category. Without an applicable percentage, the result is the with-VAT price minus the
        /// without-VAT price. With one, it discounts the ex-VAT price, applies the VAT rate and
        /// converts back. For example, an ex-VAT price of 10000 at 10% and a VAT rate of 20 gives
        /// 9000, then 90.00 × 20 / 100 = 18.0, then 18.005, "18.00", and finally 1800.
        /// </summary>
        public static int GetVatDiscountAmount(Room _object, int unitPriceWithVAT, int unitPriceWithoutVAT, double unitVATFloat, RoomObj currentRoomObj, LegacyArray<int> categoryPrices)
        {

            double VATROUNDERROR = 0.005;
            int result = 0;
            double hundredReal = 100.00f;
            LegacyArray<double> VARmanfDiscPercentArray = new LegacyArray<double>();


            double thePercent = 0.0f;
            EDiscountType discType = _object.DiscountType;


            if (discType == (EDiscountType)(0))
            {
                double globalDiscount = _object.GlobalDiscount;
                if (globalDiscount != 0.0)
                {
                    thePercent = globalDiscount;

                    if (unitPriceWithoutVAT > 0)
                    {
                        double tempCompdiscAmount1 = Convert.ToDouble(unitPriceWithoutVAT) / hundredReal * thePercent;
                        // The discount is cut to its whole part by splitting its text at "."
                        // before it is subtracted. For example, 999 at 10% is 99.9, which becomes
                        // 99, leaving 900.
                        int tempDiscAmt = (unitPriceWithoutVAT - Convert.ToInt32((Convert.ToString(tempCompdiscAmount1)).NthDelimitedField(".", 1)));
                        double compdiscAmount = AddDecimalPoint(_object, tempDiscAmt) / hundredReal * unitVATFloat;

                        //Added to smooth out the support issues
                        compdiscAmount = compdiscAmount + VATROUNDERROR;
                        result = Convert.ToInt32((RemoveDecimalPoint(RemoveFraction(_object, compdiscAmount))));
                    }
                }
                else
                {
                    // Global discount type with a zero percentage: the VAT part is just the price
                    // difference.
                    result = unitPriceWithVAT - unitPriceWithoutVAT;
                }
            }
            else if (discType == (EDiscountType)(1))
            {
                LegacyArray<CatRef> VARmanfArray = new LegacyArray<CatRef>();
                _object.GetManfDiscounts(ref VARmanfArray, ref VARmanfDiscPercentArray);
                // This difference is the default. It is replaced only when a manufacturer entry
                // matches the object's catalogue and has a nonzero percentage, and a later match
                // overwrites an earlier one.
                result = unitPriceWithVAT - unitPriceWithoutVAT;

                for (int i = 1, loopCount = VARmanfArray.Count(); i <= loopCount; i++)
                {
                    CatRef currentManufacturer = null;
                    currentManufacturer = VARmanfArray[i];
                    if (currentManufacturer != null)
                    {
                        CatRef objectCatRef = null;
                        objectCatRef = currentRoomObj.GetObjectsCatRef();

                        if ((currentManufacturer.CatUniqueId == objectCatRef.CatUniqueId))
                        {
                            int kiCatId = currentManufacturer.LocalCatId;
                            // IsItemInCatRefArray returns a position, or 0 when the id is absent.
                            // That position indexes the percentage array, which GetManfDiscounts
                            // fills in step with the manufacturer array.
                            int kWhatever = TSystem.IsItemInCatRefArray(VARmanfArray, kiCatId);

                            if (kWhatever > 0)
                            {
                                thePercent = VARmanfDiscPercentArray[kWhatever];

                                if (thePercent != 0.0)
                                {
                                    if (unitPriceWithoutVAT > 0)
                                    {
                                        double compdiscAmount1 = Convert.ToDouble(unitPriceWithoutVAT) / hundredReal * thePercent;
                                        int tempDiscAmt = unitPriceWithoutVAT - (Convert.ToInt32(Convert.ToString(compdiscAmount1).NthDelimitedField(".", 1)));
                                        double compdiscAmount = AddDecimalPoint(_object, tempDiscAmt) / hundredReal * unitVATFloat;

                                        //Added to smooth out the support issues
                                        compdiscAmount = compdiscAmount + VATROUNDERROR;
                                        result = Convert.ToInt32((RemoveDecimalPoint(RemoveFraction(_object, compdiscAmount))));
                                    }
                                }
                                else
                                {
                                    result = unitPriceWithVAT - unitPriceWithoutVAT;
                                }
                            }
                        }
                    }
                }
            }
            else if (discType == (EDiscountType)(2))
            {
                LegacyArray<int> VARcategoryArray = new LegacyArray<int>();
                _object.GetCategoryDiscounts(ref VARcategoryArray, ref VARmanfDiscPercentArray);
                // The difference is the default. Only the report category equal to the object's
                // ReportCategory can replace it, and only when that category has a discount entry.
                result = unitPriceWithVAT - unitPriceWithoutVAT;

                for (int i = 1, loopCount = categoryPrices.Count(); i <= loopCount; i++)
                {
                    TranslationLibrary.GetTranslatedString(Convert.ToInt32((kBaseReportCategoryLabel + i)));
                    // A position above 0 indexes the percentage array filled alongside
                    // VARcategoryArray. There is no zero-percentage check in this branch, so a 0%
                    // entry still runs the calculation, taking VAT on the full ex-VAT price rather
                    // than the price difference.
                    int kWhatever = TSystem.IsItemInReportCatArray(VARcategoryArray, i);

                    if (kWhatever > 0 && i == Convert.ToInt32(currentRoomObj.ReportCategory))
                    {
                        thePercent = VARmanfDiscPercentArray[kWhatever];

                        if (unitPriceWithoutVAT > 0)
                        {
                            double compdiscAmount1 = Convert.ToDouble(unitPriceWithoutVAT) / hundredReal * thePercent;
                            int tempDiscAmt = unitPriceWithoutVAT - Convert.ToInt32(Convert.ToString(compdiscAmount1).NthDelimitedField(".", 1));
                            double compdiscAmount = AddDecimalPoint(_object, tempDiscAmt) / hundredReal * unitVATFloat;

                            //Added to smooth out the support issues
                            compdiscAmount = compdiscAmount + VATROUNDERROR;
                            result = Convert.ToInt32((RemoveDecimalPoint(RemoveFraction(_object, compdiscAmount))));
                        }
                    }
                }
            }
            else
            {
                // Discount types other than 0, 1 and 2 fall back to the price difference.
                result = unitPriceWithVAT - unitPriceWithoutVAT;
            }

            return result;
        }
    }
}
