/*
 * Marker attribute with no data; ScriptManager matches OPENWINDOW entry-point methods by it.
 */
using System;

namespace Fusion.Scripting {
  public class OpenCreateRoomAttribute : Attribute {
    public OpenCreateRoomAttribute() {    
    }
  }
}
