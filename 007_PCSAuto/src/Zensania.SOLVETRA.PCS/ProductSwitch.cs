/*
 * Immutable serializable result of switching to another product: the session ID, a SwitchStatus
 * with a finer SwitchSubStatus, and the target Product. All four values are fixed by the
 * constructor and exposed through getter-only properties.
 */
using System;
using Zensania;

namespace Zensania.SOLVETRA.PCS
{
    [Serializable]
    public class ProductSwitch
    {
        private string fSessionID;
        private SwitchStatus fStatus;
        private SwitchSubStatus fSubStatus;
        private Product fTo;

        public ProductSwitch(string sessionID, SwitchStatus status, SwitchSubStatus subStatus, Product to)
        {
            fSessionID = sessionID;
            fStatus = status;
            fSubStatus = subStatus;
            fTo = to;
        }

        public string SessionID
        {
            get { return fSessionID; }
        }
        public SwitchStatus Status
        {
            get { return fStatus; }
        }
        public SwitchSubStatus SubStatus
        {
            get { return fSubStatus; }
        }
        public Product To
        {
            get { return fTo; }
        }
    }
}
