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
			bool flag = false;
			try
			{
				CffSSClashInfo* ptr;
				CffSSClashInfo* ptr2 = (CffSSClashInfo*)Module1.utBaseAllocPtr(56UL);
				CffSSClashInfo* ptr3 = (CffSSClashInfo*)ptr2;
				bool flag2 = false;
				try
				{
					if (ptr2 != null)
					{
						ptr = Module1.ConstructSSClashInfo(ptr3);
						flag2 = true;
					}
					else
					{
						ptr = null;
						flag2 = true;
					}
				}
				finally
				{
					if (!flag2)
					{
						Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)&Module1.FreeBytes, (void*)ptr3);
					}
				}
				this.fScriptObj = ptr;
				this.SetScriptObj(ptr);
				GC.KeepAlive(this);
				flag = true;
			}
			finally
			{
				if (!flag)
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
