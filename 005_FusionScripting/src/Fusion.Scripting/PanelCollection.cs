using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;


namespace Fusion.Scripting {
	/// <summary>
	/// Panel class
	/// </summary>
	/// 
	public class Panel
	{
		/// <summary>
		/// A panel holds only the system pointer, category and index. Buttons builds a new
		/// collection on every read.
		/// </summary>
		private unsafe CffPPSystem* fSystem;
		private Category fCategory;
		private int fIndex;

		internal unsafe Panel(CffPPSystem* ppSystem, Category category, int index)
		{
			fSystem = ppSystem;
			fCategory = category;
			fIndex = index;            
		}
		
		/// <summary>
		/// Panel index
		/// </summary>
		public int Index => fIndex;
		/// <summary>
		/// Panel category
		/// </summary>
		public Category Category => fCategory;
		/// <summary>
		/// Read-only collection of custom definitions
		/// </summary>
		public unsafe CustomButtonCollection Buttons => new CustomButtonCollection(fSystem, this);
    }

	/// <summary>
	/// Collection of panels
	/// </summary>
	/// 
	public partial class PanelCollection : IEnumerable<Panel>
	{
		#region Declarations

		/// <summary>
		/// Panel collection iterator class
		/// </summary>
		/// 
		public partial class PanelEnumerator : IEnumerator<Panel> 
		{
			private unsafe CffPPSystem * fSystem;
			private Category fCategory;
			private int fPos;
			private ulong fItems;

			private void Finalizer()
			{
			}
            
			/// <summary>
			/// Current iterator entry
			/// </summary>
			public virtual unsafe Panel Current => new Panel (fSystem, fCategory, fPos);

			/// <summary>
			/// Each read of Current builds a new Panel, so two reads give distinct objects for the
			/// same index.
			/// </summary>
			unsafe Object IEnumerator.Current => new Panel(fSystem, fCategory, fPos);

			/// <summary>
			/// Move to the next entry in the collection.
			/// </summary>
			/// <returns>Returns false when the collection end is reached</returns>
			/// 
			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool MoveNext()
			{
				// Increments before comparing. From -1 with fItems 3, calls return true at 0, 1
				// and 2, then false at 3.
				return (ulong) (++fPos) < fItems;
			}

			/// <summary>
			/// Resets the iterator to the start of the collection
			/// </summary>
			/// 
			public virtual void Reset()
			{
				// Sits before the first panel so the next MoveNext lands on index 0.
				fPos = -1;
			}

			/// <summary>
			/// Finaliser
			/// </summary>
			/// 
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				// Finalizer has no body, so disposing frees nothing held by the enumerator.
				if (disposing)
					Finalizer();
			}

			/// <summary>
			/// Finaliser
			/// </summary>
			/// 
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		#endregion Declarations

		private unsafe CffPPSystem *fSystem;
		
		private Category fCategory;

        
		#region Interfaces

		/// <summary>
		/// Returns Iterator for an enumeration.
		/// </summary>
		/// <returns>Enumerator</returns>
		/// 
		public virtual unsafe IEnumerator<Panel> GetEnumerator()
		{
			// Each call returns a fresh enumerator over the same system pointer and category.
			return new PanelEnumerator(fSystem, fCategory);
		}

		/// <summary>
		/// Returns non-generic iterator for an enumeration.
		/// </summary>
		/// 
		public virtual IEnumerator GetEnumeratorAsObject()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Routed through GetEnumeratorAsObject, so overriding that also changes non-generic
		/// enumeration.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumeratorAsObject();
		}
		/// <summary>
		/// Index property, from 0 to (Count - 1)
		/// </summary>
		public unsafe Panel this[int index]
		{
			get {
				// Valid range is 0 to Count - 1. When Count is 0 the upper bound is -1, so every
				// index throws.
				if (index >= 0 && index <= Count - 1)
					return new Panel (fSystem, fCategory, index);
				else 
					throw new ArgumentOutOfRangeException("Invalid index " + index);
			}
		}

		// Internal constructor
		internal unsafe PanelCollection (CffPPSystem * ppSystem, Category category)
		{
			fSystem = ppSystem;
			fCategory = category;
		}
		#endregion Interfaces
	}
}
