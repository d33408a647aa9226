/*
 * Exposes the backstage custom buttons of a native system as an enumerable, indexable collection.
 * No button is cached: each indexer read and each Current read builds a new CustomButton through
 * FromBackstage from the system pointer and a position. The enumerator keeps its own copy of the
 * system pointer, a position and an item count. Add appends by inserting at Count.
 */
using System;
using System.Collections.Generic;

namespace Fusion.Scripting
{
    public partial class CustomBackstageButtonCollection : IEnumerable<CustomButton>
    {
        unsafe private CffPPSystem* fSystem;
        
        #region IEnumerator<CustomButton> Members
        public partial class CustomBackstageButtonEnumerator : IEnumerator<CustomButton>
        {
            unsafe private CffPPSystem* fSystem;
            /// <summary>
            /// MoveNext increments this before comparing it with fItems, and Current reads whatever
            /// value it holds.
            /// </summary>
            unsafe private Int32 fPos;
            unsafe private UInt64 fItems;

            private void fnCleanup()
            {
            }

            unsafe public virtual CustomButton Current
            {
                get
                {
                    // A new wrapper is built on every read, so two reads at the same position
                    // return separate objects.
                    return CustomButton.FromBackstage(fSystem, fPos);
                }
            }

            unsafe object System.Collections.IEnumerator.Current
            {
                get
                {
                    return CustomButton.FromBackstage(fSystem, fPos);
                }
            }

            public virtual Boolean MoveNext()
            {
                // Pre-increment then compare. With fItems 2 and fPos 0, the first call makes fPos
                // 1 and returns true, and the next makes it 2 and returns false. The cast makes a
                // negative position compare as a very large value, which returns false.
                return ((UInt64)(++fPos) < fItems);
            }

            public virtual void Reset()
            {
                fPos = 0;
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
        #endregion

        #region IEnumerable<Fusion.Scripting.CustomButton> Members

        unsafe public virtual IEnumerator<CustomButton> GetEnumerator()
        {
            // Each call creates an independent enumerator over the same system pointer, so
            // separate loops do not share a position.
            return new CustomBackstageButtonEnumerator(fSystem);
        }

        public virtual System.Collections.IEnumerator GetEnumeratorAsObject()
        {
            return GetEnumerator();            
        }
        #endregion
        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic path goes through GetEnumeratorAsObject, so an override of that
            // method affects both enumeration routes.
            return GetEnumeratorAsObject();
        }
        #endregion

        #region public methods

        public void Add(CustomButton button)
        {
            // Inserting at the current Count places the button after every existing one.
            Insert(Count, button);
        }

        unsafe public CustomButton this[Int32 index]
        {
            get
            {
                CustomButton ctrl;
                ctrl = CustomButton.FromBackstage(fSystem, index);
                // Range is judged only by FromBackstage returning null; the index is not checked
                // against Count first.
                if (ctrl == null)
                {
                    throw new ArgumentOutOfRangeException("Invalid index : " + index);
                }
                return ctrl;
            }
        }
        #endregion
        #region internal use only

        unsafe internal CustomBackstageButtonCollection(CffPPSystem* ppSystem)
        {
            fSystem = ppSystem;
        }
        #endregion
    }
}
