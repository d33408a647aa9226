using System;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting {
	/// <summary>
	/// Room Object Class
	/// </summary>
	/// 
	public partial class RoomObj : RoomObjBase
	{
		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="subscriber"></param>
		/// <param name="scriptObj"></param>
		/// 
		internal unsafe RoomObj(ISubscribable subscriber, CfnRoomObj * scriptObj) : base(subscriber, scriptObj)
		{
		}

		/// <summary>
		/// Destructor
		/// </summary>
		/// 
		private void Destructor()
		{
			Cleanup();
		}

		/// <summary>
		/// Finaliser
		/// </summary>
		/// 
		private void Finalizer()
		{
			Cleanup();
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Finaliser
		/// </summary>
		/// 
		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destructor();
				}
				finally
				{
					// Call inherited dispose
					base.Dispose (true);
				}
			}
			else
			{
				try
				{
					// Finalise
					Finalizer ();
				}
				finally
				{
					// Call inherited dispose
					base.Dispose (false);
				}
			}
		}
	}
}
