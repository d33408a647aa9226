/*
 * Exposes a catalogue's units as an enumerable sequence. GetEnumerator hands the stored
 * CatalogueBase to a new UnitsEnumerator, which reads the unit count once when created and builds
 * a fresh Unit wrapper for the current index on every Current read. Each enumerator keeps its own
 * position over the shared container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
	public class Units : IEnumerable<Unit>, IEnumerable
	{
		public virtual IEnumerator<Unit> GetEnumerator()
		{
			return new Units.UnitsEnumerator(this.fContainer);
		}

		public virtual IEnumerator GetEnumeratorAsObject()
		{
			return this.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumeratorAsObject();
		}
		
		internal Units(CatalogueBase container)
		{
			this.fContainer = container;
		}

		public class UnitsEnumerator : IEnumerator<Unit>, IEnumerator
		{
			public unsafe UnitsEnumerator(CatalogueBase container)
			{
				this.fContainer = container;
				this.fPos = -1;
				// The count is read once here, so later changes to the catalogue's unit count are
				// not seen, and Reset does not re-read it.
				this.fItems = Module1.GetCatalogueUnitCount(this.fContainer.GetScriptObj());
				
				GC.KeepAlive(this);
			}

			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					this.ReleaseManaged();
				}
			}
			private void ReleaseManaged()
			{
			}

			public virtual unsafe Unit Current
			{
				get
				{
					Unit result = new Unit(this.fContainer, Module1.GetCatalogueUnit(this.fContainer.GetScriptObj(), (ulong)((long)this.fPos)));
					GC.KeepAlive(this);
					return result;
				}
			}

			public virtual void Reset()
			{
				this.fPos = -1;
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool MoveNext()
			{
				int num = this.fPos + 1;
				this.fPos = num;
				// Position starts at -1, so with a count of 3 the calls return true for 0, 1 and 2
				// and false for 3; Current is meaningful only after a true result.
				return (ulong)((long)num) < this.fItems;
			}

			unsafe object IEnumerator.Current
			{
				get
				{
					Unit result = new Unit(this.fContainer, Module1.GetCatalogueUnit(this.fContainer.GetScriptObj(), (ulong)((long)this.fPos)));
					GC.KeepAlive(this);
					return result;
				}
			}
			
			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}

			private CatalogueBase fContainer;
			private int fPos;
			private ulong fItems;
		}

		public CatalogueBase fContainer;
	}
}
