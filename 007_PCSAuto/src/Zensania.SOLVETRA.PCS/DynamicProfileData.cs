/*
 * Serializable bag of public string fields for device profile and licence details; dates and
 * feature lists stay unparsed text here.
 */
using System;

namespace Zensania.SOLVETRA.PCS
{
    [Serializable]
    public class DynamicProfileData
    {
        public string serverUrl;
        public string activationCode;
        public string orgID;
        public string deviceID;
        public string dotNetKey;
        public string tokenNotProvidedReason;
        public string today;
        public string expirationDate;
        public string licenseType;
        public string enabledFeatures;
    }


}
