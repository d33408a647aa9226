/*
 * Carries the original file name and the duplication context of a room duplication to handlers;
 * both values are fixed at construction and exposed read-only, with no result flag for handlers to
 * set.
 */
using System;

namespace Fusion.Scripting
{
    public class DuplicateRoomEventArgs : EventArgs
    {
        private String fOriginalFile;
        private DuplicateRoomContext fContext;

        public DuplicateRoomEventArgs(String originalFile, DuplicateRoomContext context)
        {
            fOriginalFile = originalFile;
            fContext = context;
        }

        public String OriginalFile
        {
            get
            {
                return fOriginalFile;
            }
        }

        public DuplicateRoomContext Context
        {
            get
            {
                return fContext;
            }
        }
    }
}
