using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
    public partial class CatalogueBase : Base, ISubscribable, IDisposable
    {
        /// <summary>
        /// The script catalogue type enumerations
        /// </summary>
        public enum ECatalogueType
        {
            /// <summary>
            /// The appliance cat
            /// </summary>
            Appliance = 1,
            /// <summary>
            /// The base cat
            /// </summary>
            Base = 3,
            /// <summary>
            /// The child cat
            /// </summary>
            Child = 5,
            /// <summary>
            /// The graphic cat
            /// </summary>
            Graphic = 2,
            /// <summary>
            /// The main cat
            /// </summary>
            Main = 0,
            /// <summary>
            /// The master cat
            /// </summary>
            Master = 4,
            kCatalogueTypeSales = 6,
        }

        /// <summary>
        /// Set which Unit List that you wish to return from the Catalogue.
        /// </summary>
        public enum EUnitListType
        {
            /// <summary>
            /// The angled cut.
            /// </summary>
            AngledCut = 302,
            /// <summary>
            /// The centre cut out.
            /// </summary>
            CentreCutOut = 304,
            /// <summary>
            /// The concave edge arc.
            /// </summary>
            ConcaveEdgeArc = 315,
            /// <summary>
            /// The concave radius.
            /// </summary>
            ConcaveRadius = 308,
            /// <summary>
            /// The convex edge arc.
            /// </summary>
            ConvexEdgeArc = 316,
            /// <summary>
            /// The convex radius.
            /// </summary>
            ConvexRadius = 309,
            /// <summary>
            /// The countertop.
            /// </summary>
            WorktopSlab = 201,
            /// <summary>
            /// The double cut.
            /// </summary>
            DoubleCut = 301,
            /// <summary>
            /// The edging.
            /// </summary>
            Edging = 313,
            /// <summary>
            /// The triple cut.
            /// </summary>
            TripleCut = 303,
            /// <summary>
            /// The upstands.
            /// </summary>
            Upstand = 314,
        }

        /// <summary>
        /// The drawing import error/feedback enumerations
        /// </summary>
        public enum EImportDrawingStatus
        {
            /// <summary>
            /// User cancelled
            /// </summary>
            Cancelled = 4,
            /// <summary>
            /// The drawing already exists in the OpenCatalogue.
            /// </summary>
            DrawingAlreadyExists = 22,
            /// <summary>
            /// The drawing group does not exist within the OpenCatalogue.
            /// </summary>
            DrawingGroupDoesNotExist = 21,
            /// <summary>
            /// File could not be located
            /// </summary>
            FileNotFound = 2,
            /// <summary>
            /// Invalid View Axis
            /// </summary>
            InvalidAxes = 20,
            /// <summary>
            /// File did not load
            /// </summary>
            InvalidDrawingFormat = 1,
            /// <summary>
            /// The drawing number specified was invalid.
            /// </summary>
            InvalidDrawingNumber = 23,
            /// <summary>
            /// There are no suitable surfaces to import within the drawing.
            /// </summary>
            NoSuitableSurfacesInDrawing = 24,
            /// <summary>
            /// Drawings successfully imported
            /// </summary>
            Succeeded = 0,
            /// <summary>
            /// File did not load
            /// </summary>
            UnknownFailure = 3,
            /// <summary>
            /// The file is not a supported format.
            /// </summary>
            UnsupportDrawingFileFormat = 25,
        }
    

        /// <summary>
        /// The value is used to define whether a Euro Style Handle Type (EDLT option 3 / DLT Type L) prompt should be suppressed, shown normally or shown with the default selection highlighted
        /// </summary>
        public enum EDLTTypePromptStatus
        {
            /// <summary>
            /// The prompt is displayed in its normal state, allowing the user to select their preferred option.
            /// </summary>
            Default = 1,
            /// <summary>
            /// The prompt is suppressed. Selecting a handle on a door front will place it in its centralized default position. Euro style handles (option 3) will be automatically reset to their default position when opening/closing the front.
            /// </summary>
            Never = 2,
            /// <summary>
            /// The prompt is displayed with the default option (centralized) highlighted.
            /// </summary>
            Standard = 0,
        }

        /// <summary>
        /// The internal Script Pointer Cast Object.
        /// </summary>
        private unsafe CcgSSCatalogue* fScriptObj;
        /// <summary>
        /// The internal subscribed dependencies dictionary.
        /// </summary>
        private Dictionary<IntPtr, IDisposable> fDependencies;

        /// <summary>
        /// The subscriber.
        /// </summary>
        private ISubscribable fSubscriber;

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="_disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool _disposing)
        {
            // Both branches run Cleanup first and then the base disposal. The base call sits in a
            // finally, so the base part is still released when Cleanup throws, and the exception
            // then carries on to the caller.
            if (_disposing)
            {
                try
                {
                    Cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }

            }
            else
            {
                // This branch runs when _disposing is false. Unlike the branch above, it also
                // calls GC.SuppressFinalize after Cleanup, and it passes false to the base.
                try
                {
                    Cleanup();
                    GC.SuppressFinalize(this);
                }
                finally
                {
                    base.Dispose(false);
                }

            }
        }

        /// <summary>
        /// Gets the script object.
        /// </summary>
        internal unsafe CcgSSCatalogue* GetScriptObj()
        {
            // No null or disposal check is made here. The caller receives whatever fScriptObj
            // holds at the time of the call.
            return fScriptObj;
        }

        /// <summary>
        /// Subscribes the specified dependency.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="scriptObj">The script object.</param>
        public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
        {
            // When fDependencies is null the call does nothing and no dependency is recorded.
            if (fDependencies != null)
            {
                // The key is the native object's address. Two wrappers around the same native
                // object therefore map to a single entry.
                IntPtr ptr = new IntPtr(scriptObj);
                // A repeated address is ignored and the first dependency stays registered.
                // Dictionary.Add would throw on a duplicate key without this check.
                if (!fDependencies.ContainsKey(ptr))
                {
                    fDependencies.Add(ptr, dependency);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the specified dependency.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <param name="scriptObj">The script object.</param>
        public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
        {
            // When the dictionary is null the call returns without any effect.
            if (fDependencies != null)
            {
                // The entry is matched on the native address alone. Whichever dependency was
                // stored under that address is the one dropped.
                IntPtr ptr = new IntPtr(scriptObj);
                // An address that was never subscribed leaves the dictionary as it was.
                if (fDependencies.ContainsKey(ptr))
                {
                    fDependencies.Remove(ptr);
                }
            }
        }

        /// <summary>
        /// Gets all the drawing groups and drawings.
        /// </summary>
        /// <param name="drawingGroupIDs">Duplicates are removed. The original list can be either filled or empty. If it is empty, all the drawing groups are returned.</param>
        /// <param name="drawingIDs">Duplicates are removed. The orig list can be either filled or empty. If it is empty, all the drawings are returned.</param>
        /// <param name="includeBaseFile">Should we include base file drawings?</param>
        public void GetAllGroupsAndDrawings(ref LegacyArray<int> drawingGroupIDs, ref LegacyArray<int> drawingIDs, [MarshalAs(UnmanagedType.U1)] bool includeBaseFile)
        {
            // The LegacyArray contents are copied into Lists so that the List-based overload can
            // do the work. Per the parameter docs, an empty input list asks for every group or
            // drawing.
            List<int> groupIdList = new List<int>();
            foreach (int groupId in drawingGroupIDs)
            {
                groupIdList.Add(groupId);
            }
            List<int> drawingIdList = new List<int>();
            foreach (int drawingId in drawingIDs)
            {
                drawingIdList.Add(drawingId);
            }
            // If this call throws, both ref arrays are left untouched, because they are only
            // emptied after it returns.
            this.GetAllGroupsAndDrawings(ref groupIdList, ref drawingIdList, includeBaseFile);
            // The caller's array is cleared and refilled rather than replaced, so the same
            // instance carries the results back. Its order follows groupIdList as the overload
            // left it.
            drawingGroupIDs.EmptyArray();
            foreach (int groupId in groupIdList)
            {
                drawingGroupIDs.AddItem(groupId);
            }
            // Drawing IDs get the same clear-and-refill, in the order of drawingIdList.
            drawingIDs.EmptyArray();
            foreach (int drawingId in drawingIdList)
            {
                drawingIDs.AddItem(drawingId);
            }
        }

        /// <summary>
        /// Takes a list of drawing files and imports them into the current Catalogue.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <param name="drawingGroupNumber">The drawing group number.</param>
        /// <param name="startDrawingNumber">The start drawing number.</param>
        /// <param name="flipX">if set to <c>true</c> [flip x].</param>
        /// <param name="flipY">if set to <c>true</c> [flip y].</param>
        /// <param name="flipZ">if set to <c>true</c> [flip z].</param>
        /// <param name="xAxis">The x axis.</param>
        /// <param name="yAxis">The y axis.</param>
        /// <param name="zAxis">The z axis.</param>
        /// <param name="drawnConsistently">if set to <c>true</c> [drawn consistently].</param>
        /// <returns></returns>
        public EImportDrawingStatus ImportDrawings(IEnumerable<FileSpec> files, int drawingGroupNumber, int startDrawingNumber, [MarshalAs(UnmanagedType.U1)] bool flipX, [MarshalAs(UnmanagedType.U1)] bool flipY, [MarshalAs(UnmanagedType.U1)] bool flipZ, EDirection xAxis, EDirection yAxis, EDirection zAxis, [MarshalAs(UnmanagedType.U1)] bool drawnConsistently)
        {
            // Each FileSpec is turned into a string with ToString before the call is passed on. An
            // empty sequence gives an empty list, which is still handed over.
            List<string> fileNames = new List<string>();
            foreach (FileSpec file in files)
            {
                fileNames.Add(file.ToString());
            }
            // The status from the string-based overload is returned unchanged.
            return this.ImportDrawings(fileNames, drawingGroupNumber, startDrawingNumber, flipX, flipY, flipZ, xAxis, yAxis, zAxis, drawnConsistently);
        }

        /// <summary>
        /// Gets the units.
        /// </summary>
        /// <value>The units.</value>
        public Units Units { get { return fUnits; } }

        /// <summary>
        /// The internal Units object.
        /// </summary>
        private Units fUnits;
    }
}
