/*
 * Wraps a CffSSEdge pointer for a room edge and names the shapes an edge can take. Disposal and
 * pointer-keyed dependency tracking work as in the other wrappers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
#nullable enable

	/// <summary>
	///     A Room edge determines the linkage from one side of a room to another, it manages
	///     how views are displayed and also information about how objects are connected.
	/// </summary>
	public partial class Edge : Base, ISubscribable, IDisposable
	{
		/// <summary>
		/// Values are explicit (Normal 0, ArcConvex 1, ArcConcave 2, EdgeArcConvex 3,
		/// EdgeArcConcave 4) and the declaration order differs, so keep the numbers rather than
		/// relying on position.
		/// </summary>
		public enum EEdgeShape
		{
			ArcConcave = 2,
			ArcConvex = 1,
			EdgeArcConcave = 4,
			EdgeArcConvex = 3,
			Normal = 0,
		}

		[HandleProcessCorruptedStateExceptions]
		protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Cleanup runs before the base disposal; if it throws, the finally still runs
					// base.Dispose(true) and the exception continues upward.
					this.Dispose();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			try
			{
				this.Finalizer();
			}
			finally
			{
				base.Dispose(false);
			}
		}
		private unsafe void Dispose()
		{
			this.Cleanup();
		}

		private unsafe void Finalizer()
		{
			this.Cleanup();
			GC.SuppressFinalize(this);
		}

		internal unsafe CffSSEdge* GetScriptObj()
		{
			return this.fScriptObj;
		}

		public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
		{
			if (this.fDependencies != null)
			{
				IntPtr intPtr = new IntPtr((void*)scriptObj);
				// Skips a pointer already present, so only the first dependency for each native
				// object is kept.
				if (!this.fDependencies.ContainsKey(intPtr))
				{
					this.fDependencies.Add(intPtr, dependency);
				}
			}
		}

		public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
		{
			if (this.fDependencies != null)
			{
				IntPtr intPtr = new IntPtr((void*)scriptObj);
				if (this.fDependencies.ContainsKey(intPtr))
				{
					this.fDependencies.Remove(intPtr);
				}
			}
		}

		private unsafe CffSSEdge* fScriptObj;
		private Dictionary<IntPtr, IDisposable>? fDependencies;
		private ISubscribable? fSubscriber;
	}
}
