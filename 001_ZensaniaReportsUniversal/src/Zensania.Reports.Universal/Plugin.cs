/*
 * Keeps a registry of plugin scripts in a preferences file, runs a chosen script's main method,
 * and moves that script's parameters between two forms. Scripts are stored as one-based NAME
 * values in the PROCESSRUN section: installing appends at count + 1, and lookup scans positions
 * 1..count comparing file specs. Parameters live either in a PrefList (NUMENTRY, BOOLENTRY,
 * FLOATENTRY and TEXTENTRY lists in PROCESSDATA, plus DESCRIPTION and TYPE at position 1) or in a
 * GenDataBlock (values at indices 1..n, with description and type at the reserved indices -1001
 * and -1002). CallPluginScriptWithParameters converts PrefList to block, executes the script, then
 * converts back so the script's changes reach the caller. All registry methods reload the file
 * named by the shared static gkPluginParamsFileSpec, whose folder CreatePluginSystem rewrites in
 * place.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
	public static class Plugin
	{
		/// <summary>
		/// Used only by CreatePluginSystem, to read the application folder.
		/// </summary>
		static FusionSystem kSystem = new FusionSystem();

		/// <summary>
		/// Shared, mutable location of the registry and parameter file. Every load and save goes
		/// through it, so once CreatePluginSystem changes its path, all later calls use the new
		/// folder.
		/// </summary>
		public static FileSpec gkPluginParamsFileSpec = new FileSpec("Plugin.ini");
		/// <summary>
		/// Name of the method that FileLoader.ExecuteLoader invokes inside each plugin script.
		/// </summary>
		public static string gkPluginMainMethodName = "PluginMain";

		public static string gkProcessRunSection = "PROCESSRUN";
		/// <summary>
		/// RUN is a boolean at position 1. SetParamsPlugin sets it, and GetParamsParent hands back
		/// the parameters only when it is true.
		/// </summary>
		public static string gkProcessRunEntry = "RUN";
		public static string gkProcessNameEntry = "NAME";

		/// <summary>
		/// Each data entry below is a separate one-based list inside PROCESSDATA, so the same
		/// position number can hold, for example, an integer and a string at once.
		/// </summary>
		public static string gkProcessDataSection = "PROCESSDATA";
		public static string gkProcessDataNumEntry = "NUMENTRY";
		public static string gkProcessDataBoolEntry = "BOOLENTRY";
		public static string gkProcessDataFloatEntry = "FLOATENTRY";
		public static string gkProcessDataTextEntry = "TEXTENTRY";
		public static string gkProcessDescriptionEntry = "DESCRIPTION";
		/// <summary>
		/// Block text index reserved for the description. Being negative, it cannot clash with the
		/// indices 1..n that the copy loops write.
		/// </summary>
		public static int gkProcessDescriptionIndex = -1001;
		public static string gkProcessTypeEntry = "TYPE";
		/// <summary>
		/// Block numeric index reserved for the parameter type; negative for the same reason as the
		/// description index.
		/// </summary>
		public static int gkProcessTypeIndex = -1002;

		/// <summary>
		/// Several codes share one storage list: Id uses the numeric list with Integer, Dir and
		/// FileSpec use the text list with String, and Dist uses the float list with Float. Passing
		/// Invalid makes the count and delete helpers do nothing.
		/// </summary>
		public static int gkProcessParamTypeInvalid = 0;
		public static int gkProcessParamTypeInteger = 1;
		public static int gkProcessParamTypeBoolean = 2;
		public static int gkProcessParamTypeString = 3;
		public static int gkProcessParamTypeFloat = 4;
		public static int gkProcessParamTypeId = 5;
		public static int gkProcessParamTypeDir = 6;
		public static int gkProcessParamTypeFileSpec = 7;
		public static int gkProcessParamTypeDist = 8;

		/// <summary>
		/// Inserted between the two parts when a FileSpec is flattened into a single text value.
		/// </summary>
		public static string gkDirDelimiter = "\\";

		/// <summary>
		/// Zero can mean "not found" because registry positions start at 1.
		/// </summary>
		public static int gkPluginScriptNotFound = 0;
		public static int gkUnassignedPluginScriptID = 0;
		
		/// <summary>
		/// Returns the registry position of the script, either an existing one or a newly appended
		/// one, or 0 if nothing could be loaded or created. If the file cannot be loaded, the
		/// method creates it and calls itself again.
		/// </summary>
		public static int InstallPlugin(FusionSystem _object, FileSpec newPluginScriptFileSpec)  
		{
			int installedIndex = 0; 
			var pluginInfo = new PrefList(); 
			if(FileLoader.PrefLoader(gkPluginParamsFileSpec, ref pluginInfo))
			{
				
				// Looking up first keeps a script that is already registered from being added a
				// second time.
				int oldPluginScriptID= GetPluginIndex(_object, newPluginScriptFileSpec);
				if(oldPluginScriptID == gkPluginScriptNotFound)  
				{
					// Appends after the last entry. For example, with 3 scripts registered, a new
					// one gets position 4.
					installedIndex = CountInstalledPluginScripts(_object) + 1;
					pluginInfo.SetPrefFileSpec(newPluginScriptFileSpec.ToString(), gkProcessRunSection, gkProcessNameEntry, installedIndex, 1); 
					// The list is written back to the current path of gkPluginParamsFileSpec, so
					// the new entry persists.
					pluginInfo.SavePreferences(gkPluginParamsFileSpec.ToString());
				}
				else
				{
					installedIndex = oldPluginScriptID;
				}
			}
			else
			{
				// A failed load is treated as the registry not existing yet. Returns 0 if creation
				// fails.
				if(CreatePluginSystem(_object))
				{
					installedIndex = InstallPlugin(_object, newPluginScriptFileSpec);
				}
			}
			return installedIndex;
		}
		
		/// <summary>
		/// Removes the NAME entry at the given position and saves the file. Returns false if the
		/// file cannot be loaded or the position is above the current count. Only that upper bound
		/// is compared here.
		/// </summary>
		public static bool UninstallPlugin(FusionSystem _object, int pluginScriptIndex)  
		{
			var removed = false;
			var pluginInfo = new PrefList();
			if(FileLoader.PrefLoader(gkPluginParamsFileSpec, ref pluginInfo))
			{
				// This count reloads the file separately from the copy that is edited and saved
				// below.
				int installedCount = CountInstalledPluginScripts(_object);
				if(pluginScriptIndex <= installedCount)
				{
					pluginInfo.DeletePrefValue(gkProcessRunSection, gkProcessNameEntry, pluginScriptIndex, 1);
					pluginInfo.SavePreferences(gkPluginParamsFileSpec.ToString());
					removed = true;
				}
			}
			return removed;
		}
		
		/// <summary>
		/// Number of NAME entries in PROCESSRUN, or 0 when the file cannot be loaded.
		/// </summary>
		public static int CountInstalledPluginScripts(FusionSystem _object)  
		{
			var pluginScripts = 0;
			var pluginInfo = new PrefList();
			if(FileLoader.PrefLoader(gkPluginParamsFileSpec, ref pluginInfo))
			{
				pluginScripts = pluginInfo.CountPrefValues(gkProcessRunSection, gkProcessNameEntry, 1);
			}
			return pluginScripts;
		}

		/// <summary>
		/// Moves the shared parameter file spec into the application folder and creates an empty
		/// file there. Returns false when no application folder is available.
		/// </summary>
		public static bool CreatePluginSystem(FusionSystem _object)
		{
			var created = false;
			var appDir = new FileSpec();
			appDir = (FileSpec)kSystem.ApplicationFolder;
			if(appDir != null)
			{
				string pluginDir = appDir.FilePath;
				// Changes the shared static spec in place, so every method of this class reads and
				// writes the file in the application folder from now on.
				gkPluginParamsFileSpec.SetFilePath(pluginDir);
				created = new LegacyFile().NewFile(gkPluginParamsFileSpec.ToString());
			}
			return created;
		}
		
		/// <summary>
		/// Writes the stored spec at the given position into the ref argument. Success also
		/// requires TFilePath.FindTheScriptsFiles to accept it. When the position is in range, the
		/// ref argument is overwritten even if that check then fails.
		/// </summary>
		public static bool GetPluginToRun(FusionSystem _object, int pluginScriptIndex, ref FileSpec VARpluginScriptFileSpec)  
		{
			var success = false;
			var pluginInfo = new PrefList();
			if(FileLoader.PrefLoader(gkPluginParamsFileSpec, ref pluginInfo))
			{
				int installedCount = CountInstalledPluginScripts(_object);
				if(pluginScriptIndex <= installedCount)
				{
					// The "as" cast yields null when the stored value is not a FileSpec. Callers
					// check for null before running the script.
					VARpluginScriptFileSpec = pluginInfo.GetPrefFileSpec(gkProcessRunSection, gkProcessNameEntry, pluginScriptIndex, 1) as FileSpec;
					success = TFilePath.FindTheScriptsFiles(VARpluginScriptFileSpec);
				}
			}
			return success;
		}
		
		/// <summary>
		/// Linear scan of positions 1..count using TSystem.FileSpecsAreSame. Returns the first
		/// match, or 0 when no entry matches or the file cannot be loaded.
		/// </summary>
		public static int GetPluginIndex(FusionSystem _object, FileSpec pluginScriptFileSpec)  
		{
			var theIndex = gkPluginScriptNotFound;
			var pluginInfo = new PrefList();
			if(FileLoader.PrefLoader(gkPluginParamsFileSpec, ref pluginInfo))
			{
				int installedCount = CountInstalledPluginScripts(_object);
				
				for (int i = 1; i <= installedCount; i ++ )
				{
					var pluginScript = pluginInfo.GetPrefFileSpec(gkProcessRunSection, gkProcessNameEntry, i, 1) as FileSpec;
					if(pluginScript != null && TSystem.FileSpecsAreSame(pluginScript, pluginScriptFileSpec))
					{
						theIndex = i;
						// Setting the counter to the limit makes the following increment end the
						// loop, so the first match wins.
						i = installedCount;
					}
				}
			}
			return theIndex;
		}
		
		/// <summary>
		/// Returns the whole loaded list only when the RUN flag is true. Otherwise the ref argument
		/// is left unchanged and the result is false.
		/// </summary>
		public static bool GetParamsParent(FusionSystem _object, ref PrefList VARparams)  
		{
			var success = false;
			var parentInfo = new PrefList();
			if(FileLoader.PrefLoader(gkPluginParamsFileSpec, ref parentInfo))
			{
				if(parentInfo.GetPrefBoolean(gkProcessRunSection, gkProcessRunEntry, 1, 1))
				{
					VARparams = parentInfo;
					success = true;
				}
			};
			return success;
		}
		
		/// <summary>
		/// Saves the list as given, without touching the RUN flag. Returns true regardless of the
		/// outcome.
		/// </summary>
		public static bool SetParamsParent(FusionSystem _object, ref PrefList VARparams)  
		{
			VARparams.SavePreferences(gkPluginParamsFileSpec.ToString());
			return true;
		}
		
		/// <summary>
		/// Loads the file without checking the RUN flag, unlike GetParamsParent.
		/// </summary>
		public static bool GetParamsPlugin(FusionSystem _object, ref PrefList VARparams)  
		{
			return FileLoader.PrefLoader(gkPluginParamsFileSpec, ref VARparams);
		}
		
		/// <summary>
		/// Sets the RUN flag before saving, so that a later GetParamsParent on the same file
		/// succeeds.
		/// </summary>
		public static bool SetParamsPlugin(FusionSystem _object, ref PrefList VARparams)  
		{
			VARparams.SetPrefBoolean(true, gkProcessRunSection, gkProcessRunEntry, 1, 1);
			VARparams.SavePreferences(gkPluginParamsFileSpec.ToString());
			return true;
		}
		
		/// <summary>
		/// Same load as GetParamsPlugin, with no RUN check.
		/// </summary>
		public static bool GetExistingParamsParent(FusionSystem _object, ref PrefList VARparams)  
		{
			return FileLoader.PrefLoader(gkPluginParamsFileSpec, ref VARparams);
		}
		
		/// <summary>
		/// Resolves the position to a script spec and runs it with an empty parameter block.
		/// Returns false if resolution fails or the loader reports failure.
		/// </summary>
		public static bool CallPluginScriptByIndex(FusionSystem _object, Base baseObject, int pluginScriptIndex)  
		{
			var success = false;
			var pluginFileSpec = new FileSpec();
			if(GetPluginToRun(_object, pluginScriptIndex, ref pluginFileSpec))
			{
				if(pluginFileSpec != null)
				{
					success = CallPluginScript(_object, baseObject, pluginFileSpec);
				}
			}
			return success;
		}
		
		/// <summary>
		/// Same as CallPluginScriptByIndex, but passes the caller's PrefList through the script and
		/// replaces it with what the script leaves in the block.
		/// </summary>
		public static bool CallPluginScriptByIndexParams(FusionSystem _object, Base baseObject, int pluginScriptIndex, ref PrefList VARparams)  
		{
			bool success = false;
			var pluginFileSpec = new FileSpec();
			if(GetPluginToRun(_object, pluginScriptIndex, ref pluginFileSpec))
			{
				if(pluginFileSpec != null)
				{
					success = CallPluginScriptWithParameters(_object, baseObject, pluginFileSpec, ref VARparams);
				}
			}
			return success;
		}
		
		/// <summary>
		/// The script receives a fresh, empty block. Anything it writes there is discarded.
		/// </summary>
		public static bool CallPluginScript(FusionSystem _object, Base baseObject, FileSpec pluginScriptFileSpec)  
		{
			GenDataBlock VARparams = new GenDataBlock();
			return FileLoader.ExecuteLoader(pluginScriptFileSpec, baseObject, gkPluginMainMethodName, VARparams);
		}
		
		/// <summary>
		/// Round trip: PrefList to block, run the script, block back to PrefList. The caller's list
		/// is replaced only when the conversion back returns non-null.
		/// </summary>
		public static bool CallPluginScriptWithParameters(FusionSystem _object, Base baseObject, FileSpec pluginScriptFileSpec, ref PrefList VARparams)  
		{
			var success = false;
			GenDataBlock passParams = new GenDataBlock();
			passParams = TranslateToGenDataBlock(VARparams);
			if(passParams != null)
			{
				// The block is converted back whatever the loader returns, so values the script
				// changed reach the caller even when success is false.
				success = FileLoader.ExecuteLoader(pluginScriptFileSpec, baseObject, gkPluginMainMethodName, passParams);
				var returnedParams = new PrefList();
				// The rebuilt list holds only PROCESSDATA values. Any other sections in the
				// caller's original list, such as PROCESSRUN, are not in the replacement.
				returnedParams = TranslateToPrefList(passParams);
				if(returnedParams != null)
				{
					VARparams = returnedParams;	
				}
			}
			return success;
		}
		
		/// <summary>
		/// For each value kind, walks the block's values in order from 1 to count and writes the
		/// n-th value to PROCESSDATA position n, not to the block's own index. Reserved values are
		/// skipped in the loops and written separately as DESCRIPTION and TYPE at position 1.
		/// </summary>
		public static PrefList TranslateToPrefList(GenDataBlock _object)  
		{
			var toPrefList = new PrefList();
			
			int numNum = _object.CountGeneralNumValues();
			int boolNum = _object.CountGeneralBoolValues();
			int floatNum = _object.CountGeneralFloatValues();
			int textNum = _object.CountGeneralTextValues();
			
			int prefNum = 1;
			int prefBool = 1;
			int prefFloat = 1;
			int prefText = 1;
			
			// Receives the block index of each bool and float value; that index is not used.
			int resultNum = 0;
			for(; prefNum <= numNum; prefNum++)
			{
				var VARnum = 0;
				var VARindex = 0;
				_object.GetNthGeneralNumValue(prefNum, ref VARindex, ref VARnum);
				// Skipping the reserved type value leaves its position unwritten. For example, if
				// it is the first of three numeric values, only NUMENTRY 2 and 3 are set.
				if(VARindex != gkProcessTypeIndex)
				{
					toPrefList.SetPrefInteger(VARnum, gkProcessDataSection, gkProcessDataNumEntry, prefNum, 1);
				}
			}
			
			// Bool and float lists have no reserved index, so every value is copied.
			for(; prefBool <= boolNum; prefBool++)
			{
				bool VARbool = false;
				_object.GetNthGeneralBoolValue(prefBool, ref resultNum, ref VARbool);
				toPrefList.SetPrefBoolean(VARbool, gkProcessDataSection, gkProcessDataBoolEntry, prefBool, 1);
			}
			
			for(; prefFloat <= floatNum; prefFloat++)
			{
				double VARfloat = 0.0;
				_object.GetNthGeneralFloatValue(prefFloat, ref resultNum, ref VARfloat);
				toPrefList.SetPrefReal(VARfloat, gkProcessDataSection, gkProcessDataFloatEntry, prefFloat, 1);
			}
			
			for(; prefText <= textNum; prefText++)
			{
				string VARtext = string.Empty;
				int VARindex = 0;
				VARtext = _object.GetNthGeneralTextValue(prefText, ref VARindex);
				// Same skip as for numbers, for the reserved description text.
				if(VARindex != gkProcessDescriptionIndex)
				{
					toPrefList.SetPrefString(VARtext, gkProcessDataSection, gkProcessDataTextEntry, prefText, 1);
				}
			}
			
			// Read by the reserved index and written even when the block holds no description, in
			// which case the value is whatever GetGeneralTextValue returns.
			string VARdescription = _object.GetGeneralTextValue(gkProcessDescriptionIndex);
			toPrefList.SetPrefString(VARdescription, gkProcessDataSection, gkProcessDescriptionEntry, 1, 1);
			
			int VARtype = _object.GetGeneralNumValue(gkProcessTypeIndex);
			toPrefList.SetPrefInteger(VARtype, gkProcessDataSection, gkProcessTypeEntry, 1, 1);

			return toPrefList;
		}
		
		/// <summary>
		/// Inverse of TranslateToPrefList. PROCESSDATA position n becomes block index n for each
		/// kind, and DESCRIPTION and TYPE go to the reserved negative indices. After this
		/// conversion, block indices match list positions, which the Block getters below rely on.
		/// </summary>
		public static GenDataBlock TranslateToGenDataBlock(PrefList _object)  
		{
			var toGenDataBlock = new GenDataBlock();
			
			int numNum = _object.CountPrefValues(gkProcessDataSection, gkProcessDataNumEntry, 1);
			int boolNum = _object.CountPrefValues(gkProcessDataSection, gkProcessDataBoolEntry, 1);
			int floatNum = _object.CountPrefValues(gkProcessDataSection, gkProcessDataFloatEntry, 1);
			int textNum = _object.CountPrefValues(gkProcessDataSection, gkProcessDataTextEntry, 1);
			
			int prefNum = 1;
			int prefBool = 1;
			int prefFloat = 1;
			int prefText = 1;
			for(; prefNum <= numNum; prefNum++)
			{
				var VARnum = 0;
				VARnum = _object.GetPrefInteger(gkProcessDataSection, gkProcessDataNumEntry, prefNum, 1);
				toGenDataBlock.SetGeneralNumValue(prefNum, VARnum);
			}
			
			for(; prefBool <= boolNum; prefBool++)
			{
				var VARbool = false;
				VARbool = _object.GetPrefBoolean(gkProcessDataSection, gkProcessDataBoolEntry, prefBool, 1);
				toGenDataBlock.SetGeneralBoolValue(prefBool, VARbool);
			}
			
			for(; prefFloat <= floatNum; prefFloat++)
			{
				double VARfloat = 0.0;
				VARfloat = _object.GetPrefReal(gkProcessDataSection, gkProcessDataFloatEntry, prefFloat, 1);
				toGenDataBlock.SetGeneralFloatValue(prefFloat, VARfloat);
			}

			for(; prefText <= textNum; prefText++)
			{
				string VARtext = Convert.ToString(0);
				VARtext = _object.GetPrefString(gkProcessDataSection, gkProcessDataTextEntry, prefText, 1);
				toGenDataBlock.SetGeneralTextValue(prefText, VARtext);
			}

			// Reads position 1 only, matching where SetProcessDescriptionPref and
			// TranslateToPrefList write it.
			string VARdescription = _object.GetPrefString(gkProcessDataSection, gkProcessDescriptionEntry, 1, 1);
			toGenDataBlock.SetGeneralTextValue(gkProcessDescriptionIndex, VARdescription);
			
			int VARtype = _object.GetPrefInteger(gkProcessDataSection, gkProcessTypeEntry, 1, 1);
			toGenDataBlock.SetGeneralNumValue(gkProcessTypeIndex, VARtype);
			
			return toGenDataBlock;
		}
		
		/// <summary>
		/// Maps a type code to the block list it shares and returns that list's full count. For
		/// example, Dir and FileSpec both return the text count. Reserved description or type
		/// values are not excluded from the count. Invalid or unknown codes give 0.
		/// </summary>
		public static int CountProcessParamsBlock(GenDataBlock _object, int processParamType)  
		{
			var count = 0;
			if(processParamType != gkProcessParamTypeInvalid)
			{
				if(processParamType == gkProcessParamTypeInteger || processParamType == gkProcessParamTypeId)
				{
					count = _object.CountGeneralNumValues();
				}
				else if(processParamType == gkProcessParamTypeBoolean)
				{
					count = _object.CountGeneralBoolValues();
				}
				else if(processParamType == gkProcessParamTypeString || processParamType == gkProcessParamTypeDir || processParamType == gkProcessParamTypeFileSpec)
				{
					count = _object.CountGeneralTextValues();
				}
				else if(processParamType == gkProcessParamTypeFloat || processParamType == gkProcessParamTypeDist)
				{
					count = _object.CountGeneralFloatValues();
				}
			}
			return count;
		}
		
		/// <summary>
		/// Same mapping applied to the PROCESSDATA entry lists. DESCRIPTION and TYPE are separate
		/// entries, so they are not part of any count.
		/// </summary>
		public static int CountProcessParamsPref(PrefList _object, int processParamType)  
		{
			var count = 0;
			if(processParamType != gkProcessParamTypeInvalid)
			{
				if(processParamType == gkProcessParamTypeInteger || processParamType == gkProcessParamTypeId)
				{
					count = _object.CountPrefValues(gkProcessDataSection, gkProcessDataNumEntry, 1);
				}
				else if(processParamType == gkProcessParamTypeBoolean)
				{
					count = _object.CountPrefValues(gkProcessDataSection, gkProcessDataBoolEntry, 1);
				}
				else if(processParamType == gkProcessParamTypeString || processParamType == gkProcessParamTypeDir || processParamType == gkProcessParamTypeFileSpec)
				{
					count = _object.CountPrefValues(gkProcessDataSection, gkProcessDataTextEntry, 1);
				}
				else if(processParamType == gkProcessParamTypeFloat || processParamType == gkProcessParamTypeDist)
				{
					count = _object.CountPrefValues(gkProcessDataSection, gkProcessDataFloatEntry, 1);
				}
			}
			return count;
		}
		
		/// <summary>
		/// Clears the whole shared list for the type, so deleting Strings also removes Dirs and
		/// FileSpecs. Walking positions from last to first means each deletion touches only
		/// positions already visited. Returns true regardless of what was deleted.
		/// </summary>
		public static bool DeleteAllProcessParamsOfTypeBlock(GenDataBlock _object, int processParamType)  
		{
			if(processParamType != gkProcessParamTypeInvalid)
			{
				var count = CountProcessParamsBlock(_object, processParamType);
				for(var i = count; i >= 1; i--)
				{
					if(processParamType == gkProcessParamTypeInteger || processParamType == gkProcessParamTypeId)
					{
						int theIndex = 0;
						int theValue = 0;
						// Numeric and text values are deleted by their real block index, found
						// through the n-th lookup, so the reserved entry can be recognized and
						// kept.
						_object.GetNthGeneralNumValue(i, ref theIndex, ref theValue);
						if(theIndex != gkProcessTypeIndex)
						{
							_object.DeleteGeneralNumValue(theIndex);
						}
					}
					else if(processParamType == gkProcessParamTypeBoolean)
					{
						// Bool and float values are deleted using the position as the index. This
						// matches blocks built by TranslateToGenDataBlock, where the two are
						// equal.
						_object.DeleteGeneralBoolValue(i);
					}
					else if(processParamType == gkProcessParamTypeString || processParamType == gkProcessParamTypeDir || processParamType == gkProcessParamTypeFileSpec)
					{
						int theIndex = 0;
						_object.GetNthGeneralTextValue(i, ref theIndex);
						if(theIndex != gkProcessDescriptionIndex)
						{
							_object.DeleteGeneralTextValue(theIndex);
						}
					}
					else if(processParamType == gkProcessParamTypeFloat || processParamType == gkProcessParamTypeDist)
					{
						_object.DeleteGeneralFloatValue(i);
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Deletes by position in the PROCESSDATA entry list, from last to first. DESCRIPTION and
		/// TYPE are separate entries and remain.
		/// </summary>
		public static bool DeleteAllProcessParamsOfTypePref(PrefList _object, int processParamType)  
		{
			if(processParamType != gkProcessParamTypeInvalid)
			{
				var count = CountProcessParamsPref(_object, processParamType);
				for(var i = count; i >= 1; i--)
				{
					if(processParamType == gkProcessParamTypeInteger || processParamType == gkProcessParamTypeId)
					{
						_object.DeletePrefValue(gkProcessDataSection, gkProcessDataNumEntry, i, 1);
					}
					else if(processParamType == gkProcessParamTypeBoolean)
					{
						_object.DeletePrefValue(gkProcessDataSection, gkProcessDataBoolEntry, i, 1);
					}
					else if(processParamType == gkProcessParamTypeString || processParamType == gkProcessParamTypeDir || processParamType == gkProcessParamTypeFileSpec)
					{
						_object.DeletePrefValue(gkProcessDataSection, gkProcessDataTextEntry, i, 1);
					}
					else if(processParamType == gkProcessParamTypeFloat || processParamType == gkProcessParamTypeDist)
					{
						_object.DeletePrefValue(gkProcessDataSection, gkProcessDataFloatEntry, i, 1);
					}
				}
			}
			return true;
		}
		
		public static string GetProcessDescriptionBlock(GenDataBlock _object)  
		{
			return _object.GetGeneralTextValue(gkProcessDescriptionIndex);
		}
		
		public static int GetProcessParamTypeBlock(GenDataBlock _object)  
		{
			return _object.GetGeneralNumValue(gkProcessTypeIndex);
		}
		
		/// <summary>
		/// Appends block indices 1..count to the caller's array without clearing it. Returns true
		/// when the array is non-empty afterwards, which includes items it held before the call.
		/// Assumes values sit at indices 1..n, as TranslateToGenDataBlock leaves them.
		/// </summary>
		public static bool GetProcessParamIntegersBlock(GenDataBlock _object, ref LegacyArray<int> VARparams) 
		{
			int countArray = CountProcessParamsBlock(_object, gkProcessParamTypeInteger);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamIntegerBlock(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		public static bool GetProcessParamBooleansBlock(GenDataBlock _object, ref LegacyArray<bool> VARparams) 
		{
			int countArray = CountProcessParamsBlock(_object, gkProcessParamTypeBoolean);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamBooleanBlock(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		public static bool GetProcessParamStringsBlock(GenDataBlock _object, ref LegacyArray<string> VARparams) 
		{
			int countArray = CountProcessParamsBlock(_object, gkProcessParamTypeString);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamStringBlock(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		public static bool GetProcessParamFloatsBlock(GenDataBlock _object, ref LegacyArray<double> VARparams) 
		{
			int countArray = CountProcessParamsBlock(_object, gkProcessParamTypeFloat);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamFloatBlock(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		/// <summary>
		/// Reads the same numeric list as GetProcessParamIntegersBlock, so both return the same
		/// values.
		/// </summary>
		public static bool GetProcessParamIdsBlock(GenDataBlock _object, ref LegacyArray<int> VARparams) 
		{
			int countArray = CountProcessParamsBlock(_object, gkProcessParamTypeId);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamIdBlock(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		/// <summary>
		/// Reads the text list shared with strings and dirs, turning each text value into a
		/// FileSpec.
		/// </summary>
		public static bool GetProcessParamFileSpecsBlock(GenDataBlock _object, ref LegacyArray<FileSpec> VARparams) 
		{
			int countArray = CountProcessParamsBlock(_object, gkProcessParamTypeFileSpec);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamFileSpecBlock(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		/// <summary>
		/// Reads the float list shared with plain floats, wrapping each value in a Distance.
		/// </summary>
		public static bool GetProcessParamDistsBlock(GenDataBlock _object, ref LegacyArray<Distance> VARparams) 
		{
			int countArray = CountProcessParamsBlock(_object, gkProcessParamTypeDist);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamDistBlock(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		public static int GetProcessParamIntegerBlock(GenDataBlock _object, int valueIndex)  
		{
			return _object.GetGeneralNumValue(valueIndex);
		}
		
		public static bool GetProcessParamBooleanBlock(GenDataBlock _object, int valueIndex)  
		{
			return _object.GetGeneralBoolValue(valueIndex);
		}
		
		public static string GetProcessParamStringBlock(GenDataBlock _object, int valueIndex)  
		{
			return _object.GetGeneralTextValue(valueIndex);
		}
		
		public static double GetProcessParamFloatBlock(GenDataBlock _object, int valueIndex)  
		{
			return _object.GetGeneralFloatValue(valueIndex);
		}
		
		public static int GetProcessParamIdBlock(GenDataBlock _object, int valueIndex)  
		{
			return Convert.ToInt32(_object.GetGeneralNumValue(valueIndex));
		}
		
		public static FileSpec GetProcessParamFileSpecBlock(GenDataBlock _object, int valueIndex)  
		{
			// Builds the FileSpec from the stored text, such as the text written by
			// SetProcessParamFileSpecOverridden.
			return new FileSpec(_object.GetGeneralTextValue(valueIndex).ToString());
		}
		
		public static Distance GetProcessParamDistBlock(GenDataBlock _object, int valueIndex)  
		{
			return new Distance(_object.GetGeneralFloatValue(valueIndex));
		}
		
		/// <summary>
		/// Writes to the reserved text index, so the value never occupies a parameter position.
		/// </summary>
		public static bool SetProcessDescriptionBlock(GenDataBlock _object, string processDescription)  
		{
			_object.SetGeneralTextValue(gkProcessDescriptionIndex, processDescription);
			return true;
		}
		
		public static bool SetProcessParamTypeBlock(GenDataBlock _object, int processParamType)  
		{
			_object.SetGeneralNumValue(gkProcessTypeIndex, processParamType);
			return true;
		}
		
		/// <summary>
		/// Writes item i of the one-based array to block index i. Values already at higher indices
		/// are left as they were. Returns true when the array is non-empty.
		/// </summary>
		public static bool SetProcessParamIntegersBlock(GenDataBlock _object, LegacyArray<int> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamIntegerBlock(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamBooleansBlock(GenDataBlock _object, LegacyArray<bool> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamBooleanBlock(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamStringsBlock(GenDataBlock _object, LegacyArray<string> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamStringBlock(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamFloatsBlock(GenDataBlock _object, LegacyArray<double> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamFloatBlock(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamIdsBlock(GenDataBlock _object, LegacyArray<int> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamIdBlock(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		/// <summary>
		/// Stores only each spec's FilePath, unlike SetProcessParamFileSpecsBlock, which combines
		/// path and file part.
		/// </summary>
		public static bool SetProcessParamDirsBlock(GenDataBlock _object, LegacyArray<FileSpec> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamDirBlock(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		/// <summary>
		/// Each spec is flattened into one text value by SetProcessParamFileSpecOverridden.
		/// </summary>
		public static bool SetProcessParamFileSpecsBlock(GenDataBlock _object, LegacyArray<FileSpec> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamFileSpecOverridden(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		/// <summary>
		/// Each Distance is stored as its plain numeric value in the float list.
		/// </summary>
		public static bool SetProcessParamDistsBlock(GenDataBlock _object, LegacyArray<Distance> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamDistOverridden(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamIntegerBlock(GenDataBlock _object, int valueToSet, int valueIndex)  
		{
			_object.SetGeneralNumValue(valueIndex, valueToSet);
			return true;
		}
		
		public static bool SetProcessParamBooleanBlock(GenDataBlock _object, bool valueToSet, int valueIndex)  
		{
			_object.SetGeneralBoolValue(valueIndex, valueToSet);
			return true;
		}
		
		public static bool SetProcessParamStringBlock(GenDataBlock _object, string valueToSet, int valueIndex)  
		{
			_object.SetGeneralTextValue(valueIndex, valueToSet);
			return true;
		}
		
		public static bool SetProcessParamFloatBlock(GenDataBlock _object, double valueToSet, int valueIndex)  
		{
			_object.SetGeneralFloatValue(valueIndex, valueToSet);
			return true;
		}
		
		public static bool SetProcessParamIdBlock(GenDataBlock _object, int valueToSet, int valueIndex)  
		{
			int initValue = Convert.ToInt32(valueToSet);
			_object.SetGeneralNumValue(valueIndex, initValue);
			return true;
		}
		
		public static bool SetProcessParamDirBlock(GenDataBlock _object, FileSpec valueToSet, int valueIndex)  
		{
			string valueToSet2 = valueToSet.FilePath;
			_object.SetGeneralTextValue(valueIndex, valueToSet2);
			return true;
		}
		
		/// <summary>
		/// Joins the path and folder parts returned by GetDetails with the delimiter and drops the
		/// volume part. For example, filePath "Reports" and fileFolder "out.txt" are stored as
		/// "Reports\out.txt".
		/// </summary>
		public static bool SetProcessParamFileSpecOverridden(GenDataBlock _object, FileSpec valueToSet, int valueIndex)  
		{
			string resultString = string.Empty;
			var fileFolder = string.Empty;
			var volNum = string.Empty;
			var filePath = string.Empty;
			valueToSet.GetDetails(ref fileFolder, ref volNum, ref filePath);
			resultString = $"{filePath}{gkDirDelimiter}{fileFolder}";
			_object.SetGeneralTextValue(valueIndex, resultString);
			return true;
		}
		
		public static bool SetProcessParamDistOverridden(GenDataBlock _object, Distance valueToSet, int valueIndex)  
		{
			double valueToSet2 = valueToSet.DistanceValue;
			_object.SetGeneralFloatValue(valueIndex, valueToSet2);
			return true;
		}
		
		/// <summary>
		/// Description and type are read from position 1 of their own entries, where the setters
		/// write them.
		/// </summary>
		public static string GetProcessDescriptionPref(PrefList _object)  
		{
			return _object.GetPrefString(gkProcessDataSection, gkProcessDescriptionEntry, 1, 1);
		}
		
		public static int GetProcessParamTypePref(PrefList _object)  
		{
			return _object.GetPrefInteger(gkProcessDataSection, gkProcessTypeEntry, 1, 1);
		}
		
		/// <summary>
		/// Same append-and-report behavior as the Block readers, reading PROCESSDATA positions
		/// 1..count.
		/// </summary>
		public static bool GetProcessParamIntegersPref(PrefList _object, ref LegacyArray<int> VARparams) 
		{
			int countArray = CountProcessParamsPref(_object, gkProcessParamTypeInteger);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamIntegerPref(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		public static bool GetProcessParamBooleansPref(PrefList _object, ref LegacyArray<bool> VARparams) 
		{
			int countArray = CountProcessParamsPref(_object, gkProcessParamTypeBoolean);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamBooleanPref(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		public static bool GetProcessParamStringsPref(PrefList _object, ref LegacyArray<string> VARparams) 
		{
			int countArray = CountProcessParamsPref(_object, gkProcessParamTypeString);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamStringPref(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		public static bool GetProcessParamFloatsPref(PrefList _object, ref LegacyArray<double> VARparams) 
		{
			int countArray = CountProcessParamsPref(_object, gkProcessParamTypeFloat);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamFloatPref(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		/// <summary>
		/// Reads the NUMENTRY list shared with integers.
		/// </summary>
		public static bool GetProcessParamIdsPref(PrefList _object, ref LegacyArray<int> VARparams) 
		{
			int countArray = CountProcessParamsPref(_object, gkProcessParamTypeId);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamIdPref(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		/// <summary>
		/// Reads the TEXTENTRY list shared with strings and dirs, converting each entry with
		/// GetPrefFileSpec.
		/// </summary>
		public static bool GetProcessParamFileSpecsPref(PrefList _object, ref LegacyArray<FileSpec> VARparams) 
		{
			int countArray = CountProcessParamsPref(_object, gkProcessParamTypeFileSpec);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamFileSpecPref(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		public static bool GetProcessParamDistsPref(PrefList _object, ref LegacyArray<Distance> VARparams) 
		{
			int countArray = CountProcessParamsPref(_object, gkProcessParamTypeDist);
			
			for (int i = 1; i <= countArray; i++) 
			{
				VARparams.AddItem(GetProcessParamDistPref(_object, i));
			}
			
			return VARparams.Count() > 0;
		}
		
		public static int GetProcessParamIntegerPref(PrefList _object, int valueIndex)  
		{
			return _object.GetPrefInteger(gkProcessDataSection, gkProcessDataNumEntry, valueIndex, 1);
		}
		
		public static bool GetProcessParamBooleanPref(PrefList _object, int valueIndex)  
		{
			return _object.GetPrefBoolean(gkProcessDataSection, gkProcessDataBoolEntry, valueIndex, 1);
		}
		
		public static string GetProcessParamStringPref(PrefList _object, int valueIndex)  
		{
			return _object.GetPrefString(gkProcessDataSection, gkProcessDataTextEntry, valueIndex, 1);
		}
		
		public static double GetProcessParamFloatPref(PrefList _object, int valueIndex)  
		{
			return _object.GetPrefReal(gkProcessDataSection, gkProcessDataFloatEntry, valueIndex, 1);
		}
		
		public static int GetProcessParamIdPref(PrefList _object, int valueIndex)  
		{
			return Convert.ToInt32(_object.GetPrefInteger(gkProcessDataSection, gkProcessDataNumEntry, valueIndex, 1));
		}
		
		public static FileSpec GetProcessParamFileSpecPref(PrefList _object, int valueIndex)  
		{
			// The "as" cast yields null for entries that are not FileSpec values.
			return _object.GetPrefFileSpec(gkProcessDataSection, gkProcessDataTextEntry, valueIndex, 1) as FileSpec;
		}
		
		public static Distance GetProcessParamDistPref(PrefList _object, int valueIndex)  
		{
			// Distances are read from the FLOATENTRY list shared with plain floats.
			return _object.GetPrefDistance(gkProcessDataSection, gkProcessDataFloatEntry, valueIndex, 1);
		}
		
		public static bool SetProcessDescriptionPref(PrefList _object, string processDescription)  
		{
			_object.SetPrefString(processDescription, gkProcessDataSection, gkProcessDescriptionEntry, 1, 1);
			return true;
		}
		
		public static bool SetProcessParamTypePref(PrefList _object, int processParamType)  
		{
			_object.SetPrefInteger(processParamType, gkProcessDataSection, gkProcessTypeEntry, 1, 1);
			return true;
		}
		
		public static bool SetProcessParamIntegersPref(PrefList _object, LegacyArray<int> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamIntegerPref(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamBooleansPref(PrefList _object, LegacyArray<bool> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamBooleanPref(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamStringsPref(PrefList _object, LegacyArray<string> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamStringPref(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamFloatsPref(PrefList _object, LegacyArray<double> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamFloatPref(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamIdsPref(PrefList _object, LegacyArray<int> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamIdPref(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		/// <summary>
		/// Uses the same full-spec writer as SetProcessParamFileSpecsPref, so dirs are stored here
		/// as whole spec strings rather than FilePath alone as in the Block version.
		/// </summary>
		public static bool SetProcessParamDirsPref(PrefList _object, LegacyArray<FileSpec> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamFileSpecOverriddenPref(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamFileSpecsPref(PrefList _object, LegacyArray<FileSpec> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamFileSpecOverriddenPref(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamDistsPref(PrefList _object, LegacyArray<Distance> _params) 
		{
			int countArray = _params.Count();
			
			for (int i = 1; i <= countArray; i++) 
			{
				SetProcessParamDistPref(_object, _params[i], i);
			}
			
			return _params.Count() > 0;
		}
		
		public static bool SetProcessParamIntegerPref(PrefList _object, int valueToSet, int valueIndex)  
		{
			_object.SetPrefInteger(valueToSet, gkProcessDataSection, gkProcessDataNumEntry, valueIndex, 1);
			return true;
		}
		
		public static bool SetProcessParamBooleanPref(PrefList _object, bool valueToSet, int valueIndex)  
		{
			_object.SetPrefBoolean(valueToSet, gkProcessDataSection, gkProcessDataBoolEntry, valueIndex, 1);
			return true;
		}
		
		public static bool SetProcessParamStringPref(PrefList _object, string valueToSet, int valueIndex)  
		{
			_object.SetPrefString(valueToSet, gkProcessDataSection, gkProcessDataTextEntry, valueIndex, 1);
			return true;
		}
		
		public static bool SetProcessParamFloatPref(PrefList _object, double valueToSet, int valueIndex)  
		{
			_object.SetPrefReal(valueToSet, gkProcessDataSection, gkProcessDataFloatEntry, valueIndex, 1);
			return true;
		}
		
		public static bool SetProcessParamIdPref(PrefList _object, int valueToSet, int valueIndex)  
		{
			_object.SetPrefInteger(Convert.ToInt32(valueToSet), gkProcessDataSection, gkProcessDataNumEntry, valueIndex, 1);
			return true;
		}
		
		/// <summary>
		/// Stores the spec's ToString text at the given TEXTENTRY position.
		/// </summary>
		public static bool SetProcessParamFileSpecOverriddenPref(PrefList _object, FileSpec valueToSet, int valueIndex)  
		{
			_object.SetPrefFileSpec(valueToSet.ToString(), gkProcessDataSection, gkProcessDataTextEntry, valueIndex, 1);
			return true;
		}
		
		public static bool SetProcessParamDistPref(PrefList _object, Distance valueToSet, int valueIndex)  
		{
			// Writes into FLOATENTRY, so a distance and a float at the same position overwrite
			// each other.
			_object.SetPrefDistance(valueToSet, gkProcessDataSection, gkProcessDataFloatEntry, valueIndex, 1);
			return true;
		}
	}
}
