/*
 * Wraps a native file-library pointer that internal code supplies; CatLib never allocates that
 * pointer itself. Count and the indexer query the native library directly, and Clear empties it.
 * Add forwards a Catalogue's fields to AddFile. GC.KeepAlive follows each native call, so the
 * wrapper stays reachable until that call has returned.
 */
using System;

namespace Fusion.Scripting
{
    public partial class CatLib : IDisposable
    {
        /// <summary>
        /// Holds one library entry. Its fields follow the argument order of AddFile.
        /// </summary>
        public class CatLibDetails
        {
            public string FileName;
            public int Id;
            public string Name;
            public CatalogueBase.ECatalogueType Type;
            public int ParentId;
            public bool Retired;
        }

        unsafe CcgFileLibrary* fLibrary;

        internal unsafe CatLib(CcgFileLibrary * library)
        {
            fLibrary = library;
        }

        unsafe public Int32 Count
        {
            get
            {
                UInt64 result = Module1.fclibLenGetInfo(fLibrary);
                GC.KeepAlive(this);
                // The native count is 64-bit. In the default unchecked context, the cast to Int32
                // truncates any value above Int32.MaxValue.
                return (Int32)result;
            }
        }

        unsafe public Int32 this[Int32 index]
        {
            get
            {
                // No bounds check happens here. A negative index becomes a huge unsigned value,
                // for example -1 becomes 18446744073709551615.
                Int32 result = Module1.fclibValGetInfo(fLibrary, (UInt64)index);
                GC.KeepAlive(this);
                return result;
            }
        }

        public void Add(Catalogue cat)
        {
            // Retired is always passed as false for catalogues added this way.
            AddFile(cat.CatalogueFileSpec, cat.CatalogueUniqueID, cat.CatLongName, cat.CatalogueType, cat.ParentCatalogueUniqueID, false);
        }

        unsafe public void Clear()
        {
            Module1.fclibClrR(fLibrary);
            GC.KeepAlive(this);
        }

        unsafe internal CcgFileLibrary* GetLibrary()
        {
            return fLibrary;
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                fnCleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
