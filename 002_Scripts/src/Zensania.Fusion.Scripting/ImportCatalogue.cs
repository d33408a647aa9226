using System;
using System.IO;
using System.Windows.Forms;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
    class ImportCatalogue
    {
        [Main]
        [EntryName("Import Catalogue Info")]
        public static Boolean ImportCatalogueInfo (Catalogue cat)
        {
            // Reads the Code and Item Type from the tab separated file
            // Sets the item type of each unit found in the catalogue
            String filePath = "";

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter      = "All Files (*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.Multiselect = false;

            // Cancelling leaves filePath empty, so nothing is read and false is returned.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                filePath = ofd.FileName;
            }

            if (filePath == "")
            {
                return false;
            }

            char TAB = '\t';

            using (StreamReader rf = new StreamReader (filePath))
            {
                String data;
                    
                while ((data = rf.ReadLine()) != null)
                {
                    String[] array = data.Split (TAB);

                    // The item type is the sixth column, so shorter lines, including blank ones,
                    // are skipped without notice.
                    if (array.Length < 6)
                    {
                        continue;
                    }

                    String code        = array[0];
                    String itemtype    = array[5];

                    // Find an equal unit in the catalogue and set its item type

                    if (code != "" && itemtype != "")
                    {
                        // Codes not in the catalogue are ignored. If a code repeats, the last line
                        // wins.
                        Unit catUnit = cat.GetUnit(code);
                        if (catUnit != null)
                        {
                            catUnit.SetItemType (itemtype);
                        }
                    }
                }
            }

            return true;
        }
    }
}
