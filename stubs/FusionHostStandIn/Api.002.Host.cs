// Host stand-in: the host services that the catalogue scripts of 002 call and 005 does not hold: the user's log
// folder (006 logs there too). The host's own dialog (UserDialog) and text files (LegacyFile) are 001's (Report.001.cs,
// Api.001.cs); the progress bar, user folders and strings, preference files and the delimited-field helpers are 003's
// (Api.003.Host.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Fusion.Scripting {

public partial class FusionSystemBase {
    public string UserLogFileFolder => UserFolder("Logs");
}

} /* Namespace */
