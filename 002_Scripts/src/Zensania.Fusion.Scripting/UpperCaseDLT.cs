/*
 * Capitalises the first character of DLT entry names, colour string names and unit descriptions in
 * a catalogue, saving each item it changes and counting the changes. Three passes run in order
 * against one Windows-1252 log next to the catalogue, each writing a tab-separated line for every
 * item it visits, changed or not, showing the final text. UpdateDescription decides for all three
 * passes whether a string changes, and the summed count is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
	class UpperCaseDLT
	{
		[Main]
		[EntryName("UpperCase 1st DLT Entries/Colour strings/Unit descriptions")]
		public static bool UpperCaseDLTAndColourStrings(Catalogue cat)
		{
			var fileSpec = cat.CatalogueFileSpec + "_dltinfo.txt";

			int total = 0;
			using (var logFile = new StreamWriter(fileSpec, false, Encoding.GetEncoding(1252)))
			{
				total += ProcessDLTEntries(cat, logFile);
				total += ProcessColourStrings(cat, logFile);
				total += ProcessUnitDescriptions(cat, logFile);
			}

			System.Windows.Forms.MessageBox.Show("Done, Total changes = " + total.ToString());

			return true;
		}

		/// <summary>
		/// Upper-cases only the first character and returns true only when that altered the string:
		/// "red" becomes "Red" and returns true, while "Red", "9red", null and "" return false and
		/// leave name as it was.
		/// </summary>
		private static bool UpdateDescription(ref string name)
		{
			bool updated = false;
			
			if (!string.IsNullOrEmpty(name))
			{
				char[] chars = name.ToCharArray();
				chars[0] = Char.ToUpper(chars[0]);

				string result = new string(chars);
				if (result != name)
				{
					updated = true;
					name = result;
				}
			}
			return updated;
		}

		private static int ProcessDLTEntries(Catalogue cat, StreamWriter logFile)
		{
			int total = 0;
			const string TAB = "\t";

			int typeIndex = cat.CountDLTTypes();
			for (int t = 1; t <= typeIndex; t++)
			{
				int dltID = cat.GetNthDLTType(t);
				int dltCount = cat.CountDLTItems(dltID);
				// Gathering IDs into a set means an ID returned more than once is processed and
				// logged once; HashSet enumeration order is not guaranteed, so log order may
				// differ from catalogue order.
				HashSet<int> values = new HashSet<int>();
				for (int dltIndex = 1; dltIndex <= dltCount; dltIndex++)
				{
					int dltEntry = cat.GetNthDLTItemID(dltID, dltIndex);
					values.Add(dltEntry);
				}

				foreach (int dltEntry in values)
				{
					var dlt = cat.GetDLTEntry(dltID, dltEntry);
					if (dlt != null)
					{
						string name = dlt.EntryName;
						if (UpdateDescription(ref name))
						{
							dlt.SetEntryName(name);
							// Each changed entry is saved on its own right after renaming.
							dlt.Save();
							total++;
						}
						logFile.Write(dltID);
						logFile.Write(TAB);
						logFile.Write(dltEntry);
						logFile.Write(TAB);
						logFile.Write(name);
						logFile.WriteLine(TAB);
					}
				}
			}

			return total;
		}

		private static int ProcessColourStrings(Catalogue cat, StreamWriter logFile)
		{
			int total = 0;
			const string TAB = "\t";

			int count = cat.ColStrCountNum();
			for (int i = 1; i <= count; i++)
			{
				int colourStringID = cat.ColStrGetNthsColStrRef(i);
				string name = "";
				int material = 0;
				// ColStrGetValue fills name and material; material is written back as read, so
				// only the name text changes.
				cat.ColStrGetValue(colourStringID, ref name, ref material);

				if (UpdateDescription(ref name))
				{
					cat.ColStrSetValue(colourStringID, name, material);
					total++;
				}

				logFile.Write("ColourString");
				logFile.Write(TAB);
				logFile.Write(colourStringID);
				logFile.Write(TAB);
				logFile.Write(name);
				logFile.WriteLine(TAB);
			}

			return total;
		}

		private static int ProcessUnitDescriptions(Catalogue cat, StreamWriter logFile)
		{
			int total = 0;
			const string TAB = "\t";

			int unitCount = cat.CountUnits();
			var mgr = cat.GetSeriesManager();
			// The series count is read once, and every unit × series × description type is
			// visited: 10 units, 2 series and 3 description types give 60 reads and 60 log lines.
			int seriesCount = mgr.CountSeries();
			for (int unitIndex = 1; unitIndex <= unitCount; unitIndex++)
			{
				var unit = cat.GetNthUnit(unitIndex);
				for (int seriesIndex = 1; seriesIndex <= seriesCount; seriesIndex++)
				{
					foreach (var descType in (EDescriptionType[])Enum.GetValues(typeof(EDescriptionType)))
					{
						int seriesID = mgr.GetNthSeriesID(seriesIndex);
						string name = unit.GetDescriptionEx(seriesID, descType);
						if (UpdateDescription(ref name))
						{
							unit.SetDescriptionEx(seriesID, descType, name);
							// The unit is saved after each single description change, so one unit
							// may be saved several times.
							unit.Save();
							total++;
						}
						
						logFile.Write("Unit");
						logFile.Write(TAB);
						logFile.Write(seriesID.ToString()+","+descType.ToString());
						logFile.Write(TAB);
						logFile.Write(name);
						logFile.WriteLine(TAB);
					}
				}
			}

			return total;
		}
	}
}
