/*
 * After a confirmation prompt, visits every catalogue unit and copies its default-series basic,
 * standard-stage, non-dated price tables onto the unit's other series entries. A series entry is
 * only overwritten when it already has the same number of tables as the default series.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
	class UpdatePricesFromNeutral
	{
		[Main]
		[EntryName("Copy Neutral Prices into All Other Series")]
		public static bool Main(Catalogue _obj)
		{
			if (System.Windows.Forms.MessageBox.Show("This script will copy the price tables from the neutral series to all other series, are you sure you want to do that?", "Fusion", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
			{
				int unitsCount = _obj.CountUnits();
				for (int index = 1; index <= unitsCount; ++index)
				{
					var unit = _obj.GetNthUnit(index);
					if (unit != null)
					{
						var count = unit.CountSeriesEntries();
						// A unit without series entries has nothing to copy to, so it is skipped.
						if (count > 0)
						{
							var priceTables = unit.GetPriceTables(Constants.kcgDefaultSeriesID,
								EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, Constants.kcgNonDatedTableID);
							if (priceTables != null)
							{
								var newCount = priceTables.Count();
								// Series entry 1 is not visited; copying starts from the second
								// entry.
								for (int entryIndex = 2; entryIndex <= count; ++entryIndex)
								{
									var seriesEntry = unit.GetNthSeriesEntryID(entryIndex);
									var seriesTables = unit.GetPriceTables(seriesEntry,
											EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, Constants.kcgNonDatedTableID);
									// A series whose table count differs from the default's is
									// left unchanged. For example, with 3 default tables, a series
									// holding 2 tables is skipped.
									if (seriesTables != null && seriesTables.Count() == newCount)
									{
										unit.SetPriceTables(priceTables, seriesEntry, EPriceTableType.eBasicTable,
											EPriceStageType.eStandardStage, Constants.kcgNonDatedTableID);
									}
								}

								// The unit is saved once after all its series are handled, even
								// when no series matched.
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
