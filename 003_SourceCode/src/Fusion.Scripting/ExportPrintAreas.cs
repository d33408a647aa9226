

/*
 * Exports the named view "*Plan" five times in a row through one shared NamedViewExportSettings
 * object. The steps check how the export handles valid print area names, partly unknown names,
 * wholly unknown names and an empty list. Each step runs only when the previous ExportNamedView
 * call returned true, so the first failure skips every later step and becomes the result. Because
 * the settings object is reused, any value a step does not set again carries over from the steps
 * before it, such as pixel size, quality, DPI, border and export type.
 */
namespace Fusion.Scripting
{
	public class ExportPrintAreas
	{
        #region UserStrings Setup
        private static FusionSystem kSystem = new FusionSystem();
        #endregion

        [MainAttribute()]
        public static bool Main(Room theRoom)
        {
			return TestExportPrintAreas(theRoom);
        }

		private static bool TestExportPrintAreas(Room room)
		{
			string viewName		= "*Plan";

			string printAreaName = "PA1";
			string printArea2= "PA3";
						
			bool showInfoBlock = false;
			bool showLegend = false;

			// Replace swaps each backslash for the platform's separator, so the path is unchanged
			// on Windows and becomes C:/Exports/... where the separator is a forward slash.
			string exportLocation = "C:\\Exports\\ExportTwoPrintAreas\\TestRoom_Plan.BMP".Replace('\\', System.IO.Path.DirectorySeparatorChar);
			var pixelsX = 1024;
			var pixelsY = 768;			

			// export print areas PA1 & PA3
			var exportSettings = new NamedViewExportSettings();
			exportSettings.SetExportType(EExportImageFormatType.BMP);
			exportSettings.SetExportLocation(exportLocation);
			exportSettings.SetPixelsX(pixelsX);
			exportSettings.SetPixelsY(pixelsY);
			exportSettings.SetIncludeBorder(true);
			exportSettings.SetIncludeInfoBlock(showInfoBlock);
			exportSettings.SetQuality(100);
			exportSettings.SetIncludeLegendList(showLegend);
			exportSettings.SetDPI(72);
			// Print area use is off here even though two names are added; the third step is the
			// only one that turns it on.
			exportSettings.SetUsePrintAreas(false); 
			exportSettings.AddPrintAreaName(printAreaName);
			exportSettings.AddPrintAreaName(printArea2);

			var success = room.ExportNamedView(viewName, exportSettings);
			
			// export a wrong print area together with PA3
			if (success)
			{				
				printAreaName = "PA10"; // doesn't exist
				
				exportLocation = "C:\\Exports\\ExportWrongPrintAreas\\TestRoom_Plan.JPEG".Replace('\\', System.IO.Path.DirectorySeparatorChar);
				exportSettings.SetExportType(EExportImageFormatType.JPEG);
				exportSettings.SetExportLocation(exportLocation);

				exportSettings.ClearPrintAreaNames();				
				exportSettings.AddPrintAreaName(printAreaName); // 1
				exportSettings.AddPrintAreaName(printArea2); // 2

				success = room.ExportNamedView(viewName, exportSettings);
			}
			
			// export only wrong print areas
			if (success)
			{
				printArea2 = "PA30"; // doesn't exist
				exportLocation = "C:\\Exports\\ExportAllWrongPrintAreas\\TestRoom_Plan.PDF".Replace('\\', System.IO.Path.DirectorySeparatorChar);					
				exportSettings.SetExportType(EExportImageFormatType.PDF);
				exportSettings.SetExportLocation(exportLocation);
				exportSettings.SetUsePrintAreas(true);

				exportSettings.ClearPrintAreaNames();
				exportSettings.AddPrintAreaName(printAreaName); // 1
				exportSettings.AddPrintAreaName(printArea2); // 2
				
				success = room.ExportNamedView(viewName, exportSettings);
			}
			
			// export nothing
			if (success)
			{
				printArea2 = "PA30"; // doesn't exist
				exportLocation = "C:\\Exports\\ExportNothing\\TestRoom_Plan.PNG".Replace('\\', System.IO.Path.DirectorySeparatorChar);					
				exportSettings.SetExportType(EExportImageFormatType.PNG);
				exportSettings.SetExportLocation(exportLocation);
				// The name list is not cleared in this step, so it still holds PA10 and PA30 from
				// the step before; the new value of printArea2 is never added to it.
				exportSettings.SetUsePrintAreas(false);
				
								
				success = room.ExportNamedView(viewName, exportSettings);
			}
			
			// export the entire view
			if (success)
			{
				printArea2 = "PA30"; // doesn't exist
				exportLocation = "C:\\Exports\\ExportEntireView\\TestRoom_Plan.PNG".Replace('\\', System.IO.Path.DirectorySeparatorChar);					
				// No export type is set here, so this step keeps PNG from the step before.
				exportSettings.SetExportLocation(exportLocation);
				exportSettings.SetUsePrintAreas(false);
				
				exportSettings.ClearPrintAreaNames();
								
				success = room.ExportNamedView(viewName, exportSettings);
			}

			return success;
		}
	}
}
