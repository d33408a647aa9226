// Stand-ins of the maker's licence core (TechCore) and config-file check (ValidateConfigFile) used by PCSAuto.
// Both stay in force:
// - TechCore: there is no licence service here, so the core runs and refuses every licence (GetCore -> Failed).
// - ValidateConfigFile: the config file is valid when it exists and its check file (PCSdcf.dat beside it) holds, as
//   its first line, the SHA-256 of the config file's bytes in hex (e.g. `sha256sum pcs.config | cut -d' ' -f1`).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Zensania.Core
{
    public enum eResultEnum { Error, Failed, Success }

    public class TechCore
    {
        public bool CoreRunning()
        {
            return true;
        }

        public eResultEnum GetCore(string product, string licenceKey, string licenceFlags)
        {
            return eResultEnum.Failed;
        }

        public void DisableCore(string product, string licenceKey, string licenceFlags)
        {
        }
    }

    public class ValidateConfigFile
    {
        public bool mValidConfig;

        public ValidateConfigFile(string dcfPath, string configFile, bool cloud2Enabled)
        {
            if (File.Exists(dcfPath) && File.Exists(configFile))
            {
                using (SHA256 sha = SHA256.Create())
                {
                    string hash = string.Concat(sha.ComputeHash(File.ReadAllBytes(configFile)).Select(b => b.ToString("x2")));
                    mValidConfig = string.Equals(File.ReadLines(dcfPath).FirstOrDefault()?.Trim(), hash, StringComparison.OrdinalIgnoreCase);
                }
            }
        }
    }
}
