/*
 * Walks a LegacyArray by position: MoveNext moves forward first and then checks against
 * CountArrayItems, and Current reads the container at the position reached, so the positions run
 * from 1 up to the count.
 */
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 1591

namespace Fusion.Scripting
{
    /// <summary>
    /// Script container enumerator.
    /// </summary>
    public partial class LegacyArrayEnumerator<_type>:IEnumerator<_type>
    {
        public virtual _type Current
        {
            get
            {
                return fContainer[fPos];
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public LegacyArrayEnumerator(LegacyArray<_type> container)
        {
            fContainer = container;
            fPos = 0;
        }

        private void DisposeManaged()
        {
        }

        /// <summary>
        /// With 3 items, successive calls move to 1, 2 and 3 and return true, then move to 4 and
        /// return false; an empty container returns false on the first call.
        /// </summary>
        public virtual bool MoveNext()
        {
            fPos++;
            return fPos <= fContainer.CountArrayItems();
        }

        public virtual void Reset()
        {
            fPos = 0;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
