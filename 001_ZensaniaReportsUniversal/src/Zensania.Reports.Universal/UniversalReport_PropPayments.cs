/*
 * Reads and writes proposed-payment data in a room's general data block: titles, amounts, types,
 * payment dates, the installation date, note lines and per-payment percentages and amounts. Each
 * entry is kept under a negative field id, worked out as a base id minus the entry's index.
 * GetProposedPaymentsInfo is the main path. It empties the six shared static arrays, fills them
 * from the block for payments 1 to gkPropPay_maxNumPayments, and then works out each payment's
 * amount from its stored percentage and the room price. The loader methods add entries without
 * clearing first, so the emptying at the start is what keeps one run's entries separate from the
 * last run's.
 */
using System;
using System.Windows.Forms;
using Fusion.Scripting; 

namespace Zensania.Reports.Universal
{
    public static class PropPaymentsFunc
    {
        /// <summary>
        /// Supplies the current date that the two date getters return when no date is stored.
        /// </summary>
        static FusionSystem kSystem = new FusionSystem();

        /// <summary>
        /// Bounds the payment loops and the range of nth that the date methods accept (1 to 6).
        /// </summary>
        public static int gkPropPay_maxNumPayments = 6;
        public static int gkPropPay_maxNumNotesLines = 6;
        /// <summary>
        /// The nth entry of each kind lives at its base id minus nth. With six payments, titles use
        /// -1002 to -1007, amounts -1012 to -1017, types -1022 to -1027, and note lines -1072 to
        /// -1077.
        /// </summary>
        public static int gkPropPay_FirstProPayTitleId = -1001;
        public static int gkPropPay_FirstProPayAmountId = -1011;
        public static int gkPropPay_FirstProPayTypeId = -1021;
        /// <summary>
        /// Each payment date takes three consecutive ids starting at this base minus 3 times nth.
        /// Payment 1 uses -1034 to -1032, and payment 6 uses -1049 to -1047.
        /// </summary>
        public static int gkPropPay_FirstProPayDateId = -1031;
        /// <summary>
        /// The installation date is a single slot over ids -1061, -1060 and -1059.
        /// </summary>
        public static int gkPropPay_FirstInstallDateId = -1061;
        public static int gkPropPay_FirstNotesId = -1071;
        /// <summary>
        /// These are float fields addressed by base minus location. Location 1 gives -2002 for the
        /// percentage and -2052 for the computed amount.
        /// </summary>
        public static int gkPropPay_BasePercentID = -2001;
        public static int gkPropPay_BaseAmountID = -2051;

        /// <summary>
        /// The loaders fill these arrays one entry per payment or note line, in index order. The
        /// payment arrays line up by position.
        /// </summary>
        public static LegacyArray<string> gNotesEntries = new LegacyArray<string>();
        public static LegacyArray<string> gEventEntries = new LegacyArray<string>();
        public static LegacyArray<DateTime> gDateEntries = new LegacyArray<DateTime>();
        public static LegacyArray<string> gNativePaymentEntries = new LegacyArray<string>();
        public static LegacyArray<string> gPaymentTypeEntries = new LegacyArray<string>();
        public static LegacyArray<string> gPercentageEntries = new LegacyArray<string>();

