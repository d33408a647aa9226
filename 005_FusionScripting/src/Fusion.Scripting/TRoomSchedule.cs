/*
 * Wraps a CffSSOrder pointer representing a room order and defines where the order can be
 * delivered. Cleanup runs before the base disposal on either path, and dependents are kept in a
 * table keyed by native pointer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
#nullable enable

	/// <summary>
	///     
	///     A Room Order represents an entity that can be delivered to the user as a single
	///     package (example would be Customer 100, Fitting Drawing #1, revision 5.1).
	///     
	/// </summary>
	public partial class RoomOrderObj : Base, ISubscribable, IDisposable
	{
		/// <summary>
		/// Members carry implicit values Customer 0, Dealer 1 and Other 2; inserting a member
		/// before Other would shift its value, so new members go at the end.
		/// </summary>
		public enum EDeliveryAddressType
		{
			Customer,
			Dealer,
			Other
		}
		
		[HandleProcessCorruptedStateExceptions]
		protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Explicit disposal returns from inside the try, so the finally runs
			// base.Dispose(true) and the finalizer-path block below is skipped.
			if (disposing)
			{
				try
				{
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

		internal unsafe CffSSOrder* GetScriptObj()
		{
			return this.fScriptObj;
		}

		public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
		{
			if (this.fDependencies != null)
			{
				IntPtr intPtr = new IntPtr((void*)scriptObj);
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

		private unsafe CffSSOrder* fScriptObj;
		private Dictionary<IntPtr, IDisposable>? fDependencies;
		private ISubscribable? fSubscriber;
	}
}
