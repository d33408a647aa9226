/*
 * Display name for a tagged method, optionally tied to one culture; several may sit on a method,
 * and GetMethods prefers an exact culture match, then a culture-less name, then the type name.
 */
using System;

namespace Fusion.Scripting {
  [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] 
  public class EntryNameAttribute : Attribute {
    private String fCulture;
    private String fName;
    public EntryNameAttribute(String culture, String name) {
      fCulture = culture;
      fName = name;
    }
    public EntryNameAttribute(String name) {     
      fCulture = null;
      fName = name;
    }

    public String Culture {
      get {
        return fCulture;
      }
    }

    public String Name {
      get {
        return fName;
      }
    }
  }
}
