/*
 * Asks for confirmation, then walks every unit in the catalogue with a progress dialog. For each
 * unit it counts the default-series, non-dated basic price tables of Normal block type that have
 * bands along X, Y and Z. Those counts, their total and the unit's recommended description are
 * written into the unit's general data block under fixed numeric keys, and the unit is saved.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
	class UpdateUnitEcoTax
	{
		[Main]
		[EntryName("Update Eco Tax")]
		public static bool Main(Catalogue _obj)
		{
			if (System.Windows.Forms.MessageBox.Show("This script will update all units eco tax values.", "Fusion", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
			{
				int unitsCount = _obj.CountUnits();

				ProgressDialog progress = new ProgressDialog(unitsCount);
				progress.ChangeMessage("Update eco tax.");


				// Units are addressed 1-based, from 1 to unitsCount inclusive.
				for (int index = 1; index <= unitsCount; ++index)
				{
					var unit = _obj.GetNthUnit(index);
					if (unit != null)
					{
						progress.ChangeMessage("Update eco tax:  " + unit.UnitName);

						// Each counter counts tables, not bands. allPrice is the sum of the other
						// three, so a table with both X and Z bands adds 2 to it.
						int allPrice = 0;
						int dayPrice = 0;
						int nightPrice = 0;
						int capPrice = 0;

						var count = unit.CountSeriesEntries();
						if (count > 0)
						{
							// Find the prices
							var priceTables = unit.GetPriceTables(Constants.kcgDefaultSeriesID,
									EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, Constants.kcgNonDatedTableID);
							if (priceTables != null)
							{
								int numTables = 0;
								numTables = priceTables.Count();
								if (numTables > 0)
								{
									for (int table = 1; table <= numTables; table++)
									{
										var priceTable = priceTables.GetNthPriceTable(table);
										// Tables of any other block type are not counted.
										if (priceTable != null && priceTable.BlockTableType == PriceTable.EBlockTableType.Normal)
										{
											int dayBands = priceTable.CountBands(EDirection.X);
											int nightBands = priceTable.CountBands(EDirection.Y);
											int capBands = priceTable.CountBands(EDirection.Z);
											if (dayBands != 0 || nightBands != 0 || capBands != 0)
											{
												if (dayBands != 0)
												{
													dayPrice++;
													allPrice++;
												}
												if (nightBands != 0)
												{
													nightPrice++;
													allPrice++;
												}
												if (capBands != 0)
												{
													capPrice++;
													allPrice++;
												}
											}
										}
									}
								}
							}
						}

						// Units with no matching bands are left untouched and are not saved.
						if (dayPrice != 0 || nightPrice != 0 || capPrice != 0 || allPrice != 0)
						{
							// Get the general general data block
							var general = unit.GetGeneralDataBlock();
							if (general != null)
							{
								// A zero count leaves any existing value under its key as it was.
								// Key 9016 is always rewritten with the recommended description.
								if ( allPrice != 0 )
									general.SetGeneralTextValue(9012, allPrice.ToString());
								if (dayPrice != 0)
									general.SetGeneralTextValue(9013, dayPrice.ToString());
								if (nightPrice != 0)
									general.SetGeneralTextValue(9014, nightPrice.ToString());
								if (capPrice != 0)
									general.SetGeneralTextValue(9015, capPrice.ToString());
								general.SetGeneralTextValue(9016, unit.GetDescriptionEx(Constants.kcgDefaultSeriesID, EDescriptionType.Recommended));
								// The modified block is set back on the unit before the save, so
								// the text values are persisted together.
								unit.SetGeneralDataBlock(general);
								unit.Save();
							}
						}
					}
				}

				System.Windows.Forms.MessageBox.Show("Finished.");
			}

			return true;

		}
	}
}
