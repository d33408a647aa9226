/*
 * Marker attribute with no data; ScriptManager matches MODIFIER entry-point methods by it.
 */
using System;

namespace Fusion.Scripting {
  public class ModifierAttribute : Attribute {
    public ModifierAttribute() {    
    }
  }
}
