/*
 * Creates and wraps a CffSSClashInfo native object. The constructor requests a 56-byte native
 * block, constructs the clash-info object in place through Module1.ConstructSSClashInfo, stores
 * the pointer both locally and in the base class via SetScriptObj, and disposes the base if any
 * step throws. Disposal runs Cleanup before base.Dispose, and Subscribe and Unsubscribe keep a
 * table of dependents keyed by native pointer address.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
#nullable enable

	public partial class ClashInfo : Base, ISubscribable, IDisposable
	{
		/// <summary>
		/// Constructor. 
		/// </summary>
		public unsafe ClashInfo()
			: base(0)
		{
			bool constructed = false;
			try
			{
				CffSSClashInfo* scriptObj;
				CffSSClashInfo* memory = (CffSSClashInfo*)Module1.utBaseAllocPtr(56UL);
				bool created = false;
				try
				{
					// A null block from utBaseAllocPtr is not treated as an error: scriptObj
					// becomes null and construction carries on.
					if (memory != null)
					{
						scriptObj = Module1.ConstructSSClashInfo(memory);
						created = true;
					}
					else
					{
						scriptObj = null;
						created = true;
					}
				}
				finally
				{
					if (!created)
					{
						Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)&Module1.FreeBytes, (void*)memory);
					}
				}
				this.fScriptObj = scriptObj;
				this.SetScriptObj(scriptObj);
				// GC.KeepAlive keeps this wrapper reachable until the native pointer has been
				// stored and registered, so it cannot be collected in the middle of construction.
				GC.KeepAlive(this);
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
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

		internal unsafe CffSSClashInfo* GetScriptObj()
		{
			return this.fScriptObj;
		}
		
		public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
		{
			if (this.fDependencies != null)
			{
				IntPtr intPtr = new IntPtr((void*)scriptObj);
				// Duplicates by address are skipped, so a repeated Subscribe keeps the first
				// dependency.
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

		private unsafe CffSSClashInfo* fScriptObj;
		private Dictionary<IntPtr, IDisposable>? fDependencies;
		private ISubscribable? fSubscriber;
	}
}
