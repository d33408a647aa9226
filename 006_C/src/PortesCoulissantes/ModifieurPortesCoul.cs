/*
 * Runs as a host-called modifier for sliding-door objects and edits them in a dialog window.
 * ScriptMain builds the shared static utility state, loads translations and settings, then picks
 * the object to edit. If the invoking object is the control, the object comes from the room
 * selection; otherwise the type argument decides between editing it and deleting it with its
 * nested items. It always finishes by deleting control objects and resetting and disposing the
 * room.
 */
#region Imports

using System.Collections.ObjectModel;
using Forms = System.Windows.Forms;

using Fusion.Scripting;
using static Fusion.Scripting.EAssert;
using static Fusion.Scripting.EModel;
using static Fusion.Scripting.EPattern;
using static Fusion.Scripting.EProposalAttr;
using static Fusion.Scripting.EProposalType;
using static Fusion.Scripting.EReportCategory;
using static Fusion.Scripting.ERoomObjProjection;
using static Fusion.Scripting.ETracePattern;
using static Fusion.Scripting.EQueryParameter;
using static Fusion.Scripting.EDocEvent;
#nullable enable

#endregion Imports

namespace PortesCoulissantes
{
    #region Modifieurs

    /* TRAD OK  **/
    public class ModifieurPortesCoul
    {

        /// <summary>
        /// Static and replaced on every ScriptMain call; DeleteLiensNonUtiles reads gUtil, so
        /// ScriptMain must assign it first.
        /// </summary>
        static Fusion.Scripting.FusionSystem? mySystem = null;                       // Fusion fonctions
        static ClsUtils? gUtil = null;                                               // Dll util


        #region interfaces Dll
        [Modifier()]
        //**********************************
        // Modifieur
        //**********************************
        static public bool ScriptMain(RoomObj obj, int type)
        {

            #region init

            //Initialisation des variables générales
            mySystem = new Fusion.Scripting.FusionSystem();
            gUtil = new ClsUtils(mySystem!);
            // Assigned before any room call below, including the final cleanup.
            gUtil.gMyRoom = obj.GetRoom();
            gUtil.LoadLog();

            gUtil.LogStr("++++PortesCoulissantes ===========================================================================");
            #endregion

            #region lecture_fichier_parametres
            //Charge la ressource text 
            if (!gUtil.LoadScriptPrefTranslation()) return false;
            //Charge les preferences
            if (!gUtil.LoadSettings()) return false;

            // lanceApp decides whether the window opens; modif is passed to Fen.Initialize as true
            // only in the type 1 path.
            bool lanceApp = false;
            bool modif = false;

            // When invoked from the control, exactly one selected object is required; with zero or
            // several, message 23 is shown and no window opens.
            if (obj.UnitName == "ModifierPortesCoulissantes")
            {
                gUtil.gModifFacade = true;
                ReadOnlyCollection<RoomObj> listeObj = gUtil.gMyRoom.GetSelectedObjects(); ;
                if (listeObj.Count == 1)
                {
                    // obj is replaced so the window and the final cleanup both work on the
                    // selected object.
                    obj = (RoomObj)listeObj[0];
                    lanceApp = true;
                }
                else
                {
                    Forms.MessageBox.Show(gUtil.SetMessage(23));
                }
            }
            else
            {
                //Supprimer controle et recréer liens - fonction app
                if (type == 1)
                {
                    // Type 1 makes the object visible and resolves it before it is edited.
                    obj.SetIsVisible(true);
                    obj.ForceResolve();
                    lanceApp = true;
                    modif = true;
                }
                else if (type == 2)
                {
                    // Type 2 deletes the object's tree; the cleanup after the if still runs.
                    DeleteLiensNonUtiles((RoomObj)obj, "");
                }
            }
            if (lanceApp)
            {
                // The using declaration disposes the window after the modal dialog closes; the
                // dialog opens only if Initialize returns true.
                using var fen = new Fen(gUtil);
                if (fen.Initialize(obj, modif))
                    fen.ShowDialog();
            }

            // Reached on every path after settings load, so control objects are removed whichever
            // branch ran.
            DeleteLiensNonUtiles((RoomObj)obj, "ModifierPortesCoulissantes");
            gUtil.gMyRoom.DocumentReset();
            gUtil.LogStr("----PortesCoulissantes ===========================================================================");
            gUtil.gMyRoom.Dispose();
            return true;
            #endregion
        }

        /// <summary>
        /// A non-empty control selects the room-wide scan; only its emptiness matters, because the
        /// matched unit name is fixed in the loop.
        /// </summary>
        static void DeleteLiensNonUtiles(Fusion.Scripting.RoomObj obj, string control)
        {
            if (!string.IsNullOrEmpty(control))
            {
                // Counts down from the last 1-based index so a deletion does not shift objects not
                // yet visited.
                for (int nombre = gUtil.gMyRoom.CountObjects(); nombre >= 1; nombre--)
                {
                    Fusion.Scripting.RoomObj? subitem = gUtil.gMyRoom.GetNthObject(nombre);
                    if (subitem != null)
                    {
                        if (subitem.ReportCategory == Fusion.Scripting.EReportCategory.Control)
                        {
                            if (subitem.UnitName == "ModifierPortesCoulissantes") gUtil.gMyRoom.DeleteRoomObject(subitem.ObjectRef);
                        }
                    }
                }
            }
            else
            {
                // Grandchildren go before each child and obj goes last; with 2 children holding 3
                // items each, that is 6 + 2 + 1 = 9 deletions.
                for (int nomSsItem = obj.CountSubItems(); nomSsItem >= 1; nomSsItem--)
                {
                    Fusion.Scripting.RoomObj? subitem = obj.GetNthSubItem(nomSsItem);
                    if (subitem != null)
                    {
                        for (int nombre = subitem.CountSubItems(); nombre >= 1; nombre--)
                        {
                            Fusion.Scripting.RoomObj? subitem2 = subitem.GetNthSubItem(nombre);
                            if (subitem2 != null)
                            {
                                gUtil.gMyRoom.DeleteRoomObject(subitem2.ObjectRef);
                            }
                        }
                        gUtil.gMyRoom.DeleteRoomObject(subitem.ObjectRef);
                    }
                }
                gUtil.gMyRoom.DeleteRoomObject(obj.ObjectRef);
            }
        }
        #endregion interfaces Dll
    }
    #endregion Modifieurs

}
