using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;

using FusionCommon;



namespace Fusion.Scripting {
	public partial class RoomBase : Base, ISubscribable, IDisposable {
		private unsafe CfnRoom* fScriptObj;
		private Dictionary<IntPtr, IDisposable> fDependencies;
		private ISubscribable fSubscriber;
		private RoomObjs fRoomObjs;
		private CatRefs fCatRefs;


		#region methods used by core

		internal unsafe CfnRoom* GetScriptObj() { return fScriptObj; }

		#endregion



		#region ISubscribable Members
		public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj) {
			if (fDependencies != null) {
				IntPtr key = new IntPtr(scriptObj);
				if (!fDependencies.ContainsKey(key))
					fDependencies.Add(key, dependency);
			}
		}
		public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj) {
			if (fDependencies != null) {
				IntPtr key = new IntPtr(scriptObj);
				if (fDependencies.ContainsKey(key))
					fDependencies.Remove(key);
			}
		}
		#endregion
		#region +methods (public)

		/// <summary>
		/// Returns the worktop edge information of the room in a WorktopEdge[].
		/// </summary>
		public EGetWorktopEdgesStatus GetWorktopEdges(ref LegacyArray<WorktopEdge> worktopEdges) {
			List<WorktopEdge> _worktopEdgesIn = null;
			_worktopEdgesIn = new List<WorktopEdge>();
			foreach (WorktopEdge _item in worktopEdges) {
				_worktopEdgesIn.Add(_item);
			}
			EGetWorktopEdgesStatus _returnValue = GetWorktopEdges(ref _worktopEdgesIn);
			worktopEdges.EmptyArray();
			foreach (WorktopEdge _itemOut in _worktopEdgesIn) {
				worktopEdges.AddItem(_itemOut);
			}
			return _returnValue;

		}
		public void GetManfDiscounts(ref LegacyArray<CatRef> catRefs, ref LegacyArray<Double> percentages) {
			List<CatRef> _catRefsIn = null;
			List<Double> _percentagesIn = null;
			_catRefsIn = new List<CatRef>();
			foreach (CatRef _item in catRefs) {
				_catRefsIn.Add(_item);
			}
			_percentagesIn = new List<Double>();
			foreach (Double _item in percentages) {
				_percentagesIn.Add(_item);
			}
			GetManfDiscounts(ref _catRefsIn, ref _percentagesIn);
			catRefs.EmptyArray();
			foreach (CatRef _itemOut in _catRefsIn) {
				catRefs.AddItem(_itemOut);
			}
			percentages.EmptyArray();
			foreach (Double _itemOut in _percentagesIn) {
				percentages.AddItem(_itemOut);
			}

		}
		public void GetCategoryDiscounts(ref LegacyArray<int> reportCats, ref LegacyArray<Double> percentages) {
			List<EReportCategory> _reportCatsIn = null;
			List<Double> _percentagesIn = null;
			_reportCatsIn = new List<EReportCategory>();
			foreach (int _item in reportCats) {
				_reportCatsIn.Add((EReportCategory)_item);
			}
			_percentagesIn = new List<Double>();
			foreach (Double _item in percentages) {
				_percentagesIn.Add(_item);
			}
			GetCategoryDiscounts(ref _reportCatsIn, ref _percentagesIn);
			reportCats.EmptyArray();
			foreach (EReportCategory _itemOut in _reportCatsIn) {
				reportCats.AddItem((int)_itemOut);
			}
			percentages.EmptyArray();
			foreach (Double _itemOut in _percentagesIn) {
				percentages.AddItem(_itemOut);
			}

		}
		public bool TrackRoomChanges(ref LegacyArray<RoomObj> changedObjs, ref LegacyArray<RoomObj> newObjs, ref bool deletedObjs) {
			List<RoomObj> _changedObjsIn = null;
			List<RoomObj> _newObjsIn = null;
			_changedObjsIn = new List<RoomObj>();
			foreach (RoomObj _item in changedObjs) {
				_changedObjsIn.Add(_item);
			}
			_newObjsIn = new List<RoomObj>();
			foreach (RoomObj _item in newObjs) {
				_newObjsIn.Add(_item);
			}
			bool _returnValue = TrackRoomChanges(ref _changedObjsIn, ref _newObjsIn, ref deletedObjs);
			changedObjs.EmptyArray();
			foreach (RoomObj _itemOut in _changedObjsIn) {
				changedObjs.AddItem(_itemOut);
			}
			newObjs.EmptyArray();
			foreach (RoomObj _itemOut in _newObjsIn) {
				newObjs.AddItem(_itemOut);
			}
			return _returnValue;

		}
		public void GetMovieNames(ref LegacyArray<string> MovieNames) {
			List<string> _MovieNamesIn = null;
			_MovieNamesIn = new List<string>();
			foreach (string _item in MovieNames) {
				_MovieNamesIn.Add(_item);
			}
			GetMovieNames(ref _MovieNamesIn);
			MovieNames.EmptyArray();
			foreach (string _itemOut in _MovieNamesIn) {
				MovieNames.AddItem(_itemOut);
			}

		}




		#endregion
		#region +properties (public)
		public RoomObjs RoomObjs { get { return fRoomObjs; } }
		public CatRefs CatRefs { get { return fCatRefs; } }

		#endregion
		#region +enums (public)

		/// <summary>
		/// Specifies what type of address is represented by a given instance of the Address class.
		/// </summary>
		public enum EAddressType {

			/// <summary>
			/// Delivery address for supply of materials, which could differ from the customer's main location.
			/// </summary>
			Delivery=2,

			/// <summary>
			/// Main location of the customer.
			/// </summary>
			Home=1,

			/// <summary>
			/// Site location where any installation services are to be provided by the supplier
			/// </summary>
			Installation=3,

			/// <summary>
			/// Address to which invoices are sent.
			/// </summary>
			Invoice=4,

			/// <summary>
			/// Any other family of customer's addresses.
			/// </summary>
			Other=5,
		}

		/// <summary>
		/// Defines the way in wich a block gets used within a room.
		/// </summary>
		public enum EBlockInRoomType {

			NoBlockInRoom=0,

			RetailAndTradeBlock=2,

			RetailBlockOnly=1,

			RetailNoTrade=4,

			TradeBlockOnly=3,
		}

		/// <summary>
		/// Defines whether a block was successfully evaluated.
		/// </summary>
		public enum EBlockResult {

			/// <summary>
			/// The block was not evaluated.
			/// </summary>
			Aborted=2,

			/// <summary>
			/// The block was evaluated successfully.
			/// </summary>
			Succeeded=1,

			BlockInValid = 3,
		
			ExistingBlockKeptAndBlockEvalAborted = 7,
		
			ExistingBlockKeptAndBlockEvalSucceeded = 5,
		
			ExistingBlockRemovedAndBlockEvalAborted = 6,
		
			ExistingBlockRemovedAndBlockEvalSucceeded = 4,
		}


		/// <summary>
		/// Specifies the type of any given Email stored against a customer.
		/// </summary>
		public enum EEmailType {

			/// <summary>
			/// Email type 1 or nominally, business email.
			/// </summary>
			Type1=22,

			/// <summary>
			/// Email type 2 or nominally, private email.
			/// </summary>
			Type2=23,

			/// <summary>
			/// Email type 3 or nominally, personal email.
			/// </summary>
			Type3=24,
		}

		/// <summary>
		/// Specifies the final data type of any given piece of generic data.
		/// </summary>
		public enum EGenDataType {

			/// <summary>
			/// The data is Boolean. That is, it is either true or false.
			/// </summary>
			Boolean=3,

			/// <summary>
			/// The data is in the form of a date & time, sourced from the host computer.
			/// </summary>
			Date=2,

			/// <summary>
			/// The data is numeric, i.e. it holds an integer value.
			/// </summary>
			Numeric=1,

			/// <summary>
			/// The data is simple text. <EM>Note </EM>this can be either single line or multiple lines.
			/// </summary>
			Text=0,

			/// <summary>
			/// The data is a text list, where the user can select multiple options from a list.
			/// </summary>
			TextList=4,
		}

		/// <summary>
		/// These are the available export types for a GeometryExport.
		/// </summary>
		public enum EGeometryExportType {

			/// <summary>
			/// An Autodesk Exchange file.
			/// </summary>
			Axel=7,

			/// <summary>
			/// A Collada (.dae) file file.
			/// </summary>
			Collada=3,

			/// <summary>
			/// A 2D AutoCAD file.
			/// </summary>
			DXF2D=2,

			/// <summary>
			/// A 3D AutoCAD file.
			/// </summary>
			DXF3D=1,

			/// <summary>
			/// A WaveFront (.obj) file.
			/// </summary>
			Obj=4,

			/// <summary>
			/// A Google SketchUp file.
			/// </summary>
			Sketchup=6,

			/// <summary>
			/// A StereoLithography file.
			/// </summary>
			Stl=5,
		}


		/// <summary>
		/// The main lighting theme of rendered lighting.
		/// </summary>
		public enum ELightingTheme {

			ClearSky=1,

			Cloudy=2,

			MiddaySun=3,

			Night=4,

			NoTheme=0,

			Sunrise=5,

			Sunset=6,
		}

		/// <summary>
		/// Specifies what type of phone number is represented by a given instance of the Phone class.
		/// </summary>
		public enum EPhoneType {

			Assistant=1,

			Business=2,

			Business2=3,

			BusinessFax=4,

			Callback=5,

			Car=6,

			Company=7,

			/// <summary>
			/// Telephone number for deliveries.
			/// </summary>
			Delivery=14,

			/// <summary>
			/// Delivery fax.
			/// </summary>
			DeliveryFax=15,

			Home=8,

			Home2=9,

			HomeFax=10,

			/// <summary>
			/// Integrated Services Digital Network.
			/// </summary>
			ISDN=11,

			/// <summary>
			/// Number for installation operatives.
			/// </summary>
			Installation=16,

			/// <summary>
			/// Installation Site Fax Number
			/// </summary>
			InstallationFax=17,

			/// <summary>
			/// Invoice number.
			/// </summary>
			Invoice=18,

			/// <summary>
			/// Phone number used for sending or recieving faxes regaring invoices.
			/// </summary>
			InvoiceFax=19,

			Mobile=12,

			Other=20,

			OtherFax=21,

			Pager=13,
		}
		#endregion
		#region IDisposable Members

		void __IDispose_Dispose() {
			Cleanup();
		}

		void __IDispose_DisposeAndMemFree() {
			Cleanup();
			GC.SuppressFinalize(this);
		}

		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) {
				try {
					__IDispose_Dispose();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				try {
					__IDispose_DisposeAndMemFree();
				}
				finally {
					base.Dispose(false);
				}
			}
		}
		#endregion
	}
}
