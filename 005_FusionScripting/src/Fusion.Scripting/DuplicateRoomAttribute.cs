/*
 * Marker attribute with no data; ScriptManager matches DUPLICATE_ROOM entry-point methods by it.
 */
using System;

namespace Fusion.Scripting {
  public class DuplicateRoomAttribute : Attribute {
    public DuplicateRoomAttribute() {    
    }
  }
}
