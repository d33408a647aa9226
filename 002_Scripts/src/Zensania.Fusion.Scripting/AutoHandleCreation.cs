/*
 * Scripting entry point that hands the catalogue object to CustomDialog, then reports success.
 */
using Fusion.Scripting;
using System.Windows.Forms;

namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        [Main]
        [EntryName("Auto Handle Creation")]
        public static bool Main(Catalogue _object)
        {
            CustomDialog(_object);
            // Success is reported whenever CustomDialog returns without throwing.
            return true;
        }
    }
}
