/*
 * Marker attribute with no data; ScriptManager matches CONNECT_DATABASE entry-point methods by it.
 */
using System;

namespace Fusion.Scripting {
  public class ConnectDatabaseAttribute : Attribute {
    public ConnectDatabaseAttribute() {
    }
  }
}
