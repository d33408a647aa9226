/*
 * Shows the dialogs for exporting or importing unit link data, writes a tab-separated text file of
 * unit names and their linked unit names, and reads a chosen import file back as lines.
 * ExportLinkInfo first calls SetFileSpecUserDocFolder so the save prompt starts in the user's
 * documents folder. It then walks each unit's links and writes one line per linked-unit-list link.
 * The message texts, labels and button IDs are public static fields that any caller can change,
 * and the static kSystem instance is used only to find the documents folder.
 */
using System;

namespace Fusion.Scripting;

public static class ExportLinks
{
    static FusionSystem kSystem = new();

    public static string kExportChoiceMessageLine1 = "Please choose which type of export you wish to apply. ";
    public static string kExportChoiceMessageLine2 = string.Empty;
    public static string kUnitPreviewExportLabel = " Unit Preview Export ";
    public static string kDLTPreviewExportLabel = " DLT Preview Export ";

    public static string kExportMessageLine1 = "Do you wish to export all unit names with links to allow you to edit";
    public static string kExportMessageLine2 = "the images for the Graphic Add Palette?";
    public static string kExportMessageLine3 = string.Empty;
    public static string kExportMessageLine4 = "If you do not wish to export all unit names or have already edited the";
    public static string kExportMessageLine5 = "linked items and wish to import these for creation then click No.";

    public static string kYesLabel = " Yes ";
    public static string kNoLabel = "  No  ";

    public static string kLocationErrorLine1 = "The Import unit names and links option has been selected";
    public static string kLocationErrorLine2 = "without defining a file location";
    public static string kLocationErrorLine3 = string.Empty;
    public static string kLocationErrorLine4 = "The path must be defined before an import can commence";

    /// <summary>
    /// Compared against the value DisplayMultiButtonBox returns in DisplayMainDialogue; any other
    /// value, including the one for No, makes that method return false.
    /// </summary>
    public static int kYesButtonID = 1;
    public static int kNoButtonID = 2;

    /// <summary>
    /// DisplayUnitDLTChoiceDialogue returns true only when the dialog returns kUnitExportButtonID,
    /// so a return of kDLTExportButtonID or anything else gives false.
    /// </summary>
    public static int kUnitExportButtonID = 2;
    public static int kDLTExportButtonID = 3;

    public static string exportFileName = "Unit Links Export.txt";
    public static string exportFileType = "txt";
    public static string exportFileSavePrompt = "Save Export File As...";

    //Variables required by function ExportLinkInfo
    public static int gkLinkedUnitListType = 1;
    /// <summary>
    /// Written between the unit name and each linked unit name, so each exported line is
    /// tab-separated.
    /// </summary>
    public static string gkTabChar = "\t";
    public static int gkTabCharAscii = 9;

    /// <summary>
    /// Builds five message lines, with the empty third line acting as a spacer, and returns true
    /// only when the dialog reports the Yes button.
    /// </summary>
    public static bool DisplayMainDialogue(Room _object)
    {
        bool VARkSuccess = false;

        var VARmessages = new LegacyArray<string>();
        VARmessages.AddItem(kExportMessageLine1);
        VARmessages.AddItem(kExportMessageLine2);
        VARmessages.AddItem(kExportMessageLine3);
        VARmessages.AddItem(kExportMessageLine4);
        VARmessages.AddItem(kExportMessageLine5);

        var VARbuttons = new LegacyArray<string>();
        VARbuttons.AddItem(kYesLabel);
        VARbuttons.AddItem(kNoLabel);

        // An empty FileSpec is passed because DisplayMultiButtonBox takes one; nothing reads it
        // after the call.
        FileSpec tempFS = new();

        if (CustomDialogs.DisplayMultiButtonBox(
            _object,
            GCatDump.kDialogHeader,
            VARbuttons,
            VARmessages,
            tempFS) == kYesButtonID)
        {
            VARkSuccess = true;
        }
        return VARkSuccess;
    }

    public static bool DisplayUnitDLTChoiceDialogue(Room _object)
    {
        bool VARkSuccess = false;
        var VARmessages = new LegacyArray<string>();
        VARmessages.AddItem(kExportChoiceMessageLine1);
        VARmessages.AddItem(kExportChoiceMessageLine2);


        LegacyArray<string> VARbuttons = new();
        VARbuttons.AddItem(kUnitPreviewExportLabel);
        VARbuttons.AddItem(kDLTPreviewExportLabel);

        FileSpec tempFS = new();
        if (CustomDialogs.DisplayMultiButtonBox(
            _object,
            GCatDump.kDialogHeader,
            VARbuttons,
            VARmessages,
            tempFS) == kUnitExportButtonID)
        {
            VARkSuccess = true;
        }
        return VARkSuccess;
    }

