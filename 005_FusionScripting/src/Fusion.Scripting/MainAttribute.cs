/*
 * Marker attribute with no data; ScriptManager matches MAIN entry-point methods by it.
 */
using System;

namespace Fusion.Scripting {
  public class MainAttribute : Attribute {
    public MainAttribute() {    
    }
  }
}
