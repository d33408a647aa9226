/*
 * Immutable serializable pair of a session ID and the SwitchStatus of a product switch, set in the
 * constructor and read through getter-only properties.
 */
using System;
using Zensania;

namespace Zensania.SOLVETRA.PCS
{
    [Serializable]
    public class ProductSwitching
    {
        private string fSessionID;
        private SwitchStatus fStatus;

        public ProductSwitching(string sessionID, SwitchStatus status)
        {
            fSessionID = sessionID;
            fStatus = status;
        }

        public string SessionID
        {
            get { return fSessionID; }
        }
        public SwitchStatus Status
        {
            get { return fStatus; }
        }
    }
}
