/*
 * Marker attribute with no data; ScriptManager matches CLOSEWINDOW entry-point methods by it.
 */
using System;

namespace Fusion.Scripting {
  public class ClosingRoomAttribute : Attribute {
    public ClosingRoomAttribute() {    
    }
  }

}
