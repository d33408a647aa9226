/*
 * Menu event arguments carrying one Unit, fixed at construction and read-only.
 */
namespace Fusion.Scripting {
  public class UnitEventArgs : MenuEventArgs {
    private Unit fUnit;
    public UnitEventArgs(Unit unit) {
      fUnit = unit;
    }
    public Unit Unit {
      get {
        return fUnit;
      }
    }
  }
}
