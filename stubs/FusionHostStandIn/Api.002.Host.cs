// Host stand-in: the host services that the catalogue scripts of 002 call and 005 does not hold. The block marked
// "(as 006)" is that part's declaration, copied as it stands; the host's own dialog (UserDialog) and text files
// (LegacyFile) are 001's (Report.001.cs, Api.001.cs); the progress bar, user folders and strings, preference files and
// the delimited-field helpers are 003's (Api.003.Host.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Fusion.Scripting {

// (as 006)
public partial class FusionSystemBase {
    public string UserLogFileFolder => UserFolder("Logs");
}

} /* Namespace */