        public static string PropPay_GetNthPaymentTitle(GenDataBlock _object, int nth)
        {
            // For example, nth 1 reads id -1002.
            int fieldId = gkPropPay_FirstProPayTitleId - nth;
            return(_object.GetGeneralTextValue(fieldId));
        }
        public static bool PropPay_SetNthPaymentTitle(GenDataBlock _object, int nth, string title)
        {
            int fieldId = gkPropPay_FirstProPayTitleId - nth;
            _object.SetGeneralTextValue(fieldId,title); 

            return true;
        }
        public static string PropPay_GetNthPaymentAmount(GenDataBlock _object, int nth)
        {
            int fieldId = gkPropPay_FirstProPayAmountId - nth;
            string val = _object.GetGeneralTextValue(fieldId);
            // An unset amount comes back as empty text and is turned into "0" here, so it never
            // reads as blank.
            if (val == string.Empty)
            {
                val = "0";
            }
            return (val);
        }
        public static bool PropPay_SetNthPaymentAmount(GenDataBlock _object, int nth, string amount)
        {
            int fieldId = gkPropPay_FirstProPayAmountId - nth;
            _object.SetGeneralTextValue(fieldId,amount);
          
            return true;
        }
        public static string PropPay_GetNthPaymentType(GenDataBlock _object, int nth)
        {
            int fieldId = gkPropPay_FirstProPayTypeId - nth;
            return(_object.GetGeneralTextValue(fieldId));
        }
        public static bool PropPay_SetNthPaymentType(GenDataBlock _object, int nth, string type)
        {
            int fieldId = gkPropPay_FirstProPayTypeId - nth;
            _object.SetGeneralTextValue(fieldId,type);

            return true;
        }
        public static DateTime PropPay_GetNthPaymentDate(GenDataBlock _object, int nth)
        {
            // This is the fallback result when nth is out of range or no date has been stored.
            DateTime retDate = kSystem.CurrentDateTime;

            // An nth outside 1 to gkPropPay_maxNumPayments reads nothing and returns the current
            // date.
            if (nth > 0 && nth <= gkPropPay_maxNumPayments)
            {
                // For example, nth 2 starts at -1037 and then reads -1036 and -1035.
                int fieldId = gkPropPay_FirstProPayDateId - (nth * 3);
                int day = _object.GetGeneralNumValue(fieldId);
                fieldId++;
                int month = _object.GetGeneralNumValue(fieldId);
                fieldId++;
                int year = _object.GetGeneralNumValue(fieldId);
                // A zero day means the slot was never set. Otherwise the three stored parts must
                // form a valid date, or the DateTime constructor throws.
                if (day != 0)
                {
                    retDate = new DateTime(year, month, day);
                }
            }
            return (retDate);
        }
        public static bool PropPay_SetNthPaymentDate(GenDataBlock _object, int nth, DateTime date)
        {
            // An out-of-range nth is ignored, and the method still returns true.
            if (nth > 0 && nth <= gkPropPay_maxNumPayments)
            {
                int fieldId = gkPropPay_FirstProPayDateId - (nth * 3);
                int day = 0, month = 0, year = 0;
                date.GetCDate(ref day, ref month, ref year);

                // The three date parts go to fieldId, fieldId + 1 and fieldId + 2.
                _object.SetGeneralNumValue(fieldId,year);
                fieldId++;
                _object.SetGeneralNumValue(fieldId,month);
                fieldId++;
                _object.SetGeneralNumValue(fieldId,day);
            }
            return true;
        }
        public static DateTime PropPay_GetInstallationDate(GenDataBlock _object)
        {
            // Uses the same fallback and zero-day rule as the payment dates, but needs no range
            // check because there is a single slot.
            DateTime retDate = kSystem.CurrentDateTime;

            int fieldId = gkPropPay_FirstInstallDateId;
            int day = _object.GetGeneralNumValue(fieldId);
            fieldId++;
            int month = _object.GetGeneralNumValue(fieldId);
            fieldId++;
            int year = _object.GetGeneralNumValue(fieldId);
            if (day != 0)
            {
                retDate = new DateTime(year, month, day);
            }
            return (retDate);
        }
        public static bool PropPay_SetInstallationDate(GenDataBlock _object, DateTime installationDate)
        {
            int fieldId = gkPropPay_FirstInstallDateId;
            int day = 0, month = 0, year = 0;
            installationDate.GetCDate(ref day, ref month, ref year);
            _object.SetGeneralNumValue(fieldId,year);
            fieldId++;
            _object.SetGeneralNumValue(fieldId,month);
            fieldId++;
            _object.SetGeneralNumValue(fieldId,day);

            return true;
        }
        public static string PropPay_GetNthNoteLine(GenDataBlock _object, int nth)
        {
            int fieldId = gkPropPay_FirstNotesId - nth;
            return (_object.GetGeneralTextValue(fieldId));
        }
        public static bool PropPay_SetNthNoteLine(GenDataBlock _object, int nth, string title)
        {
            int fieldId = gkPropPay_FirstNotesId - nth;
            _object.SetGeneralTextValue(fieldId,title);
            return true;
        }
        public static bool PropPay_StoreValue(GenDataBlock _object, double theValue, int theLocation, int baseGenNumField)
        {
            // The location is subtracted from the base. Storing 1000.0 at location 1 with
            // gkPropPay_BaseAmountID writes id -2052.
            int fieldId = baseGenNumField - theLocation;
            _object.SetGeneralFloatValue(fieldId,theValue);
            return true;
        }
        public static double PropPay_GetValue(GenDataBlock _object, int theLocation, int baseGenNumField)
        {
            int fieldId = baseGenNumField - theLocation;

            return (_object.GetGeneralFloatValue(fieldId));
        }
        public static bool PropPay_HasPropPayBeenRun(GenDataBlock _object)
        {
            bool retVal = false;
            // A non-empty title for payment 1 (id -1002) is taken as the sign that payments were
            // set up.
            int fieldId = gkPropPay_FirstProPayTitleId - 1;
            if (_object.GetGeneralTextValue(fieldId) != string.Empty)
            {
                retVal = true;
            }
            return (retVal);
        }
        public static bool GetPercentageEntries(Room _object, LegacyArray<string> paymentStrings)
        {
            GenDataBlock gdb = new GenDataBlock();
            gdb = _object.GetGeneralDataBlock(); 
            // If there is no data block, nothing is added and the method still returns true.
            if (null != gdb)
            {
                // The number of entries in paymentStrings sets how many percentages are read, one
                // per position from 1 up. Each is formatted by UniversalReport.FloatToString
                // before it is added.
                int paymentStringsEnd = paymentStrings.Count();
                int i = 0;
                for (i = 1; i <= paymentStringsEnd; i++)
                {
                    string percentStr = UniversalReport.FloatToString(PropPay_GetValue(gdb,i,gkPropPay_BasePercentID));
                    gPercentageEntries.AddItem(percentStr);
                }
            }
            return true;
        }
        //Get Proposed Payments Info 
        //The general data block where all the propPay info is stored
        public static bool GetProposedPaymentsInfo(Room _object)
        {
            // the screen pass and the export pass of one run both read the payments: start from none
            gNotesEntries.EmptyArray();
            gEventEntries.EmptyArray();
            gDateEntries.EmptyArray();
            gNativePaymentEntries.EmptyArray();
            gPaymentTypeEntries.EmptyArray();
            gPercentageEntries.EmptyArray();
            GenDataBlock gdb = new GenDataBlock();
            gdb = _object.GetGeneralDataBlock(); 
            if (null !=  gdb)
            {
                // Order matters here: the titles must be loaded before GetPercentageEntries and
                // the amount loop, because the title count decides how many positions both of them
                // process.
                LegacyArray<string> paymentStrings = new LegacyArray<string>();
                GetUserNotesInfo(gdb);
                GetPaymentTitles(gdb);
                GetPaymentDates(gdb);
                GetPaymentTypes(gdb);
                // Right after GetPaymentTitles on emptied arrays, this count is
                // gkPropPay_maxNumPayments, which is 6.
                paymentStrings = gEventEntries;
                GetPercentageEntries(_object,paymentStrings);
            
            
                //First get the price of the room
                double roomPrice = Convert.ToDouble(UniversalReport.GetRoomPrice(_object)) / 100;

                double runningTotal = 0;

                int paymentStringsEnd = paymentStrings.Count();
                int j = 0;

                for(j=1; j<= paymentStringsEnd; j++)
                {
                    double percentage = PropPay_GetValue(gdb,j,gkPropPay_BasePercentID);
                    double calcAmount = 0.0;
                    // Only positive percentages produce an amount and write it to the block. A
                    // zero or negative percentage leaves the stored amount field as it was and
                    // records 0.
                    if (percentage > 0)
                    {
                        // For example, a price of 2500 at 40 percent gives 1000, which for j = 1
                        // is stored at id -2052.
                        calcAmount = roomPrice * percentage / 100;
                        PropPay_StoreValue(gdb,calcAmount,j,gkPropPay_BaseAmountID);
                        runningTotal = runningTotal + calcAmount;
                    }
                    // One entry is added per payment either way, so gNativePaymentEntries stays
                    // index-aligned with gEventEntries.
                    gNativePaymentEntries.AddItem(Convert.ToString(calcAmount));
                }
            }
            return true;
        }
        public static bool GetUserNotesInfo(GenDataBlock _object)
        {
            // Adds one entry per note line, 1 to gkPropPay_maxNumNotesLines, without clearing
            // gNotesEntries first.
            for (int i = 1; i <= gkPropPay_maxNumNotesLines; i++)
            {
                gNotesEntries.AddItem(PropPay_GetNthNoteLine(_object,i));
            }
            return true;
        }
        public static bool GetPaymentTitles(GenDataBlock _object)
        {
            // Adds six titles to gEventEntries without clearing it. Empty titles are kept, so
            // positions still match payment numbers.
            for (int i = 1; i <= gkPropPay_maxNumPayments; i++)
            {
                gEventEntries.AddItem(PropPay_GetNthPaymentTitle(_object,i));
            }
            return true;
        }
        public static bool GetPaymentDates(GenDataBlock _object)
        {
            // Unset or out-of-range dates come back as the current date, so every position gets a
            // value.
            for (int i = 1; i <= gkPropPay_maxNumPayments; i++)
            {
                gDateEntries.AddItem(PropPay_GetNthPaymentDate(_object,i));
            }
            return true;
        }
        /// <summary>
        /// Adds the stored text amounts, with unset ones as "0", to gNativePaymentEntries without
        /// clearing it. GetProposedPaymentsInfo does not call this method and fills the same array
        /// with computed amounts, so use it only on an emptied array.
        /// </summary>
        public static bool GetNativePayments(GenDataBlock _object)
        {
            for (int i = 1; i <= gkPropPay_maxNumPayments; i++)
            {
                gNativePaymentEntries.AddItem(PropPay_GetNthPaymentAmount(_object,i));
            }
            return true;
        }
        public static bool GetPaymentTypes(GenDataBlock _object)
        {
            for (int i = 1; i <= gkPropPay_maxNumPayments; i++)
            {
                // Adds six payment types in payment order, with no default for unset ones.
                gPaymentTypeEntries.AddItem(PropPay_GetNthPaymentType(_object,i));
            }
            return true;
        }
    }
}
