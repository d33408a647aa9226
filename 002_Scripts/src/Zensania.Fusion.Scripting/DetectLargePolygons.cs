/*
 * Scans every drawing in a catalogue and logs each polygon surface with more than 30 points to a
 * tab-separated file named after the catalogue file. The entry method opens the log and writes its
 * header, then WriteOutLargePolygons walks all groups, drawings and surfaces and writes one row
 * per match. Once the log is closed, a message box reports its path.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Fusion.Scripting;


namespace Zensania.Fusion.Scripting
{
    class DetectLargePolygons
    {
        /// <summary>
        /// The log path is CatalogueFileSpec plus a fixed suffix. Each run overwrites the file,
        /// written as UTF-16.
        /// </summary>
        [Main]
        [EntryName("Detect Large Polygons")]
        public static Boolean DetectDrawingsWithLargePolygons (Catalogue cat)
        {
            String logFileSpec = cat.CatalogueFileSpec;
            logFileSpec += "_largePolgons.log";

            String TAB = "\t";

            // Leaving the using block flushes and closes the log before the message box appears,
            // so the file is complete when the user is told where it is.
            using (StreamWriter logFile = new StreamWriter (logFileSpec, false, Encoding.Unicode))
            {
                logFile.Write ("Drawing Group"); logFile.Write (TAB);
                logFile.Write ("Drawing Number"); logFile.Write (TAB);
                logFile.Write ("Surface Number"); logFile.Write (TAB);
                logFile.WriteLine ("Number of Points");
                
                WriteOutLargePolygons (cat, logFile);
            }

            MessageBox.Show ("Finished detecting large polygons in " + cat.CatLongName + ".\nLog file was created at: " + logFileSpec);

            return true;
        }


        /// <summary>
        /// Makes two passes over the groups: the first only sums drawing counts to size the
        /// progress dialog, and the second loads each drawing and checks its surfaces. Group,
        /// drawing and surface indexes all start at 1.
        /// </summary>
        private static void WriteOutLargePolygons (Catalogue cat, StreamWriter logFile)
        {
            String TAB = "\t";

            int totalNumberOfDrawings = 0;
            int numberOfDrawingGroups = cat.CountDrawingGroups();
            for(int dgi = 1; dgi <= numberOfDrawingGroups; ++dgi)
            {
                int i_drawingGroupID = cat.GetNthDrawingGroupID (dgi);
                totalNumberOfDrawings += cat.CountDrawingsFromGroup(i_drawingGroupID);
            }
            ProgressDialog pd = new ProgressDialog(totalNumberOfDrawings);

            pd.ChangeMessage ("Searching Drawings");

            for (int dgi = 1; dgi <= numberOfDrawingGroups; ++dgi)
            {
                int i_drawingGroupID = cat.GetNthDrawingGroupID (dgi);

                int numberOfDrawings = cat.CountDrawingsFromGroup(i_drawingGroupID);
                for (int i = 1; i <= numberOfDrawings; ++i)
                {
                    int i_drawingNumber = cat.GetNthDrawingNumFromGroup (i_drawingGroupID, i);

                    // A null drawing is skipped, but it still advances the progress dialog below.
                    using (Drawing drawing = cat.GetDrawingEx (i_drawingGroupID, i_drawingNumber, false))
                    {
                        if (drawing != null)
                        {
                            int numberOfSurfaces = drawing.CountSurfaces();
                            for (int s = 1; s <= numberOfSurfaces; ++s)
                            {
                                using (Surface surface = drawing.GetNthSurface(s))
                                {
                                    if (surface != null && (ESurfaceType)22/*Poly*/ == surface.Surface_GetType)
                                    {
                                        using (PointsList pointsList = surface.GetPointsList())
                                        {
                                            if (pointsList != null)
                                            {
                                                int numberOfPoints = pointsList.CountPoints();
                                                // Strictly more than 30, so a surface of exactly 30
                                                // points is not logged. Each row holds group ID,
                                                // drawing number, 1-based surface index and point
                                                // count.
                                                if (numberOfPoints > 30)
                                                {
                                                    logFile.Write (i_drawingGroupID); logFile.Write (TAB);
                                                    logFile.Write (i_drawingNumber); logFile.Write (TAB);
                                                    logFile.Write (s); logFile.Write (TAB);
                                                    logFile.WriteLine (numberOfPoints);
                                                }
                                            } // pointsList != null
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Called once per drawing, loaded or not, so the steps match the total counted
                    // in the first pass.
                    pd.Next();
                }
            }
        }

    } // End of Detect Large Polygons Class
} // End of Namespace Zensania.Fusion.Scripting
