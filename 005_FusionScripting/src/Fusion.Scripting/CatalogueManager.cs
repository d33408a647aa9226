using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace Fusion.Scripting {
	/// <summary>
	/// Class handling catalogue access
	/// </summary>
	/// 
	public partial class CatalogueManager : Manager
	{
		/// <summary>
		/// New style constructor
		/// </summary>
		/// 
		public CatalogueManager (UserFoldersMode legacyFolders) : base (IntPtr.Zero, legacyFolders)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// 
		public CatalogueManager() : base(IntPtr.Zero, UserFoldersMode.LegacyFolders)
		{
		}

		/// <summary>
		/// Open a catalogue
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="access"></param>
		/// <returns>Opened catalogue</returns>
		/// 
		public Catalogue OpenCatalogue(string fileName, FileAccess access)
		{
			return OpenCatalogue(fileName, access, false, null);
		}

		/// <summary>
		/// Open a catalogue
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns>Opened catalogue</returns>
		/// 
		public Catalogue OpenCatalogue(string fileName)
		{
			return OpenCatalogue(fileName, FileAccess.Read);
		}

		/// <summary>
		/// Close a catalogue
		/// </summary>
		/// <param name="catalogue"></param>
		/// 
		public void CloseCatalogue(Catalogue catalogue)
		{
			if (catalogue != null)
				catalogue.Dispose();
		}

		/// <summary>
		/// Force close a catalogue
		/// </summary>
		/// <param name="catalogue"></param>
		/// 
		public unsafe void ForceCloseCatalogue(Catalogue catalogue)
		{
			Module1.cgCloseCat (Module1.GetCatalogueInstance (catalogue.GetScriptObj ()), null);
			GC.KeepAlive (this);
		}

        // Unsubscribes dependent
        public override unsafe void Unsubscribe(IDisposable @object, CssObject* scriptObj)
        {
            if (fDependencies != null)
            {
                var key = new IntPtr (scriptObj);

                if (fDependencies.ContainsKey (key))
                {
                    int lastError = 0;
                    var catalogue = @object as Catalogue;
                    if (catalogue != null)
                    {
                        var cat = catalogue.GetScriptObj();
                        if (cat != null)
                            lastError = Module1.cgCloseCat(Module1.GetCatalogueInstance(cat), null);
                        
                        fLastError = lastError;
                    }

                    fDependencies.Remove (key);
                }
            }

			GC.KeepAlive (this);
        }
	}
}
