/*
 * Lists the custom menus of one menu type for a native system. The collection stores the system
 * pointer and the type and passes both to each new enumerator, which walks a position against an
 * item count; non-generic enumeration routes through GetEnumeratorAsObject to the generic
 * GetEnumerator.
 */
using System;
using System.Collections.Generic;

namespace Fusion.Scripting
{
    public partial class CustomMenuCollection : IEnumerable<CustomMenu>
    {
        unsafe private CffPPSystem* fSystem;
        private effCustomMenuType fMenuType;
        
        #region IEnumerator<CustomMenu> Members
        public partial class CustomMenuEnumerator : IEnumerator<CustomMenu>
        {
            unsafe private CffPPSystem* fSystem;
            private effCustomMenuType fMenuType;
            unsafe private Int32 fPos;
            unsafe private UInt64 fItems;

            private void fnCleanup()
            {
            }

            public virtual Boolean MoveNext()
            {
                // The position is incremented before an unsigned compare: with fItems of 2, moving
                // from 0 to 1 returns true and moving from 1 to 2 returns false, ending the walk.
                return ((UInt64)(++fPos) < fItems);
            }

            public virtual void Reset()
            {
                fPos = 0;
            }

            #region Base Dispose pattern
            protected virtual void Dispose(Boolean disposing)
            {
                if (disposing)
                {
                    fnCleanup();
                }
            }

            public void Dispose()
            {
                // Dispose(true) runs fnCleanup, which holds no work, and then finalization is
                // suppressed; Dispose(false) does nothing.
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
            #endregion
        }
        #endregion

        #region IEnumerable<Fusion.Scripting.CustomMenu> Members

        unsafe public virtual IEnumerator<CustomMenu> GetEnumerator()
        {
            // Each call returns a new enumerator, so separate loops keep separate positions.
            return new CustomMenuEnumerator(fSystem, fMenuType);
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

        #region internal use only

        unsafe internal CustomMenuCollection(CffPPSystem* ppSystem, effCustomMenuType menuType)
        {
            fSystem = ppSystem;
            fMenuType = menuType;
        }
        #endregion
    }
}
