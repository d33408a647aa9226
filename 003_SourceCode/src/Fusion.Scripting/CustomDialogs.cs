/*
 * Builds and runs modal dialogs: a one-button alert, a box with any number of buttons, and a
 * check-box or radio-button choice dialog. Each display method first looks for its image file
 * across several system folders by rewriting the folder of the FileSpec it is given. It then
 * rebuilds the shared gCustDlg_kSpacer, lays out the same five-row grid in a UserDialog and opens
 * it. Finally it polls ControlHit until one of its own buttons is hit. Message, button and choice
 * arrays are read from index 1 up to Count().
 */
using System;

namespace Fusion.Scripting;

public static class CustomDialogs
{
    /// <summary>
    /// Provides the user preference, user app data, script and application folders that the
    /// SetFileSpec* methods read when FindTheScriptsFiles searches for an image.
    /// </summary>
    static FusionSystem kSystem = new();

    /// <summary>
    /// Bare image file names; FindTheScriptsFiles supplies the folder when a dialog displays one of
    /// them.
    /// </summary>
    public static FileSpec gkAlertErrorImageName = new("AlertError.bmp");
    public static FileSpec gkAlertNoteImageName = new("AlertNote.bmp");
    public static FileSpec gkAlertInfoImageName = new("AlertInfo.bmp");

    /// <summary>
    /// Size and border handed to AddImageControl for the alert image in DisplayBox and
    /// DisplayChoiceDialog.
    /// </summary>
    public static int gkAlertImageWidth = 32;
    public static int gkAlertImageHeight = 32;
    public static int gkAlertBorder = 0;

    /// <summary>
    /// Empty label text used to fill the spacer rows above, between and below the dialog content.
    /// </summary>
    public static string gCustDlg_kNullChar = string.Empty;
    public static string gCustDlg_kSpaceChar = " ";
    /// <summary>
    /// Starts empty; every display method rebuilds it as five copies of gCustDlg_kSpaceChar before
    /// adding labels, so its value is whatever the last dialog set.
    /// </summary>
    public static string gCustDlg_kSpacer = string.Empty;
    public static string gCustDlg_kOkText = "OK";
    /// <summary>
    /// Subtracted from the pressed button's control id in DisplayMultiButtonBox to produce the
    /// value returned to callers.
    /// </summary>
    public static int gCustDlg_kMultiButtonOffSet = 7;

    /// <summary>
    /// Hands the fixed OK caption to DisplayBox, which blocks until its button is pressed; the
    /// result is always true.
    /// </summary>
    public static bool DisplayOKBox(Room _object, string title,
        LegacyArray<string> msg, FileSpec imageFileSpec)
    {
        // Display a dialog with an OK button

        // Call the standard button display function for single button display
        _ = DisplayBox(_object, title, gCustDlg_kOkText, msg, imageFileSpec);
        return true;
    }


    // Public Methods

    public static int DisplayMultiButtonBox(
        Room _object,
        string title,
        LegacyArray<string> buttonText,
        LegacyArray<string> msg,
        FileSpec imageFileSpec
    )
    {
        // This function displays a dialog over the preview area with a title and a message
        int VARbuttonIndexPressed = 0;

        // Searches the preference, app data, script and application folders in turn for the image
        // file, changing imageFileSpec's folder along the way; the found flag is discarded.
        _ = FindTheScriptsFiles(imageFileSpec);

        // Define space character based upon type of text font and character reserve settings
        gCustDlg_kSpacer = gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar;

        using UserDialog lDlg = _object.GetSystem().CreateUserDialog(title);

        // Layout shared by every dialog here: a base column of five rows, where the top, middle
        // and bottom rows carry only an empty label for vertical spacing, the top-centre row holds
        // the content and the bottom-centre row the buttons.
        int lBaseDialog = lDlg.AddColumnToControlGroup(Constants.kuiBaseDialog, false, false);
        int lTopPanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lTopCentrePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lMiddlePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lBottomCentrePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lBottomPanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);

        lDlg.AddLabel(lTopPanel, false, gCustDlg_kNullChar);
        lDlg.AddLabel(lMiddlePanel, false, gCustDlg_kNullChar);
        lDlg.AddLabel(lBottomPanel, false, gCustDlg_kNullChar);

