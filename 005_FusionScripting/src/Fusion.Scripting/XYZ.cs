using System;
using System.Runtime.InteropServices;

namespace Fusion.Scripting {
	/// <summary>
	/// Special data structure for handling xyz positions
	/// </summary>
	/// <typeparam name="_T"></typeparam>
	/// 
	public class XYZ<_T>
	{
		/// <summary>
		/// x
		/// </summary>
		public _T X;

		/// <summary>
		/// y
		/// </summary>
		public _T Y;

		/// <summary>
		/// z
		/// </summary>
		public _T Z;

		/// <summary>
		/// Check for equality
		/// </summary>
		/// <param name="first"></param>
		/// <param name="second"></param>
		/// <returns></returns>
		/// 
		[return: MarshalAs (UnmanagedType.U1)]
		public static bool operator ==(XYZ<_T> first, XYZ<_T> second)
		{
			if (object.ReferenceEquals (first, second))
				return true;
			if (object.ReferenceEquals (first, null) || object.ReferenceEquals (second, null))
				return false;
			return (object.Equals (first.X, second.X) && object.Equals (first.Y, second.Y) && object.Equals (first.Z, second.Z));
		}

		/// <summary>
		/// Check for inequality
		/// </summary>
		/// <param name="first"></param>
		/// <param name="second"></param>
		/// <returns></returns>
		/// 
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(XYZ<_T> first, XYZ<_T> second)
		{
			return !(first == second);
		}
	}
}
