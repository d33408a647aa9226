/*
 * Enumerates a LegacyArray with a position counter that starts at 0 and is advanced before each
 * read, so items are read at positions 1 through CountArrayItems().
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Fusion.Scripting;

#pragma warning disable CS1591

public partial class LegacyArrayEnumerator<_type> : IEnumerator<_type>
{
    public _type Current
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

    private void ReleaseManaged()
    {
    }

    public virtual bool MoveNext()
    {
        var num = fPos + 1;
        fPos = num;
        var legacyArray = fContainer;
        // With three items, MoveNext returns true at positions 1, 2 and 3, and false on the fourth
        // call.
        return num <= legacyArray.CountArrayItems();
    }

    public virtual void Reset()
    {
        // Back to 0, so the next MoveNext lands on position 1.
        fPos = 0;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseManaged();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