    /// <summary>
    /// Returns true whatever happens in the OK box, so callers cannot tell one outcome from
    /// another.
    /// </summary>
    public static bool DisplayImportPathError(Room _object)
    {
        LegacyArray<string> VARmessages = new();
        VARmessages.AddItem(kLocationErrorLine1);
        VARmessages.AddItem(kLocationErrorLine2);
        VARmessages.AddItem(kLocationErrorLine3);
        VARmessages.AddItem(kLocationErrorLine4);

        CustomDialogs.DisplayOKBox(
            _object,
            GCatDump.kDialogHeader,
            VARmessages,
            CustomDialogs.gkAlertErrorImageName);

        return true;
    }

    /// <summary>
    /// Returns false when the save prompt is not confirmed or the file cannot be created. Otherwise
    /// it returns true, even if no unit has a qualifying link and the file is left empty.
    /// </summary>
    public static bool ExportLinkInfo(Catalogue _object)
    {
        bool VARkSuccess = false;
        FileSpec VARfileSpec = new(exportFileName.ToString());
        // The result is ignored: if no documents path is found, the spec keeps its default path
        // and the save prompt still appears.
        _ = SetFileSpecUserDocFolder(VARfileSpec);
        // Prompt the user to save the virtual file as a disk file
        if (VARfileSpec.SaveFilePrompt(exportFileSavePrompt) == Constants.kOk)
        {
            LegacyFile VARexportFile = new();
            // Open the file spec specified by the user
            if (VARexportFile.NewFile(VARfileSpec.ToString()))
            {
                foreach (var lUnit in _object.Units)
                {
                    int VARcount = lUnit.CountLinks();
                    if (VARcount > 0)
                    {
                        // Link indices start at 1, so the loop runs from 1 to the count inclusive.
                        for (int VARindex = 1; VARindex <= VARcount; VARindex++)
                        {
                            ELinkListType VARlinkType = 0;
                            int VARlinkListRef = 0;
                            lUnit.GetNthLinkInfo(VARindex, ref VARlinkType, ref VARlinkListRef);
                            // Only links whose type equals gkLinkedUnitListType (1) produce
                            // output; links of other types write nothing.
                            if ((int)VARlinkType == gkLinkedUnitListType)
                            {
                                string VARunitName = lUnit.UnitName;
                                // Write the Unit Name out
                                VARexportFile.WriteString(VARunitName, false);
                                LLUnitName VARllUnitName = null; //LLUnitName
                                VARllUnitName = _object.GetUnitNameLinkList(VARlinkListRef);
                                // When the list is null, the line still ends up holding only the
                                // unit name before the line break.
                                if (VARllUnitName != null)
                                { // Clause added to allow for NULL return where an object is unlinked.
                                    int VARnumberOfChildList = VARllUnitName.CountItems();
                                    if (VARnumberOfChildList > 0)
                                    {
                                        for (int VARchildIndex = 1; VARchildIndex <= VARnumberOfChildList; VARchildIndex++)
                                        {
                                            string VARlinkedUnitName = VARllUnitName.GetItemName(VARchildIndex);
                                            // Write the Unit Name out
                                            VARexportFile.WriteString(gkTabChar, false);
                                            VARexportFile.WriteString(VARlinkedUnitName, false);
                                        }
                                    }
                                }
                                VARexportFile.WriteString(string.Empty, true); // Add a CR to separate new unit export from previous one.
                            }
                        }
                    }
                }
                VARexportFile.CloseFile();
                VARkSuccess = true;
            }
        }
        return VARkSuccess;
    }

    /// <summary>
    /// Appends to whatever VARfileLines already holds and never clears it. Returns false only when
    /// the file cannot be opened. A false ReadLine ends the loop, so the end of the file and a read
    /// failure look the same to the caller.
    /// </summary>
    public static bool LoadImportFileStrings(ref LegacyArray<string> VARfileLines, FileSpec importFileSpec)
    {
        bool lSuccess = false;
        LegacyFile VARimportFile = new();
        if (VARimportFile.OpenFile(importFileSpec.ToString()))
        {

            bool loopExit = false;
            while (!loopExit)
            {
                string tempLine = string.Empty;
                if (VARimportFile.ReadLine(ref tempLine))
                {
                    VARfileLines.AddItem(tempLine);
                }
                else
                {
                    loopExit = true;
                }
            }
            VARimportFile.CloseFile();
            lSuccess = true;
        }
        return lSuccess;
    }

    /// <summary>
    /// Reads the documents folder details and sets the spec's path only when that path is
    /// non-empty. Otherwise it returns false and leaves the spec unchanged. The result of
    /// SetFilePath is discarded, so true means a path was found, not that setting it succeeded.
    /// </summary>
    public static bool SetFileSpecUserDocFolder(FileSpec _object)
    {
        bool VARsuccess = false;
        string VARshortName = string.Empty;
        string VARbaseName = string.Empty;
        string VARpath = string.Empty;
        kSystem.UserDocumentsFolder.GetDetails(ref VARshortName, ref VARbaseName, ref VARpath);
        if (VARpath != string.Empty)
        {
            _ = _object.SetFilePath(VARpath);
            VARsuccess = true;
        }
        return VARsuccess;
    }
}
