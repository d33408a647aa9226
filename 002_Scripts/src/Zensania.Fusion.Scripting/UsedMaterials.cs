/*
 * Finds which drawings, colour strings and local materials (shaders) the catalogue actually
 * references, marks the unreferenced ones with a leading "±" in their sort code or description,
 * and writes a tab-separated report next to the catalogue file. It first walks every DLT entry,
 * recording each entry's drawing offset per DLT type and which colour ids it uses. It then
 * collects unit drawings as a queue and follows alias surfaces transitively, building the
 * used-drawing set and the materials those drawings use. The report merges the DLT colour usage
 * into the material usage, so the "Local materials" section must be written last.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using Fusion.Scripting;


namespace Zensania.Fusion.Scripting
{
	///<summary>
	/// Scrip to identify local materials and texture lines that are not referenced by series, units or editable texture Alias surfaces.
	///</summary>
	public class UsedMaterials
	{
		/// Look for unused local materials
		/// 
		/// Approach:
		///    All material refs of series and unit drawings. Including refs's of texture Alias surfaces (2 levels)
		///    All material refs used by editable texture DLTs
		[Main]
		[EntryName("Look for Used Local Materials")]
		public static bool LookForUsedMaterials(Catalogue cat)
		{
		  // Per DLT type, the set of drawing numbers (offsets) of its entries; alias surfaces
		  // later add each offset to their alias drawing number.
		  SortedDictionary< int ,SortedSet<int> > dltDrawingsOffsetsDict = new SortedDictionary<int ,SortedSet<int> >();
		  // Colour id to a tab-separated list of the DLT entries using it; its keys decide which
		  // colour strings count as referenced.
		  SortedDictionary<int ,string> usedMatWithDLTDict = new SortedDictionary<int ,string>();
		  
		  // DLT types are enumerated with 1-based indices, as are all catalogue and unit
		  // enumerations below.
		  int numDltTypes = cat.CountDLTTypes();
		  using (ProgressDialog progDialog = new ProgressDialog( numDltTypes ))
		  {        
        progDialog.ChangeMessage("Features");
        for (int iDltType = 1; iDltType <= numDltTypes; iDltType++)
        {
          progDialog.Next();
          
          int numDltEntries;
          int dltType = cat.GetNthDLTType(iDltType);
          int dltEntryNr;
          int dltEntryId;
          DLTEntry dltEntry;
          DLTColourList clist;
          int cid;
          int numColLists;
          int numColours;
          int iColList;
          int iCol;
          string entryString;
  
          // Every type gets a set even when it has no entries, so an alias to that type later
          // finds an empty set and queues nothing.
          dltDrawingsOffsetsDict.Add(dltType, new SortedSet<int>());
          for (numDltEntries = cat.CountDLTItems(dltType), dltEntryNr = 1; dltEntryNr <= numDltEntries; dltEntryNr++) 
          {
            dltEntryId = cat.GetNthDLTItemID(dltType, dltEntryNr);
            
            dltEntry = cat.GetDLTEntry(dltType, dltEntryId);
            if (dltEntry != null)
            {
              int panDrwGrp = 0;
              int panDrwNum = 0;
              // Only the drawing number is kept as the offset; the group returned alongside it is
              // discarded.
              dltEntry.GetDrawingOffset(ref panDrwGrp, ref panDrwNum);
              dltDrawingsOffsetsDict[dltType].Add(panDrwNum);
    
              // Colour lists are fetched by their type, so each list type reported by the entry is
              // read once per position.
              for (numColLists = dltEntry.CountColourLists(), iColList = 1; iColList <= numColLists; iColList++) 
              {
                int colListType = dltEntry.GetNthColourListType(iColList);
                clist = dltEntry.GetColourList(colListType);
                for (numColours = clist.CountColours(), iCol = 1; iCol <= numColours; iCol++) 
                {
                  cid = clist.GetNthColour(iCol);
      
                  // For type 7, entry 12 named A this builds "7 12 'A'" plus a tab, which is
                  // appended to the colour's existing list.
                  entryString = dltType.ToString();
                  entryString += " "; entryString += (dltEntry.EntryID).ToString();
                  entryString += " '"; entryString += (dltEntry.EntryName); entryString += "'\t";
                  if (usedMatWithDLTDict.ContainsKey(cid))
                  {
                    usedMatWithDLTDict[cid] = usedMatWithDLTDict[cid] + entryString;
                  }
                  else
                  {
                    usedMatWithDLTDict.Add(cid, entryString);
                  }
                }
              }
            }
          }
        }
      }
        // Mark all colour strings that are not referenced via DLT entries:
        int numStrings;
        int iStr;
          // Any colour string not used by a DLT entry gets "±" put in front of its sort code, so
          // unused strings sort together in the catalogue.
          for (numStrings = cat.ColStrCountNum(), iStr = 1; iStr <= numStrings; iStr++) 
          {
            int strRef = cat.ColStrGetNthsColStrRef(iStr);
            if (!usedMatWithDLTDict.ContainsKey(strRef)) 
            {
              string sortCodeStr = cat.ColStrGetSortCode(strRef);
              // The length test runs first so Substring is never called on an empty sort code; the
              // prefix check keeps repeated runs from stacking markers.
              if (sortCodeStr.Length == 0 || sortCodeStr.Substring(0, 1) != "±")
              {
                sortCodeStr = "±" + sortCodeStr;
                cat.ColStrSetSortCode(strRef, sortCodeStr);
              }
            }
        }
        
        // Pending drawings keyed by (group, number), each with the tab-terminated unit names that
        // use it; this is the work queue for the traversal below.
        SortedDictionary<Tuple<int, int>, string> drgUnitsDict = new SortedDictionary<Tuple<int, int>, string>();        
        // Material id to a description of what uses it: tile units, drawings, and after the
        // report's merge step, DLTs.
        SortedDictionary<int ,string> usedMatWithUnitDrgDict = new SortedDictionary<int ,string>();
        int numUnits = cat.CountUnits();
        using (ProgressDialog progDialog = new ProgressDialog( numUnits ))
        {
          progDialog.ChangeMessage("Units");
          int iUnits;
          Unit unit;
          int numUnitSeries;
          int unitSeriesNr;
          int unitSerEntry;
          int panDrwGrp;
          int panDrwNum;
          for (iUnits = 1; iUnits <= numUnits; iUnits++) 
          {
            progDialog.Next();
            unit = cat.GetNthUnit(iUnits);
            if (unit != null)
            {
              for (numUnitSeries = unit.CountSeriesEntries(), unitSeriesNr = 1; unitSeriesNr <= numUnitSeries;unitSeriesNr++) 
              {
                panDrwNum = 0;
                unitSerEntry = unit.GetNthSeriesEntryID(unitSeriesNr);
                panDrwGrp = 0;
                unit.GetDrawingNum(unitSerEntry, ref panDrwGrp, ref panDrwNum);
                // Tile units contribute their available materials directly, giving "Unit Material:
                // U1, U2" when two tiles share a material.
                if (unit.UnitClass == EObjectClass.OC_TILE)
                {
                  int[] mats = unit.GetAvailableMaterialsForTile() ;
                  foreach (int mat in mats) 
                  {
                    if (usedMatWithUnitDrgDict.ContainsKey(mat))
                    {
                      usedMatWithUnitDrgDict[mat] = usedMatWithUnitDrgDict[mat] + ", " + unit.UnitName;
                    }
                    else
                    {
                      usedMatWithUnitDrgDict.Add(mat, "Unit Material: " + unit.UnitName);
                    }
                  }
                }
                Tuple<int, int> t = new Tuple<int, int>(panDrwGrp, panDrwNum);
                string unitTypeNameString = unit.UnitName;
                // A unit U1 on series entry 3 is labelled "U1:3", entry 0 leaves just "U1";
                // several units on one drawing are concatenated.
                if (unitSerEntry != 0) unitTypeNameString = unitTypeNameString + ":" + unitSerEntry.ToString();
                unitTypeNameString = unitTypeNameString + "\t";
                if (drgUnitsDict.ContainsKey(t))
                {
                  drgUnitsDict[t] = drgUnitsDict[t] + unitTypeNameString;
                }
                else
                {
                  drgUnitsDict.Add(t, unitTypeNameString);
                }
              }
            }
          }
        }
        // determine used drawings - use offsets from used dlt entries
        SortedDictionary<Tuple<int, int>, string> usedDrawings = new SortedDictionary<Tuple<int, int>, string>();
        // Worklist loop: each pass moves the smallest pending key into usedDrawings and may queue
        // alias targets, so aliases are followed to any depth until nothing new is found.
        while (drgUnitsDict.Count > 0)
        {
          Tuple<int,int> key = new Tuple<int,int>(0, 0);
          // Only the first entry of the sorted dictionary is taken; the key is removed after the
          // enumeration ends, since removing inside it would invalidate the enumerator.
          foreach( KeyValuePair<Tuple<int, int>, string> kvp in drgUnitsDict )
          {
            key = kvp.Key;
            usedDrawings.Add(kvp.Key, kvp.Value );
            break;
          }        
          drgUnitsDict.Remove(key);
          Drawing drawing = cat.GetDrawingEx( key.Item1, key.Item2, true );
          if( drawing != null )
          {
            for ( int i = drawing.CountSurfaces() , j = 1; j <= i; j++) 
            {
              Surface surface = drawing.GetNthSurface(j);
              if (surface != null)
              {
                bool checkColour = true;
                if (surface.Surface_GetType == ESurfaceType.ESurface_Alias)
                {
                  int dltType = surface.AliasDLTType;
                  int pdrgpGrp= 0;
                  int pdrpNum= 0;
                  surface.GetAliasDrawingNumber(ref  pdrgpGrp, ref pdrpNum);
                  Tuple<int, int> aliasKey = new Tuple<int, int>(pdrgpGrp, pdrpNum );
                  SortedSet< int > dltDrawingOffsets = new SortedSet<int>();
                  // Type 0 means the alias points straight at its drawing (offset 0); an unknown
                  // type yields an empty set and queues nothing.
                  if (dltType == 0)
                    dltDrawingOffsets.Add(0);
                  else if (dltDrawingsOffsetsDict.ContainsKey(dltType))
                    dltDrawingOffsets = dltDrawingsOffsetsDict[dltType];

                  if (dltDrawingOffsets != null)
                    foreach (int offset in dltDrawingOffsets)
                    {
                      // Alias drawing (5,0) with DLT type offsets {2,4} queues drawings (5,2) and
                      // (5,4).
                      Tuple<int, int> key2 = new Tuple<int, int>(aliasKey.Item1, aliasKey.Item2 + offset); // add dlt type offset
                      // Skipping keys already done or pending keeps each drawing processed once
                      // and prevents a duplicate-key exception in usedDrawings.Add.
                      if (!usedDrawings.ContainsKey(key2) && !drgUnitsDict.ContainsKey(key2) )
                      {
                        drgUnitsDict.Add(key2, "Alias");                        
                      }
                    }
                  // An alias surface's own colour is only counted when it overrides the colour;
                  // otherwise the target drawing supplies the material.
                  checkColour = surface.AliasColourOverride;
                }
                if ( checkColour )
                {
                  int colourStringRef = 0;
                  bool isColour = false;
                  surface.GetColourNum(ref colourStringRef, ref isColour);
      
                  // Only references with isColour false are recorded, and an existing entry such
                  // as a tile's "Unit Material" text is kept rather than overwritten.
                  if ((!isColour) && (!usedMatWithUnitDrgDict.ContainsKey(colourStringRef)))
                  {
                      usedMatWithUnitDrgDict.Add(colourStringRef, "Drawing");
                  }
                }
              }
            }
          }
        }
        
        // The log sits beside the catalogue file, is overwritten on each run (append is false) and
        // is written as UTF-16.
        string logFileName = cat.CatalogueFileSpec;
        logFileName += ".usedmaterials.log";
        using(StreamWriter sw = new StreamWriter(logFileName, false,System.Text.Encoding.Unicode)) 
        {
          sw.WriteLine("Used drawings");
          foreach (KeyValuePair<Tuple<int, int>, string> entry in usedDrawings)
          {
            sw.Write(entry.Key.Item1);
            sw.Write("\t");
            sw.Write(entry.Key.Item2);
            sw.Write("\t");
            sw.Write(entry.Value);
            sw.WriteLine("\t");
          }
          sw.WriteLine();  
          sw.WriteLine("Used colour strings");
          // For each DLT colour id, the value resolved from its colour string is merged into the
          // material usage: "Drawing" becomes "Drawing & DLT", any other text gets " plus DLT",
          // and an unseen value becomes "DLT".
          foreach (KeyValuePair<int, string> entry in usedMatWithDLTDict)
          {
            string colString = "";
            int val=0;
            if (cat.ColStrGetValue(entry.Key, ref colString, ref val))
            {
              if (usedMatWithUnitDrgDict.ContainsKey(val))
              {
                if (usedMatWithUnitDrgDict[val] == "Drawing")
                  usedMatWithUnitDrgDict[val] = "Drawing & DLT";
                else              
                  usedMatWithUnitDrgDict[val] = usedMatWithUnitDrgDict[val] + " plus DLT";
              }  
              else
              {
                usedMatWithUnitDrgDict.Add(val, "DLT");
              }
              sw.Write(entry.Key);
              sw.Write("\t");
              sw.Write(colString);
              sw.Write("\t");
              sw.Write(val);
              sw.Write("\t");    
              sw.WriteLine(entry.Value);
            }
            else
            {
              // An id that does not resolve is still listed with its DLT users, but with an empty
              // value column, and it adds nothing to the material usage.
              sw.Write(entry.Key);
              sw.Write("\t");
              sw.Write("INVALID COLOUR STRING");
              sw.Write("\t");
              sw.Write("");
              sw.Write("\t");    
              sw.WriteLine(entry.Value);
            }
          }
          sw.WriteLine("");
          
          List<int> panDrwGrps = new List<int>();
          List<int> panDrwNums = new List<int>();              
          // The two lists come back in parallel, index i of each describing one drawing.
          cat.GetAllGroupsAndDrawings(ref panDrwGrps, ref panDrwNums, false);        
          // The sorted set removes duplicate pairs and orders by group, then number; Tuple
          // compares by value, so ContainsKey on usedDrawings below matches equal pairs.
          SortedSet< Tuple<int,int> > drgNumTupleSortedSet = new SortedSet< Tuple<int,int> >();        
          int i;
          int n=panDrwGrps.Count;
          for (i = 0; i < n; i++)
            drgNumTupleSortedSet.Add(new Tuple<int , int>(panDrwGrps[i] , panDrwNums[i]));

          sw.WriteLine("Local drawings");
          foreach (Tuple<int , int> drwTuple in drgNumTupleSortedSet)
          {
            string drawingDescription = "";
            Drawing drw = cat.GetDrawingEx( drwTuple.Item1, drwTuple.Item2, true );
            if( drw != null )
            {
              drawingDescription = drw.Description;
              
            }
            // Each line reads "group_number", description, then "Used" with its unit names (or
            // "Alias"), or "Unused".
            sw.Write(drwTuple.Item1.ToString() + "_" + drwTuple.Item2.ToString());
            sw.Write("\t");    
            sw.Write(drawingDescription);
            sw.Write("\t");            
            if (usedDrawings.ContainsKey(drwTuple))
            {
              sw.Write("Used");
              sw.Write("\t");        
              sw.Write(usedDrawings[drwTuple]);
            }
            else
            {
              sw.Write("Unused");
            }
            sw.WriteLine();
          }
          sw.WriteLine();
          
          sw.WriteLine("Local materials");
          // Despite its name, this holds every local shader ID in ascending order, used or not.
          SortedSet< int > usedShaders= new SortedSet<int> ();          
          int localShaders = cat.CountShaders(EShaderType.ST_LOCAL);
          int localShaderNr;
          for (localShaderNr = 1; localShaderNr <= localShaders; localShaderNr++) 
          {
            usedShaders.Add(cat.GetNthShaderID(EShaderType.ST_LOCAL, localShaderNr));
          }
          foreach (int shaderId in usedShaders)
          {
            string shaderDescription="";
            Shader shader = cat.GetShader(EShaderType.ST_LOCAL,shaderId);
            if (shader !=null)
            {
              shaderDescription = shader.Description;
            }
            sw.Write(shaderId);
            sw.Write("\t");  
            // A shader counts as used when its ID is a key of the merged usage map, from tiles,
            // drawing surfaces or DLT colour values.
            if (usedMatWithUnitDrgDict.ContainsKey(shaderId))
            {
              sw.Write(usedMatWithUnitDrgDict[shaderId] + "\t");
            }
            else
            {
              sw.Write("Unused\t");
              // Unused shaders get the same "±" marker in their description, skipped when the
              // shader cannot be loaded or already carries it.
              if (shader != null && (shaderDescription.Length == 0
                  || shaderDescription.Substring(0, 1) != "±"))
              {
                shaderDescription = "±" + shaderDescription;
                shader.SetDescription(shaderDescription);
                // The changed description is stored back in the catalogue via SetShader.
                cat.SetShader(shader);
              }
            }
            // The description is written after marking, so newly unused shaders show the "±"
            // prefix in the log too.
            sw.WriteLine(shaderDescription);
          }
        }
        // The message shows the log path; the method returns true on every path that reaches the
        // end.
        System.Windows.Forms.MessageBox.Show("The log file is created at " + logFileName);
        return true;
    }
  }
}
