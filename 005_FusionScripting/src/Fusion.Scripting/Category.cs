/*
 * Wraps one category as a native system pointer plus an index, and hands out the panels that
 * belong to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

namespace Fusion.Scripting
{
    public class Category
    {
        private unsafe CffPPSystem* fSystem;
        private Int32 fIndex;

        unsafe internal Category(CffPPSystem* ppSystem, Int32 index)
        {
            fSystem = ppSystem;
            fIndex = index;
        }

        public Int32 Index
        {
            get
            {
                return fIndex;
            }
        }

        unsafe public PanelCollection Panels
        {
            get
            {
                // A new PanelCollection is built on each read, passing this category along with
                // the same system pointer.
                return new PanelCollection(fSystem, this);
            }
        }
    }
}
