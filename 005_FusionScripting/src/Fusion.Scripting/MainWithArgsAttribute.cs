/*
 * Marker attribute with no data; ScriptManager matches MAIN_WITH_ARGS entry-point methods by it.
 */
using System;
using System.Runtime.CompilerServices;

namespace Fusion.Scripting {
  public class MainWithArgsAttribute : Attribute {
    public MainWithArgsAttribute() {
    }
  }
}