        // The top-centre row splits into a left spacer column, a middle column and the message
        // column; the bottom-centre row opens with a spacer column so the buttons sit indented.
        int lLeftPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, false, false);
        lDlg.AddColumnToControlGroup(lTopCentrePanel, false, false);
        int lRightPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, true, false);
        int lBottomLeftPanel = lDlg.AddColumnToControlGroup(lBottomCentrePanel, false, false);

        lDlg.AddLabel(lLeftPanel, false, gCustDlg_kSpacer);
        lDlg.AddLabel(lBottomLeftPanel, false, gCustDlg_kSpacer);

        // Insert a message body

        int NumberOfLines = msg.Count();
        // Each message line becomes its own label in order, with the spacer appended after it.
        if (NumberOfLines > 0)
        {
            int i = 0;
            i = 1;
            while (i <= NumberOfLines)
            {
                lDlg.AddLabel(lRightPanel, false, msg[i] + gCustDlg_kSpacer);
                i = i + 1;
            }
        }

        // Define the buttons
        var ButtonArray = new LegacyArray<int>();
        // ButtonArray records control ids in the same order as buttonText, so ButtonArray[i] is
        // the id of the button labelled buttonText[i].
        var TotalButtons = buttonText.Count();
        if (TotalButtons > 0)
        {
            int i = 0;
            i = 1;
            while (i <= TotalButtons)
            {
                int VARbutton = 0;
                VARbutton = lDlg.AddPushButton(lBottomCentrePanel, false, buttonText[i]);
                ButtonArray.AddItem(VARbutton);

                i = i + 1;
            }
        }

        // The first button added becomes the default button.
        lDlg.SetDefaultButton(ButtonArray[1]);
        lDlg.Open();

        // Hits on anything other than one of these buttons simply repeat the poll.
        bool exitLoop = false;
        while (exitLoop == false)
        {  //Loop until a button is pressed
            int ButtonHit = 0;
            ButtonHit = lDlg.ControlHit();
            for (
                int buttonIndex = 1;
                buttonIndex <= TotalButtons;
                buttonIndex++  //Search the buttons for which one was pressed
            )
            {
                int buttonId = ButtonArray[buttonIndex];
                if (ButtonHit == buttonId)
                {
                    exitLoop = true;
                    lDlg.Close();
                    // Example: with the offset of 7, a pressed control id of 8 returns 1.
                    VARbuttonIndexPressed = buttonId - gCustDlg_kMultiButtonOffSet;
                    // Moving the index to the end stops the search after the first match.
                    buttonIndex = TotalButtons;
                }
            }
        }

        return VARbuttonIndexPressed;
    }

    /// <summary>
    /// Shows a single-button alert with an image beside the message and returns once that button is
    /// pressed; the result is always true.
    /// </summary>
    public static bool DisplayBox(
        Room _object,
        string title,
        string buttonText,
        LegacyArray<string> msg,
        FileSpec imageFileSpec
    )
    {
        _ = FindTheScriptsFiles(imageFileSpec);

        // Define space character based upon type of text font and character reserve settings
        gCustDlg_kSpacer = gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar;

        // Pad the button text so that OK and Done are two character wider than Ok
        buttonText = gCustDlg_kSpacer + buttonText + gCustDlg_kSpacer;

        using UserDialog lDlg = _object.GetSystem().CreateUserDialog(title);

        int lBaseDialog = lDlg.AddColumnToControlGroup(Constants.kuiBaseDialog, false, false);
        int lTopPanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lTopCentrePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lMiddlePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lBottomCentrePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lBottomPanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);

        lDlg.AddLabel(lTopPanel, false, gCustDlg_kNullChar);
        lDlg.AddLabel(lMiddlePanel, false, gCustDlg_kNullChar);
        lDlg.AddLabel(lBottomPanel, false, gCustDlg_kNullChar);

        int lLeftPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, false, false);
        // The middle column holds the alert image between the left spacer and the message.
        int lMidPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, false, false);
        int lRightPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, true, false);
        int lBottomLeftPanel = lDlg.AddColumnToControlGroup(lBottomCentrePanel, false, false);

        lDlg.AddLabel(lLeftPanel, false, gCustDlg_kSpacer);
        lDlg.AddLabel(lBottomLeftPanel, false, gCustDlg_kSpacer);

        //Insert an image
        lDlg.AddImageControl(
            lMidPanel,
            imageFileSpec.ToString(),
            gkAlertImageWidth,
            gkAlertImageHeight,
            gkAlertBorder
        );

        // Insert a message body

        int NumberOfLines = msg.Count();
        if (NumberOfLines > 0)
        {
            int LineIndex = 0;
            LineIndex = 1;
            while (LineIndex <= NumberOfLines)
            {
                // Each line is padded on both sides with the five-space spacer.
                lDlg.AddLabel(lRightPanel, false,
                    gCustDlg_kSpacer + msg[LineIndex] + gCustDlg_kSpacer
                );
                LineIndex = LineIndex + 1;
            }
        }

        // Center the button

        lDlg.AddLabel(lBottomCentrePanel, false, CalculateMiddleForButton(buttonText, msg[1]));

        // Insert a button

        int VARbutton = 0;
        // The padding label added just before this comes from CalculateMiddleForButton, which is
        // fed the already padded button text and the first message line.
        VARbutton = lDlg.AddPushButton(lBottomCentrePanel, false, buttonText);

        lDlg.SetDefaultButton(VARbutton);
        lDlg.Open();

        bool exitLoop = false;
        // Only a hit on the single button ends the loop; the dialog is closed inside the loop and
        // then disposed by the using declaration.
        while (exitLoop == false)
        {  //Loop until the Ok button is pressed
            if (lDlg.ControlHit() == VARbutton)
            {
                exitLoop = true;
                lDlg.Close();
            }
        }
        return true;
    }

    /// <summary>
    /// Shows choices as check boxes when multipleChoice is true, otherwise as radio buttons, with
    /// confirm and deny buttons. VARchosen carries the initial states in and, on confirm only, one
    /// bool per choice out; returns true on confirm and false on deny.
    /// </summary>
    public static bool DisplayChoiceDialog(
        Room _object,
        bool multipleChoice,
        string title,
        string confirmButtonText,
        string denyButtonText,
        LegacyArray<string> choiceText,
        FileSpec imageFileSpec,
        ref LegacyArray<bool> VARchosen
    )
    {
        bool VARkSuccess = false;

        _ = FindTheScriptsFiles(imageFileSpec);
        // Define space character based upon type of text font and character reserve settings
        gCustDlg_kSpacer = gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar
            + gCustDlg_kSpaceChar;
        using UserDialog lDlg = _object.GetSystem().CreateUserDialog(title);

        int lBaseDialog = lDlg.AddColumnToControlGroup(Constants.kuiBaseDialog, false, false);
        int lTopPanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lTopCentrePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lMiddlePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lBottomCentrePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lBottomPanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);

        lDlg.AddLabel(lTopPanel, false, gCustDlg_kNullChar);
        lDlg.AddLabel(lMiddlePanel, false, gCustDlg_kNullChar);
        lDlg.AddLabel(lBottomPanel, false, gCustDlg_kNullChar);

        // Here the top-centre row has spacer columns on both sides of the image and choice
        // columns.
        int lTopLeftPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, false, false);
        int lTopMidPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, false, false);
        int lChoicePanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, true, false);
        int lTopRightPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, false, false);
        int lBottomLeftPanel = lDlg.AddColumnToControlGroup(lBottomCentrePanel, false, false);

        lDlg.AddLabel(lTopLeftPanel, false, gCustDlg_kSpacer);
        lDlg.AddLabel(lTopRightPanel, false, gCustDlg_kSpacer);
        lDlg.AddLabel(lBottomLeftPanel, false, gCustDlg_kSpacer);

        lDlg.AddImageControl(
            lTopMidPanel,
            imageFileSpec.ToString(),
            gkAlertImageWidth,
            gkAlertImageHeight,
            gkAlertBorder
        );

        int lCheckBoxList = 0;
        int lRadioButtonGroup = 0;

        if (multipleChoice == true)
        {
            int lHorizontalSize = 120;
            int lVerticalSize = 180;
            lCheckBoxList = lDlg.AddCheckBoxList(lChoicePanel, false, lHorizontalSize, lVerticalSize, choiceText);
            // Initial states are consumed from the last entry down, so that entry n sets check box
            // n; this empties VARchosen, so the confirm branch refills it from scratch.
            while (VARchosen.Count() > 0)
            {
                int lIndex = VARchosen.Count();
                lDlg.SetChecked(lCheckBoxList, lIndex, VARchosen[lIndex]);
                VARchosen.Delete(lIndex);
            }
        }
        else
        {
            lRadioButtonGroup = lDlg.AddRadioButtonGroup(lChoicePanel, false, choiceText, 1);
            // Only true entries press a radio button; because entries are visited from last to
            // first, the lowest-indexed true entry is the last one pressed.
            while (VARchosen.Count() > 0)
            {
                int lIndex = VARchosen.Count();
                if (VARchosen[lIndex] == true)
                {
                    lDlg.SetRadioButtonPressed(lRadioButtonGroup, lIndex);
                }
                VARchosen.Delete(lIndex);
            }
        }

        int lConfirmButton = lDlg.AddPushButton(lBottomCentrePanel, false, confirmButtonText);
        int lDenyButton = lDlg.AddPushButton(lBottomCentrePanel, false, denyButtonText);

        // The confirm button is made the default button and the deny button the escape button.
        lDlg.SetDefaultButton(lConfirmButton);
        lDlg.SetEscapeButton(lDenyButton);
        lDlg.Open();

        bool exitLoop = false;
        // Hits on the check boxes or radio buttons keep the loop running; only the two push
        // buttons end it.
        while (exitLoop == false)
        {
            int lPressedButton = lDlg.ControlHit();

            if (lPressedButton == lConfirmButton)
            { // Okay is pressed
                exitLoop = true;
                VARkSuccess = true;

                // Results are rebuilt in choice order, one per entry of choiceText. Example: three
                // radio choices with the second pressed give false, true, false.
                var numberOfButtons = choiceText.Count();
                for (int lIndex = 1; lIndex <= numberOfButtons; lIndex++)
                { // place results in return array
                    if (multipleChoice == true)
                    {
                        bool lSelected = lDlg.GetChecked(lCheckBoxList, lIndex);
                        VARchosen.AddItem(lSelected);
                    }
                    else
                    {
                        if (lDlg.GetRadioButtonPressed(lRadioButtonGroup) == lIndex)
                        {
                            VARchosen.AddItem(true);
                        }
                        else
                        {
                            VARchosen.AddItem(false);
                        }
                    }
                }
            }
            else if (lPressedButton == lDenyButton) //Deny Section
            {
                // Deny leaves VARchosen empty, since its initial states were already consumed, and
                // the result stays false.
                exitLoop = true;
            }
        }

        // A single Close covers both confirm and deny.
        lDlg.Close();
        return VARkSuccess;
    }

    /// <summary>
    /// Returns leading spaces that roughly centre the button under the first message line. The step
    /// count is len(line)/2 - len(button)/2 + 10 in integer division, and each step adds one space,
    /// or two when the line is unchanged by ToUpperCase. Example: a 40-character line and a
    /// 12-character button give 20 - 6 + 10 = 24 steps, so 24 spaces, or 48 for all capitals. An
    /// empty first line, or a count of zero or less, returns an empty string.
    /// </summary>
    public static string CalculateMiddleForButton(string buttonText, string firstLineOfMsg)
    {
        // This function finds the middle point of the message and adds a fractional
        // space at the start of the button's text
        string VARbuttonPadding = string.Empty;

        int lFirstLineLength = firstLineOfMsg.StringLength();
        int lButtonLength = buttonText.StringLength();

        if (lFirstLineLength > 0)
        {
            int lMidPoint = lFirstLineLength / 2 - lButtonLength / 2;
            int lCounter = 1;
            lMidPoint = lMidPoint + 10;
            string lFractionalSpace = gCustDlg_kSpaceChar;
            if (firstLineOfMsg == firstLineOfMsg.ToUpperCase())
            { // CAPITALS ARE WIDE
                lFractionalSpace = gCustDlg_kSpaceChar + gCustDlg_kSpaceChar;
            }
            while (lCounter <= lMidPoint)
            {
                VARbuttonPadding = VARbuttonPadding + lFractionalSpace;
                lCounter = lCounter + 1;
            }
        }
        return VARbuttonPadding;
    }

    /// <summary>
    /// Tries the user preference, user app data, script and application folders in that order,
    /// re-pointing the spec's folder before each FileExists check and stopping at the first hit.
    /// When no folder holds the file it returns false, and the spec stays at the last folder that
    /// was set successfully.
    /// </summary>
    public static bool FindTheScriptsFiles(FileSpec _object)
    {
        bool VARfileExists = false;

        _ = SetFileSpecUserPrefFolder(_object);
        VARfileExists = _object.FileExists();

        if (VARfileExists == false)
        {
            _ = SetFileSpecAppDataFolder(_object);
            VARfileExists = _object.FileExists();

            if (VARfileExists == false)
            {
                _ = SetFileSpecScriptsFolder(_object);
                VARfileExists = _object.FileExists();

                if (VARfileExists == false)
                {
                    _ = SetFileSpecApplicationFolder(_object);
                    VARfileExists = _object.FileExists();
                }
            }
        }

        return VARfileExists;
    }

    /// <summary>
    /// Takes only the folder path of the user app data location. When that path is empty the target
    /// is left unchanged and false is returned; otherwise SetFilePath's result is returned. The
    /// three sibling setters below follow the same pattern with other folders.
    /// </summary>
    public static bool SetFileSpecAppDataFolder(FileSpec _object)
    {
        bool VARsuccess = false;
        var tempFileSpec = new FileSpec(kSystem.UserAppDataFolder.ToString());

        string tempPath = tempFileSpec.FilePath;
        if (tempPath != string.Empty)
        {
            VARsuccess = _object.SetFilePath(tempPath);
        }
        return VARsuccess;
    }

    public static bool SetFileSpecApplicationFolder(FileSpec _object)
    {
        bool VARsuccess = false;
        var tempFileSpec = new FileSpec(kSystem.ApplicationFolder.ToString());

        string tempPath = tempFileSpec.FilePath;
        if (tempPath != string.Empty)
        {
            VARsuccess = _object.SetFilePath(tempPath);
        }
        return VARsuccess;
    }

    public static bool SetFileSpecScriptsFolder(FileSpec _object)
    {
        bool VARsuccess = false;
        // The folder path is taken from the script file spec, not its full file path.
        var tempFileSpec = new FileSpec(kSystem.ScriptFileSpec.ToString());

        string tempPath = tempFileSpec.FilePath;
        if (tempPath != string.Empty)
        {
            VARsuccess = _object.SetFilePath(tempPath);
        }
        return VARsuccess;
    }

    public static bool SetFileSpecUserPrefFolder(FileSpec _object)
    {
        bool VARsuccess = false;
        var tempFileSpec = new FileSpec(kSystem.UserPrefIniFolder.ToString());

        string tempPath = tempFileSpec.FilePath;
        if (tempPath != string.Empty)
        {
            VARsuccess = _object.SetFilePath(tempPath);
        }
        return VARsuccess;
    }

    /// <summary>
    /// Same layout, polling and result as the Room overload of DisplayBox, except that the dialog
    /// is created from the PPSystem passed in.
    /// </summary>
    public static bool DisplayBox(PPSystem _system, string title, string buttonText, LegacyArray<string> msg, FileSpec imageFileSpec)
    {
        _ = FindTheScriptsFiles(imageFileSpec);

        // Define space character based upon type of text font and character reserve settings
        gCustDlg_kSpacer = gCustDlg_kSpaceChar + gCustDlg_kSpaceChar + gCustDlg_kSpaceChar + gCustDlg_kSpaceChar + gCustDlg_kSpaceChar;

        // Pad the button text so that OK and Done are two character wider than Ok
        buttonText = gCustDlg_kSpacer + buttonText + gCustDlg_kSpacer;

        using UserDialog lDlg = _system.CreateUserDialog(title);

        int lBaseDialog = lDlg.AddColumnToControlGroup(Constants.kuiBaseDialog, false, false);
        int lTopPanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lTopCentrePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lMiddlePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lBottomCentrePanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);
        int lBottomPanel = lDlg.AddRowToControlGroup(lBaseDialog, false, false);

        lDlg.AddLabel(lTopPanel, false, gCustDlg_kNullChar);
        lDlg.AddLabel(lMiddlePanel, false, gCustDlg_kNullChar);
        lDlg.AddLabel(lBottomPanel, false, gCustDlg_kNullChar);

        int lLeftPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, false, false);
        int lMidPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, false, false);
        int lRightPanel = lDlg.AddColumnToControlGroup(lTopCentrePanel, true, false);
        int lBottomLeftPanel = lDlg.AddColumnToControlGroup(lBottomCentrePanel, false, false);

        lDlg.AddLabel(lLeftPanel, false, gCustDlg_kSpacer);
        lDlg.AddLabel(lBottomLeftPanel, false, gCustDlg_kSpacer);

        lDlg.AddImageControl(
            lMidPanel,
            imageFileSpec.ToString(),
            gkAlertImageWidth,
            gkAlertImageHeight,
            gkAlertBorder
        );

        // Insert a message body

        int NumberOfLines = msg.Count();

        if (NumberOfLines > 0)
        {
            for (int i = 1; i <= NumberOfLines; i++)
            {
                lDlg.AddLabel(lRightPanel, false,
                    gCustDlg_kSpacer + msg[i] + gCustDlg_kSpacer
                );
            }
        }

        // Center the button

        lDlg.AddLabel(lBottomCentrePanel, false, CalculateMiddleForButton(buttonText, msg[1]));

        // Insert a button
        int okButton = lDlg.AddPushButton(lBottomCentrePanel, false, buttonText);

        lDlg.SetDefaultButton(okButton);
        lDlg.Open();

        bool exitLoop = false;
        while (exitLoop == false)
        {  //Loop until the Ok button is pressed
            if (lDlg.ControlHit() == okButton)
            {
                exitLoop = true;
                lDlg.Close();
            }
        }

        return true;
    }
}
