using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting {
	/// <summary>
	/// Catalogue Class.
	/// </summary>
	/// 
	public partial class Catalogue : CatalogueBase {
		/// <summary>
		/// Empty dateTime const.
		/// </summary>
		/// 
		public static readonly DateTime EmptyDateTime;
		/// <summary>
		/// Pool Size of a cube, in metres.
		/// </summary>
		/// 
		private int kpsCubeSize;
		/// <summary>
		/// Size of a provider, in cubes.
		/// </summary>
		/// 
		private int kpsProviderSize;
		/// <summary>
		/// Size of the world, in providers.
		/// </summary>
		/// 
		private int kpsWorldSize;
		/// <summary>
		/// Origin.
		/// </summary>
		/// 
		private double kpsOrigin;
		/// <summary>
		/// X viewpoint, in absolute coordinates.
		/// </summary>
		/// 
		private double kpsCubeViewpointX;
		/// <summary>
		/// Y viewpoint, in absolute coordinates.
		/// </summary>
		/// 
		private double kpsCubeViewpointY;
		/// <summary>
		/// Z viewpoint, in absolute coordinates.
		/// </summary>
		/// 
		private double kpsCubeViewpointZ;
		/// <summary>
		/// Cube viewpoint angle, in degrees.
		/// </summary>
		/// 
		private double kpsCubeViewAngle;
		/// <summary>
		/// Eye position, in metres.
		/// </summary>
		/// 
		private double kpsEyePositionOffset;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="subscriber"></param>
		/// <param name="scriptObj"></param>
		/// 
		public unsafe Catalogue(ISubscribable subscriber, CcgSSCatalogue * scriptObj): base(subscriber, scriptObj)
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
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Compacts a catalogue.
		/// </summary>
		/// <param name="UTF8"></param>
		/// <returns></returns>
		/// 
		public unsafe int Compact([MarshalAs(UnmanagedType.U1)] bool UTF8)
		{
			// Set up storage mode
			var value = UTF8 ? CgrDataBase.eStorageMode.UTF8 : CgrDataBase.eStorageMode.ASCII;

			var result = Module1.cgCompactCat(Module1.GetCatalogueInstance (GetScriptObj()), null, value);
			GC.KeepAlive (this);
			return result;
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
