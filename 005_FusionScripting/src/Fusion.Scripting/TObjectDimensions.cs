/*
 * Creates and wraps a CffScriptedObjDims native object that exposes an object's dimensions. The
 * constructor allocates a native block, builds the object in it, and registers the pointer with
 * the base class through SetScriptObj; disposal later runs Cleanup and then the base disposal. A
 * dependency table keyed by native pointer lets other objects subscribe to this one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
#nullable enable

	/// <summary>
	/// Exposes the dimensions of an object.
	/// </summary>
	public partial class ObjectDimensions : Base, ISubscribable, IDisposable
	{
		
		/// <summary>
		/// Constructor. 
		/// </summary>
		public unsafe ObjectDimensions()
			: base(0)
		{
			bool constructed = false;
			try
			{
				CffScriptedObjDims* scriptObj;
				// Requests 176 bytes from Module1.utBaseAllocPtr; if that returns null, the
				// wrapper is still created, with a null native pointer instead of an exception.
				CffScriptedObjDims* memory = (CffScriptedObjDims*)Module1.utBaseAllocPtr(176UL);
				bool created = false;
				try
				{
					if (memory != null)
					{
						scriptObj = Module1.ConstructScriptedObjDims(memory);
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
					// created becomes true in both branches, so the block is handed to
					// Module1.FreeBytes only when ConstructScriptedObjDims throws part-way.
					if (!created)
					{
						Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)&Module1.FreeBytes, (void*)memory);
					}
				}
				this.fScriptObj = scriptObj;
				this.SetScriptObj(scriptObj);
				GC.KeepAlive(this);
				constructed = true;
			}
			finally
			{
				// If anything after allocation throws, base.Dispose(true) runs before the
				// exception leaves the constructor, so a half-built wrapper is not left
				// undisposed.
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

		internal unsafe CffScriptedObjDims* GetScriptObj()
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

		private unsafe CffScriptedObjDims* fScriptObj;
		private Dictionary<IntPtr, IDisposable>? fDependencies;
		private ISubscribable? fSubscriber;
	}
}
