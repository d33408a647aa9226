/*
 * Imports catalogue translations from a tab-delimited text file that the user picks. The header
 * row is searched for the "DATA TYPE", "Key Field" and "Description" columns, and each later row
 * is sent by its type text to the matching catalogue setter, keyed by its key text. Most branches
 * fetch an object, set its text and save it; a few first read the current record so they can write
 * back values other than the text. The small split helpers treat field positions as 1-based and
 * are shared by the header scan, row parsing and key parsing.
 */
using System;
using System.IO;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
	class ProcessTranslations
	{
		[Main]
		[EntryName("Process Translations")]
		public static bool Main(Catalogue cat)
		{
			// The script's own file location is used only to pick the folder the open dialog
			// starts in.
			string fileSpec = new FusionSystem().ScriptFileSpec;
			char delimiter = '\t';
			// Cancelling skips the import but still reaches the "Finished" message below.
			if (OpenFilePrompt(ref fileSpec,"Select the Import File") == System.Windows.Forms.DialogResult.OK)
			{
				using (var reader = new StreamReader(fileSpec))
				{
					// An empty file has no header, so nothing is imported.
					if (reader.Peek() >= 0)
					{
						string headerLine = reader.ReadLine();
						int typeColNum = 0;
						int keyColNum = 0;
						int newColNum = 0;

						// Column numbers are 1-based, so 0 means "not found". If a header repeats,
						// the last match wins because the loop keeps going.
						int fldCount = CountDelimitedFields(headerLine, delimiter);
						for (int fld = 1; fld <= fldCount; fld++)
						{
							string headerText = NthDelimitedField<string>(headerLine, delimiter, fld);
							if (headerText == "DATA TYPE")
								typeColNum = fld;
							if (headerText == "Key Field")
								keyColNum = fld;
							if (headerText == "Description")
								newColNum = fld;
						}

						if (typeColNum == 0)
							System.Windows.Forms.MessageBox.Show("Error, can't find column for 'DATA TYPE'");
						if (keyColNum == 0)
							System.Windows.Forms.MessageBox.Show("Error, can't find column for 'Key Field'");
						if (newColNum == 0)
							System.Windows.Forms.MessageBox.Show("Error, can't find column for 'Description'");

						// A row is only processed when all three columns are known. Each missing
						// one has already raised its own message above.
						if (typeColNum > 0 && keyColNum > 0 && newColNum > 0)
						{
							while (reader.Peek() >= 0)
							{
								var line = reader.ReadLine();
								var type = NthDelimitedField<string>(line, delimiter, typeColNum);
								var key = NthDelimitedField<string>(line, delimiter, keyColNum);
								var value = NthDelimitedField<string>(line, delimiter, newColNum);

								// A field is null when the row has fewer fields than the column
								// number needs, so short rows are skipped.
								if (type != null && key != null && value != null)
								{
									// Spaces are trimmed before quotes, so a value such as ` "Oak"
									// ` becomes Oak. Quotes inside the spaces would otherwise
									// stay.
									value = value.Trim(new char[] { ' ' });
									value =StripQuotes(value);
									// Each type test is a separate exact, case-sensitive
									// comparison. A row whose type matches none of them is ignored
									// silently.
									if (type == "UNIT")
									{
										// Unit keys may be "series:unit", for example "12:ABC"
										// sets series 12 of unit ABC. A bare "ABC" uses the
										// default series.
										var unit = cat.GetUnit(GetUnitName(key));
										if (unit != null)
										{
											unit.SetDescriptionEx(GetSeriesID(key), EDescriptionType.Recommended, value);
											unit.Save();
										}
									}

									if (type == "UNIT_SHORT")
									{
										var unit = cat.GetUnit(GetUnitName(key));
										if (unit != null)
										{
											unit.SetDescriptionEx(GetSeriesID(key), EDescriptionType.Short, value);
											unit.Save();
										}
									}

									if (type == "UNIT_LONG")
									{
										var unit = cat.GetUnit(GetUnitName(key));
										if (unit != null)
										{
											unit.SetDescriptionEx(GetSeriesID(key), EDescriptionType.Long, value);
											unit.Save();
										}
									}

									if (type == "UNIT_PLANNING")
									{
										var unit = cat.GetUnit(GetUnitName(key));
										if (unit != null)
										{
											unit.SetDescriptionEx(GetSeriesID(key), EDescriptionType.PlanningText, value);
											unit.Save();
										}
									}
									
									if (type == "DLTTYPE")
									{
										// The key must be numeric here; Convert.ToInt32 throws on
										// any other text and ends the whole import.
										cat.SetDLTTypeDesc(Convert.ToInt32(key), value);
								
									}
									
									if (type == "DLTENTRY")
									{
										// The key has the form "number_entry", for example "3_7"
										// gives DLT 3, entry 7.
										int dltNumber = NthDelimitedField<int>(key, '_', 1); 
										int dltEntry = NthDelimitedField<int>(key, '_', 2);
										DLTEntry entry = cat.GetDLTEntry(dltNumber, dltEntry);
										if (entry != null)
										{
											entry.SetEntryName(value);
											entry.Save();
										}
									}

									if (type == "COLOURLINK")
									{
										LinkedColour col = cat.GetLinkedColour(Convert.ToInt32(key));
										if (col != null)
										{
											col.SetDescription(value);
											col.Save(cat);
										}
									}

									if (type == "COLOURSTRING")
									{
										// The current value is read first so the existing count
										// can be written back with the new name. If the index
										// can't be read, nothing is written.
										string name = "";
										int count = 0;
										int index = Convert.ToInt32(key);
										if (cat.ColStrGetValue(index,ref name, ref count))
											cat.ColStrSetValue(index, value, count);
									}

									// "UNITTYPE"
									if (type == "UNITTYPE")
									{
										int typeNum = NthDelimitedField<int>(key, '_', 1);
										int typeEntry = NthDelimitedField<int>(key, '_', 2);
										cat.SetSecondaryTypeDescription(typeNum, typeEntry, value);
									}

									if (type == "MATERIAL")
									{
										using (var shader = cat.GetShader(EShaderType.ST_LOCAL, Convert.ToInt32(key)))
										{
											if (shader != null)
											{
												shader.SetDescription(value);
												cat.SetShader(shader);
											}
										}
									}

									if (type == "HEIGHTCAT")
									{
										using (var heightCat = cat.GetHeightCategory(Convert.ToInt32(key)))
										{
											if (heightCat != null)
											{
												heightCat.SetDescription(value);
												heightCat.Save();
											}
										}
									}

									if (type == "FACTORGROUP")
									{
										using (var fgTitles = cat.GetFactorGroupTitleManager())
										{
											fgTitles.SetName(Convert.ToInt32(key), value);
										}
									}

									if (type == "LAYER")
									{
										string name = "";
										bool selectable = false;
										// This read only keeps the current selectable flag, which
										// is passed back unchanged alongside the new name.
										cat.LayerGetNth(Convert.ToInt32(key), ref name, ref selectable);
										cat.LayerSetNth(Convert.ToInt32(key), value, selectable);
									}
									
									if (type == "EXCHANGEMARK")
									{
										using (var exMarkTitles = cat.GetExchangeMarkTitleManager())
										{
											int index = Convert.ToInt32(key);
											// The one translated value is used for both the name
											// and the description.
											exMarkTitles.SetName(index, value);
											exMarkTitles.SetDesc(index, value);
										}
									}
								}
							}
						}
					}
				}
			}
			// Shown whatever happened above, including when the dialog was cancelled or columns
			// were missing.
			System.Windows.Forms.MessageBox.Show("Finished");
			return true;
		}

		private static System.Windows.Forms.DialogResult OpenFilePrompt(ref string fileSpec, string title)
		{
			var openFileDialog = new System.Windows.Forms.OpenFileDialog();
			openFileDialog.Title = title;
			openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(fileSpec);
			openFileDialog.FileName = "*.txt";
			openFileDialog.Filter = "Text files (*.txt)|*.txt";
			var result = openFileDialog.ShowDialog();
			if (System.Windows.Forms.DialogResult.OK == result)
				fileSpec = openFileDialog.FileName;
			return result;
		}

		/// <summary>
		/// Splitting always yields at least one piece, so an empty string counts as 1 field and
		/// "a\tb" as 2.
		/// </summary>
		public static int CountDelimitedFields(string haystack, char needle)
		{
			return haystack.Split(needle).Length;
		}

		/// <summary>
		/// The position nth is 1-based. A position beyond the last field returns default, which is
		/// null for string and 0 for int. A field that can't convert to the requested type makes
		/// Convert.ChangeType throw.
		/// </summary>
		public static _Type NthDelimitedField<_Type>(string haystack, char needle, int nth)
		{
			_Type result = default(_Type);
			var fields = haystack.Split(needle);
			if (nth <= fields.Length)
				result = (_Type)Convert.ChangeType(fields[nth - 1], typeof(_Type));
			return result;
		}

		private static int GetSeriesID(string value)
		{
			// Only keys with exactly one colon carry a series. "a:b:c" splits into 3 fields and so
			// falls back to the default.
			int seriesID = Constants.kcgDefaultSeriesID;
			if (CountDelimitedFields(value, ':') == 2)
				seriesID = NthDelimitedField<int>(value, ':', 1);
			return seriesID;
		}

		private static string GetUnitName(string keyValue)
		{
			// Mirrors GetSeriesID. With one colon the part after it is the name; otherwise the
			// whole key is the name.
			string result = keyValue;
			if (CountDelimitedFields(result, ':') == 2)
				result = NthDelimitedField<string>(result, ':', 2);
			return result;
		}

		private static string StripQuotes(string input)
		{
			return input.Trim(new char[] { '\"' });
		}
	}
}
