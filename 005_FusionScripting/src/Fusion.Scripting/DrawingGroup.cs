/*
 * Partial managed wrapper over a native CcgDrawingGroup pointer, with the same address-keyed
 * dependency tracking and Dispose routing as the other wrappers. Its two swap methods take pairs
 * of LegacyArray<Int32>, copy each array into a fresh list and call the List-based overload of the
 * same name. They then rewrite both arrays in place from whatever the lists hold afterwards.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Fusion.Scripting
{
    using Int64=System.Int64;
    using CsString = System.String;
    
    public partial class DrawingGroup : Base, ISubscribable, System.IDisposable
    {
        #region Fields
        
        private unsafe CcgDrawingGroup * fScriptObj;
        
         /// <summary>
         /// One dependency per native address; if this is null, Subscribe and Unsubscribe skip all
         /// work.
         /// </summary>
         private Dictionary<IntPtr, System.IDisposable> fDependencies;     
         private ISubscribable fSubscriber;
        #endregion
        
        #region Destructor/Constructor
        private void Destroy() {
            Cleanup();
        }
        private void FinalizeNative() {
            Cleanup();
            GC.SuppressFinalize(this);
        }
        internal unsafe CcgDrawingGroup * GetScriptObj() {
            return fScriptObj;
        }
        public virtual unsafe void Subscribe(System.IDisposable dependency, CssObject *scriptObj) {
            if (fDependencies != null) {
                IntPtr p = (IntPtr) scriptObj;
                // A duplicate pointer keeps its first entry instead of making Add throw.
                if (!fDependencies.ContainsKey(p)) {
                    fDependencies.Add(p, dependency);
                }
            }
        }
        public virtual unsafe void Unsubscribe(System.IDisposable dependency, CssObject *scriptObj) {
            if (fDependencies != null) {
                IntPtr p = (IntPtr) scriptObj;
                // An unknown pointer is ignored.
                if (fDependencies.ContainsKey(p)) {
                    fDependencies.Remove(p);
                }
            }            
        }
        
        #endregion
        
        #region Methods
        #region Method 75
        
        
        /// <summary>
        /// Works as a copy-in, copy-out bridge. Example: fromIDs [4, 9] and toIDs [2] become the
        /// lists [4, 9] and [2]; if the overload leaves them as [4] and [5, 6], then fromIDs ends
        /// as [4] and toIDs as [5, 6].
        /// </summary>
        public void GetColourSwaps
       
             (
           ref LegacyArray<Int32> fromIDs, ref LegacyArray<Int32> toIDs)
       {
            

            List<Int32> toList = null;
			List<Int32> fromList = null;
           var list = new List<Int32>();
            foreach (var fromID in (fromIDs)) {
                list.Add(fromID);
            }
            

            
           fromList = list;
           // A new list is needed here; appending to the same one would make fromList and toList
           // the same list and mix both ID sets.
           list = new List<Int32>();
            foreach (var toID in (toIDs)) {
                list.Add(toID);
            }
            

            
           toList = list;
            

           // Both lists are passed by ref, so the overload may replace them; a null list left
           // behind would make the following foreach throw.
           GetColourSwaps(ref fromList, ref toList);
            
            
           // Clearing first stops old IDs from surviving next to the returned ones; each array's
           // item order follows its list.
           fromIDs.EmptyArray();
            foreach (var fromItem in (fromList)) {
               fromIDs.AddItem(fromItem);
            }
            
            
           toIDs.EmptyArray();
            foreach (var toItem in (toList)) {
               toIDs.AddItem(toItem);
            }
            
        }
        
        #endregion
        #region Method 76
        
        
        /// <summary>
        /// Same copy-in, copy-out steps as GetColourSwaps, bridging to the List overload for alias
        /// link IDs; empty arrays become empty lists and come back holding whatever the overload
        /// adds.
        /// </summary>
        public void GetAliasLinkSwaps
       
             (
           ref LegacyArray<Int32> fromIDs, ref LegacyArray<Int32> toIDs)
       {
            

            List<Int32> toList = null;
			List<Int32> fromList = null;
           var list = new List<Int32>();
            foreach (var fromID in (fromIDs)) {
                list.Add(fromID);
            }
            

            
           fromList = list;
           // A fresh list, so toList does not share storage with fromList.
           list = new List<Int32>();
            foreach (var toID in (toIDs)) {
                list.Add(toID);
            }
            

            
           toList = list;
            

           GetAliasLinkSwaps(ref fromList, ref toList);
            
            
           fromIDs.EmptyArray();
            foreach (var fromItem in (fromList)) {
               fromIDs.AddItem(fromItem);
            }
            
            
           toIDs.EmptyArray();
            foreach (var toItem in (toList)) {
               toIDs.AddItem(toItem);
            }
            
        }
        #endregion
        #endregion
        
        /// <summary>
        /// Explicit disposal goes through Destroy and finalization through FinalizeNative; the
        /// finally still calls base.Dispose if either throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try { Destroy(); } finally { base.Dispose(true);}
                return;
            }
            try { FinalizeNative(); } finally { base.Dispose(false);}
        }
    }
}
