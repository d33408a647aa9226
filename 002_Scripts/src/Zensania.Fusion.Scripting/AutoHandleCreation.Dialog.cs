using Fusion.Scripting;
using System;

namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        public static bool CustomDialog(Catalogue _object)
        {
            using (var d = new UserDialog("Automated Handle Dialog"))
            {
                var _ = d.AddColumnToControlGroup(Convert.ToInt32(Constants.kuiBaseDialog), (true), (false));
                var __ = d.AddRowToControlGroup(_, (false), (false));
                var lblTop = d.AddLabel(__, true, "                         Please enter the proposed handledrawing numbers for each section:");
                var ____ = d.AddRowToControlGroup(_, (false), (false));
                var lblHeading = d.AddLabel(____, true, "                                                                                                     Drawing Number           Enabled");
                var _____ = d.AddRowToControlGroup(_, (false), (false));
                var lblSpacer1 = d.AddLabel(_____, false, "\t\t\t\t");
                var styleAliasKnob = d.AddStringBox(_____, false, string.Empty, "Alias VER", 30);
                d.DisableControl(styleAliasKnob);
                var lblSpacer2 = d.AddLabel(_____, false, "\t\t\t\t");
                var drawingNumberKnobs = d.AddStringBox(_____, false, string.Empty, string.Empty, 15);
                var lblSpacer3 = d.AddLabel(_____, true, "\t\t\t");
                var activityKnobs = d.AddCheckBox(_____, false, string.Empty, (true));
                var lblSpacer4 = d.AddLabel(_____, true, "  ");
                if (d.GetCheckBoxPushed(activityKnobs))
                {
                    d.EnableControl(drawingNumberKnobs);

                }
                else
                {
                    d.DisableControl(drawingNumberKnobs);
                }
                var ______ = d.AddRowToControlGroup(_, (false), (false));
                var lblSpacer1_ = d.AddLabel(______, false, "\t\t\t\t");
                var styleAliasVER = d.AddStringBox(______, false, string.Empty, "Alias HOR", 30);
                d.DisableControl(styleAliasVER);
                var lblSpacer2_ = d.AddLabel(______, false, "\t\t\t\t");
                var drawingNumberVER = d.AddStringBox(______, false, string.Empty, string.Empty, 15);
                var lblSpacer3_ = d.AddLabel(______, false, "\t\t\t");
                var activityVER = d.AddCheckBox(______, false, string.Empty, (true));
                var lblSpacer4_ = d.AddLabel(______, true, "  ");
                if (d.GetCheckBoxPushed(activityVER))
                {
                    d.EnableControl(drawingNumberVER);

                }
                else
                {
                    d.DisableControl(drawingNumberVER);
                }

                var _______ = d.AddRowToControlGroup(_, (false), (false));
                var lblSpacer1__ = d.AddLabel(_______, false, "\t\t\t\t");
                var stylealiasHOR = d.AddStringBox(_______, false, string.Empty, "Alias Knobs", 30);
                d.DisableControl(stylealiasHOR);
                var lblSpacer2__ = d.AddLabel(_______, false, "\t\t\t\t");
                var drawingNumberHOR = d.AddStringBox(_______, false, string.Empty, string.Empty, 15);
                var lblSpacer3__ = d.AddLabel(_______, true, "\t\t\t");
                var activityHOR = d.AddCheckBox(_______, false, string.Empty, (false));
                var lblSpacer4__ = d.AddLabel(_______, true, "  ");
                if (d.GetCheckBoxPushed(activityHOR))
                {
                    d.EnableControl(drawingNumberHOR);

                }
                else
                {
                    d.DisableControl(drawingNumberHOR);
                }

                var ___ = d.AddRowToControlGroup(_, (true), (false));
                var lblSpacer1___ = d.AddLabel(___, false, "\t\t\t\t");
                var styleKnob = d.AddStringBox(___, false, string.Empty, "Knobs", 30);
                d.DisableControl(styleKnob);
                var lblSpacer2___ = d.AddLabel(___, false, "\t\t\t\t");
                var drawingNumberCupVer = d.AddStringBox(___, false, string.Empty, string.Empty, 15);
                var lblSpacer3___ = d.AddLabel(___, true, "\t\t\t");
                var activityCupVer = d.AddCheckBox(___, false, string.Empty, (false));
                var lblSpacer4___ = d.AddLabel(___, true, "  ");
                if (d.GetCheckBoxPushed(activityCupVer))
                {
                    d.EnableControl(drawingNumberCupVer);

                }
                else
                {
                    d.DisableControl(drawingNumberCupVer);
                }
                var ____1 = d.AddRowToControlGroup(_, (true), (false));
                var lblSpacer1____1 = d.AddLabel(____1, false, "\t\t\t\t");
                var styleVERHandleLocation1XXX = d.AddStringBox(____1, false, string.Empty, "VER Handle Location (1 XXX)", 30);
                d.DisableControl(styleVERHandleLocation1XXX);
                var lblSpacer2____1 = d.AddLabel(____1, false, "\t\t\t\t");
                var drawingNumberCupHor = d.AddStringBox(____1, true, string.Empty, string.Empty, 15);
                var lblSpacer3____1 = d.AddLabel(____1, true, "\t\t\t");
                var activityCupHor = d.AddCheckBox(____1, false, string.Empty, (false));
                var lblSpacer4____1 = d.AddLabel(____1, true, "  ");
                if (d.GetCheckBoxPushed(activityCupHor))
                {
                    d.EnableControl(drawingNumberCupHor);

                }
                else
                {
                    d.DisableControl(drawingNumberCupHor);
                }

                var __1 = d.AddRowToControlGroup(_, (true), (false));
                var lblSpacer1__1 = d.AddLabel(__1, false, "\t\t\t\t");
                var styleHORHandleLocation11XXX = d.AddStringBox(__1, false, string.Empty, "HOR Handle Location (11 XXX)", 30);
                d.DisableControl(styleHORHandleLocation11XXX);
                var lblSpacer2__1 = d.AddLabel(__1, false, "\t\t\t\t");
                var drawingNumberHandleVER = d.AddStringBox(__1, true, string.Empty, string.Empty, 15);
                var lblSpacer3__1 = d.AddLabel(__1, true, "\t\t\t");
                var activityHandleVER = d.AddCheckBox(__1, false, string.Empty, (false));
                var lblSpacer4__1 = d.AddLabel(__1, true, "  ");
                if (d.GetCheckBoxPushed(activityHandleVER))
                {
                    d.EnableControl(drawingNumberHandleVER);

                }
                else
                {
                    d.DisableControl(drawingNumberHandleVER);
                }
                var ___1 = d.AddRowToControlGroup(_, (true), (false));
                var lblSpacer1___1 = d.AddLabel(___1, false, "\t\t\t\t");
                var styleCupHandleLocationVER15XXX = d.AddStringBox(___1, false, string.Empty, "Cup Handle Location VER (15 XXX)", 30);
                d.DisableControl(styleCupHandleLocationVER15XXX);
                var lblSpacer2___1 = d.AddLabel(___1, false, "\t\t\t\t");
                var drawingNumberHandleHOR = d.AddStringBox(___1, true, string.Empty, string.Empty, 15);
                var lblSpacer3___1 = d.AddLabel(___1, true, "\t\t\t");
                var activityHandleHOR = d.AddCheckBox(___1, false, string.Empty, (false));
                var lblSpacer4___1 = d.AddLabel(___1, true, "  ");
                if (d.GetCheckBoxPushed(activityHandleHOR))
                {
                    d.EnableControl(drawingNumberHandleHOR);

                }
                else
                {
                    d.DisableControl(drawingNumberHandleHOR);
                }

                var ____2 = d.AddRowToControlGroup(_, (true), (false));
                var lblSpacer1____2 = d.AddLabel(____2, false, "\t\t\t\t");
                var styleCupHandleLocationHOR15XXX = d.AddStringBox(____2, false, string.Empty, "Cup Handle Location HOR (15 XXX)", 30);
                d.DisableControl(styleCupHandleLocationHOR15XXX);
                var lblSpacer2____2 = d.AddLabel(____2, false, "\t\t\t\t");
                var drawingNumberCupHandleHOR = d.AddStringBox(____2, true, string.Empty, string.Empty, 15);
                var lblSpacer3____2 = d.AddLabel(____2, true, "\t\t\t");
                var activityCupHandleHOR = d.AddCheckBox(____2, false, string.Empty, (false));
                var lblSpacer4____2 = d.AddLabel(____2, true, "  ");
                if (d.GetCheckBoxPushed(activityCupHandleHOR))
                {
                    d.EnableControl(drawingNumberCupHandleHOR);

                }
                else
                {
                    d.DisableControl(drawingNumberCupHandleHOR);
                }

                var _____2 = d.AddRowToControlGroup(_, (true), (false));
                var lblSpacer1_____2 = d.AddLabel(_____2, false, "\t\t\t\t");
                var styleCupDropforWallVERUnits16XXX = d.AddStringBox(_____2, false, string.Empty, "Cup/Drop for Wall Units VER (16 XXX)", 30);
                d.DisableControl(styleCupDropforWallVERUnits16XXX);
                var lblSpacer2_____2 = d.AddLabel(_____2, false, "\t\t\t\t");
                var drawingNumberCupDrop16VER = d.AddStringBox(_____2, true, string.Empty, string.Empty, 15);
                var lblSpacer3_____2 = d.AddLabel(_____2, true, "\t\t\t");
                var activityCupDrop16VER = d.AddCheckBox(_____2, false, string.Empty, (false));
                var lblSpacer4_____2 = d.AddLabel(_____2, true, "  ");
                if (d.GetCheckBoxPushed(activityCupDrop16VER))
                {
                    d.EnableControl(drawingNumberCupDrop16VER);

                }
                else
                {
                    d.DisableControl(drawingNumberCupDrop16VER);
                }

                var ______2 = d.AddRowToControlGroup(_, (true), (false));
                var lblSpacer1______2 = d.AddLabel(______2, false, "\t\t\t\t");
                var styleCupDropforWallHORUnits16XXX = d.AddStringBox(______2, false, string.Empty, "Cup/Drop for Wall Units HOR (16 XXX)", 30);
                d.DisableControl(styleCupDropforWallHORUnits16XXX);
                var lblSpacer2______2 = d.AddLabel(______2, true, "\t\t\t\t");
                var drawingNumberCupDrop16HOR = d.AddStringBox(______2, true, string.Empty, string.Empty, 15);
                var lblSpacer3______2 = d.AddLabel(______2, false, "\t\t\t");
                var activityCupDrop16HOR = d.AddCheckBox(______2, false, string.Empty, (false));
                var lblSpacer4______2 = d.AddLabel(______2, true, "  ");
                if (d.GetCheckBoxPushed(activityCupDrop16HOR))
                {
                    d.EnableControl(drawingNumberCupDrop16HOR);

                }
                else
                {
                    d.DisableControl(drawingNumberCupDrop16HOR);
                }

                var _______2 = d.AddRowToControlGroup(_, (true), (false));
                var lblSpacer1_______2 = d.AddLabel(_______2, false, "\t\t\t\t");
                var styleTwoHandlesforDrawersVER20XXX = d.AddStringBox(_______2, false, string.Empty, "2 Handles for Drawers VER (20 XXX)", 30);
                d.DisableControl(styleTwoHandlesforDrawersVER20XXX);
                var lblSpacer2_______2 = d.AddLabel(_______2, false, "\t\t\t\t");
                var drawingNumberTwoHandlesVER = d.AddStringBox(_______2, true, string.Empty, string.Empty, 15);
                var lblSpacer3_______2 = d.AddLabel(_______2, true, "\t\t\t");
                var activityTwoHandlesVER = d.AddCheckBox(_______2, false, string.Empty, (false));
                var lblSpacer4_______2 = d.AddLabel(_______2, true, "  ");
                if (d.GetCheckBoxPushed(activityTwoHandlesVER))
                {
                    d.EnableControl(drawingNumberTwoHandlesVER);

                }
                else
                {
                    d.DisableControl(drawingNumberTwoHandlesVER);
                }

                var ________2 = d.AddRowToControlGroup(_, (true), (false));
                var lblSpacer1________2 = d.AddLabel(________2, false, "\t\t\t\t");
                var styleTwoHandlesforDrawersHOR20XXX = d.AddStringBox(________2, false, string.Empty, "2 Handles for Drawers HOR (20 XXX)", 30);
                d.DisableControl(styleTwoHandlesforDrawersHOR20XXX);
                var lblSpacer2________2 = d.AddLabel(________2, false, "\t\t\t\t");
                var drawingNumberTwoHandlesHOR = d.AddStringBox(________2, true, string.Empty, string.Empty, 15);
                var lblSpacer3________2 = d.AddLabel(________2, true, "\t\t\t");
                var activityTwoHandlesHOR = d.AddCheckBox(________2, false, string.Empty, (false));
                var lblSpacer4________2 = d.AddLabel(________2, true, "  ");
                if (d.GetCheckBoxPushed(activityTwoHandlesHOR))
                {
                    d.EnableControl(drawingNumberTwoHandlesHOR);

                }
                else
                {
                    d.DisableControl(drawingNumberTwoHandlesHOR);
                }
                var _________2 = d.AddRowToControlGroup(_, (true), (false));
                var lblSpacer1_________2 = d.AddLabel(_________2, false, "\t\t\t\t");
                var styleVerticalDsforPulloutsVER31XXX = d.AddStringBox(_________2, false, string.Empty, "Vertical Ds for Pullouts (31 XXX)", 30);
                d.DisableControl(styleVerticalDsforPulloutsVER31XXX);
                var lblSpacer2_________2 = d.AddLabel(_________2, false, "\t\t\t\t");
                var drawingNumberDsforPullout = d.AddStringBox(_________2, true, string.Empty, string.Empty, 15);
                var lblSpacer3_________2 = d.AddLabel(_________2, true, "\t\t\t");
                var activityDsforPullout = d.AddCheckBox(_________2, false, string.Empty, (false));
                var lblSpacer4_________2 = d.AddLabel(_________2, true, "  ");
                if (d.GetCheckBoxPushed(activityDsforPullout))
                {
                    d.EnableControl(drawingNumberDsforPullout);

                }
                else
                {
                    d.DisableControl(drawingNumberDsforPullout);
                }

                var __________2 = d.AddRowToControlGroup(_, (true), (false));
                var _________3 = d.AddColumnToControlGroup(__________2, (true), (false));
                var __________3 = d.AddColumnToControlGroup(__________2, (true), (false));
                var lblSpacer3b = d.AddLabel(_________3, true, "                                                                                                                                   ");
                var cmdOK = d.AddPushButton(__________3, (true), "OK");
                var cmdCancel = d.AddPushButton(__________2, (true), "Cancel");
                d.SetDefaultButton(cmdOK);
                bool done = Convert.ToBoolean(false);
                d.Open();
                while (!done)
                {
                    int control = d.ControlHit();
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

                    if (control == drawingNumberCupVer)
                    {
                        bool validKnob = Convert.ToBoolean(false);
                        int knobNumber;
                        int.TryParse(drawingCupKnobs, out knobNumber);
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
                            d.SetStringBoxValue(drawingNumberCupVer, string.Empty);
                        }
                    }
                    if (control == drawingNumberCupHor)
                    {
                        bool validVERHandle = Convert.ToBoolean(false);
                        int verHandleNumber;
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
                    if (control == drawingNumberHandleVER)
                    {
                        bool validHORHandle = Convert.ToBoolean(false);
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
                    if (control == drawingNumberHandleHOR)
                    {
                        bool validCupHandleVER = Convert.ToBoolean(false);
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
                    if (control == drawingNumberCupHandleHOR)
                    {
                        bool validCupHandleHOR = Convert.ToBoolean(false);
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
                    if (control == drawingNumberCupDrop16VER)
                    {
                        bool validCupDropVER = Convert.ToBoolean(false);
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
                    if (control == drawingNumberCupDrop16HOR)
                    {
                        bool validCupDropHOR = Convert.ToBoolean(false);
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
                    if (control == drawingNumberTwoHandlesVER)
                    {
                        bool validTwoHandlesVER = Convert.ToBoolean(false);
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
                    if (control == drawingNumberTwoHandlesHOR)
                    {
                        bool validTwoHandlesHOR = Convert.ToBoolean(false);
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
                    if (control == drawingNumberDsforPullout)
                    {
                        bool validDsforPullout = Convert.ToBoolean(false);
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
                            _object.OK("Drawing Number entered in Veritcal D's for Pullouts isn't valid, please enter a drawing number between 31002 and 100000 or between 131002 and 399999");
                            d.SetStringBoxValue(drawingNumberDsforPullout, string.Empty);
                        }
                    }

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

                    if (control == cmdCancel)
                    {
                        done = true;
                    }
                    else if (control == cmdOK)
                    {
                        bool showProblem = Convert.ToBoolean(false);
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

                        if (showProblem)
                        {
                            _object.OK("There is a checkbox enabled that has an empty box, please either enter a drawing number in the box or disable the checkbox");
                        }
                        else
                        {


                            using (var pd = new ProgressDialog(10, "Progressing"))
                            {
                                d.SetInitialFocus(drawingNumberKnobs);
                                SetGlobalColourCoding(_object, drawingKnob, drawingVER, drawingHOR);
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
                                pd.Next();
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
                                if (d.GetCheckBoxPushed(activityHandleHOR) && CheckforAliasVER(_object, drawingKnob))
                                {
                                    CreateDrawingforCupHandleVERLocationGrp500(_object, drawingHandleVER, drawingKnob);
                                    CreateDrawingforCupHandleVERLocationGrp505(_object, drawingHandleVER, drawingKnob);
                                    CreateDrawingforCupHandleVERLocationGrp506(_object, drawingHandleVER, drawingKnob);
                                    CreateDrawingforCupHandleVERLocationGrp510(_object, drawingHandleVER, drawingVER);
                                    CreateDrawingforCupHandleVERLocationGrp515(_object, drawingHandleVER, drawingKnob);

                                }
                                pd.Next();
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
                                if (d.GetCheckBoxPushed(activityCupDrop16VER) && CheckforAliasVER(_object, drawingKnob))
                                {
                                    CreateDrawingforCupDropforWallVERUnitsGrp500(_object, drawingCupDropVER, drawingKnob);
                                    CreateDrawingforCupDropforWallVERUnitsGrp505(_object, drawingCupDropVER, drawingKnob);
                                    CreateDrawingforCupDropforWallVERUnitsGrp506(_object, drawingCupDropVER, drawingKnob);
                                    CreateDrawingforCupDropforWallVERUnitsGrp510(_object, drawingCupDropVER, drawingVER);
                                    CreateDrawingforCupDropforWallVERUnitsGrp515(_object, drawingCupDropVER, drawingKnob);

                                }
                                pd.Next();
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
                                if (d.GetCheckBoxPushed(activityDsforPullout) && CheckforAliasVER(_object, drawingKnob))
                                {
                                    CreateDrawingforVERDPulloutsGrp500(_object, drawingVERDs, drawingKnob);
                                    CreateDrawingforVERDPulloutsGrp505(_object, drawingVERDs, drawingKnob);
                                    CreateDrawingforVERDPulloutsGrp506(_object, drawingVERDs, drawingKnob);
                                    CreateDrawingforVERDPulloutsGrp510(_object, drawingVERDs, drawingKnob);
                                    CreateDrawingforVERDPulloutsGrp515(_object, drawingVERDs, drawingKnob);

                                }

                            }

                            done = true;

                        }
                    }

                }
                if (done)
                {
                    d.Close();
                }
            }
            return (true);
        }
    }

}
