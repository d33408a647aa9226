/*
 * Helper for the sliding-door script that writes logs, looks up translated messages and loads
 * facade settings from an .ini file into a shared list. The constructor stores the FusionSystem in
 * a static field, which every other method relies on, so an instance must exist before any call.
 * LoadLog sets the static log path; until then LogStr only sends text to the system debug output.
 * LoadScriptPrefTranslation fills mResString, which SetMessage reads, so it should run before
 * LoadSettings, whose missing-file dialog uses SetMessage. LoadSettings then parses each facade
 * entry into an oFacadeBase appended to listFacadeBase.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.IO;
using Forms = System.Windows.Forms;
using static Fusion.Scripting.EAssert;
using System.Text;
#endregion Imports

namespace PortesCoulissantes
{
   /* TRAD OK  **/
    public class ClsUtils
    {
        #region Constantes
        /// <summary>
        /// Base name shared by the translation (.txt), log (.log) and settings (.ini) file names.
        /// </summary>
        static string porteCoul = "PortesCoulissantes";
        #endregion
        #region Objets

        public bool gDebug = true;                                                  // Forcer le log
        public Fusion.Scripting.ResourceStrings mResString = new Fusion.Scripting.ResourceStrings();    // Translations
        /// <summary>
        /// Resolved against Application.StartupPath in LoadScriptPrefTranslation, not against the
        /// Fusion application folder.
        /// </summary>
        public string gRessourceStringFile = porteCoul + ".txt";                  // Fichier pour les ressources e gtraductions         
        public Fusion.Scripting.Room gMyRoom = null;                                // Room

        /// <summary>
        /// Static, so all instances share it; constructing another ClsUtils replaces it for every
        /// existing instance.
        /// </summary>
        static Fusion.Scripting.FusionSystem gMySystem = null;                   //Fusion fonctions
        /// <summary>
        /// Stays empty until LoadLog runs; LogStr writes to the file only when this path's
        /// directory exists.
        /// </summary>
        static string gfullFilenameLogFile = string.Empty;                          // Fichier de Log 
        #endregion

        #region Constructeur
        public ClsUtils(Fusion.Scripting.FusionSystem mySystem)
        {
            gMySystem = mySystem;
        }
        #endregion

        #region getmessage
        /// <summary>
        /// Both values are static and passed unchanged with the line number to GetString on every
        /// SetMessage call.
        /// </summary>
        static int libID = 9999;
        static int fileID = 34;   // 34=FR, 35: EN

        /// <summary>
        /// Returns line numLigne of the resource block selected by libID and fileID, read from
        /// translations that LoadScriptPrefTranslation loaded into mResString.
        /// </summary>
        public string SetMessage(int numLigne)
        {
            return mResString.GetString(libID, fileID, numLigne);
        }
        #endregion

        #region LOGS
        public bool LoadLog()
        {
            string FusionUserFolder = gMySystem.UserLogFileFolder;

            string fichierLOG = porteCoul + ".log";
            gfullFilenameLogFile = Path.Combine(FusionUserFolder, fichierLOG);
            // The path is assigned first, so when the folder exists this message is also appended
            // to the log; the append-mode StreamWriter creates the file if it is absent.
            LogStr(gfullFilenameLogFile);
            // A missing folder returns false, and file logging stays off because LogStr tests the
            // same directory.
            if (!Directory.Exists(FusionUserFolder))
            {
                LogStr("Probleme acces " + gfullFilenameLogFile);
                return false;
            }
            else
            {
                // The stream is disposed as soon as the file is created, which releases the handle
                // before WriteToFile opens the file again.
                if (!File.Exists(gfullFilenameLogFile))
                {
                    // Create the log file.
                    using FileStream f = File.Create(gfullFilenameLogFile);
                }
                return true;
            }
        }
        // Ecrit le contenu de sMessage dans la fenetre input du System
        public void LogStr(string sMessage)
        {
            // Always sent to the debug output, whether or not a log file is set.
            gMySystem.OutputDebugStringA(sMessage);
            if (Directory.Exists(Path.GetDirectoryName(gfullFilenameLogFile))) WriteToFile(sMessage);
        }
        private void WriteToFile(string message)
        {

            DateTime now = DateTime.Now;
            string datePart = string.Format("{0:yyyy-MM-dd}", now);

            // Write into log file
            using (StreamWriter writer = new StreamWriter(gfullFilenameLogFile, true, Encoding.UTF8))
            {
                // Each call opens the file, appends one UTF-8 line prefixed with the current time,
                // and closes it again.
                writer.WriteLine($"[{DateTime.Now}] {message}");
            }
        }
        #endregion

        #region Preferences
        /// <summary>
        /// Reads PortesCoulissantes.ini from the Fusion application folder and returns false if it
        /// is missing or cannot be parsed.
        /// </summary>
        public bool LoadSettings()
        {
            if (gDebug) LogStr("++LoadScriptPrefSettings:Chargement des settings");
            string librairie = gMySystem.ApplicationFolder;
            string szPath = Path.Combine(librairie, porteCoul + ".ini");
            if (!File.Exists(szPath))
            {
                LogStr("Fichier non trouvé " + szPath);
                Forms.MessageBox.Show(SetMessage(9)+" "+szPath, SetMessage(1), Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                return false;
            }
            //Charge les preferences
            Fusion.Scripting.PrefList myPrefs = new Fusion.Scripting.PrefList();
            if (!myPrefs.LoadPreferences(szPath))
            {
                LogStr("Echec au chargement des préférences " + szPath);
                return false;
            }
            //Lecture facade de base
            string szStrSec = "SettingsFacade";
            string facadeStr = "Facade";
            // Counts the repeated Facade entries in section SettingsFacade; the loop reads them
            // with a 1-based index. With two entries, counter takes 1 and 2 and two records are
            // appended.
            int numberOfEntries = myPrefs.CountPrefEntries(szStrSec, facadeStr);
            if (numberOfEntries > 0)
            {
                for (int counter = 1; counter <= numberOfEntries; counter++)
                {
                    oFacadeBase matrice = new oFacadeBase();
                    matrice.nomFacade = myPrefs.GetPrefString(szStrSec, facadeStr, 1, counter);
                    matrice.largMiniFacade = Convert.ToDouble(myPrefs.GetPrefString(szStrSec, facadeStr, 2, counter));
                    matrice.largMaxiFacade = Convert.ToDouble(myPrefs.GetPrefString(szStrSec, facadeStr, 3, counter));
                    matrice.hautMiniFacade = Convert.ToDouble(myPrefs.GetPrefString(szStrSec, facadeStr, 4, counter));
                    matrice.hautMaxiFacade = Convert.ToDouble(myPrefs.GetPrefString(szStrSec, facadeStr, 5, counter));
                    matrice.largMiniPorte = Convert.ToDouble(myPrefs.GetPrefString(szStrSec, facadeStr, 6, counter));
                    matrice.largMaxiPorte = Convert.ToDouble(myPrefs.GetPrefString(szStrSec, facadeStr, 7, counter));
                    matrice.hautMiniPorte = Convert.ToDouble(myPrefs.GetPrefString(szStrSec, facadeStr, 8, counter));
                    matrice.hautMaxiPorte = Convert.ToDouble(myPrefs.GetPrefString(szStrSec, facadeStr, 9, counter));
                    // Columns 10 to 17 are read directly as integers.
                    matrice.typeRail = myPrefs.GetPrefInteger(szStrSec, facadeStr, 10, counter);
                    matrice.nbGGT = myPrefs.GetPrefInteger(szStrSec, facadeStr, 11, counter);
                    matrice.nbCredence = myPrefs.GetPrefInteger(szStrSec, facadeStr, 12, counter);
                    matrice.posCredence = myPrefs.GetPrefInteger(szStrSec, facadeStr, 13, counter);
                    matrice.posMaxCredence = myPrefs.GetPrefInteger(szStrSec, facadeStr, 14, counter);
                    matrice.nbRecouvrement = myPrefs.GetPrefInteger(szStrSec, facadeStr, 15, counter);
                    matrice.nbBrosse = myPrefs.GetPrefInteger(szStrSec, facadeStr, 16, counter);
                    matrice.nbFreinRec = myPrefs.GetPrefInteger(szStrSec, facadeStr, 17, counter);
                    // The list is never cleared here, so a second call to LoadSettings appends the
                    // same facades again.
                    listFacadeBase.Add(matrice);
                }
            }
            myPrefs.Dispose();
            return true;
        }
        public bool LoadScriptPrefTranslation()
        {
            //Charge les resources et traduction (gRessourceStringFile doit renvoi correctzment au rep des script de la lib)
            if (gDebug) LogStr("++LoadScriptPrefTranslation:Chargement des ressources");
            // Checks that the file exists first; a missing file is logged and shown in a dialog,
            // and the method then returns false.
            string szRessourceStringFile = Path.Combine(Forms.Application.StartupPath, gRessourceStringFile);
            if (File.Exists(szRessourceStringFile))
            {
                mResString.LoadTranslations(szRessourceStringFile);
                if (mResString != null)
                {
                    if (gDebug) LogStr("--LoadScriptPrefTranslation");
                    return true;
                }
                else
                {
                    LogStr("LoadScriptPrefTranslation: Fichier non chargé " + szRessourceStringFile);
                    Forms.MessageBox.Show("File not loaded " + szRessourceStringFile, "Portes Coulissantes", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
                }
            }
            else
            {
                LogStr("LoadScriptPrefTranslation: Fichier non trouvé " + szRessourceStringFile);
                Forms.MessageBox.Show("Fichier non trouvé " + szRessourceStringFile, "Portes Coulissantes", Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Error);
            }
            return false;
        }
        #endregion Preferences
        #region Objets
        /// <summary>
        /// One facade definition, with fields filled by LoadSettings in column order: the name from
        /// column 1, the width and height limits of facade and door from columns 2–9, and the
        /// integer settings from columns 10–17. Fields not read keep 0 or an empty name.
        /// </summary>
        public class oFacadeBase
        {
            public string nomFacade = string.Empty;
            public double largMiniFacade = 0;
            public double largMaxiFacade = 0;
            public double hautMiniFacade = 0;
            public double hautMaxiFacade = 0;
            public double largMiniPorte = 0;
            public double largMaxiPorte = 0;
            public double hautMiniPorte = 0;
            public double hautMaxiPorte = 0;
            public int typeRail = 0;
            public int nbGGT = 0;
            public int nbCredence = 0;
            public int posCredence = 0;
            public int posMaxCredence = 0;
            public int nbRecouvrement = 0;
            public int nbBrosse = 0;
            public int nbFreinRec = 0;
        }
        #endregion

        public bool gModifFacade = false;                                           // Mode Modif d'une facade
        /// <summary>
        /// Filled only by LoadSettings, one item per Facade entry in the .ini file.
        /// </summary>
        public List<oFacadeBase> listFacadeBase = new List<oFacadeBase>();          // liste des facades possibles
        /// <summary>
        /// A separate instance from the items in listFacadeBase, created empty with the class.
        /// </summary>
        public oFacadeBase facadeEnCours = new oFacadeBase();                       // Facade en cours de modif

    }
}
