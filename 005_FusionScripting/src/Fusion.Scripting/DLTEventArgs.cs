/*
 * Carries a DLT entry together with a colour type ID and a colour ID to menu event handlers; the
 * constructor stores all three and the read-only properties return them unchanged.
 */
using Fusion.Scripting;

namespace Fusion.Scripting
{
    public class DLTEventArgs : MenuEventArgs
    {
        private DLTEntry fEntry;
        private int fColourTypeID;
        private int fColourID;

        /// <summary>
        /// Arguments are stored as given, with no checks.
        /// </summary>
        public DLTEventArgs(DLTEntry entry, int colourType, int colourID)
        {
            fEntry = entry;
            fColourTypeID = colourType;
            fColourID = colourID;
        }
        public DLTEntry DLTEntry
        {
            get { return fEntry; }
        }
        public int ColourTypeID
        {
            get
            {
                return fColourTypeID;
            }
        }
        public int ColourID
        {
            get
            {
                return fColourID;
            }
        }
    }
}
