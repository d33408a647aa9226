/*
 * Wraps a CffSSBlockSummary pointer for a room summary and adds a bridge from LegacyArray<int> to
 * a List<int>-based overload for asking whether a balance group has transfer groups. The bridge
 * copies the array into a list, calls the list overload by reference, then rewrites the array from
 * whatever list comes back. Disposal and pointer-keyed dependency tracking work as in the other
 * wrappers.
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
	///     A Room Summary acts as a way to discover information of an entire room. This includes
	///     any clashing information, resource profiles, worktop edges and orders.
	///     
	/// </summary>
	public partial class BlockSummary : Base, ISubscribable, IDisposable
	{

		[return: MarshalAs(UnmanagedType.U1)]
		public bool BalanceGroupHasTransferGroups(int balanceGroupID, ref LegacyArray<int> TransferGroupIDs)
		{
			List<int>? list = null;
			list = new List<int>();
			using (IEnumerator<int> enumerator = TransferGroupIDs.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int item = enumerator.Current;
					list.Add(item);
				}
			}
			// The list overload may change or replace list; its bool result is returned only after
			// the array has been refilled.
			bool result = this.BalanceGroupHasTransferGroups(balanceGroupID, ref list);
			// The array is emptied and refilled rather than updated in place, so it ends up
			// exactly matching the list; for example, input [4, 7] and a returned list [4, 7, 9]
			// leave the array holding [4, 7, 9].
			TransferGroupIDs.EmptyArray();
			using (List<int>.Enumerator enumerator2 = list.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					int pVal = enumerator2.Current;
					TransferGroupIDs.AddItem(pVal);
				}
				return result;
			}
		}
		
		[HandleProcessCorruptedStateExceptions]
		protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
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

		internal unsafe CffSSBlockSummary* GetScriptObj()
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

		private unsafe CffSSBlockSummary* fScriptObj;
		private Dictionary<IntPtr, IDisposable>? fDependencies;
		private ISubscribable? fSubscriber;
	}
}
