/*
 * Makes a PriceTableList walkable with foreach: GetEnumerator creates a fresh
 * PriceTablesEnumerator over the container, which reads the native price-table count once through
 * Module1.GetPriceTableCount and fetches one entry per position through Module1.GetPriceTable.
 * Every read of Current builds a new PriceTable wrapper from the container and the native result.
 * Enumerators hold only the container, a position and a count, so their Dispose has nothing to
 * release.
 */
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Fusion.Scripting
{
    public class PriceTables : IEnumerable<PriceTable>
    {
        public class PriceTablesEnumerator : IEnumerator<PriceTable>
        {
            private PriceTableList fContainer;

            /// <summary>
            /// Starts at -1, before the first item; MoveNext must return true before Current is
            /// read.
            /// </summary>
            private int fPos;

            /// <summary>
            /// Count captured in the constructor; Reset does not re-read it, so native additions or
            /// removals after that are not seen.
            /// </summary>
            private ulong fItems;

            public unsafe PriceTablesEnumerator(PriceTableList container)
            {
                fContainer = container;
                fPos = -1;
                fItems = Module1.GetPriceTableCount(fContainer.GetScriptObj());
                // Keeps the enumerator reachable until the native count call has returned.
                GC.KeepAlive(this);
            }

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            public unsafe virtual PriceTable Current
            {
                get
                {
                    CcgSSPriceTableList* list = fContainer.GetScriptObj();
                    // The int position is passed as an unsigned index, and a new PriceTable is
                    // created on each read, so two reads at one position give two separate
                    // wrappers.
                    PriceTable result = new PriceTable(fContainer, Module1.GetPriceTable(list, (ulong)fPos));
                    GC.KeepAlive(this);
                    return result;
                }
            }

            unsafe object IEnumerator.Current
            {
                get
                {
                    CcgSSPriceTableList* list = fContainer.GetScriptObj();
                    PriceTable result = new PriceTable(fContainer, Module1.GetPriceTable(list, (ulong)fPos));
                    GC.KeepAlive(this);
                    return result;
                }
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                fPos++;
                // fPos has just been incremented from at least -1, so it is not negative and the
                // unsigned compare is plain: with 3 tables, MoveNext returns true at positions 0,
                // 1 and 2 and false at 3.
                return (ulong)(long)fPos < fItems;
            }

            public virtual void Reset()
            {
                // Rewinds to before the first item but keeps the count read at construction.
                fPos = -1;
            }
        }
        public PriceTableList fContainer;

        public virtual IEnumerator<PriceTable> GetEnumerator()
        {
            // Each call gets its own cursor, so nested or repeated loops over the same collection
            // do not interfere.
            return new PriceTablesEnumerator(fContainer);
        }

        public virtual IEnumerator GetEnumeratorAsObject()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumeratorAsObject();
        }

        internal PriceTables(PriceTableList container)
        {
            fContainer = container;
        }
    }
}
