/*
 * Wraps an unmanaged room-object script object and exposes its pointer to other wrapper code
 * through GetScriptObj. Its array-based methods copy the caller's LegacyArrays into lists and call
 * a list overload with those lists by ref. Afterwards they empty each array and refill it from the
 * lists. Dependents subscribe in a dictionary keyed by their script object's address. Disposal
 * runs Cleanup, then the base Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;

using FusionCommon;



namespace Fusion.Scripting {
	/// <summary>
	/// A RoomObj represents a room object or component.
	/// </summary>
	public partial class RoomObjBase : Base, ISubscribable, IDisposable {
		private unsafe CfnRoomObj* fScriptObj;
		private Dictionary<IntPtr, IDisposable> fDependencies;
		private ISubscribable fSubscriber;


		#region methods used by core

		internal unsafe CfnRoomObj* GetScriptObj() { return fScriptObj; }


		#endregion


		#region ISubscribable Members
		public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj) {
			if (fDependencies != null) {
				IntPtr key = new IntPtr(scriptObj);
				// A second subscription with the same pointer keeps the dependency already stored.
				if (!fDependencies.ContainsKey(key))
					fDependencies.Add(key, dependency);
			}
		}
		public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj) {
			if (fDependencies != null) {
				IntPtr key = new IntPtr(scriptObj);
				// The entry is chosen by pointer address only.
				if (fDependencies.ContainsKey(key))
					fDependencies.Remove(key);
			}
		}
		#endregion
		#region +methods (public)

		/// <summary>
		/// Retrieves the bounding points of the room object, within its parent room.
		/// </summary>
		public bool GetBoundingPoints(ref LegacyArray<Distance> theXDist, ref LegacyArray<Distance> theYDist, ref LegacyArray<Distance> theZDist) {
			List<Distance> _theXDistIn = null;
			List<Distance> _theYDistIn = null;
			List<Distance> _theZDistIn = null;
			_theXDistIn = new List<Distance>();
			foreach (Distance _item in theXDist) {
				_theXDistIn.Add(_item);
			}
			_theYDistIn = new List<Distance>();
			foreach (Distance _item in theYDist) {
				_theYDistIn.Add(_item);
			}
			_theZDistIn = new List<Distance>();
			foreach (Distance _item in theZDist) {
				_theZDistIn.Add(_item);
			}
			// The three arrays are rewritten only after this call returns, so if it throws, the
			// caller's arrays keep their old contents. The three lists are passed by ref, so the
			// overload may change their lengths or replace them.
			bool _returnValue = GetBoundingPoints(ref _theXDistIn, ref _theYDistIn, ref _theZDistIn);
			theXDist.EmptyArray();
			foreach (Distance _itemOut in _theXDistIn) {
				theXDist.AddItem(_itemOut);
			}
			theYDist.EmptyArray();
			foreach (Distance _itemOut in _theYDistIn) {
				theYDist.AddItem(_itemOut);
			}
			theZDist.EmptyArray();
			foreach (Distance _itemOut in _theZDistIn) {
				theZDist.AddItem(_itemOut);
			}
			return _returnValue;

		}
		/// <summary>
		/// Returns the object's current alerts in an EAlertType[].
		/// </summary>
		public bool GetAlerts(ref LegacyArray<int> alerts) {
			List<EAlertType> _alertsIn = null;
			_alertsIn = new List<EAlertType>();
			foreach (int _item in alerts) {
				// The cast does no range check. An int such as 9 becomes an EAlertType with no
				// named member and is written back as 9.
				_alertsIn.Add((EAlertType)_item);
			}
			bool _returnValue = GetAlerts(ref _alertsIn);
			alerts.EmptyArray();
			foreach (EAlertType _itemOut in _alertsIn) {
				// Each enum value is written back to the array as its underlying int, for example
				// SurchargeApplied as 3.
				alerts.AddItem((int)_itemOut);
			}
			return _returnValue;

		}
		public void GetCalculatedPrices(ref LegacyArray<CalculatedPrices> basicPrices, ref LegacyArray<CalculatedPrices> tradePrices, ref LegacyArray<CalculatedPrices> retailPrices, ref LegacyArray<CalculatedPrices> retailIncVatPrices) {
			List<CalculatedPrices> _basicPricesIn = null;
			List<CalculatedPrices> _tradePricesIn = null;
			List<CalculatedPrices> _retailPricesIn = null;
			List<CalculatedPrices> _retailIncVatPricesIn = null;
			_basicPricesIn = new List<CalculatedPrices>();
			foreach (CalculatedPrices _item in basicPrices) {
				_basicPricesIn.Add(_item);
			}
			_tradePricesIn = new List<CalculatedPrices>();
			foreach (CalculatedPrices _item in tradePrices) {
				_tradePricesIn.Add(_item);
			}
			_retailPricesIn = new List<CalculatedPrices>();
			foreach (CalculatedPrices _item in retailPrices) {
				_retailPricesIn.Add(_item);
			}
			_retailIncVatPricesIn = new List<CalculatedPrices>();
			foreach (CalculatedPrices _item in retailIncVatPrices) {
				_retailIncVatPricesIn.Add(_item);
			}
			// All four price lists are filled before this call, and the arrays are refilled from
			// them after it. The arrays are refilled in order basic, trade, retail, then retail
			// including VAT.
			GetCalculatedPrices(ref _basicPricesIn, ref _tradePricesIn, ref _retailPricesIn, ref _retailIncVatPricesIn);
			basicPrices.EmptyArray();
			foreach (CalculatedPrices _itemOut in _basicPricesIn) {
				basicPrices.AddItem(_itemOut);
			}
			tradePrices.EmptyArray();
			foreach (CalculatedPrices _itemOut in _tradePricesIn) {
				tradePrices.AddItem(_itemOut);
			}
			retailPrices.EmptyArray();
			foreach (CalculatedPrices _itemOut in _retailPricesIn) {
				retailPrices.AddItem(_itemOut);
			}
			retailIncVatPrices.EmptyArray();
			foreach (CalculatedPrices _itemOut in _retailIncVatPricesIn) {
				retailIncVatPrices.AddItem(_itemOut);
			}

		}
		public void GetEdges(ref LegacyArray<Edge> edgeInfo) {
			List<Edge> _edgeInfoIn = null;
			_edgeInfoIn = new List<Edge>();
			foreach (Edge _item in edgeInfo) {
				_edgeInfoIn.Add(_item);
			}
			// As in the other wrappers, the array is cleared and rebuilt from the list the
			// overload leaves behind.
			GetEdges(ref _edgeInfoIn);
			edgeInfo.EmptyArray();
			foreach (Edge _itemOut in _edgeInfoIn) {
				edgeInfo.AddItem(_itemOut);
			}

		}


		#endregion
		#region +enums (public)
		/// <summary>
		/// Defines the possible non-render alerts that may exist against an object.
		/// </summary>
		public enum EAlertType {

			/// <summary>
			/// These values are listed by name, not by number. GetAlerts converts them to and from
			/// the ints 1 to 6 by casting.
			/// </summary>
			CataloguePriceMismatch=2,

			ColourDifference=6,

			DescriptionDifference=5,

			NonStandardConverted=1,

			OrderDimDifference=4,

			SurchargeApplied=3,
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

		/// <summary>
		/// Both branches call the base Dispose in a finally. The false branch also calls
		/// GC.SuppressFinalize after Cleanup.
		/// </summary>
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
