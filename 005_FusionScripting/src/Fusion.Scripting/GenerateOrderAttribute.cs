/*
 * Marker attribute with no data; ScriptManager matches GENERATE_ORDER entry-point methods by it.
 */
using System;

namespace Fusion.Scripting {
  public class GenerateOrderAttribute : Attribute {
    public GenerateOrderAttribute() {    
    }
  }
}
