/*
 * Internal marker attribute; ScriptManager matches REPORT_BACKGROUND_SAFE entry-point methods by
 * it.
 */
using System;

namespace Fusion.Scripting {
  internal class ReportBackgroundSafeAttribute : System.Attribute {
    public ReportBackgroundSafeAttribute() {
    }
  }
}
