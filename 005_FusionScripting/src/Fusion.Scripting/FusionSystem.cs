using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Reflection;

using static Fusion.Scripting.UserFoldersMode;


namespace Fusion.Scripting {
	/// <summary>
	/// Class handling dll access
	/// </summary>
	/// 
	public class FusionSystem : FusionSystemBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// 
		public FusionSystem() 
		{
		}

		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="subscriber"></param>
		/// <param name="scriptObj"></param>
		/// 
		internal unsafe FusionSystem(ISubscribable subscriber, CssSystem * scriptObj) : base(subscriber, scriptObj)
		{
		}

		/// <summary>
		/// Destructor
		/// </summary>
		/// 
		private void Destructor()
		{
			// Cleanup
			Cleanup();
		}

		/// <summary>
		/// Finaliser
		/// </summary>
		/// 
		private void Finalizer() 
		{
			// Cleanup
			Cleanup();
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Returns the full path of the assembly which is current executing
		/// </summary>
		/// 
		public string ScriptFileSpec {
			get {
				string scriptFileSpec = null;
				var stack = new StackTrace(1, true);
				var frames = stack.GetFrames();

				if (frames.Length > 0) {
					var method = frames [0].GetMethod ();
					scriptFileSpec = method.DeclaringType.Assembly.Location;
				}

				return scriptFileSpec;
			}
		}

        /// <summary>
        /// The mode used for the \Users folder locations.
        /// </summary>
        public UserFoldersMode UserFoldersMode
        {
            get
            {
                var mode = Module1.utGetUserFoldersMode();
                GC.KeepAlive(this);
                return (UserFoldersMode) mode;
            }
        }

        /// <summary>
        /// Finaliser
        /// </summary>
        /// 
        [HandleProcessCorruptedStateExceptions()]
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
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
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					// Finalise
					Finalizer();
				}
				finally
				{
					// Call inherited dispose
					base.Dispose(false);
				}
			}
		}
	}
}
