/*
 * Holds a single full path string and derives every part of it on demand through System.IO.Path.
 * Setters rebuild that string from the kept parts and the new part. Queries go to the disk each
 * time through File, Directory and FileInfo. The dialog, rename and remove methods report their
 * outcome as integer codes and change the stored path only on success.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Fusion.Scripting {
// <summary>
// This class represents a file and provides methods to:
// <list type="bullet">
// <item>
// <description>Get/set the type path details;</description>
// </item>
// <item>
// <description>Get/set the type file details;</description>
// </item>
// <item>
// <description>Launch a file dialog to load/save a file.</description>
// </item>
// </list>
// </summary>
// <remarks>
// This class is a thin wrapper over Microsoft.NET structures.
// </remarks>
public partial class FileSpec {
    /// <summary>
    /// The only state; nothing derived is cached, so every getter reflects the latest setter.
    /// </summary>
    private string fFullFileName;

    /// <summary>
    /// A null argument throws NullReferenceException when its field is read.
    /// </summary>
    public FileSpec(FileSpec other) {
        fFullFileName = other.fFullFileName;
    }

    public FileSpec(string theFullFileName) {
        fFullFileName = theFullFileName;
    }

    /// <summary>
    /// Lets a plain path string be passed wherever a FileSpec is expected.
    /// </summary>
    public static implicit operator FileSpec(string other) {
        return new FileSpec(other);
    }

    /// <summary>
    /// True only when a file, not a directory, exists at the path. File.Exists returns false rather
    /// than throwing on a null or malformed path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static implicit operator bool(FileSpec other) {
        return File.Exists(other.fFullFileName);
    }

    public string GetFullFileName() {
        return fFullFileName;
    }

    public string FullFileName {
        get {
            return fFullFileName;
        }
    }

    public void SetFullFileName(string fullFileName) {
        fFullFileName = fullFileName;
    }

    /// <summary>
    /// Path.GetDirectoryName returns null for a root such as "C:\" or for a null path, and that
    /// null becomes an empty string here.
    /// </summary>
    public string GetFilePath() {
        string result = string.Empty;
        string temp = Path.GetDirectoryName(fFullFileName);

        if(temp != null) {
            result = temp;
        }

        return result;
    }

    public string FilePath {
        get {
            return GetFilePath();
        }
    }

    /// <summary>
    /// Keeps the name and swaps the directory: "C:\old\a.txt" with "C:\docs" becomes
    /// "C:\docs\a.txt". Always returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetFilePath(string theFilePath) {
        string name = Path.GetFileName(fFullFileName);
        fFullFileName = theFilePath + Path.DirectorySeparatorChar + name;

        return true;
    }

    public string GetFileName() {
        return Path.GetFileName(fFullFileName);
    }

    public string FileName {
        get {
            return Path.GetFileName(fFullFileName);
        }
    }

    /// <summary>
    /// Keeps the directory and replaces the whole name, extension included: "C:\old\a.txt" with
    /// "b.csv" becomes "C:\old\b.csv". An empty path takes the name as given.
    /// </summary>
    public void SetFileName(string theFileName, string theFileType) {
        if(!string.IsNullOrEmpty(fFullFileName)) {
            string path = Path.GetDirectoryName(fFullFileName);
            fFullFileName = path + Path.DirectorySeparatorChar + theFileName;
        }
        else {
            fFullFileName = theFileName;
        }
    }

    public string GetFileExtension() {
        return Path.GetExtension(fFullFileName);
    }

    public string FileExtension {
        get {
            return Path.GetExtension(fFullFileName);
        }
    }

    /// <summary>
    /// The format string inserts the dot, so pass the extension without one: "C:\d\a.txt" with
    /// "csv" becomes "C:\d\a.csv".
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetFileExtension(string fileExtension) {
        string name, path;

        name = Path.GetFileNameWithoutExtension(fFullFileName);
        path = Path.GetDirectoryName(fFullFileName);

        fFullFileName = string.Format(@"{0}\{1}.{2}", path, name, fileExtension);

        return true;
    }

    public string GetNameExtension() {
        return Path.GetFileName(fFullFileName);
    }

    public string NameExtension {
        get {
            return Path.GetFileName(fFullFileName);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool FileExists() {
        return File.Exists(fFullFileName);
    }

    /// <summary>
    /// True when no file exists at the path, the inverse of the bool conversion.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !(FileSpec fileSpec) {
        return !File.Exists(fileSpec.fFullFileName);
    }

    /// <summary>
    /// Checks the parent directory, not the file itself.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool PathExists() {
        return Directory.Exists(Path.GetDirectoryName(fFullFileName));
    }

    /// <summary>
    /// A new FileInfo is built on each call, so the attribute is read fresh from disk.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool GetReadOnly() {
        return new FileInfo(fFullFileName).IsReadOnly;
    }

    public bool ReadOnly {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return new FileInfo(fFullFileName).IsReadOnly;
        }
    }

    public void SetReadOnly([MarshalAs(UnmanagedType.U1)] bool readOnly) {
        new FileInfo(fFullFileName).IsReadOnly = readOnly;
    }

    public DateTime GetCreationDate() {
        return new FileInfo(fFullFileName).CreationTime;
    }

    public DateTime CreationDate {
        get {
            return new FileInfo(fFullFileName).CreationTime;
        }
    }

    public DateTime GetModificationDate() {
        return new FileInfo(fFullFileName).LastWriteTime;
    }

    /// <summary>
    /// In each GetDetails overload only the ref parameters are written. The parameters passed by
    /// value are ignored, so the choice of overload decides which parts are returned.
    /// </summary>
    public void GetDetails(string theFileName, string theExtension, ref string VARtheDirectory) {
        VARtheDirectory = Path.GetDirectoryName(fFullFileName);
    }

    public void GetDetails(ref string VARtheFileName, string theExtension, string theDirectory) {
        VARtheFileName = Path.GetFileName(fFullFileName);
    }

    public void GetDetails(ref string VARtheFileName, string theExtension, ref string VARtheDirectory) {
        VARtheFileName = Path.GetFileName(fFullFileName);
        VARtheDirectory = Path.GetDirectoryName(fFullFileName);
    }

    public void GetDetails(ref string VARtheFileName, ref string VARtheExtension, ref string VARtheDirectory) {
        VARtheFileName = Path.GetFileName(fFullFileName);
        VARtheExtension = Path.GetExtension(fFullFileName);
        VARtheDirectory = Path.GetDirectoryName(fFullFileName);
    }

    /// <summary>
    /// Returns 2 when the user confirms and 1 when the dialog is cancelled. The dialog starts at
    /// the current directory and name, and the path is replaced only on OK.
    /// </summary>
    public int OpenFilePrompt(string thePrompt) {
        int returnValue = 1;

        OpenFileDialog dialog = new OpenFileDialog();
        dialog.Title = thePrompt;
        dialog.FileName = Path.GetFileName(fFullFileName);
        dialog.InitialDirectory = Path.GetDirectoryName(fFullFileName);

        if(DialogResult.OK == dialog.ShowDialog()) {
            fFullFileName = dialog.FileName;
            returnValue = 2;
        }

        return returnValue;
    }

    public int SaveFilePrompt(string thePrompt) {
        int returnValue = 1;

        SaveFileDialog dialog = new SaveFileDialog();
        dialog.Title = thePrompt;
        dialog.FileName = Path.GetFileName(fFullFileName);
        dialog.InitialDirectory = Path.GetDirectoryName(fFullFileName);

        if(DialogResult.OK == dialog.ShowDialog()) {
            fFullFileName = dialog.FileName;
            returnValue = 2;
        }

        return returnValue;
    }

    /// <summary>
    /// theNewName is a full destination path. Any exception returns 0 and leaves the stored path
    /// unchanged; success returns 2.
    /// </summary>
    public int Rename(string theNewName) {
        int returnValue = 0;

        try {
            File.Move(fFullFileName, theNewName);
            fFullFileName = theNewName;
            returnValue = 2;
        } catch(System.Exception) {
        }

        return returnValue;
    }

    /// <summary>
    /// File.Delete does not throw for a missing file, so that case also returns 2.
    /// </summary>
    public int Remove() {
        int returnValue = 0;

        try {
            File.Delete(fFullFileName);
            returnValue = 2;
        }
        catch(System.Exception) {
        }

        return returnValue;
    }

    /// <summary>
    /// Keeps the file name and moves it into the folder that FusionSystem reports as
    /// ApplicationFolder.
    /// </summary>
    public void SetToApplicationDirectory() {
        FusionSystem fusionSystem = new FusionSystem();
        string name, path;

        name = Path.GetFileName(fFullFileName);
        path = fusionSystem.ApplicationFolder;

        fFullFileName = string.Format("{0}\\{1}", path, name);
    }

    public override string ToString() {
        return fFullFileName;
    }
}
} /* Namespace */
