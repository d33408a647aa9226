/*
 * Exposes the categories of a native system as an enumerable collection and an indexer, each item
 * being a new Category built from the shared system pointer and a position. The enumerator keeps a
 * position and an item count and advances by incrementing first, while the non-generic paths all
 * route to the generic GetEnumerator.
 */
using System;
using System.Collections.Generic;

namespace Fusion.Scripting
{
    public partial class CategoryCollection : IEnumerable<Category>
    {
        unsafe private CffPPSystem* fSystem;

        #region IEnumerator<Category> Members
        public partial class CategoryEnumerator : IEnumerator<Category>
        {
            private unsafe CffPPSystem* fSystem;
            private Int32 fPos;
            private UInt64 fItems;

            private void fnCleanup()
            {
            }

            unsafe public virtual Category Current
            {
                get
                {
                    // Each read builds a new Category, so two reads at one position give distinct
                    // objects that share the same index.
                    return new Category(fSystem, fPos);
                }
            }

            unsafe object System.Collections.IEnumerator.Current
            {
                get
                {
                    return new Category(fSystem, fPos);
                }
            }

            public virtual Boolean MoveNext()
            {
                // The position is bumped before the test and compared as unsigned against the
                // count; with fItems of 3, moving from 1 to 2 returns true and moving from 2 to 3
                // returns false.
                return ((UInt64)(++fPos) < fItems);
            }

            public virtual void Reset()
            {
                fPos = 0;
            }

            #region Base Dispose pattern

            protected virtual void Dispose(Boolean disposing)
            {
                // fnCleanup holds no work, so disposal releases nothing beyond suppressing
                // finalization, and Dispose(false) does nothing at all.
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
            #endregion
        }
        #endregion

        #region IEnumerable<Fusion.Scripting.Category> Members

        unsafe public virtual IEnumerator<Category> GetEnumerator()
        {
            return new CategoryEnumerator(fSystem);
        }

        public virtual System.Collections.IEnumerator GetEnumeratorAsObject()
        {
            return GetEnumerator();
        }
        #endregion
        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumeratorAsObject();
        }
        #endregion

        #region public methods

        unsafe public Category this[Int32 index]
        {
            get
            {
                // The index is handed to Category unchecked, so its range is not validated here.
                return new Category(fSystem, index);
            }
        }
        #endregion
        #region internal use only ######################################################
        unsafe internal CategoryCollection(CffPPSystem* ppSystem)
        {
            fSystem = ppSystem;
        }
        #endregion
    }
}
