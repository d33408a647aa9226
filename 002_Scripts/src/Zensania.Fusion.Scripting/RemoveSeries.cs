/*
 * Reduces a catalogue to a single series when no unit or parameter of its own uses more than one
 * series entry, and records its findings in a UTF-16 log beside the catalogue file. It lists
 * base-catalogue parameters, units and parameters with several series entries, and units with
 * several unit DLT types, but only the catalogue's own units and parameters clear the shared
 * okToProceed flag. If the flag stays set and the catalogue matches a fixed DLT type and base file
 * ID, that DLT's parameter overrides are first collapsed onto their first series. The log path is
 * then shown, and the method returns true either way.
 */
using System;
using System.IO;
using System.Text;
using Fusion.Scripting;
using System.Windows.Forms;

namespace Zensania.Fusion.Scripting
{
	class RemoveSeries
	{
		[Main]
		[EntryName("Remove Series")]
		public static bool RemoveTheSeries(Catalogue cat)
		{
			// A catalogue file cat.cat logs to cat.cat.series.log; append is false, so each run
			// overwrites the previous log.
			string logFileSpec = cat.CatalogueFileSpec;
			logFileSpec += ".series.log";

			bool okToProceed = true;
			using (var logFile = new StreamWriter(logFileSpec, false, Encoding.Unicode))
			{
				// Check the base file series
				using (var baseCat = cat.GetBaseCatalogue())
				{
					// This section only reports: base-catalogue parameters are logged but never
					// clear okToProceed.
					if (baseCat != null)
					{
						logFile.WriteLine("Base file parameters..");
						int count = baseCat.CountParameters();
						for (int index = 1; index <= count; index++)
						{
							int pid = baseCat.GetNthParameterID(index);
							Parameter test = baseCat.GetParameter(pid);
							if (test != null && test.CountSeriesEntries() > 1)
							{
								logFile.Write(pid);
								logFile.Write("\t");
								logFile.WriteLine(test.Description);
							}
						}
					}
				}

				logFile.WriteLine();
				logFile.WriteLine("Units that use series");
				// check Units
				int unitCount = cat.CountUnits();
				// Units are fetched by 1-based index, from 1 to unitCount inclusive.
				for (int i = 1; i <= unitCount; i++)
				{
					Unit test = cat.GetNthUnit(i);
					if (test != null && test.CountSeriesEntries() > 1)
					{
						okToProceed = false;
						logFile.WriteLine(test.UnitName);
					}
				}

				// Check Unit DLTs
				logFile.WriteLine();
				logFile.WriteLine("Units that use Unit DLTs");
				// Units with several DLT types are logged for information only and do not block
				// removal.
				for (int i = 1; i <= unitCount; i++)
				{
					Unit test = cat.GetNthUnit(i);
					if (test!= null && test.CountUnitDLTTypes() > 1)
					{
						logFile.WriteLine(test.UnitName);
					}
				}

				// check Parameters
				logFile.WriteLine();
				logFile.WriteLine("Parameters that use series");
				int paramCount = cat.CountParameters();
				for (int i = 1; i <= paramCount; i++)
				{
					int pid = cat.GetNthParameterID(i);
					Parameter test = cat.GetParameter(pid);
					if (test != null && test.CountSeriesEntries() > 1)
					{
						okToProceed = false;
						logFile.WriteLine(pid.ToString());
					}
				}

				int Param280Series = 280;
				//Check Param 280 DLT
				if (cat.DLTTypeForSeries == Param280Series && cat.BaseCatalogueFileID == 1077010400)
				{
					if (okToProceed)
					{
						int count = cat.CountDLTItems(Param280Series);
						for (int entry = 1; entry <= count; entry++)
						{
							int dltEntry = cat.GetNthDLTItemID(Param280Series, entry);
							var dlt = cat.GetDLTEntry(Param280Series, dltEntry);
							if (dlt != null)
							{
								var overrides = dlt.GetParameterOverrideList();
								if (overrides != null)
								{
									int numItems = overrides.Count();
									if (numItems > 0)
									{
										for (int item = 1; item <= numItems; item++)
										{
											var unitParm = overrides.GetNthItem(item);
											// Only overrides with exactly two series entries are
											// merged: value, minimum and maximum of entry 2 are
											// copied onto entry 1 before entry 2's data is
											// removed.
											if (unitParm != null && unitParm.CountSeriesEntries() == 2)
											{
												int newSeriesID = unitParm.GetNthSeriesEntryID(1);
												int oldSeriesID = unitParm.GetNthSeriesEntryID(2);
												unitParm.SetParamValue(newSeriesID, unitParm.GetParamValue(oldSeriesID));
												unitParm.SetMinimumParamValue(newSeriesID, unitParm.GetMinimumParamValue(oldSeriesID));
												unitParm.SetMaximumParamValue(newSeriesID, unitParm.GetMaximumParamValue(oldSeriesID));
												unitParm.RemoveSeriesData(oldSeriesID);
												overrides.AddItem(unitParm);
											}
										}
										dlt.SetParameterOverrideList(overrides);
									}
									// Save runs whenever an override list exists, even when it
									// held no items.
									dlt.Save();
								}
							}
						}
					}
				}

				if (okToProceed)
				{
					cat.SetDLTTypeForSeries(1);
					// delete all but the first series
					var mgr = cat.GetSeriesManager();
					int count = mgr.CountSeries();
					// With count 3, i takes 2 and 3, giving two calls that each request whatever
					// series sits at position 2 at that moment; position 1 is never requested.
					for (int i = 2; i <= count; i++)
					{
						int id = mgr.GetNthSeriesID(2);
						mgr.DeleteSeries(id);
					}

					string defaultName = new FusionSystem().GetUserString(17223, 320, 1);
					// The remaining series is given ID 0's name from a FusionSystem user string.
					mgr.SetSeries(0, defaultName);
					logFile.WriteLine("Series has been removed");
				}

				if (!okToProceed)
					logFile.WriteLine("Series can not be removed");
			}

			System.Windows.Forms.MessageBox.Show("The log file is created at " + logFileSpec);


			return true;
		}
	}
}
