/*
 * Data-free marker attribute; without AttributeUsage it can tag any target.
 */
using System;

namespace Fusion.Scripting {
  public class PrintReportAttribute : Attribute {
    public PrintReportAttribute() {
    }
  }
}
