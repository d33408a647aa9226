/*
 * Wraps a CffPPSystem pointer for a post processing system and adds two print helpers that accept
 * FileSpec lists. Each helper converts its file specs to strings with ToString and forwards them
 * to the string-list overload of the same name, passing the print types and printer name along
 * untouched. Disposal runs Cleanup before the base disposal, and dependents are tracked by native
 * pointer.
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
	///     Provided for a legacy script compatibility with FPV. This is the base of all
	///     post processing systems. User can load a machine specific post processing system
	///     to get control over how NC is generated for a particular expansion machine.
	///     
	/// </summary>
	public partial class PPSystemBase : Base, ISubscribable, IDisposable
	{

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

		internal unsafe CffPPSystem* GetScriptObj()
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
					// Subscribing again for a pointer already in the table leaves the existing
					// entry in place.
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

		public void PredefinedPrint(IEnumerable<FileSpec> roomFileSpecList, IEnumerable<int> printTypes)
		{
			// Builds the string list in the enumeration order of roomFileSpecList; an empty
			// sequence forwards an empty list, and a null one throws when GetEnumerator is called.
			List<string> list = new List<string>();
			using (IEnumerator<FileSpec> enumerator = roomFileSpecList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					FileSpec pVal = enumerator.Current;
					list.Add(pVal.ToString());
				}
			}
			// list is a List<string>, so overload resolution picks the string-list PredefinedPrint
			// rather than calling this method again.
			this.PredefinedPrint(list, printTypes);
		}

		public void PredefinedPrintEx(IEnumerable<FileSpec> roomFileSpecList, IEnumerable<int> printTypes, string printerName)
		{
			List<string> list = new List<string>();
			using (IEnumerator<FileSpec> enumerator = roomFileSpecList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					FileSpec pVal = enumerator.Current;
					list.Add(pVal.ToString());
				}
			}
			// Same conversion as PredefinedPrint; printerName is passed through unchanged to the
			// string-list PredefinedPrintEx.
			this.PredefinedPrintEx(list, printTypes, printerName);
		}

		private unsafe CffPPSystem* fScriptObj;
		private Dictionary<IntPtr, IDisposable>? fDependencies;
		private ISubscribable? fSubscriber;
	}
}
