using System.Runtime.ExceptionServices;

namespace Fusion.Scripting {
	/// <summary>
	/// Room class
	/// </summary>
	/// 
	public partial class Room : RoomBase
	{
		/// <summary>
		/// Internal constructor
		/// </summary>
		/// <param name="subscriber"></param>
		/// <param name="scriptObj"></param>
		/// 
		internal unsafe Room(ISubscribable subscriber, CfnRoom * scriptObj) : base(subscriber, scriptObj)
		{   
		}  
	}	
}
