/*
 * Immutable serializable record of a catalogue switch: the source and target CatalogVersion plus
 * the SwitchStatus of the move, all set once in the constructor and exposed only through read-only
 * properties.
 */
using System;
using Zensania;

namespace Zensania.SOLVETRA.PCS
{
    [Serializable]
    public class CatalogueSwitch
    {
        private CatalogVersion fFrom;
        private SwitchStatus fStatus;
        private CatalogVersion fTo;

        public CatalogueSwitch(CatalogVersion from, SwitchStatus status, CatalogVersion to)
        {
            fFrom = from;
            fStatus = status;
            fTo = to;
        }

        public CatalogVersion From
        {
            get { return fFrom; }
        }
        public SwitchStatus Status
        {
            get { return fStatus; }
        }
        public CatalogVersion To
        {
            get { return fTo; }
        }
    }
}
