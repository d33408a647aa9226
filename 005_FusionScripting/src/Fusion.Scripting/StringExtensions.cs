/*
 * Extension methods that give script code string, file, date, math and dialog helpers. Most
 * forward straight to String, Path, File, Directory, Math, the WinForms dialogs or MessageBox.
 * MidString counts positions from 1, the trig helpers take degrees, and the date and currency
 * helpers cast integer codes to enums before handing off to other routines.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Fusion.Scripting {
  public static partial class StringExtensions {

    //Define new string functions in here, make them static (since this is all these guys do anyhow)
    static public String MidString(this String str, Int32 from, Int32 numChars) {
      // Returns empty when from or numChars is below 1, or when from is past the end. Example:
      // "abcdef", from 3, 10 chars gives fromIndex 2, whence 2+10-6=6, so Substring(2,4) is
      // "cdef".
      String retVal = String.Empty;
      if ((0 < from) && (0 < numChars)) {
        Int32 fromIndex = (from - 1);
        if (fromIndex < str.Length) {
          Int32 whence = fromIndex + numChars - str.Length;
          Int32 reduce = (whence >= 0) ? whence : 0;
          retVal = str.Substring(fromIndex, numChars - reduce);
        }
      }
      return retVal;
    }

    static public Int32 StringLength(this String str) {
      return str.Length;
    }

    static public Int32 Ascii(this String str) {
      // Returns the UTF-16 code of the first character; an empty string throws
      // IndexOutOfRangeException.
      return str[0];
    }

    static public String MakeLiteral(this String str) {
      String literal = "\"";
      String retVal = literal;
      retVal += str;
      retVal += literal;
      return retVal;
    }

    static public String ToUpperCase(this String str) {
      return str.ToUpper();
    }

    static public String ToLowerCase(this String str) {
      return str.ToLower();
    }

    static public String DateAsString(this System.ValueType date) {
      // Uses format code 0.
      return date.DateAsString(0);
    }

    static public String DateAsString(this System.ValueType date, Int32 format) {    
      // The integer is cast to eutDateFormat unchecked, so any value passes through.
      return date.DateAsString((eutDateFormat)format);
    }

    static public String GetFilePath(this String str) {
      return Path.GetDirectoryName(str);
    }

    static public String GetFileName(this String str) {
      // Strips both the directory and the extension, unlike GetDetails.
      return Path.GetFileNameWithoutExtension(str);
    }

    static public String GetFullFileName(this String str) {
      // Returns the input unchanged.
      return str;
    }

    static public bool FileExists(this String str) {
      return File.Exists(str);
    }

    static public bool PathExists(this String str) {
      return Directory.Exists(str);
    }

    static public bool GetReadOnly(this String str) {
      // Throws if the path does not exist.
      System.IO.FileAttributes attributes = File.GetAttributes(str);
      return ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
    }

    static public void SetReadOnly(this String str, bool readOnly) {
      // Reads the current flags first so only the read-only bit changes.
      System.IO.FileAttributes attributes = File.GetAttributes(str);
      if (readOnly) {
        attributes |= FileAttributes.ReadOnly;
      } else {
        attributes &= ~FileAttributes.ReadOnly;
      }
      File.SetAttributes(str, attributes);
    }

    static public System.ValueType GetCreationDate(this String str) {
      return File.GetCreationTime(str);
    }

    static public System.ValueType GetModificationDate(this String str) {
      return File.GetLastWriteTime(str);
    }

    /// <summary>
    /// The receiver is ignored. theResult lets the caller tell OK from Cancel, since FileName is
    /// empty when nothing was chosen.
    /// </summary>
    static public String OpenFilePrompt(this String str, String description, ref System.Windows.Forms.DialogResult theResult) {
      OpenFileDialog openDialog = new OpenFileDialog();
      openDialog.Title = description;
      theResult = openDialog.ShowDialog();
      return openDialog.FileName;
    }
  
    static public String SaveFilePrompt(this String str, String description, ref System.Windows.Forms.DialogResult theResult) {
      SaveFileDialog saveDialog = new SaveFileDialog();
      saveDialog.Title = description;
      theResult = saveDialog.ShowDialog();
      return saveDialog.FileName;
    }

    static public String GetFileExtension(this String str) {
      return Path.GetExtension(str);
    }

    static public void GetDetails(this String str, ref String fileName, ref String extension, ref String directory) {
      fileName = Path.GetFileName(str);
      extension = Path.GetExtension(str);
      directory = Path.GetDirectoryName(str);
    }

    static public double Abs(this double value) {
      return Math.Abs(value);
    }

    static public Int32 Abs(this Int32 value) {
      // Math.Abs throws OverflowException for Int32.MinValue.
      return Math.Abs(value);
    }

    static public double SquareRoot(this double value) {
      return Math.Sqrt(value);
    }

    static public double Cos(this double value) {
      // Converts degrees to radians first, so 60.0.Cos() gives 0.5.
      return Math.Cos((value * Math.PI) / 180);
    }

    static public double Sin(this double value) {
      return Math.Sin((value * Math.PI) / 180);
    }

    /// <summary>
    /// The receiver is ignored; only the message is shown.
    /// </summary>
    static public void OK(this System.Object obj, String message) {
      MessageBox.Show(message);
    }

    static public Int32 CurrencyConvert(this Int32 value, EPriceType currencyType) {
      return Module1.iuCurrencyConvert(value, (eutCurrencyType) currencyType);
    }
  }

}
