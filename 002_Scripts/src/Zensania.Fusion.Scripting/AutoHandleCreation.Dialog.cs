/*
 * Builds a dialog with thirteen input rows, each holding a disabled caption box, a drawing-number
 * box and an Enabled checkbox, then loops on ControlHit until Cancel is hit or OK succeeds. During
 * the loop, a checkbox hit enables or disables the number box in its row, and a hit on any of the
 * lower ten number boxes parses its text and clears it when the value falls outside that row's two
 * accepted ranges. OK is refused while any checked row has an empty box. Otherwise
 * SetGlobalColourCoding and the copy helpers run on the first three rows' numbers, and each
 * checked lower row whose alias check passes calls its Create helpers for groups 500, 505, 506,
 * 510 and 515.
 */
using Fusion.Scripting;
using System;

namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        /// <summary>
        /// Shows the handle dialog and, on a valid OK, creates the drawings for _object. _object
        /// has two roles here: it reports every validation message through its OK method, and it is
        /// the first argument passed to every copy, check and create helper. The return value is
        /// true whether the dialog ends by OK or by Cancel, so callers cannot use it to tell
        /// whether any drawings were made.
        /// </summary>
        public static bool CustomDialog(Catalogue _object)
        {
            // The using block disposes the dialog on every way out of the method, including an
            // exception thrown by one of the helpers called after OK.
            using (var d = new UserDialog("Automated Handle Dialog"))
            {
                // Every row below, including the button row, is added to this one column, in the
                // order of the calls.
                var column = d.AddColumnToControlGroup(Constants.kuiBaseDialog, (true), (false));
                var rowTop = d.AddRowToControlGroup(column, (false), (false));
                // The padding spaces are part of the label text itself. This line and the heading
                // below carry no controls of their own.
                var lblTop = d.AddLabel(rowTop, true, "                         Please enter the proposed handledrawing numbers for each section:");
                var rowHeading = d.AddRowToControlGroup(column, (false), (false));
                // The heading names the two input columns of each row below: the number box
                // (Drawing Number) and the checkbox (Enabled).
                var lblHeading = d.AddLabel(rowHeading, true, "                                                                                                     Drawing Number           Enabled");
                // Each of the thirteen input rows follows the same pattern: spacer label, caption
                // box of width 30, spacer, number box of width 15, spacer, checkbox, spacer. In
                // this first row the number box is drawingNumberKnobs, whose text the loop reads
                // into drawingKnob, and its checkbox is activityKnobs. The caption shown is "Alias
                // VER".
                var rowKnobs = d.AddRowToControlGroup(column, (false), (false));
                var lblSpacer1Knobs = d.AddLabel(rowKnobs, false, "\t\t\t\t");
                // The caption box is filled with its text and then disabled straight away, so the
                // user cannot edit it. Its value is never read anywhere in this method; it only
                // labels the row.
                var styleAliasKnob = d.AddStringBox(rowKnobs, false, string.Empty, "Alias VER", 30);
                d.DisableControl(styleAliasKnob);
                var lblSpacer2Knobs = d.AddLabel(rowKnobs, false, "\t\t\t\t");
                var drawingNumberKnobs = d.AddStringBox(rowKnobs, false, string.Empty, string.Empty, 15);
                var lblSpacer3Knobs = d.AddLabel(rowKnobs, true, "\t\t\t");
                // This checkbox and the one in the next row start ticked. The checkboxes in every
                // later row start unticked, so by default only the first two number boxes are
                // enabled.
                var activityKnobs = d.AddCheckBox(rowKnobs, false, string.Empty, (true));
                var lblSpacer4Knobs = d.AddLabel(rowKnobs, true, "  ");
                // Brings the number box's enabled state in line with the checkbox's starting state
                // before the dialog opens. The same if/else appears again in the loop, where it
                // runs each time the user toggles the checkbox.
                if (d.GetCheckBoxPushed(activityKnobs))
                {
                    d.EnableControl(drawingNumberKnobs);

                }
                else
                {
                    d.DisableControl(drawingNumberKnobs);
                }
                // Second row, captioned "Alias HOR". Its number box drawingNumberVER feeds
                // drawingVER and is governed by activityVER, which starts ticked. Like the first
                // and third rows, this box gets no range check in the loop; its only test is the
                // empty check on OK.
                var rowVER = d.AddRowToControlGroup(column, (false), (false));
                var lblSpacer1VER = d.AddLabel(rowVER, false, "\t\t\t\t");
                var styleAliasVER = d.AddStringBox(rowVER, false, string.Empty, "Alias HOR", 30);
                d.DisableControl(styleAliasVER);
                var lblSpacer2VER = d.AddLabel(rowVER, false, "\t\t\t\t");
                var drawingNumberVER = d.AddStringBox(rowVER, false, string.Empty, string.Empty, 15);
                var lblSpacer3VER = d.AddLabel(rowVER, false, "\t\t\t");
                var activityVER = d.AddCheckBox(rowVER, false, string.Empty, (true));
                var lblSpacer4VER = d.AddLabel(rowVER, true, "  ");
                if (d.GetCheckBoxPushed(activityVER))
                {
                    d.EnableControl(drawingNumberVER);

                }
                else
                {
                    d.DisableControl(drawingNumberVER);
                }

                // Third row, captioned "Alias Knobs". Its number box drawingNumberHOR feeds
                // drawingHOR and is governed by activityHOR, which starts unticked, so the box
                // starts disabled. drawingHOR is also the argument given to CheckforAliasKnobs and
                // to the Knobs-related create calls after OK.
                var rowHOR = d.AddRowToControlGroup(column, (false), (false));
                var lblSpacer1HOR = d.AddLabel(rowHOR, false, "\t\t\t\t");
                var stylealiasHOR = d.AddStringBox(rowHOR, false, string.Empty, "Alias Knobs", 30);
                d.DisableControl(stylealiasHOR);
                var lblSpacer2HOR = d.AddLabel(rowHOR, false, "\t\t\t\t");
                var drawingNumberHOR = d.AddStringBox(rowHOR, false, string.Empty, string.Empty, 15);
                var lblSpacer3HOR = d.AddLabel(rowHOR, true, "\t\t\t");
                var activityHOR = d.AddCheckBox(rowHOR, false, string.Empty, (false));
                var lblSpacer4HOR = d.AddLabel(rowHOR, true, "  ");
                if (d.GetCheckBoxPushed(activityHOR))
                {
                    d.EnableControl(drawingNumberHOR);

                }
                else
                {
                    d.DisableControl(drawingNumberHOR);
                }

                // Fourth row, captioned "Knobs". Its number box drawingNumberCupVer feeds the
                // local drawingCupKnobs and is governed by activityCupVer. This is the first of
                // the ten rows whose number is range-checked, here against 2 to 1000 or 100002 to
                // 101000.
                var rowCupVer = d.AddRowToControlGroup(column, (true), (false));
                var lblSpacer1CupVer = d.AddLabel(rowCupVer, false, "\t\t\t\t");
                var styleKnob = d.AddStringBox(rowCupVer, false, string.Empty, "Knobs", 30);
                d.DisableControl(styleKnob);
                var lblSpacer2CupVer = d.AddLabel(rowCupVer, false, "\t\t\t\t");
                var drawingNumberCupVer = d.AddStringBox(rowCupVer, false, string.Empty, string.Empty, 15);
                var lblSpacer3CupVer = d.AddLabel(rowCupVer, true, "\t\t\t");
                var activityCupVer = d.AddCheckBox(rowCupVer, false, string.Empty, (false));
                var lblSpacer4CupVer = d.AddLabel(rowCupVer, true, "  ");
                if (d.GetCheckBoxPushed(activityCupVer))
                {
                    d.EnableControl(drawingNumberCupVer);

                }
                else
                {
                    d.DisableControl(drawingNumberCupVer);
                }
                // Row captioned "VER Handle Location (1 XXX)". Its number box drawingNumberCupHor
                // feeds drawingCupVER and is governed by activityCupHor. Accepted numbers are 1002
                // to 11000 or 101002 to 110000.
                var rowCupHor = d.AddRowToControlGroup(column, (true), (false));
                var lblSpacer1CupHor = d.AddLabel(rowCupHor, false, "\t\t\t\t");
                var styleVERHandleLocation1XXX = d.AddStringBox(rowCupHor, false, string.Empty, "VER Handle Location (1 XXX)", 30);
                d.DisableControl(styleVERHandleLocation1XXX);
                var lblSpacer2CupHor = d.AddLabel(rowCupHor, false, "\t\t\t\t");
                var drawingNumberCupHor = d.AddStringBox(rowCupHor, true, string.Empty, string.Empty, 15);
                var lblSpacer3CupHor = d.AddLabel(rowCupHor, true, "\t\t\t");
                var activityCupHor = d.AddCheckBox(rowCupHor, false, string.Empty, (false));
                var lblSpacer4CupHor = d.AddLabel(rowCupHor, true, "  ");
                if (d.GetCheckBoxPushed(activityCupHor))
                {
                    d.EnableControl(drawingNumberCupHor);

                }
                else
                {
                    d.DisableControl(drawingNumberCupHor);
                }

                // Row captioned "HOR Handle Location (11 XXX)". Its number box
                // drawingNumberHandleVER feeds drawingCupHOR and is governed by activityHandleVER.
                // Accepted numbers are 11002 to 15000 or 111002 to 115000.
                var rowHandleVER = d.AddRowToControlGroup(column, (true), (false));
                var lblSpacer1HandleVER = d.AddLabel(rowHandleVER, false, "\t\t\t\t");
                var styleHORHandleLocation11XXX = d.AddStringBox(rowHandleVER, false, string.Empty, "HOR Handle Location (11 XXX)", 30);
                d.DisableControl(styleHORHandleLocation11XXX);
                var lblSpacer2HandleVER = d.AddLabel(rowHandleVER, false, "\t\t\t\t");
                var drawingNumberHandleVER = d.AddStringBox(rowHandleVER, true, string.Empty, string.Empty, 15);
                var lblSpacer3HandleVER = d.AddLabel(rowHandleVER, true, "\t\t\t");
                var activityHandleVER = d.AddCheckBox(rowHandleVER, false, string.Empty, (false));
                var lblSpacer4HandleVER = d.AddLabel(rowHandleVER, true, "  ");
                if (d.GetCheckBoxPushed(activityHandleVER))
                {
                    d.EnableControl(drawingNumberHandleVER);

                }
                else
                {
                    d.DisableControl(drawingNumberHandleVER);
                }
                // Row captioned "Cup Handle Location VER (15 XXX)". Its number box
                // drawingNumberHandleHOR feeds drawingHandleVER and is governed by
                // activityHandleHOR. Accepted numbers are 15002 to 16000 or 115002 to 116000.
                var rowHandleHOR = d.AddRowToControlGroup(column, (true), (false));
                var lblSpacer1HandleHOR = d.AddLabel(rowHandleHOR, false, "\t\t\t\t");
                var styleCupHandleLocationVER15XXX = d.AddStringBox(rowHandleHOR, false, string.Empty, "Cup Handle Location VER (15 XXX)", 30);
                d.DisableControl(styleCupHandleLocationVER15XXX);
                var lblSpacer2HandleHOR = d.AddLabel(rowHandleHOR, false, "\t\t\t\t");
                var drawingNumberHandleHOR = d.AddStringBox(rowHandleHOR, true, string.Empty, string.Empty, 15);
                var lblSpacer3HandleHOR = d.AddLabel(rowHandleHOR, true, "\t\t\t");
                var activityHandleHOR = d.AddCheckBox(rowHandleHOR, false, string.Empty, (false));
                var lblSpacer4HandleHOR = d.AddLabel(rowHandleHOR, true, "  ");
                if (d.GetCheckBoxPushed(activityHandleHOR))
                {
                    d.EnableControl(drawingNumberHandleHOR);

                }
                else
                {
                    d.DisableControl(drawingNumberHandleHOR);
                }

                // Row captioned "Cup Handle Location HOR (15 XXX)". Its number box
                // drawingNumberCupHandleHOR feeds drawingHandleHOR and is governed by
                // activityCupHandleHOR. It uses the same two ranges as the row above.
                var rowCupHandleHOR = d.AddRowToControlGroup(column, (true), (false));
                var lblSpacer1CupHandleHOR = d.AddLabel(rowCupHandleHOR, false, "\t\t\t\t");
                var styleCupHandleLocationHOR15XXX = d.AddStringBox(rowCupHandleHOR, false, string.Empty, "Cup Handle Location HOR (15 XXX)", 30);
                d.DisableControl(styleCupHandleLocationHOR15XXX);
                var lblSpacer2CupHandleHOR = d.AddLabel(rowCupHandleHOR, false, "\t\t\t\t");
                var drawingNumberCupHandleHOR = d.AddStringBox(rowCupHandleHOR, true, string.Empty, string.Empty, 15);
                var lblSpacer3CupHandleHOR = d.AddLabel(rowCupHandleHOR, true, "\t\t\t");
                var activityCupHandleHOR = d.AddCheckBox(rowCupHandleHOR, false, string.Empty, (false));
                var lblSpacer4CupHandleHOR = d.AddLabel(rowCupHandleHOR, true, "  ");
                if (d.GetCheckBoxPushed(activityCupHandleHOR))
                {
                    d.EnableControl(drawingNumberCupHandleHOR);

                }
                else
                {
                    d.DisableControl(drawingNumberCupHandleHOR);
                }

                // Row captioned "Cup/Drop for Wall Units VER (16 XXX)". Its number box feeds
                // drawingCupDropVER and is checked against 16002 to 18000 or 116002 to 118000.
                var rowCupDrop16VER = d.AddRowToControlGroup(column, (true), (false));
                var lblSpacer1CupDrop16VER = d.AddLabel(rowCupDrop16VER, false, "\t\t\t\t");
                var styleCupDropforWallVERUnits16XXX = d.AddStringBox(rowCupDrop16VER, false, string.Empty, "Cup/Drop for Wall Units VER (16 XXX)", 30);
                d.DisableControl(styleCupDropforWallVERUnits16XXX);
                var lblSpacer2CupDrop16VER = d.AddLabel(rowCupDrop16VER, false, "\t\t\t\t");
                var drawingNumberCupDrop16VER = d.AddStringBox(rowCupDrop16VER, true, string.Empty, string.Empty, 15);
                var lblSpacer3CupDrop16VER = d.AddLabel(rowCupDrop16VER, true, "\t\t\t");
                var activityCupDrop16VER = d.AddCheckBox(rowCupDrop16VER, false, string.Empty, (false));
                var lblSpacer4CupDrop16VER = d.AddLabel(rowCupDrop16VER, true, "  ");
                if (d.GetCheckBoxPushed(activityCupDrop16VER))
                {
                    d.EnableControl(drawingNumberCupDrop16VER);

                }
                else
                {
                    d.DisableControl(drawingNumberCupDrop16VER);
                }

                // Row captioned "Cup/Drop for Wall Units HOR (16 XXX)". Its number box feeds
                // drawingCupDropHOR and uses the same ranges as the VER row above.
                var rowCupDrop16HOR = d.AddRowToControlGroup(column, (true), (false));
                var lblSpacer1CupDrop16HOR = d.AddLabel(rowCupDrop16HOR, false, "\t\t\t\t");
                var styleCupDropforWallHORUnits16XXX = d.AddStringBox(rowCupDrop16HOR, false, string.Empty, "Cup/Drop for Wall Units HOR (16 XXX)", 30);
                d.DisableControl(styleCupDropforWallHORUnits16XXX);
                var lblSpacer2CupDrop16HOR = d.AddLabel(rowCupDrop16HOR, true, "\t\t\t\t");
                var drawingNumberCupDrop16HOR = d.AddStringBox(rowCupDrop16HOR, true, string.Empty, string.Empty, 15);
                var lblSpacer3CupDrop16HOR = d.AddLabel(rowCupDrop16HOR, false, "\t\t\t");
                var activityCupDrop16HOR = d.AddCheckBox(rowCupDrop16HOR, false, string.Empty, (false));
                var lblSpacer4CupDrop16HOR = d.AddLabel(rowCupDrop16HOR, true, "  ");
                if (d.GetCheckBoxPushed(activityCupDrop16HOR))
                {
                    d.EnableControl(drawingNumberCupDrop16HOR);

                }
                else
                {
                    d.DisableControl(drawingNumberCupDrop16HOR);
                }

                // Row captioned "2 Handles for Drawers VER (20 XXX)". Its number box feeds
                // drawingTwoHandlesVER and is checked against 20001 to 31000 or 120001 to 131000.
                // These two lower bounds end in 1, where most other rows' lower bounds end in 2.
                var rowTwoHandlesVER = d.AddRowToControlGroup(column, (true), (false));
                var lblSpacer1TwoHandlesVER = d.AddLabel(rowTwoHandlesVER, false, "\t\t\t\t");
                var styleTwoHandlesforDrawersVER20XXX = d.AddStringBox(rowTwoHandlesVER, false, string.Empty, "2 Handles for Drawers VER (20 XXX)", 30);
                d.DisableControl(styleTwoHandlesforDrawersVER20XXX);
                var lblSpacer2TwoHandlesVER = d.AddLabel(rowTwoHandlesVER, false, "\t\t\t\t");
                var drawingNumberTwoHandlesVER = d.AddStringBox(rowTwoHandlesVER, true, string.Empty, string.Empty, 15);
                var lblSpacer3TwoHandlesVER = d.AddLabel(rowTwoHandlesVER, true, "\t\t\t");
                var activityTwoHandlesVER = d.AddCheckBox(rowTwoHandlesVER, false, string.Empty, (false));
                var lblSpacer4TwoHandlesVER = d.AddLabel(rowTwoHandlesVER, true, "  ");
                if (d.GetCheckBoxPushed(activityTwoHandlesVER))
                {
                    d.EnableControl(drawingNumberTwoHandlesVER);

                }
                else
                {
                    d.DisableControl(drawingNumberTwoHandlesVER);
                }

                // Row captioned "2 Handles for Drawers HOR (20 XXX)". Its number box feeds
                // drawingTwoHandlesHOR and uses the same ranges as the VER row above.
                var rowTwoHandlesHOR = d.AddRowToControlGroup(column, (true), (false));
                var lblSpacer1TwoHandlesHOR = d.AddLabel(rowTwoHandlesHOR, false, "\t\t\t\t");
                var styleTwoHandlesforDrawersHOR20XXX = d.AddStringBox(rowTwoHandlesHOR, false, string.Empty, "2 Handles for Drawers HOR (20 XXX)", 30);
                d.DisableControl(styleTwoHandlesforDrawersHOR20XXX);
                var lblSpacer2TwoHandlesHOR = d.AddLabel(rowTwoHandlesHOR, false, "\t\t\t\t");
                var drawingNumberTwoHandlesHOR = d.AddStringBox(rowTwoHandlesHOR, true, string.Empty, string.Empty, 15);
                var lblSpacer3TwoHandlesHOR = d.AddLabel(rowTwoHandlesHOR, true, "\t\t\t");
                var activityTwoHandlesHOR = d.AddCheckBox(rowTwoHandlesHOR, false, string.Empty, (false));
                var lblSpacer4TwoHandlesHOR = d.AddLabel(rowTwoHandlesHOR, true, "  ");
                if (d.GetCheckBoxPushed(activityTwoHandlesHOR))
                {
                    d.EnableControl(drawingNumberTwoHandlesHOR);

                }
                else
                {
                    d.DisableControl(drawingNumberTwoHandlesHOR);
                }
                // Last input row, captioned "Vertical Ds for Pullouts (31 XXX)". Its number box
                // feeds drawingVERDs. It has the widest accepted ranges: 31002 to 100000 or 131002
                // to 399999.
                var rowDsforPullout = d.AddRowToControlGroup(column, (true), (false));
                var lblSpacer1DsforPullout = d.AddLabel(rowDsforPullout, false, "\t\t\t\t");
                var styleVerticalDsforPulloutsVER31XXX = d.AddStringBox(rowDsforPullout, false, string.Empty, "Vertical Ds for Pullouts (31 XXX)", 30);
                d.DisableControl(styleVerticalDsforPulloutsVER31XXX);
                var lblSpacer2DsforPullout = d.AddLabel(rowDsforPullout, false, "\t\t\t\t");
                var drawingNumberDsforPullout = d.AddStringBox(rowDsforPullout, true, string.Empty, string.Empty, 15);
                var lblSpacer3DsforPullout = d.AddLabel(rowDsforPullout, true, "\t\t\t");
                var activityDsforPullout = d.AddCheckBox(rowDsforPullout, false, string.Empty, (false));
                var lblSpacer4DsforPullout = d.AddLabel(rowDsforPullout, true, "  ");
                if (d.GetCheckBoxPushed(activityDsforPullout))
                {
                    d.EnableControl(drawingNumberDsforPullout);

                }
                else
                {
                    d.DisableControl(drawingNumberDsforPullout);
                }

                // Button row. A column holding only a blank label comes first, then a column
                // holding OK. Cancel is added straight to the row, not into a column of its own.
                var rowButtons = d.AddRowToControlGroup(column, (true), (false));
                var columnSpacer = d.AddColumnToControlGroup(rowButtons, (true), (false));
                var columnOK = d.AddColumnToControlGroup(rowButtons, (true), (false));
                var lblSpacer3b = d.AddLabel(columnSpacer, true, "                                                                                                                                   ");
                var cmdOK = d.AddPushButton(columnOK, (true), "OK");
                var cmdCancel = d.AddPushButton(rowButtons, (true), "Cancel");
                // Makes OK the dialog's default button.
                d.SetDefaultButton(cmdOK);
                // done turns true only on Cancel or after an OK that passes the empty-box check
                // and finishes processing. A refused OK leaves it false, so the loop keeps the
                // dialog open for correction.
                bool done = false;
                // The dialog is opened only after every control has been added and its starting
                // enabled state has been set.
                d.Open();
                while (!done)
                {
                    // Each pass handles one control id from ControlHit. Every branch below
                    // compares that id with a handle returned by one of the Add calls above.
                    int control = d.ControlHit();
                    // All thirteen number boxes are read at the start of every pass, before any
                    // branch runs, so an OK hit works on the box contents as they stand at that
                    // moment. The local names do not always match the box names. For example,
                    // drawingCupKnobs comes from drawingNumberCupVer and drawingCupHOR comes from
                    // drawingNumberHandleVER; each GetStringBoxValue line shows the pairing.
                    string drawingKnob = d.GetStringBoxValue(drawingNumberKnobs);
                    string drawingVER = d.GetStringBoxValue(drawingNumberVER);
                    string drawingHOR = d.GetStringBoxValue(drawingNumberHOR);
                    string drawingCupKnobs = d.GetStringBoxValue(drawingNumberCupVer);
                    string drawingCupVER = d.GetStringBoxValue(drawingNumberCupHor);
                    string drawingCupHOR = d.GetStringBoxValue(drawingNumberHandleVER);
                    string drawingHandleVER = d.GetStringBoxValue(drawingNumberHandleHOR);
                    string drawingHandleHOR = d.GetStringBoxValue(drawingNumberCupHandleHOR);
                    string drawingCupDropVER = d.GetStringBoxValue(drawingNumberCupDrop16VER);
                    string drawingCupDropHOR = d.GetStringBoxValue(drawingNumberCupDrop16HOR);
                    string drawingTwoHandlesVER = d.GetStringBoxValue(drawingNumberTwoHandlesVER);
                    string drawingTwoHandlesHOR = d.GetStringBoxValue(drawingNumberTwoHandlesHOR);
                    string drawingVERDs = d.GetStringBoxValue(drawingNumberDsforPullout);

                    // Range check for the Knobs row. It runs only when ControlHit reports this
                    // box, not on every pass. Any value outside both ranges, text that does not
                    // parse included, is reported and wiped from the box.
                    if (control == drawingNumberCupVer)
                    {
                        bool validKnob = false;
                        int knobNumber;
                        // The return value of TryParse is ignored. On empty or non-numeric text,
                        // or on a number too large for int (for example "9999999999"), knobNumber
                        // is left at 0, which lies outside both ranges and so counts as invalid.
                        // Leading and trailing spaces are accepted, so " 500 " parses as 500.
                        int.TryParse(drawingCupKnobs, out knobNumber);
                        // Both bounds are inclusive. Examples: 2 and 1000 are valid; 1001 fails
                        // both tests; 100500 passes the second test.
                        if (knobNumber >= 2 && knobNumber <= 1000)
                        {
                            validKnob = true;
                        }
                        else if (knobNumber >= 100002 && knobNumber <= 101000)
                        {
                            validKnob = true;
                        }
                        if (!validKnob)
                        {
                            _object.OK("Drawing Number entered in Knobs isn't valid, please enter a drawing number between 2 and 1000 or between 100002 and 101000");
                            // Clearing the box keeps a rejected number from reaching processing.
                            // If this row is ticked, the OK check below then finds the box empty
                            // and refuses to continue.
                            d.SetStringBoxValue(drawingNumberCupVer, string.Empty);
                        }
                    }
                    // Same pattern for the VER Handle Location box. A value of 1001 fails, 5000
                    // passes the first test and 105000 passes the second.
                    if (control == drawingNumberCupHor)
                    {
                        bool validVERHandle = false;
                        int verHandleNumber;
                        // As in the Knobs row, parse failure or overflow leaves 0 here, which
                        // always fails both range tests.
                        int.TryParse(drawingCupVER, out verHandleNumber);
                        if (verHandleNumber >= 1002 && verHandleNumber <= 11000)
                        {
                            validVERHandle = true;
                        }
                        else if (verHandleNumber >= 101002 && verHandleNumber <= 110000)
                        {
                            validVERHandle = true;
                        }
                        if (!validVERHandle)
                        {
                            _object.OK("Drawing Number entered in VER Handle Location isn't valid, please enter a drawing number between 1002 and 11000 or between 101002 and 110000");
                            d.SetStringBoxValue(drawingNumberCupHor, string.Empty);
                        }
                    }
                    // Same pattern for the HOR Handle Location box. A value of 11001 is rejected;
                    // 12000 is accepted.
                    if (control == drawingNumberHandleVER)
                    {
                        bool validHORHandle = false;
                        int horHandleNumber;
                        int.TryParse(drawingCupHOR, out horHandleNumber);
                        if (horHandleNumber >= 11002 && horHandleNumber <= 15000)
                        {
                            validHORHandle = true;
                        }
                        else if (horHandleNumber >= 111002 && horHandleNumber <= 115000)
                        {
                            validHORHandle = true;
                        }
                        if (!validHORHandle)
                        {
                            _object.OK("Drawing Number entered in HOR Handle Location isn't valid, please enter a drawing number between 11002 and 15000 or between 111002 and 115000");
                            d.SetStringBoxValue(drawingNumberHandleVER, string.Empty);
                        }
                    }
                    // Same pattern for the Cup Handle Location VER box. The accepted window is
                    // narrow: 15002 to 16000 is only 999 numbers, so 16001 is already rejected.
                    if (control == drawingNumberHandleHOR)
                    {
                        bool validCupHandleVER = false;
                        int cupHandleVERNumber;
                        int.TryParse(drawingHandleVER, out cupHandleVERNumber);
                        if (cupHandleVERNumber >= 15002 && cupHandleVERNumber <= 16000)
                        {
                            validCupHandleVER = true;
                        }
                        else if (cupHandleVERNumber >= 115002 && cupHandleVERNumber <= 116000)
                        {
                            validCupHandleVER = true;
                        }
                        if (!validCupHandleVER)
                        {
                            _object.OK("Drawing Number entered in Cup Handle Location VER isn't valid, please enter a drawing number between 15002 and 16000 or between 115002 and 116000");
                            d.SetStringBoxValue(drawingNumberHandleHOR, string.Empty);
                        }
                    }
                    // The Cup Handle Location HOR box uses exactly the same ranges and message
                    // pattern as the VER box above.
                    if (control == drawingNumberCupHandleHOR)
                    {
                        bool validCupHandleHOR = false;
                        int cupHandleHORNumber;
                        int.TryParse(drawingHandleHOR, out cupHandleHORNumber);
                        if (cupHandleHORNumber >= 15002 && cupHandleHORNumber <= 16000)
                        {
                            validCupHandleHOR = true;
                        }
                        else if (cupHandleHORNumber >= 115002 && cupHandleHORNumber <= 116000)
                        {
                            validCupHandleHOR = true;
                        }
                        if (!validCupHandleHOR)
                        {
                            _object.OK("Drawing Number entered in Cup Handle Location HOR isn't valid, please enter a drawing number between 15002 and 16000 or between 115002 and 116000");
                            d.SetStringBoxValue(drawingNumberCupHandleHOR, string.Empty);
                        }
                    }
                    // Cup/Drop VER box. A value of 17000 is accepted; 18001 and 116001 are
                    // rejected.
                    if (control == drawingNumberCupDrop16VER)
                    {
                        bool validCupDropVER = false;
                        int cupDropVERNumber;
                        int.TryParse(drawingCupDropVER, out cupDropVERNumber);
                        if (cupDropVERNumber >= 16002 && cupDropVERNumber <= 18000)
                        {
                            validCupDropVER = true;
                        }
                        else if (cupDropVERNumber >= 116002 && cupDropVERNumber <= 118000)
                        {
                            validCupDropVER = true;
                        }
                        if (!validCupDropVER)
                        {
                            _object.OK("Drawing Number entered in Cup/Drop for Wall Units VER isn't valid, please enter a drawing number between 16002 and 18000 or between 116002 and 118000");
                            d.SetStringBoxValue(drawingNumberCupDrop16VER, string.Empty);
                        }
                    }
                    // The Cup/Drop HOR box uses the same ranges as the VER box above.
                    if (control == drawingNumberCupDrop16HOR)
                    {
                        bool validCupDropHOR = false;
                        int cupDropHORNumber;
                        int.TryParse(drawingCupDropHOR, out cupDropHORNumber);
                        if (cupDropHORNumber >= 16002 && cupDropHORNumber <= 18000)
                        {
                            validCupDropHOR = true;
                        }
                        else if (cupDropHORNumber >= 116002 && cupDropHORNumber <= 118000)
                        {
                            validCupDropHOR = true;
                        }
                        if (!validCupDropHOR)
                        {
                            _object.OK("Drawing Number entered in Cup/Drop for Wall Units HOR isn't valid, please enter a drawing number between 16002 and 18000 or between 116002 and 118000");
                            d.SetStringBoxValue(drawingNumberCupDrop16HOR, string.Empty);
                        }
                    }
                    // 2 Handles for Drawers VER box. Here 20001 itself is accepted, and so is
                    // 31000, the top of the first range.
                    if (control == drawingNumberTwoHandlesVER)
                    {
                        bool validTwoHandlesVER = false;
                        int twoHandlesVERNumber;
                        int.TryParse(drawingTwoHandlesVER, out twoHandlesVERNumber);
                        if (twoHandlesVERNumber >= 20001 && twoHandlesVERNumber <= 31000)
                        {
                            validTwoHandlesVER = true;
                        }
                        else if (twoHandlesVERNumber >= 120001 && twoHandlesVERNumber <= 131000)
                        {
                            validTwoHandlesVER = true;
                        }
                        if (!validTwoHandlesVER)
                        {
                            _object.OK("Drawing Number entered in 2 Handles for Drawers VER isn't valid, please enter a drawing number between 20001 and 31000 or between 120001 and 131000");
                            d.SetStringBoxValue(drawingNumberTwoHandlesVER, string.Empty);
                        }
                    }
                    // The 2 Handles for Drawers HOR box uses the same ranges as the VER box above.
                    if (control == drawingNumberTwoHandlesHOR)
                    {
                        bool validTwoHandlesHOR = false;
                        int twoHandlesHORNumber;
                        int.TryParse(drawingTwoHandlesHOR, out twoHandlesHORNumber);
                        if (twoHandlesHORNumber >= 20001 && twoHandlesHORNumber <= 31000)
                        {
                            validTwoHandlesHOR = true;
                        }
                        else if (twoHandlesHORNumber >= 120001 && twoHandlesHORNumber <= 131000)
                        {
                            validTwoHandlesHOR = true;
                        }
                        if (!validTwoHandlesHOR)
                        {
                            _object.OK("Drawing Number entered in 2 Handles for Drawers HOR isn't valid, please enter a drawing number between 20001 and 31000 or between 120001 and 131000");
                            d.SetStringBoxValue(drawingNumberTwoHandlesHOR, string.Empty);
                        }
                    }
                    // Vertical Ds box. Any value from 131002 up to 399999 is accepted, so 250000
                    // passes, while 100001 to 131001 are rejected.
                    if (control == drawingNumberDsforPullout)
                    {
                        bool validDsforPullout = false;
                        int dsforPulloutNumber;
                        int.TryParse(drawingVERDs, out dsforPulloutNumber);
                        if (dsforPulloutNumber >= 31002 && dsforPulloutNumber <= 100000)
                        {
                            validDsforPullout = true;
                        }
                        else if (dsforPulloutNumber >= 131002 && dsforPulloutNumber <= 399999)
                        {
                            validDsforPullout = true;
                        }
                        if (!validDsforPullout)
                        {
                            // The message text is the user-facing wording for this row. It also
                            // repeats the two accepted ranges, so it has to be updated together
                            // with the bounds checked above.
                            _object.OK("Drawing Number entered in Veritcal D's for Pullouts isn't valid, please enter a drawing number between 31002 and 100000 or between 131002 and 399999");
                            d.SetStringBoxValue(drawingNumberDsforPullout, string.Empty);
                        }
                    }

                    // Toggling any of the thirteen checkboxes re-applies its row's enable rule.
                    // The branches are joined by else-if because a single control id can match at
                    // most one checkbox handle. The order of this chain does not follow the row
                    // order, but that has no effect on the outcome.
                    if (control == activityKnobs)
                    {
                        if (d.GetCheckBoxPushed(activityKnobs))
                        {
                            d.EnableControl(drawingNumberKnobs);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberKnobs);
                        }
                    }
                    else if (control == activityVER)
                    {
                        if (d.GetCheckBoxPushed(activityVER))
                        {
                            d.EnableControl(drawingNumberVER);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberVER);
                        }
                    }
                    else if (control == activityHOR)
                    {
                        if (d.GetCheckBoxPushed(activityHOR))
                        {
                            d.EnableControl(drawingNumberHOR);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberHOR);
                        }

                    }
                    else if (control == activityCupHor)
                    {
                        if (d.GetCheckBoxPushed(activityCupHor))
                        {
                            d.EnableControl(drawingNumberCupHor);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberCupHor);
                        }
                    }
                    else if (control == activityCupVer)
                    {
                        if (d.GetCheckBoxPushed(activityCupVer))
                        {
                            d.EnableControl(drawingNumberCupVer);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberCupVer);
                        }

                    }
                    else if (control == activityHandleHOR)
                    {
                        if (d.GetCheckBoxPushed(activityHandleHOR))
                        {
                            d.EnableControl(drawingNumberHandleHOR);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberHandleHOR);
                        }

                    }
                    else if (control == activityHandleVER)
                    {
                        if (d.GetCheckBoxPushed(activityHandleVER))
                        {
                            d.EnableControl(drawingNumberHandleVER);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberHandleVER);
                        }
                    }
                    else if (control == activityCupHandleHOR)
                    {
                        if (d.GetCheckBoxPushed(activityCupHandleHOR))
                        {
                            d.EnableControl(drawingNumberCupHandleHOR);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberCupHandleHOR);
                        }
                    }
                    else if (control == activityCupDrop16VER)
                    {
                        if (d.GetCheckBoxPushed(activityCupDrop16VER))
                        {
                            d.EnableControl(drawingNumberCupDrop16VER);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberCupDrop16VER);
                        }

                    }
                    else if (control == activityCupDrop16HOR)
                    {
                        if (d.GetCheckBoxPushed(activityCupDrop16HOR))
                        {
                            d.EnableControl(drawingNumberCupDrop16HOR);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberCupDrop16HOR);
                        }
                    }
                    else if (control == activityTwoHandlesVER)
                    {
                        if (d.GetCheckBoxPushed(activityTwoHandlesVER))
                        {
                            d.EnableControl(drawingNumberTwoHandlesVER);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberTwoHandlesVER);
                        }
                    }
                    else if (control == activityTwoHandlesHOR)
                    {
                        if (d.GetCheckBoxPushed(activityTwoHandlesHOR))
                        {
                            d.EnableControl(drawingNumberTwoHandlesHOR);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberTwoHandlesHOR);
                        }
                    }
                    else if (control == activityDsforPullout)
                    {
                        if (d.GetCheckBoxPushed(activityDsforPullout))
                        {
                            d.EnableControl(drawingNumberDsforPullout);

                        }
                        else
                        {
                            d.DisableControl(drawingNumberDsforPullout);
                        }
                    }

                    // Cancel ends the loop without creating or copying anything.
                    if (control == cmdCancel)
                    {
                        done = true;
                    }
                    else if (control == cmdOK)
                    {
                        // showProblem is set at the first ticked row whose box is empty; every
                        // later test is skipped once it is true. Only exact emptiness is tested,
                        // so text made of spaces passes here. The range rules are not applied on
                        // OK; they run only in the per-box branches above. Example with the
                        // defaults: the first two rows are ticked, so pressing OK with
                        // drawingNumberKnobs empty trips the very first test.
                        bool showProblem = false;
                        if (d.GetCheckBoxPushed(activityKnobs) && drawingKnob == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityVER) && drawingVER == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityHOR) && drawingHOR == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityCupVer) && drawingCupKnobs == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityCupHor) && drawingCupVER == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityHandleVER) && drawingCupHOR == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityHandleHOR) && drawingHandleVER == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityCupHandleHOR) && drawingHandleHOR == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityCupDrop16VER) && drawingCupDropVER == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityCupDrop16HOR) && drawingCupDropHOR == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityTwoHandlesVER) && drawingTwoHandlesVER == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityTwoHandlesHOR) && drawingTwoHandlesHOR == string.Empty)
                        {
                            showProblem = true;
                        }
                        if ((false == showProblem) && d.GetCheckBoxPushed(activityDsforPullout) && drawingVERDs == string.Empty)
                        {
                            showProblem = true;
                        }

                        // One generic message covers every empty row, and it does not name the
                        // row. done stays false, so the dialog remains open for another try.
                        if (showProblem)
                        {
                            _object.OK("There is a checkbox enabled that has an empty box, please either enter a drawing number in the box or disable the checkbox");
                        }
                        else
                        {


                            // Processing runs inside a progress dialog created with 10. pd.Next is
                            // called between sections below, and the using disposes the progress
                            // dialog before done is set.
                            using (var pd = new ProgressDialog(10, "Progressing"))
                            {
                                d.SetInitialFocus(drawingNumberKnobs);
                                // SetGlobalColourCoding runs on every accepted OK with the first
                                // three rows' values, whether or not their checkboxes are ticked.
                                // An unticked top row passes whatever text its box holds, possibly
                                // empty.
                                SetGlobalColourCoding(_object, drawingKnob, drawingVER, drawingHOR);
                                // The copy steps come first, in the order HOR, Knobs, VER, and
                                // each copies to groups 510 and 515. The Knobs copies also receive
                                // drawingVER as a second number.
                                if (d.GetCheckBoxPushed(activityHOR))
                                {
                                    CopyDrawingforDrawingNumber3toGroup510(_object, drawingHOR);
                                    CopyDrawingforDrawingNumber3toGroup515(_object, drawingHOR);
                                }
                                if (d.GetCheckBoxPushed(activityKnobs))
                                {
                                    CopyDrawingforDrawingNumber1toGroup515(_object, drawingKnob, drawingVER);
                                    CopyDrawingforDrawingNumber1toGroup510(_object, drawingKnob, drawingVER);
                                }
                                if (d.GetCheckBoxPushed(activityVER))
                                {
                                    CopyDrawingforDrawingNumber2toGroup515(_object, drawingVER);
                                    CopyDrawingforDrawingNumber2toGroup510(_object, drawingVER);
                                }
                                // Knobs section. It needs both its checkbox and CheckforAliasKnobs
                                // on drawingHOR to be true. All five group calls then receive the
                                // Knobs number plus drawingHOR.
                                if (d.GetCheckBoxPushed(activityCupVer))
                                {
                                    if (CheckforAliasKnobs(_object, drawingHOR))
                                    {
                                        CreateDrawingforKnobsGrp500(_object, drawingCupKnobs, drawingHOR);
                                        CreateDrawingforKnobsGrp505(_object, drawingCupKnobs, drawingHOR);
                                        CreateDrawingforKnobsGrp506(_object, drawingCupKnobs, drawingHOR);
                                        CreateDrawingforKnobsGrp510(_object, drawingCupKnobs, drawingHOR);
                                        CreateDrawingforKnobsGrp515(_object, drawingCupKnobs, drawingHOR);

                                    }
                                }
                                // Progress advances once after each section, whether or not that
                                // section did any work.
                                pd.Next();
                                // VER Handle Location section, gated by CheckforAliasVER on
                                // drawingKnob. The group 510 call receives drawingVER as its
                                // second argument, while the other four group calls receive
                                // drawingKnob.
                                if (d.GetCheckBoxPushed(activityCupHor))
                                {
                                    if (CheckforAliasVER(_object, drawingKnob))
                                    {
                                        CreateDrawingforVERhandleLocationGrp500(_object, drawingCupVER, drawingKnob);
                                        CreateDrawingforVERhandleLocationGrp505(_object, drawingCupVER, drawingKnob);
                                        CreateDrawingforVERhandleLocationGrp506(_object, drawingCupVER, drawingKnob);
                                        CreateDrawingforVERhandleLocationGrp510(_object, drawingCupVER, drawingVER);
                                        CreateDrawingforVERhandleLocationGrp515(_object, drawingCupVER, drawingKnob);
                                    }

                                }
                                pd.Next();
                                // HOR Handle Location section, gated by CheckforAliasHOR on
                                // drawingVER. All five group calls receive drawingCupHOR and
                                // drawingVER.
                                if (d.GetCheckBoxPushed(activityHandleVER))
                                {
                                    if (CheckforAliasHOR(_object, drawingVER))
                                    {
                                        CreateDrawingforHORhandleLocationGrp500(_object, drawingCupHOR, drawingVER);
                                        CreateDrawingforHORhandleLocationGrp505(_object, drawingCupHOR, drawingVER);
                                        CreateDrawingforHORhandleLocationGrp506(_object, drawingCupHOR, drawingVER);
                                        CreateDrawingforHORhandleLocationGrp510(_object, drawingCupHOR, drawingVER);
                                        CreateDrawingforHORhandleLocationGrp515(_object, drawingCupHOR, drawingVER);
                                    }

                                }
                                pd.Next();
                                // Cup Handle VER section. The checkbox and CheckforAliasVER are
                                // combined in one condition; because && short-circuits, the alias
                                // check runs only when the box is ticked. As in the VER Handle
                                // section, group 510 receives drawingVER and the others receive
                                // drawingKnob.
                                if (d.GetCheckBoxPushed(activityHandleHOR) && CheckforAliasVER(_object, drawingKnob))
                                {
                                    CreateDrawingforCupHandleVERLocationGrp500(_object, drawingHandleVER, drawingKnob);
                                    CreateDrawingforCupHandleVERLocationGrp505(_object, drawingHandleVER, drawingKnob);
                                    CreateDrawingforCupHandleVERLocationGrp506(_object, drawingHandleVER, drawingKnob);
                                    CreateDrawingforCupHandleVERLocationGrp510(_object, drawingHandleVER, drawingVER);
                                    CreateDrawingforCupHandleVERLocationGrp515(_object, drawingHandleVER, drawingKnob);

                                }
                                pd.Next();
                                // Cup Handle HOR section, gated by CheckforAliasHOR on drawingVER.
                                // The group 505 call receives drawingKnob, while the other four
                                // receive drawingVER.
                                if (d.GetCheckBoxPushed(activityCupHandleHOR))
                                {
                                    if (CheckforAliasHOR(_object, drawingVER))
                                    {
                                        CreateDrawingforCupHandleHORLocationGrp500(_object, drawingHandleHOR, drawingVER);
                                        CreateDrawingforCupHandleHORLocationGrp505(_object, drawingHandleHOR, drawingKnob);
                                        CreateDrawingforCupHandleHORLocationGrp506(_object, drawingHandleHOR, drawingVER);
                                        CreateDrawingforCupHandleHORLocationGrp510(_object, drawingHandleHOR, drawingVER);
                                        CreateDrawingforCupHandleHORLocationGrp515(_object, drawingHandleHOR, drawingVER);
                                    }

                                }
                                pd.Next();
                                // Cup/Drop VER section, with the same gate and the same argument
                                // split as the Cup Handle VER section: drawingVER for group 510
                                // and drawingKnob for the rest.
                                if (d.GetCheckBoxPushed(activityCupDrop16VER) && CheckforAliasVER(_object, drawingKnob))
                                {
                                    CreateDrawingforCupDropforWallVERUnitsGrp500(_object, drawingCupDropVER, drawingKnob);
                                    CreateDrawingforCupDropforWallVERUnitsGrp505(_object, drawingCupDropVER, drawingKnob);
                                    CreateDrawingforCupDropforWallVERUnitsGrp506(_object, drawingCupDropVER, drawingKnob);
                                    CreateDrawingforCupDropforWallVERUnitsGrp510(_object, drawingCupDropVER, drawingVER);
                                    CreateDrawingforCupDropforWallVERUnitsGrp515(_object, drawingCupDropVER, drawingKnob);

                                }
                                pd.Next();
                                // Cup/Drop HOR section, with the same gate and the same argument
                                // split as the Cup Handle HOR section: drawingKnob for group 505
                                // and drawingVER for the rest.
                                if (d.GetCheckBoxPushed(activityCupDrop16HOR))
                                {
                                    if (CheckforAliasHOR(_object, drawingVER))
                                    {
                                        CreateDrawingforCupDropforWallHORUnitsGrp500(_object, drawingCupDropHOR, drawingVER);
                                        CreateDrawingforCupDropforWallHORUnitsGrp505(_object, drawingCupDropHOR, drawingKnob);
                                        CreateDrawingforCupDropforWallHORUnitsGrp506(_object, drawingCupDropHOR, drawingVER);
                                        CreateDrawingforCupDropforWallHORUnitsGrp510(_object, drawingCupDropHOR, drawingVER);
                                        CreateDrawingforCupDropforWallHORUnitsGrp515(_object, drawingCupDropHOR, drawingVER);
                                    }

                                }
                                pd.Next();
                                // The 2 Handles VER section has two independent parts, and each
                                // part also requires a top-row checkbox. The first part needs
                                // activityKnobs ticked and CheckforAliasVER to pass. The second,
                                // which calls the Knob variants, needs activityHOR ticked and
                                // CheckforAliasKnobs to pass. Both parts may run, or neither.
                                if (d.GetCheckBoxPushed(activityTwoHandlesVER))
                                {
                                    if (d.GetCheckBoxPushed(activityKnobs) && CheckforAliasVER(_object, drawingKnob))
                                    {
                                        CreateDrawingforTwoHandlesforDrawersVERGrp500(_object, drawingTwoHandlesVER, drawingKnob);
                                        CreateDrawingforTwoHandlesforDrawersVERGrp505(_object, drawingTwoHandlesVER, drawingKnob);
                                        CreateDrawingforTwoHandlesforDrawersVERGrp506(_object, drawingTwoHandlesVER, drawingKnob);
                                        CreateDrawingforTwoHandlesforDrawersVERGrp510(_object, drawingTwoHandlesVER, drawingVER);
                                        CreateDrawingforTwoHandlesforDrawersVERGrp515(_object, drawingTwoHandlesVER, drawingKnob);

                                    }
                                    // This second part runs even if the first did not. Its calls
                                    // receive drawingHOR for all five groups.
                                    if (d.GetCheckBoxPushed(activityHOR) && CheckforAliasKnobs(_object, drawingHOR))
                                    {
                                        CreateDrawingforTwoHandlesforDrawersVERGrp500Knob(_object, drawingTwoHandlesVER, drawingHOR);
                                        CreateDrawingforTwoHandlesforDrawersVERGrp505Knob(_object, drawingTwoHandlesVER, drawingHOR);
                                        CreateDrawingforTwoHandlesforDrawersVERGrp506Knob(_object, drawingTwoHandlesVER, drawingHOR);
                                        CreateDrawingforTwoHandlesforDrawersVERGrp510Knob(_object, drawingTwoHandlesVER, drawingHOR);
                                        CreateDrawingforTwoHandlesforDrawersVERGrp515Knob(_object, drawingTwoHandlesVER, drawingHOR);
                                    }

                                }
                                pd.Next();
                                // The 2 Handles HOR section is split the same way. The first part
                                // needs activityVER ticked and CheckforAliasHOR to pass, and every
                                // call receives drawingVER. The second part needs activityHOR
                                // ticked and CheckforAliasKnobs to pass.
                                if (d.GetCheckBoxPushed(activityTwoHandlesHOR))
                                {
                                    if (d.GetCheckBoxPushed(activityVER) && CheckforAliasHOR(_object, drawingVER))
                                    {
                                        CreateDrawingforTwoHandlesforDrawersHORGrp500(_object, drawingTwoHandlesHOR, drawingVER);
                                        CreateDrawingforTwoHandlesforDrawersHORGrp505(_object, drawingTwoHandlesHOR, drawingVER);
                                        CreateDrawingforTwoHandlesforDrawersHORGrp506(_object, drawingTwoHandlesHOR, drawingVER);
                                        CreateDrawingforTwoHandlesforDrawersHORGrp510(_object, drawingTwoHandlesHOR, drawingVER);
                                        CreateDrawingforTwoHandlesforDrawersHORGrp515(_object, drawingTwoHandlesHOR, drawingVER);
                                    }
                                    if (d.GetCheckBoxPushed(activityHOR) && CheckforAliasKnobs(_object, drawingHOR))
                                    {
                                        CreateDrawingforTwoHandlesforDrawersHORGrp500Knob(_object, drawingTwoHandlesHOR, drawingHOR);
                                        CreateDrawingforTwoHandlesforDrawersHORGrp505Knob(_object, drawingTwoHandlesHOR, drawingHOR);
                                        CreateDrawingforTwoHandlesforDrawersHORGrp506Knob(_object, drawingTwoHandlesHOR, drawingHOR);
                                        CreateDrawingforTwoHandlesforDrawersHORGrp510Knob(_object, drawingTwoHandlesHOR, drawingHOR);
                                        CreateDrawingforTwoHandlesforDrawersHORGrp515Knob(_object, drawingTwoHandlesHOR, drawingHOR);
                                    }

                                }
                                pd.Next();
                                // Vertical Ds section, gated by its checkbox and CheckforAliasVER
                                // on drawingKnob. Unlike the other VER-style sections, all five
                                // group calls here, group 510 included, receive drawingKnob.
                                if (d.GetCheckBoxPushed(activityDsforPullout) && CheckforAliasVER(_object, drawingKnob))
                                {
                                    CreateDrawingforVERDPulloutsGrp500(_object, drawingVERDs, drawingKnob);
                                    CreateDrawingforVERDPulloutsGrp505(_object, drawingVERDs, drawingKnob);
                                    CreateDrawingforVERDPulloutsGrp506(_object, drawingVERDs, drawingKnob);
                                    CreateDrawingforVERDPulloutsGrp510(_object, drawingVERDs, drawingKnob);
                                    CreateDrawingforVERDPulloutsGrp515(_object, drawingVERDs, drawingKnob);

                                }

                            }

                            // done is reached only if every helper above returns normally. An
                            // exception skips it and leaves the method through both using blocks
                            // instead.
                            done = true;

                        }
                    }

                }
                // The loop exits only with done set to true, so Close runs after both Cancel and a
                // completed OK, before the using block disposes the dialog.
                if (done)
                {
                    d.Close();
                }
            }
            // The same value is returned for OK and for Cancel.
            return (true);
        }
    }

}
