/*
 * Marker attribute with no data; ScriptManager matches REPORTSECTION entry-point methods by it.
 */
using System;

namespace Fusion.Scripting {
  public class ReportSectionAttribute : Attribute {
    public ReportSectionAttribute() {    
    }
  }
}
