/*
 * Class with only an empty constructor; it holds no state.
 */
using Fusion.Scripting;

namespace Fusion.Scripting {
  public class Registry {
    public Registry() {
    }
  }

}
