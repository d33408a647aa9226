/*
 * Marker attribute with no data; ScriptManager matches INFOBAR entry-point methods by it.
 */
using System;

namespace Fusion.Scripting {
  public class InfobarAttribute : Attribute {
    public InfobarAttribute() {    
    }
  }

}
