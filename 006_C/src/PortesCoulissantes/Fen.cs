/*
 * Runs a WinForms dialog that configures one sliding-door facade object of the host room model and
 * then rebuilds its child objects. Initialize must run after construction and before the form is
 * shown. It loads the door-type names from the catalog DLT entries, stores the matching
 * gUtil.listFacadeBase entry in gUtil.facadeEnCours, and reads sizes and existing children into
 * the controls. The Validating and CheckedChanged handlers keep door, facade and credence widths
 * consistent through paired formulas. butOK_Click validates, writes dimensions and DLT entries,
 * may delete old children, then creates rails, wall joints, doors or a credence and their fittings
 * through the shared listUnitToAdd list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fusion.Scripting;

namespace PortesCoulissantes
{
    /// <summary>
    /// Dialog whose state lives in fields shared by Initialize, the event handlers and butOK_Click.
    /// Every limit and count that the size rules read comes from gUtil.facadeEnCours.
    /// </summary>
    public class Fen : Form
    {
        /// <summary>
        /// Builds the controls first and then stores the helper. Nothing reads gUtil until
        /// Initialize or an event handler runs.
        /// </summary>
        public Fen(ClsUtils oUtil)
        {
            InitializeComponent();
            gUtil = oUtil;
        }

        /// <summary>
        /// Loads one facade into the dialog and always returns true. When newFacade is true, the
        /// object gets a duplicate of the catalog's default DLT block and its children are not
        /// read. Otherwise the object's own block is used, and its existing children (credence,
        /// wall joints, covering kit, doors with safety and brakes) fill the controls. Order
        /// matters here: the door-type names must be known before DefinePorteComboDlt runs, and
        /// gUtil.facadeEnCours must be set before the width and height rules run.
        /// </summary>
        public bool Initialize(RoomObj obj, bool newFacade)
        {
            facadeObj = obj;
            gNomElement = obj.UnitName;
            gLocalCatId = obj.GetObjectsCatRef().LocalCatId;

            if (newFacade)
            {
                // The new facade is given the block returned by DuplicateDefaultDLTBlock.
                // gBlockObj holds that same reference, which butOK_Click later edits and attaches
                // again.
                gBlockObj = obj.GetObjectsCatRef().DuplicateDefaultDLTBlock();
                obj.SetDLTBlock(gBlockObj);
            }
            else
            {
                gBlockObj = obj.GetObjectDLTBlockObj();
            }

            // update valeurs combobox porte suivant entrée DLT de référence
            if (gBlockObj != null)
            {
                var catRef = obj.GetObjectsCatRef();
                // Names come from the catalog only when both the catalog reference and the catalog
                // exist. Otherwise the static defaults are kept.
                if (catRef != null)
                {
                    var cat = catRef.GetCat();
                    if (cat != null)
                    {
                        // Entries 1 to 4 of the first door slot name the four door types, in the
                        // same order SetDltSuivantComboTypePorte writes back. They overwrite the
                        // static fields, so every Fen instance sees the names loaded last.
                        typPorteUni = cat.GetDLTEntry(dltPCoul1, 1).EntryName;
                        typPorteCroisillons = cat.GetDLTEntry(dltPCoul1, 2).EntryName;
                        typPorteSeparationCentrale = cat.GetDLTEntry(dltPCoul1, 3).EntryName;
                        typPorteCredenceOuverte = cat.GetDLTEntry(dltPCoul1, 4).EntryName;

                        // The lists are rebuilt with three types only. The credence type is added
                        // per door later by SetOptionsCredence, once a credence position is
                        // chosen. Leading spaces are trimmed for display, while the raw names are
                        // kept for comparison with DLT entry names.
                        cmbTypPort1.Items.Clear();
                        cmbTypPort2.Items.Clear();
                        cmbTypPort3.Items.Clear();
                        cmbTypPort4.Items.Clear();

                        cmbTypPort1.Items.Add(typPorteUni.TrimStart(' '));
                        cmbTypPort1.Items.Add(typPorteCroisillons.TrimStart(' '));
                        cmbTypPort1.Items.Add(typPorteSeparationCentrale.TrimStart(' '));
                        cmbTypPort2.Items.Add(typPorteUni.TrimStart(' '));
                        cmbTypPort2.Items.Add(typPorteCroisillons.TrimStart(' '));
                        cmbTypPort2.Items.Add(typPorteSeparationCentrale.TrimStart(' '));
                        cmbTypPort3.Items.Add(typPorteUni.TrimStart(' '));
                        cmbTypPort3.Items.Add(typPorteCroisillons.TrimStart(' '));
                        cmbTypPort3.Items.Add(typPorteSeparationCentrale.TrimStart(' '));
                        cmbTypPort4.Items.Add(typPorteUni.TrimStart(' '));
                        cmbTypPort4.Items.Add(typPorteCroisillons.TrimStart(' '));
                        cmbTypPort4.Items.Add(typPorteSeparationCentrale.TrimStart(' '));
                    }
                }

                // These are the current type entries of the four door slots. They are reused
                // whenever the credence position changes. A null entry, including every entry when
                // gBlockObj is null, makes DefinePorteComboDlt pick the plain type.
                gEntryDLT_PCoul1_Type = gBlockObj.GetDLTEntry(dltPCoul1);
                gEntryDLT_PCoul2_Type = gBlockObj.GetDLTEntry(dltPCoul2);
                gEntryDLT_PCoul3_Type = gBlockObj.GetDLTEntry(dltPCoul3);
                gEntryDLT_PCoul4_Type = gBlockObj.GetDLTEntry(dltPCoul4);
            }

            // Dimensions de l'objet
            var o = obj.GetDimensions();
            // GetGraphic fills three sizes. The first is used as width and the third as height,
            // the same order in which butOK_Click passes largeur, epaisseur, hauteur to
            // SetGraphic.
            var l = new Distance();
            var h = new Distance();
            var er = new Distance();
            o.GetGraphic(ref l, ref h, ref er);

            // Captions are set before any data is loaded. DisplayImage picks the picture from
            // gNomElement.
            SetTraductions();
            DisplayImage();

            // init checkbox crédence without opening
            checkB_Credence.Checked = false;
            // The credence checkbox is never enabled. AllowCredence only ticks it, so it acts as
            // an indicator. Later code tests cmbPosCredence.Enabled to know whether an open
            // credence is in use.
            checkB_Credence.Enabled = false;
            cmbPosCredence.Enabled = false;
            txtB_PosCredence.Enabled = false;

            // init value combobox type_porte
            DefinePorteComboDlt(gEntryDLT_PCoul1_Type, cmbTypPort1);
            DefinePorteComboDlt(gEntryDLT_PCoul2_Type, cmbTypPort2);
            DefinePorteComboDlt(gEntryDLT_PCoul3_Type, cmbTypPort3);
            DefinePorteComboDlt(gEntryDLT_PCoul4_Type, cmbTypPort4);

            // update gestion des données
            foreach (ClsUtils.oFacadeBase facBase in gUtil.listFacadeBase)
            {
                // The unit name selects the facade definition. The first match goes into
                // gUtil.facadeEnCours and the loop stops. Only a match updates
                // gUtil.facadeEnCours, which every later size rule and check reads.
                if (facBase.nomFacade == gNomElement)
                {
                    gUtil.facadeEnCours = facBase;

                    //update Titre
                    if (facBase.typeRail == 1) lab_TypeRail.Text = gUtil.SetMessage(20);
                    // Rail types 1 to 3 map to messages 20 to 22. Any other value leaves the label
                    // text unchanged.
                    if (facBase.typeRail == 2) lab_TypeRail.Text = gUtil.SetMessage(21);
                    if (facBase.typeRail == 3) lab_TypeRail.Text = gUtil.SetMessage(22);

                    // update Crédences
                    if (facBase.nbCredence > 0)
                    {
                        // AllowCredence first trims the position list to posMaxCredence. Setting
                        // Text on this drop-down list then selects the stored default position,
                        // which runs cmbPosCredence_SelectedIndexChanged and enables that door's
                        // credence box.
                        AllowCredence(facBase.posMaxCredence.ToString());
                        cmbPosCredence.Text = (facBase.posCredence.ToString());
                    }
                    else
                    {
                        // Without credences, all four credence boxes are disabled. Removing the
                        // credence type from a list that never received it changes nothing.
                        grpB_Credence1.Enabled = false;
                        grpB_Credence2.Enabled = false;
                        grpB_Credence3.Enabled = false;
                        grpB_Credence4.Enabled = false;
                        cmbTypPort1.Items.Remove(typPorteCredenceOuverte);
                        cmbTypPort2.Items.Remove(typPorteCredenceOuverte);
                        cmbTypPort3.Items.Remove(typPorteCredenceOuverte);
                        cmbTypPort4.Items.Remove(typPorteCredenceOuverte);
                    }

                    //update nombre de porte dans la facade
                    gNbTotPortFacade = facBase.nbGGT + facBase.nbCredence;
                    DisplayPorte();


                    // These are the same limits that CheckDimensions and the Validating handlers
                    // enforce.
                    txtB_MiniMaxiLargFacade.Text = facBase.largMiniFacade + " / " + facBase.largMaxiFacade;
                    txtB_MiniMaxiHautFacade.Text = facBase.hautMiniFacade + " / " + facBase.hautMaxiFacade;
                    txtB_MiniMaxiLargPorte.Text = facBase.largMiniPorte + " / " + facBase.largMaxiPorte;
                    txtB_MiniMaxiHautPorte.Text = facBase.hautMiniPorte + " / " + facBase.hautMaxiPorte;

                    break;
                }
            }

            // ajout valeurs Largeur et Hauteur
            string largeur = CheckStringEntierOK(l.DistanceAsStr);
            string hauteur = CheckStringEntierOK(er.DistanceAsStr);

            txtB_LargFacade.Text = largeur;
            txtB_HautFacade.Text = hauteur;

            if (gUtil.facadeEnCours.nbCredence == 0)
            {
                // Door width is derived from facade width here only for facades without credences.
                // It uses gNbRaccordToAdd as it stands at this point.
                var largPorte = GetLargeurPorte(new Distance(Convert.ToDouble(largeur)));
                txtB_LargPorte.Text = largPorte.DistanceAsStr;
            }
            // Door height is facade height minus 45; for example, 2600 gives 2555.
            // txtB_HautFacade_Validating applies the same rule.
            var hauteurLatPorte = new Distance(45);
            txtB_HautPorte.Text = (new Distance(Convert.ToDouble(hauteur)) - hauteurLatPorte).DistanceAsStr;


            if (!newFacade)
            {
                // An existing facade restores the user's earlier choices from the children it
                // already has.
                if (obj.CountSubItems() > 0)
                {
                    int nb_RaccordMural = 0;
                    bool recouvrement = false;

                    ReadOnlyCollection<RoomObj> subitems = obj.GetSubItems();
                    foreach (RoomObj item in subitems)
                    {
                        // A credence child is named CRED_ followed by its position. The last
                        // character gives the position, matching the names butOK_Click builds.
                        if (item.UnitName.StartsWith("CRED_"))
                        {
                            var number = item.UnitName.Substring(item.UnitName.Length - 1, 1);

                            if (gUtil.facadeEnCours.nbCredence > 0)
                            {
                                // Selecting the position through Text runs the same handler as a
                                // user choice. That door's credence box is therefore enabled
                                // before its width is filled in.
                                cmbPosCredence.Text = number;

                                // The first graphic size of the CRED_ object is the credence
                                // width.
                                ObjectDimensions od = item.GetDimensions();
                                Distance x = new Distance();
                                Distance y = new Distance();
                                Distance z = new Distance();
                                od.GetGraphic(ref x, ref y, ref z);

                                // ajout valeurs Largeur Crédence
                                switch (number)
                                {
                                    case "1":
                                        txtBLargCred1.Text = x.DistanceAsStr;
                                        break;
                                    case "2":
                                        txtBLargCred2.Text = x.DistanceAsStr;
                                        break;
                                    case "3":
                                        txtBLargCred3.Text = x.DistanceAsStr;
                                        break;
                                    case "4":
                                        txtBLargCred4.Text = x.DistanceAsStr;
                                        break;
                                }
                            }
                        }

                        // GTWA children are counted to restore the wall-joint option. Any child
                        // whose name starts with GSEK means the covering kit was chosen.
                        if (item.UnitName == "GTWA") nb_RaccordMural++;
                        if (item.UnitName.StartsWith("GSEK")) recouvrement = true;
                            
                        // update Sécurité, Nb Frein et Largeur porte
                        if (item.UnitName.StartsWith("GT120_"))
                        {
                            // All doors share one width box, so the width of the last GT120_ child
                            // read is the one shown.
                            ObjectDimensions od = item.GetDimensions();
                            Distance x = new Distance();
                            Distance y = new Distance();
                            Distance z = new Distance();
                            od.GetGraphic(ref x, ref y, ref z);

                            txtB_LargPorte.Text = x.DistanceAsStr;

                            if (item.CountSubItems() > 0)
                            {
                                // The last character of GT120_n is the door position, 1 to 4.
                                var number = item.UnitName.Substring(item.UnitName.Length - 1, 1);

                                bool securThere = false;
                                int nbFrein = 0;

                                ReadOnlyCollection<RoomObj> subsubitems = item.GetSubItems();
                                foreach (RoomObj subitem in subsubitems)
                                {
                                    // Only the door's direct children are inspected. GTKIPPS marks
                                    // the anti-tip safety, and each GTBR adds one brake.
                                    if (subitem.UnitName == "GTKIPPS") securThere = true;
                                    if (subitem.UnitName == "GTBR") nbFrein++;
                                }

                                // A door's controls change only when it has a brake or the safety.
                                // Otherwise they keep their initial values: "0" brakes and the
                                // safety unticked.
                                if (nbFrein > 0 | securThere)
                                { switch (number)
                                    {
                                        case "1":
                                            if (securThere) checkB_Securite1.Checked = true;
                                            if (nbFrein > 0) txtB_Frein1.Text = nbFrein.ToString();
                                            break;
                                        case "2":
                                            if (securThere) checkB_Securite2.Checked = true;
                                            if (nbFrein > 0) txtB_Frein2.Text = nbFrein.ToString();
                                            break;
                                        case "3":
                                            if (securThere) checkB_Securite3.Checked = true;
                                            if (nbFrein > 0) txtB_Frein3.Text = nbFrein.ToString();
                                            break;
                                        case "4":
                                            if (securThere) checkB_Securite4.Checked = true;
                                            if (nbFrein > 0) txtB_Frein4.Text = nbFrein.ToString();
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    // update Raccord mural
                    if (nb_RaccordMural == 0) radB_G.Checked = false;
                    // One GTWA selects the single-side option and two select both sides, matching
                    // how butOK_Click adds one or two GTWA. Setting Checked raises the radio
                    // handlers, which set gNbRaccordToAdd and recompute txtB_LargPorte from the
                    // facade width. With no GTWA, the radio checked initially stays selected.
                    if (nb_RaccordMural == 1) radB_G.Checked = true;
                    if (nb_RaccordMural == 2) radB_GetD.Checked = true;

                    // update recouvrement sol et plafond
                    if (recouvrement) checkB_Recouvrement.Checked = true;
                }
            }

            // Ajout message dispo frein sous Largeur Porte
            AddInfoFrein();

            return true;
        }

        /// <summary>
        /// Returns the text unchanged when it parses as an int. Otherwise it cuts the text at the
        /// first '.' and then at the first ','; when both are present the comma cut wins, because
        /// both cuts start from the original text. For example, "2600.5" and "2600,5" both give
        /// "2600". A separator in first position is ignored because the index must be above 0, so
        /// ".5" comes back as it is.
        /// </summary>
        private string CheckStringEntierOK(string chaine)
        {
            string retourDist = chaine;
            int testInt = 0;
            bool isInt = Int32.TryParse(chaine, out testInt);
            if (!isInt)
            {
                //determine if contains . or ,
                if (chaine.Contains('.') || chaine.Contains(','))
                {
                    int index = chaine.IndexOf('.');
                    if (index > 0) retourDist = chaine.Substring(0, index);
                    index = chaine.IndexOf(',');
                    if (index > 0) retourDist = chaine.Substring(0, index);
                }
            }
            return retourDist;
        }

        /// <summary>
        /// Replaces the initial control texts with messages from gUtil.SetMessage, looked up by
        /// number. Door group titles append the position 1 to 4, and the unit name is shown
        /// untranslated.
        /// </summary>
        private void SetTraductions()
        {
            // Name of Window
            Text = gUtil.SetMessage(1);
            // Name of App
            txtB_UnitName.Text = gNomElement;
            // Larg et Haut
            txtB_Facade.Text = gUtil.SetMessage(2);
            txtB_Porte.Text = gUtil.SetMessage(3);
            txtB_Largeur.Text = gUtil.SetMessage(4);
            txtB_Hauteur.Text = gUtil.SetMessage(5);
            txtB_MinMaxFacade.Text = gUtil.SetMessage(24);
            txtB_MiniMaxiPorte.Text = gUtil.SetMessage(25);

            // Raccord Mural Box
            grpB_Raccord.Text = gUtil.SetMessage(6);
            radB_Aucun.Text = gUtil.SetMessage(7);
            radB_GetD.Text = gUtil.SetMessage(10);
            radB_G.Text = gUtil.SetMessage(8);

            // Recouvrement
            checkB_Recouvrement.Text = gUtil.SetMessage(14);

            // Nom du group des Portes
            grpB_Porte1.Text = gUtil.SetMessage(11) + "1";
            grpB_Porte2.Text = gUtil.SetMessage(11) + "2";
            grpB_Porte3.Text = gUtil.SetMessage(11) + "3";
            grpB_Porte4.Text = gUtil.SetMessage(11) + "4";
            // Nb Frein
            lab_Frein1.Text = gUtil.SetMessage(12);
            lab_Frein2.Text = gUtil.SetMessage(12);
            lab_Frein3.Text = gUtil.SetMessage(12);
            lab_Frein4.Text = gUtil.SetMessage(12);
            // Securite Anti Basculemenet
            checkB_Securite1.Text = gUtil.SetMessage(13);
            checkB_Securite2.Text = gUtil.SetMessage(13);
            checkB_Securite3.Text = gUtil.SetMessage(13);
            checkB_Securite4.Text = gUtil.SetMessage(13);
            // Credence ouverte
            lab_Credence1.Text = gUtil.SetMessage(15);
            lab_Credence2.Text = gUtil.SetMessage(15);
            lab_Credence3.Text = gUtil.SetMessage(15);
            lab_Credence4.Text = gUtil.SetMessage(15);
            // Largeur Credence
            txtB_LargCred1.Text = gUtil.SetMessage(16);
            txtB_LargCred2.Text = gUtil.SetMessage(16);
            txtB_LargCred3.Text = gUtil.SetMessage(16);
            txtB_LargCred4.Text = gUtil.SetMessage(16);

            // Button OK
            butOK.Text = gUtil.SetMessage(17);

            // Options Crédence
            checkB_Credence.Text = gUtil.SetMessage(18);
            txtB_PosCredence.Text = gUtil.SetMessage(19);

            // Bouton Annuler
            butAnnuler.Text = gUtil.SetMessage(29);
        }

        /// <summary>
        /// Selects the display item for a DLT entry. It compares the raw entry name with the static
        /// type names, then selects the trimmed form of the match. A null entry falls back to the
        /// plain type. Initialize calls it for all four doors, and
        /// cmbPosCredence_SelectedIndexChanged calls it for the doors that are not the credence
        /// position.
        /// </summary>
        private void DefinePorteComboDlt(DLTEntry entre, ComboBox combo)
        {
            if (entre == null)
            {
                combo.SelectedItem = typPorteUni.TrimStart(' ');
                return;
            }

            if (entre.EntryName == typPorteUni)
            {
                combo.SelectedItem = typPorteUni.TrimStart(' ');
            }
            else if (entre.EntryName == typPorteCroisillons)
            {
                combo.SelectedItem = typPorteCroisillons.TrimStart(' ');
            }
            else if (entre.EntryName == typPorteSeparationCentrale)
            {
                combo.SelectedItem = typPorteSeparationCentrale.TrimStart(' ');
            }
            else if (entre.EntryName == typPorteCredenceOuverte)
            {
                // FindString is a case-insensitive prefix search that returns -1 when no item
                // starts with the text. The credence type is selected only if this combo currently
                // lists it; otherwise the plain type is used.
                if (combo.FindString(typPorteCredenceOuverte.TrimStart(' ')) == -1)
                {
                    combo.SelectedItem = typPorteUni.TrimStart(' ');
                }
                else
                {
                    combo.SelectedItem = typPorteCredenceOuverte.TrimStart(' ');
                }
            }
            else if (entre.EntryName != typPorteUni & entre.EntryName != typPorteCroisillons & entre.EntryName != typPorteSeparationCentrale & entre.EntryName != typPorteCredenceOuverte)
            {
                // This branch is reached only when no name above matched, so any other entry name
                // falls back to the plain type.
                combo.SelectedItem = typPorteUni.TrimStart(' ');
            }
        }

        /// <summary>
        /// Hides door groups beyond gNbTotPortFacade: a count of 2 hides groups 3 and 4, and a
        /// count of 3 hides group 4. Counts of 0, 1 or 4 and above change nothing, and no group is
        /// ever made visible again. butOK_Click reads this visibility to mark the unused slots 3
        /// and 4.
        /// </summary>
        private void DisplayPorte()
        {
            if (gNbTotPortFacade < 4)
            {
                switch (gNbTotPortFacade.ToString())
                {
                    case "2":
                        grpB_Porte3.Visible = false;
                        grpB_Porte4.Visible = false;
                        break;

                    case "3":
                        grpB_Porte4.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the embedded picture named after the unit for GSSET001 to GSSET009. Any other name
        /// keeps the current image.
        /// </summary>
        private void DisplayImage()
        {
            switch (gNomElement)
            {
                case "GSSET001":
                    imageElement.Image = Properties.Resources.GSSET001;
                    break;

                case "GSSET002":
                    imageElement.Image = Properties.Resources.GSSET002;
                    break;

                case "GSSET003":
                    imageElement.Image = Properties.Resources.GSSET003;
                    break;

                case "GSSET004":
                    imageElement.Image = Properties.Resources.GSSET004;
                    break;

                case "GSSET005":
                    imageElement.Image = Properties.Resources.GSSET005;
                    break;

                case "GSSET006":
                    imageElement.Image = Properties.Resources.GSSET006;
                    break;

                case "GSSET007":
                    imageElement.Image = Properties.Resources.GSSET007;
                    break;

                case "GSSET008":
                    imageElement.Image = Properties.Resources.GSSET008;
                    break;

                case "GSSET009":
                    imageElement.Image = Properties.Resources.GSSET009;
                    break;
            }
        }

        /// <summary>
        /// Turns on credence editing. It ticks the indicator and enables the position combo, whose
        /// Enabled state later code reads as "credence in use". It also makes the door width box
        /// editable. Positions above posMaxCredence are removed, along with the credence type in
        /// those doors' lists; for example, "2" leaves positions 1 and 2. A value other than "1" to
        /// "3" keeps all four positions.
        /// </summary>
        private void AllowCredence(string posMaxCredence)
        {
            checkB_Credence.Checked = true;
            cmbPosCredence.Enabled = true;
            txtB_PosCredence.Enabled = true;
            txtB_LargPorte.ReadOnly = false;

            switch (posMaxCredence)
            {
                case "1":
                    // Removing an item that is no longer listed does nothing, so positions already
                    // gone cause no change.
                    cmbPosCredence.Items.Remove("2");
                    cmbPosCredence.Items.Remove("3");
                    cmbPosCredence.Items.Remove("4");
                    cmbTypPort2.Items.Remove(typPorteCredenceOuverte);
                    cmbTypPort3.Items.Remove(typPorteCredenceOuverte);
                    cmbTypPort4.Items.Remove(typPorteCredenceOuverte);
                    break;

                case "2":
                    cmbPosCredence.Items.Remove("3");
                    cmbPosCredence.Items.Remove("4");
                    cmbTypPort3.Items.Remove(typPorteCredenceOuverte);
                    cmbTypPort4.Items.Remove(typPorteCredenceOuverte);
                    break;

                case "3":
                    cmbPosCredence.Items.Remove("4");
                    cmbTypPort4.Items.Remove(typPorteCredenceOuverte);
                    break;
            }
        }

        /// <summary>
        /// Stages the rail that matches the rail type, placed at the facade's position. Its first
        /// size is the facade width from the box, its second is 40, 79 or 117 for types 1, 2 and 3,
        /// and its third is 20. When the covering kit is ticked, the matching GSEK1L, GSEK2L or
        /// GSEK3L is staged with zero sizes. Any other type stages nothing, and nothing is created
        /// until butOK_Click walks listUnitToAdd.
        /// </summary>
        private void AddRail(int typeRail)
        {
            //préparation données position rail
            Distance posX = new Distance();
            Distance posY = new Distance();
            Distance posZ = new Distance();
            facadeObj.GetObjectPos(ref posX, ref posY, ref posZ);

            if (typeRail == 1)
            {
                AddElementToList("GSSET1L", new Distance(Convert.ToDouble(txtB_LargFacade.Text)), new Distance(40), new Distance(20), posX, posY, posZ);
                if (checkB_Recouvrement.Checked) AddElementToList("GSEK1L", zero, zero, zero, zero, zero, zero);
            }

            if (typeRail == 2)
            {
                AddElementToList("GSSET2L", new Distance(Convert.ToDouble(txtB_LargFacade.Text)), new Distance(79), new Distance(20), posX, posY, posZ);
                if (checkB_Recouvrement.Checked) AddElementToList("GSEK2L", zero, zero, zero, zero, zero, zero);
            }

            if (typeRail == 3)
            {
                AddElementToList("GSSET3L", new Distance(Convert.ToDouble(txtB_LargFacade.Text)), new Distance(117), new Distance(20), posX, posY, posZ);
                if (checkB_Recouvrement.Checked) AddElementToList("GSEK3L", zero, zero, zero, zero, zero, zero);
            }
        }

        /// <summary>
        /// Staging record for one object to create: the catalog unit name, three sizes passed in
        /// this order to CreateObject, and a position.
        /// </summary>
        private class oUnitToAdd
        {
            public string nomUnitToAdd = string.Empty;

            public Distance largUnitToAdd = new Distance();
            public Distance hautUnitToAdd = new Distance();
            public Distance epUnitToAdd = new Distance();

            public Distance posX = new Distance();
            public Distance posY = new Distance();
            public Distance posZ = new Distance();
        }

        /// <summary>
        /// Only appends to listUnitToAdd. The objects are created later, when butOK_Click or
        /// AddPorte walks the list and links each result to a parent.
        /// </summary>
        private void AddElementToList(string nomElement, Distance larg, Distance haut, Distance ep, Distance posX, Distance posY, Distance posZ)
        {
            oUnitToAdd unit = new oUnitToAdd();
            unit.nomUnitToAdd = nomElement;
            unit.largUnitToAdd = larg;
            unit.hautUnitToAdd = haut;
            unit.epUnitToAdd = ep;
            unit.posX = posX;
            unit.posY = posY;
            unit.posZ = posZ;

            listUnitToAdd.Add(unit);
        }

        /// <summary>
        /// Writes the door slot's DLT entry from the combo text: typPorteUni gives 1,
        /// typPorteCroisillons 2, typPorteSeparationCentrale 3 and typPorteCredenceOuverte 4. This
        /// is the same order Initialize read the names in. Text that matches no type leaves the
        /// entry as it was.
        /// </summary>
        private void SetDltSuivantComboTypePorte(ComboBox combo, int dltID)
        {
            if (combo.Text == typPorteUni.TrimStart(' '))
            {
                gBlockObj.SetDLTEntryID(dltID, 1);
            }
            else if (combo.Text == typPorteCroisillons.TrimStart(' '))
            {
                gBlockObj.SetDLTEntryID(dltID, 2);
            }
            else if (combo.Text == typPorteSeparationCentrale.TrimStart(' '))
            {
                gBlockObj.SetDLTEntryID(dltID, 3);
            }
            else if (combo.Text == typPorteCredenceOuverte.TrimStart(' '))
            {
                gBlockObj.SetDLTEntryID(dltID, 4);
            }
        }

        /// <summary>
        /// Checked only when a credence position is enabled. The credence width box of the selected
        /// position must hold a value above 0; otherwise message 27 is shown and the result is
        /// false. Focus moves to that box in both outcomes. With no position selected, nothing is
        /// checked and the result is true.
        /// </summary>
        private bool CheckLargCredence()
        {
            if (cmbPosCredence.Enabled)
            {
                bool credenceOk = true;

                switch (cmbPosCredence.Text)
                {
                    case "1":
                        // This value later becomes the first size of the CRED_ object, which is
                        // why zero is refused.
                        if (Convert.ToDouble(txtBLargCred1.Text) <= 0) credenceOk = false;
                        txtBLargCred1.Focus();
                        txtBLargCred1.SelectAll();
                        break;

                    case "2":
                        if (Convert.ToDouble(txtBLargCred2.Text) <= 0) credenceOk = false;
                        txtBLargCred2.Focus();
                        txtBLargCred2.SelectAll();
                        break;

                    case "3":
                        if (Convert.ToDouble(txtBLargCred3.Text) <= 0) credenceOk = false;
                        txtBLargCred3.Focus();
                        txtBLargCred3.SelectAll();
                        break;

                    case "4":
                        if (Convert.ToDouble(txtBLargCred4.Text) <= 0) credenceOk = false;
                        txtBLargCred4.Focus();
                        txtBLargCred4.SelectAll();
                        break;
                }

                if (!credenceOk)
                {
                    MessageBox.Show(gUtil.SetMessage(27));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks door width, door height, facade width and facade height against
        /// gUtil.facadeEnCours, in that order, with inclusive bounds. The first failure focuses and
        /// selects its box, shows message 26 and returns false, so the later checks are skipped.
        /// </summary>
        private bool CheckDimensions()
        {
            // bornes des portes
            if (Convert.ToDouble(txtB_LargPorte.Text) > gUtil.facadeEnCours.largMaxiPorte || Convert.ToDouble(txtB_LargPorte.Text) < gUtil.facadeEnCours.largMiniPorte)
            {
                txtB_LargPorte.Focus();
                txtB_LargPorte.SelectAll();
                MessageBox.Show(gUtil.SetMessage(26));
                return false;
            }
            if (Convert.ToDouble(txtB_HautPorte.Text) > gUtil.facadeEnCours.hautMaxiPorte || Convert.ToDouble(txtB_HautPorte.Text) < gUtil.facadeEnCours.hautMiniPorte)
            {
                txtB_HautPorte.Focus();
                txtB_HautPorte.SelectAll();
                MessageBox.Show(gUtil.SetMessage(26));
                return false;
            }

            // bornes de la façade
            if (Convert.ToDouble(txtB_LargFacade.Text) > gUtil.facadeEnCours.largMaxiFacade || Convert.ToDouble(txtB_LargFacade.Text) < gUtil.facadeEnCours.largMiniFacade)
            {
                txtB_LargFacade.Focus();
                txtB_LargFacade.SelectAll();
                MessageBox.Show(gUtil.SetMessage(26));
                return false;
            }
            if (Convert.ToDouble(txtB_HautFacade.Text) > gUtil.facadeEnCours.hautMaxiFacade || Convert.ToDouble(txtB_HautFacade.Text) < gUtil.facadeEnCours.hautMiniFacade)
            {
                txtB_HautFacade.Focus();
                txtB_HautFacade.SelectAll();
                MessageBox.Show(gUtil.SetMessage(26));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Commits the dialog. It validates the input, resizes the facade and writes the door-type
        /// DLT entries. It then creates the GGT parts, rail, covering kit and wall joints under the
        /// facade, and creates each door with its fittings or the CRED_ object. UpdateDessin and
        /// the final resolve run last, and the dialog closes with OK. Either validation failure
        /// returns before anything in the room changes.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            //Verification que si crédence ouverte elle a une valeur > 0
            if (!CheckLargCredence()) return;

            // Verification des dimensions des portes et facades
            if (!CheckDimensions()) return;

            // recup Hauteur et Epaisseur Facade
            ObjectDimensions od = facadeObj.GetDimensions();
            // Only the second size (y) is kept from the current object; the width and height come
            // from the boxes.
            Distance x = new Distance();
            Distance y = new Distance();
            Distance z = new Distance();
            od.GetGraphic(ref x, ref y, ref z);

            // update valeur Facade
            ObjectDimensions newDimension = new ObjectDimensions();

            // hauteur is reused below as the third size of each GTWA wall joint.
            Distance largeur = new Distance(Convert.ToDouble(txtB_LargFacade.Text));
            Distance epaisseur = y;
            Distance hauteur = new Distance(Convert.ToDouble(txtB_HautFacade.Text));

            newDimension.SetGraphic(largeur, epaisseur, hauteur);
            // Old children are deleted only when gUtil.gModifFacade is set. Otherwise the new
            // children are linked alongside any existing ones.
            facadeObj.SetDimensions(newDimension);

            // Update des Portes - Delete puis ajout
            if (gUtil.gModifFacade)
                DelRoomObj();

            // update dlt valeurs des types de porte en cours suivant combobox
            if (gBlockObj != null)
            {
                // Each door slot takes its type from its combo. Slots whose group DisplayPorte hid
                // are set to entry 5. The block is attached again and resolved before any child is
                // created.
                SetDltSuivantComboTypePorte(cmbTypPort1, dltPCoul1);
                SetDltSuivantComboTypePorte(cmbTypPort2, dltPCoul2);
                SetDltSuivantComboTypePorte(cmbTypPort3, dltPCoul3);
                SetDltSuivantComboTypePorte(cmbTypPort4, dltPCoul4);
                if (grpB_Porte3.Visible == false) gBlockObj.SetDLTEntryID(dltPCoul3, 5);
                if (grpB_Porte4.Visible == false) gBlockObj.SetDLTEntryID(dltPCoul4, 5);

                facadeObj.SetDLTBlock(gBlockObj);
                facadeObj.ForceResolve();
            }

            // Update
            // ajout garnitures GGT en premier
            for (int loop = 1; loop <= gUtil.facadeEnCours.nbGGT; loop++)
            {
                // One GGT per count in the facade definition is staged first, ahead of the rail
                // and wall joints.
                AddElementToList("GGT", zero, zero, zero, zero, zero, zero);
            }

            // ajout de rail
            AddRail(gUtil.facadeEnCours.typeRail);

            // Ajout Raccord Mural
            if (radB_G.Checked || radB_GetD.Checked) AddElementToList("GTWA", new Distance(25), new Distance(34), hauteur, zero, zero, zero);
            // radB_G stages one GTWA, while radB_GetD satisfies both conditions and stages two.
            // Initialize reads the choice back by counting GTWA children.
            if (radB_GetD.Checked) AddElementToList("GTWA", new Distance(25), new Distance(34), hauteur, zero, zero, zero);

            // flush les éléments de la facade dans les unités de la pièce
            foreach (oUnitToAdd unit in listUnitToAdd)
            {
                // Every staged object is created in the room and linked under the facade. The list
                // is not cleared here; the door loops clear it before each door.
                int x_ref = gUtil.gMyRoom.CreateObject(gLocalCatId, unit.nomUnitToAdd, unit.largUnitToAdd, unit.hautUnitToAdd, unit.epUnitToAdd, unit.posX, unit.posY, unit.posZ);
                facadeObj.LinkSubItem(x_ref);
            }

            // Update Porte
            if (!cmbPosCredence.Enabled) // sans credence ouverte
            {
                // Without a credence, every position from 1 to gNbTotPortFacade becomes a door.
                for (int loop = 1; loop <= gNbTotPortFacade; loop++)
                {
                    listUnitToAdd.Clear();
                    AddPorte(loop);
                }
            }
            else
            {
                // avec credence ouverte
                Distance largeurCredence = new Distance();
                // With a credence, the position equal to cmbPosCredence becomes a CRED_n object
                // sized by that position's credence width, and the other positions become doors.
                // For example, 3 positions with the credence at 2 give GT120_1, CRED_2 and
                // GT120_3.
                for (int loop = 1; loop <= gNbTotPortFacade; loop++)
                {
                    listUnitToAdd.Clear();
                    if (Convert.ToInt32(cmbPosCredence.Text) == loop)
                    {
                        string nomUnitCredence = "CRED_" + cmbPosCredence.Text;

                        switch (cmbPosCredence.Text)
                        {
                            case "1":
                                largeurCredence = new Distance(Convert.ToDouble(txtBLargCred1.Text));
                                break;

                            case "2":
                                largeurCredence = new Distance(Convert.ToDouble(txtBLargCred2.Text));
                                break;

                            case "3":
                                largeurCredence = new Distance(Convert.ToDouble(txtBLargCred3.Text));
                                break;

                            case "4":
                                largeurCredence = new Distance(Convert.ToDouble(txtBLargCred4.Text));
                                break;
                        }

                        int x_ref = gUtil.gMyRoom.CreateObject(gLocalCatId, nomUnitCredence, largeurCredence, zero, zero, zero, zero, zero);
                        facadeObj.LinkSubItem(x_ref);
                    }
                    else
                    {
                        AddPorte(loop);
                    }
                }
            }
            // UpdateDessin runs after all children exist, so it reaches every door and fitting.
            // The final resolve and DocumentReset refresh the room before the dialog result is
            // set.
            UpdateDessin();

            facadeObj.ForceResolve();
            gUtil.gMyRoom.DocumentReset();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Pushes the facade's state two levels down. Rail children take the facade's orientation,
        /// each child takes the facade's DLT block, and each grandchild takes its parent's block.
        /// ForceResolve follows each change. Sub-items are indexed from 1 to CountSubItems, and
        /// null entries are skipped.
        /// </summary>
        private void UpdateDessin()
        {
            double pitch = 0;
            double yaw = 0;
            double roll = 0;

            facadeObj.GetObjectOrientation(ref pitch, ref yaw, ref roll);

            int nbSubItemOfFacade = facadeObj.CountSubItems();

            for (int i = 1; i <= nbSubItemOfFacade; i++)
            {
                RoomObj localObj = facadeObj.GetNthSubItem(i);
                if (localObj != null)
                {
                    // Only the rail children GSSET1L, GSSET2L and GSSET3L copy the facade
                    // orientation; other children keep their own.
                    if (localObj.UnitName == "GSSET1L" || localObj.UnitName == "GSSET2L" || localObj.UnitName == "GSSET3L")
                        localObj.SetObjectOrientation(pitch, yaw, roll);

                    localObj.SetDLTBlock(facadeObj.GetObjectDLTBlockObj());
                    localObj.ForceResolve();

                    if (localObj.CountSubItems() > 0)
                    {
                        int nbSubItemOfObjLocal = localObj.CountSubItems();
                        // The child's block is read after it was set from the facade, so the
                        // grandchildren end up with the facade's block through it.
                        for (int j = 1; j <= nbSubItemOfObjLocal; j++)
                        {
                            RoomObj localObjBis = localObj.GetNthSubItem(j);
                            if (localObjBis != null)
                            {
                                localObjBis.SetDLTBlock(localObj.GetObjectDLTBlockObj());
                                localObjBis.ForceResolve();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates door GT120_n, passing the door width, epPorte and the door height in that order,
        /// and links it under the facade. It then stages and creates the door's fittings from that
        /// door's controls. Callers clear listUnitToAdd first, because the fittings are flushed
        /// from it onto this door.
        /// </summary>
        private void AddPorte(int loop)
        {
            string nomPorte = "GT120_" + loop;
            int x_ref = gUtil.gMyRoom.CreateObject(gLocalCatId, nomPorte, new Distance(Convert.ToDouble(txtB_LargPorte.Text)), epPorte, new Distance(Convert.ToDouble(txtB_HautPorte.Text)), zero, zero, zero);
            facadeObj.LinkSubItem(x_ref);

            // If the room returns no object for the reference, the door keeps no fittings and no
            // parameter replacement is written.
            RoomObj porteObj = gUtil.gMyRoom.GetObjectByRef(x_ref);
            if (porteObj != null)
            {
                porteObj.ForceResolve();

                string nomGSET = "GTS120_" + loop;
                string nomMPSecurite = "MPGTDW_" + loop;

                bool croisillonPorte = false;
                bool securiteCentral = false;
                bool securiteBasc = false;
                int nbFrein = 0;

                // The position selects the door's control set. Positions above 4 match no case, so
                // all flags stay false and no fittings are added.
                switch (loop.ToString())
                {
                    case "1":
                        securiteBasc = checkB_Securite1.Checked;
                        // CheckQteFrein limits this box to an integer of at most 2 when it is
                        // validated. For example, "2" stages two GTBR.
                        nbFrein = Convert.ToInt32(txtB_Frein1.Text);
                        GetStatut(cmbTypPort1, ref croisillonPorte, ref securiteCentral);
                        break;

                    case "2":
                        securiteBasc = checkB_Securite2.Checked;
                        nbFrein = Convert.ToInt32(txtB_Frein2.Text);
                        GetStatut(cmbTypPort2, ref croisillonPorte, ref securiteCentral);
                        break;

                    case "3":
                        securiteBasc = checkB_Securite3.Checked;
                        nbFrein = Convert.ToInt32(txtB_Frein3.Text);
                        GetStatut(cmbTypPort3, ref croisillonPorte, ref securiteCentral);
                        break;

                    case "4":
                        securiteBasc = checkB_Securite4.Checked;
                        nbFrein = Convert.ToInt32(txtB_Frein4.Text);
                        GetStatut(cmbTypPort4, ref croisillonPorte, ref securiteCentral);
                        break;
                }

                // Staging order: GTS120_n, MPGTDW_n, GTKIPPS, then one GTBR per brake.
                if (croisillonPorte) AddElementToList(nomGSET, zero, zero, zero, zero, zero, zero);

                if (securiteCentral) AddElementToList(nomMPSecurite, zero, zero, zero, zero, zero, zero);

                if (securiteBasc) AddElementToList("GTKIPPS", zero, zero, zero, zero, zero, zero);

                if (nbFrein > 0)
                {
                    for (int loop1 = 1; loop1 <= nbFrein; loop1++)
                    {
                        AddElementToList("GTBR", zero, zero, zero, zero, zero, zero);
                    }
                }

                // flush les éléments de la facade dans les unités de la pièce
                foreach (oUnitToAdd unit in listUnitToAdd)
                {
                    // Fittings are linked under the door, not the facade, which is where
                    // Initialize looks for GTKIPPS and GTBR.
                    int x_refGet = gUtil.gMyRoom.CreateObject(gLocalCatId, unit.nomUnitToAdd, unit.largUnitToAdd, unit.hautUnitToAdd, unit.epUnitToAdd, unit.posX, unit.posY, unit.posZ);
                    porteObj.LinkSubItem(x_refGet);
                }
                // Runs once per door created, writing the same facade replacements each time.
                UpdateParameterPorteAvecCredence();
            }
        }

        /// <summary>
        /// Writes width replacements on the facade for units GSSET001, GSSET007, GSSET008 and
        /// GSSET009. Parameter 17000 is always used, plus 17300 for 007 and 008, and 17100 and
        /// 17200 for 009. Each replacement takes either the credence width of the chosen position
        /// or the door width. Other unit names, and positions with no case for a unit, add nothing.
        /// </summary>
        private void UpdateParameterPorteAvecCredence()
        {
            switch (gNomElement)
            {
                case "GSSET001":
                    switch (cmbPosCredence.Text)
                    {
                        case "1":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtBLargCred1.Text)));
                            break;

                        case "2":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            break;
                    }
                    break;

                // GSSET007 and GSSET008 follow the same rules. For example, a credence at 3 sets
                // 17000 to the door width and 17300 to txtBLargCred3.
                case "GSSET007":
                    switch (cmbPosCredence.Text)
                    {
                        case "1":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtBLargCred1.Text)));
                            facadeObj.AddParameterReplacement(17300, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            break;

                        case "2":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            facadeObj.AddParameterReplacement(17300, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            break;

                        case "3":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            facadeObj.AddParameterReplacement(17300, new Distance(Convert.ToDouble(txtBLargCred3.Text)));
                            break;
                    }
                    break;

                case "GSSET008":
                    switch (cmbPosCredence.Text)
                    {
                        case "1":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtBLargCred1.Text)));
                            facadeObj.AddParameterReplacement(17300, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            break;

                        case "2":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            facadeObj.AddParameterReplacement(17300, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            break;

                        case "3":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            facadeObj.AddParameterReplacement(17300, new Distance(Convert.ToDouble(txtBLargCred3.Text)));
                            break;
                    }
                    break;

                // The credence width goes to the parameter matching its position (1, 2 or 3). A
                // credence at 4 leaves all three parameters at the door width.
                case "GSSET009":
                    switch (cmbPosCredence.Text)
                    {
                        case "1":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtBLargCred1.Text)));
                            facadeObj.AddParameterReplacement(17100, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            facadeObj.AddParameterReplacement(17200, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            break;

                        case "2":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            facadeObj.AddParameterReplacement(17100, new Distance(Convert.ToDouble(txtBLargCred2.Text)));
                            facadeObj.AddParameterReplacement(17200, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            break;

                        case "3":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            facadeObj.AddParameterReplacement(17100, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            facadeObj.AddParameterReplacement(17200, new Distance(Convert.ToDouble(txtBLargCred3.Text)));
                            break;

                        case "4":
                            facadeObj.AddParameterReplacement(17000, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            facadeObj.AddParameterReplacement(17100, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            facadeObj.AddParameterReplacement(17200, new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only ever sets the flags to true, so callers start them at false.
        /// typPorteSeparationCentrale sets both flags, typPorteCroisillons sets only croisillon,
        /// and the plain type sets neither. The non-short-circuit OR gives the same result as ||
        /// here.
        /// </summary>
        private void GetStatut(ComboBox combo, ref bool croisillon, ref bool sepCentral)
        {
            if (combo.Text == typPorteCroisillons.TrimStart(' ') | combo.Text == typPorteSeparationCentrale.TrimStart(' ')) croisillon = true;
            if (combo.Text == typPorteSeparationCentrale.TrimStart(' ')) sepCentral = true;
        }

        /// <summary>
        /// Deletes every child of the facade and each child's children, with the children's
        /// children deleted before their parent. Indices run from the count down to 1. If deleting
        /// an object removes it from its parent's list, the indices still to visit stay valid.
        /// Always returns true.
        /// </summary>
        private bool DelRoomObj()
        {
            if (facadeObj.CountSubItems() > 0)
            {
                for (int loop = facadeObj.CountSubItems(); loop >= 1; loop--)
                {
                    RoomObj roomObj = facadeObj.GetNthSubItem(loop);

                    if (roomObj != null)
                    {
                        if (roomObj.CountSubItems() > 0)
                        {
                            for (int loop1 = roomObj.CountSubItems(); loop1 >= 1; loop1--)
                            {
                                RoomObj roomObj1 = roomObj.GetNthSubItem(loop1);
                                // A child's own children are deleted before the child itself.
                                this.gUtil.gMyRoom.DeleteRoomObject(roomObj1.ObjectRef);
                            }
                        }
                        this.gUtil.gMyRoom.DeleteRoomObject(roomObj.ObjectRef);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reacts to a credence position. That door's credence box is enabled and the credence type
        /// is locked in its combo, while the other doors get their type back from their DLT entry.
        /// Any other text, such as no selection, clears the credence state of all four doors. It
        /// runs both for a user choice and when Initialize sets Text.
        /// </summary>
        private void cmbPosCredence_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbPosCredence.Text)
            {
                case "1":
                    SetCredenceVisibleOrNot(true, false, false, false);
                    DefinePorteComboDlt(gEntryDLT_PCoul2_Type, cmbTypPort2);
                    DefinePorteComboDlt(gEntryDLT_PCoul3_Type, cmbTypPort3);
                    DefinePorteComboDlt(gEntryDLT_PCoul4_Type, cmbTypPort4);
                    break;

                case "2":
                    SetCredenceVisibleOrNot(false, true, false, false);
                    DefinePorteComboDlt(gEntryDLT_PCoul1_Type, cmbTypPort1);
                    DefinePorteComboDlt(gEntryDLT_PCoul3_Type, cmbTypPort3);
                    DefinePorteComboDlt(gEntryDLT_PCoul4_Type, cmbTypPort4);
                    break;

                case "3":
                    SetCredenceVisibleOrNot(false, false, true, false);
                    DefinePorteComboDlt(gEntryDLT_PCoul1_Type, cmbTypPort1);
                    DefinePorteComboDlt(gEntryDLT_PCoul2_Type, cmbTypPort2);
                    DefinePorteComboDlt(gEntryDLT_PCoul4_Type, cmbTypPort4);
                    break;

                case "4":
                    SetCredenceVisibleOrNot(false, false, false, true);
                    DefinePorteComboDlt(gEntryDLT_PCoul1_Type, cmbTypPort1);
                    DefinePorteComboDlt(gEntryDLT_PCoul2_Type, cmbTypPort2);
                    DefinePorteComboDlt(gEntryDLT_PCoul3_Type, cmbTypPort3);
                    break;

                default:
                    SetCredenceVisibleOrNot(false, false, false, false);
                    break;
            }
        }

        /// <summary>
        /// Applies the credence flag to each door's controls in turn, then runs DisplayPorte again.
        /// </summary>
        private void SetCredenceVisibleOrNot(bool credence1, bool credence2, bool credence3, bool credence4)
        {
            SetOptionsCredence(credence1, grpB_Credence1, cmbTypPort1, lab_Frein1, txtB_Frein1, checkB_Securite1);
            SetOptionsCredence(credence2, grpB_Credence2, cmbTypPort2, lab_Frein2, txtB_Frein2, checkB_Securite2);
            SetOptionsCredence(credence3, grpB_Credence3, cmbTypPort3, lab_Frein3, txtB_Frein3, checkB_Securite3);
            SetOptionsCredence(credence4, grpB_Credence4, cmbTypPort4, lab_Frein4, txtB_Frein4, checkB_Securite4);

            DisplayPorte();
        }

        /// <summary>
        /// For the credence door, it enables the credence box, adds the credence type to the combo
        /// if missing and selects it. It then disables the type, brake and safety controls, because
        /// butOK_Click turns that position into a CRED_ object with no fittings. For the other
        /// doors, the credence type is removed and these controls are enabled again.
        /// </summary>
        private void SetOptionsCredence(bool credenceOuverte, GroupBox groupB, ComboBox combo, Label labFrein, TextBox txtBoxFrein, CheckBox Securit)
        {
            groupB.Enabled = credenceOuverte;
            if (credenceOuverte)
            {
                // notthere ends up true when the item is already present, and the item is added
                // only when it stays false.
                bool notthere = false;
                foreach (object item in combo.Items)
                {
                    if (item.ToString() == typPorteCredenceOuverte) notthere = true;
                }

                if (!notthere) combo.Items.Add(typPorteCredenceOuverte);
                // Selecting the credence type also makes SetDltSuivantComboTypePorte write entry 4
                // for this slot.
                combo.SelectedItem = typPorteCredenceOuverte;
                combo.Enabled = false;
                txtBoxFrein.Enabled = false;
                Securit.Enabled = false;
                labFrein.Enabled = false;
            }
            else
            {
                combo.Items.Remove(typPorteCredenceOuverte);

                combo.Enabled = true;
                txtBoxFrein.Enabled = true;
                Securit.Enabled = true;
                labFrein.Enabled = true;
            }
        }

        /// <summary>
        /// Works out the credence width left after the doors: facade width + 26 per covering − 3
        /// per brush − 25 per wall joint − door width × GGT count, rounded. For example, with
        /// facade 3000, one covering, two brushes, one joint and two doors of 900: 3000 + 26 − 6 −
        /// 25 − 1800 = 1195. GetLargeurPorteSuivantLargCredence reverses it.
        /// </summary>
        private Distance GetLargeurCredence(Distance largPorteSaisie)
        {
            int nbRecouvrement = gUtil.facadeEnCours.nbRecouvrement;
            int nbGGT = gUtil.facadeEnCours.nbGGT;
            int nbBrosse = gUtil.facadeEnCours.nbBrosse;

            int recouvrement = nbRecouvrement * 26;
            int brosses = nbBrosse * 3;
            int raccord = gNbRaccordToAdd * 25;
            double NbPorte = largPorteSaisie.DistanceValue * nbGGT;

            double valLargeCred = Convert.ToDouble(txtB_LargFacade.Text) + Convert.ToDouble(recouvrement) - Convert.ToDouble(brosses) - Convert.ToDouble(raccord) - NbPorte;

            // Math.Round rounds to the nearest whole number and midpoints to even, so 1497.5 gives
            // 1498 and 1496.5 gives 1496.
            int arrondiLong = (int)Math.Round(valLargeCred);

            Distance retour = new Distance(arrondiLong);
            return retour;
        }

        /// <summary>
        /// Works out door width from a total width: (total + 26 per covering − 3 per brush − 25 per
        /// wall joint − credence width) / GGT count, rounded. For example, 3001 with one covering,
        /// two brushes, one joint and two GGT gives (3001 + 26 − 6 − 25) / 2 = 1498. When the
        /// credence width is still 0, the credence slot counts as one more door: 2996 / 3 = 998.67,
        /// which rounds to 999. The result is then also written into that credence box.
        /// </summary>
        private Distance GetLargeurPorte(Distance largTotale)
        {
            // récup données
            int nbRecouvrement = gUtil.facadeEnCours.nbRecouvrement;
            int nbGGT = gUtil.facadeEnCours.nbGGT;
            int nbBrosse = gUtil.facadeEnCours.nbBrosse;
            bool credence = false;

            int recouvrement = nbRecouvrement * 26;
            int brosses = nbBrosse * 3;
            int raccord = gNbRaccordToAdd * 25;

            Distance largeurCredence = new Distance();

            if (gUtil.facadeEnCours.nbCredence > 0)
            {
                credence = true;
                // A credence slot counts as an extra door while its width is still zero.
                nbGGT++;

                switch (cmbPosCredence.Text)
                {
                    case "1":
                        largeurCredence = new Distance(Convert.ToDouble(txtBLargCred1.Text));
                        break;

                    case "2":
                        largeurCredence = new Distance(Convert.ToDouble(txtBLargCred2.Text));
                        break;

                    case "3":
                        largeurCredence = new Distance(Convert.ToDouble(txtBLargCred3.Text));
                        break;

                    case "4":
                        largeurCredence = new Distance(Convert.ToDouble(txtBLargCred4.Text));
                        break;
                }

                // A positive credence width is subtracted instead, and the GGT count goes back to
                // the definition's value.
                if (largeurCredence.DistanceValue > 0)
                {
                    credence = false;
                    nbGGT--;
                }
            }
            double valLargPorte = (largTotale.DistanceValue + Convert.ToDouble(recouvrement) - Convert.ToDouble(brosses) - Convert.ToDouble(raccord) - largeurCredence.DistanceValue) / Convert.ToDouble(nbGGT);

            int arrondiLong = (int)Math.Round(valLargPorte);

            Distance retour = new Distance(arrondiLong);

            //update Largeur Porte pour Crédence AU CAS OU
            if (credence)
            {
                // The computed width goes into the credence box only when the credence slot was
                // counted as a door. With no position selected, no box is written.
                switch (cmbPosCredence.Text)
                {
                    case "1":
                        txtBLargCred1.Text = retour.DistanceAsStr;
                        break;

                    case "2":
                        txtBLargCred2.Text = retour.DistanceAsStr;
                        break;

                    case "3":
                        txtBLargCred3.Text = retour.DistanceAsStr;
                        break;

                    case "4":
                        txtBLargCred4.Text = retour.DistanceAsStr;
                        break;
                }
            }

            return retour;
        }

        /// <summary>
        /// Works out door width from a given credence width: (facade width + 26 per covering − 3
        /// per brush − 25 per wall joint − credence width) / GGT count, rounded. With the figures
        /// from GetLargeurCredence, 1195 gives (3000 + 26 − 6 − 25 − 1195) / 2 = 900. The facade
        /// width is read from its box, not passed in.
        /// </summary>
        private Distance GetLargeurPorteSuivantLargCredence(Distance largCredenceSaisie)
        {
            // récup données
            int nbRecouvrement = gUtil.facadeEnCours.nbRecouvrement;
            int nbGGT = gUtil.facadeEnCours.nbGGT;
            int nbBrosse = gUtil.facadeEnCours.nbBrosse;

            int recouvrement = nbRecouvrement * 26;
            int brosses = nbBrosse * 3;
            int raccord = gNbRaccordToAdd * 25;

            double valLargPorte = (Convert.ToDouble(txtB_LargFacade.Text) + Convert.ToDouble(recouvrement) - Convert.ToDouble(brosses) - Convert.ToDouble(raccord) - largCredenceSaisie.DistanceValue) / Convert.ToDouble(nbGGT);

            int arrondiLong = (int)Math.Round(valLargPorte);

            Distance retour = new Distance(arrondiLong);

            return retour;
        }

        /// <summary>
        /// CheckedChanged fires for the button gaining the check and for the one losing it. Only
        /// the button being checked sets gNbRaccordToAdd (here 0). Both recompute the door width
        /// with the count current at that moment.
        /// </summary>
        private void radB_Aucun_CheckedChanged(object sender, EventArgs e)
        {
            if (radB_Aucun.Checked) gNbRaccordToAdd = 0;

            var largPorte = GetLargeurPorte(new Distance(Convert.ToDouble(txtB_LargFacade.Text)));
            txtB_LargPorte.Text = largPorte.DistanceAsStr;
        }

        /// <summary>
        /// Same pattern for one wall joint, which removes 25 in the width formulas.
        /// </summary>
        private void radB_G_CheckedChanged(object sender, EventArgs e)
        {
            if (radB_G.Checked) gNbRaccordToAdd = 1;

            var largPorte = GetLargeurPorte(new Distance(Convert.ToDouble(txtB_LargFacade.Text)));
            txtB_LargPorte.Text = largPorte.DistanceAsStr;
        }

        /// <summary>
        /// Same pattern for two wall joints, which remove 50 in the width formulas.
        /// </summary>
        private void radB_GetD_CheckedChanged(object sender, EventArgs e)
        {
            if (radB_GetD.Checked) gNbRaccordToAdd = 2;

            var largPorte = GetLargeurPorte(new Distance(Convert.ToDouble(txtB_LargFacade.Text)));
            txtB_LargPorte.Text = largPorte.DistanceAsStr;
        }

        /// <summary>
        /// Reverses GetLargeurPorte: door width × GGT count + credence width − 26 per covering + 3
        /// per brush + 25 per wall joint, rounded. For example, 1498 × 2 − 26 + 6 + 25 = 3001,
        /// which returns the GetLargeurPorte example. The credence width is read only when the
        /// definition has credences and a position is selected.
        /// </summary>
        private Distance GetLargeurFacade(Distance largPorte)
        {
            // récup données
            bool credence = false;
            int nbRecouvrement = gUtil.facadeEnCours.nbRecouvrement;
            int nbGGT = gUtil.facadeEnCours.nbGGT;
            int nbBrosse = gUtil.facadeEnCours.nbBrosse;

            Distance largeurCredence = new Distance();

            if (gUtil.facadeEnCours.nbCredence > 0) credence = true;

            int recouvrement = nbRecouvrement * 26;
            int brosses = nbBrosse * 3;
            int raccord = gNbRaccordToAdd * 25;

            if (credence)
            {
                switch (cmbPosCredence.Text)
                {
                    case "1":
                        largeurCredence = new Distance(Convert.ToDouble(txtBLargCred1.Text));
                        break;

                    case "2":
                        largeurCredence = new Distance(Convert.ToDouble(txtBLargCred2.Text));
                        break;

                    case "3":
                        largeurCredence = new Distance(Convert.ToDouble(txtBLargCred3.Text));
                        break;

                    case "4":
                        largeurCredence = new Distance(Convert.ToDouble(txtBLargCred4.Text));
                        break;
                }
            }
            double lrgPorte = (largPorte.DistanceValue * Convert.ToDouble(nbGGT)) + largeurCredence.DistanceValue - Convert.ToDouble(recouvrement) + Convert.ToDouble(brosses) + Convert.ToDouble(raccord);

            int arrondiLong = (int)Math.Round(lrgPorte);

            Distance retour = new Distance(arrondiLong);

            return retour;
        }

        /// <summary>
        /// Drops any typed character that is neither a number nor a control key such as Backspace,
        /// so signs and decimal separators cannot be typed into the facade width.
        /// </summary>
        private void txtB_LargFacade_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the facade height.
        /// </summary>
        private void txtB_HautFacade_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the door width, which is editable only after AllowCredence.
        /// </summary>
        private void txtB_LargPorte_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the door height box.
        /// </summary>
        private void txtB_HautPorte_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the brake count of door 1.
        /// </summary>
        private void txtB_Frein1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the brake count of door 2.
        /// </summary>
        private void txtB_Frein2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the brake count of door 3.
        /// </summary>
        private void txtB_Frein3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the brake count of door 4.
        /// </summary>
        private void txtB_Frein4_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the credence width of position 1.
        /// </summary>
        private void txtBLargCred1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the credence width of position 2.
        /// </summary>
        private void txtBLargCred2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the credence width of position 3.
        /// </summary>
        private void txtBLargCred3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same key filter for the credence width of position 4.
        /// </summary>
        private void txtBLargCred4_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsNumber(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Accepts text that parses as a double within mini and maxi, bounds included; empty text
        /// fails the parse. On failure it focuses and selects the box, sets e.Cancel so focus stays
        /// in the box, shows message 26 and returns false. Callers update the dependent boxes only
        /// when it returns true.
        /// </summary>
        private bool CheckSaisieValide(TextBox txtBox, double mini, double maxi, CancelEventArgs e)
        {
            double valeurSaisie;
            if (!double.TryParse(txtBox.Text, out valeurSaisie) || valeurSaisie < mini || valeurSaisie > maxi)
            {
                txtBox.Focus();
                txtBox.SelectAll();
                e.Cancel = true;
                MessageBox.Show(gUtil.SetMessage(26));
                return false;
            }

            return true;
        }

        /// <summary>
        /// A valid facade width recomputes the door width when there are no credences. Otherwise it
        /// recomputes the credence width from the current door width, leaving the door width fixed.
        /// </summary>
        private void txtB_LargFacade_Validating(object sender, CancelEventArgs e)
        {
            if (CheckSaisieValide(txtB_LargFacade, gUtil.facadeEnCours.largMiniFacade, gUtil.facadeEnCours.largMaxiFacade, e))
            {
                if (gUtil.facadeEnCours.nbCredence == 0)
                {
                    var largPorte = GetLargeurPorte(new Distance(Convert.ToDouble(txtB_LargFacade.Text)));
                    txtB_LargPorte.Text = largPorte.DistanceAsStr;
                }
                else
                {
                    UpdateCredenceLarg();
                }
            }
        }

        /// <summary>
        /// Door height follows facade height minus 45; for example, 2400 gives 2355.
        /// </summary>
        private void txtB_HautFacade_Validating(object sender, CancelEventArgs e)
        {
            if (CheckSaisieValide(txtB_HautFacade, gUtil.facadeEnCours.hautMiniFacade, gUtil.facadeEnCours.hautMaxiFacade, e))
            {
                var hauteur = new Distance(Convert.ToDouble(txtB_HautFacade.Text));
                var hauteurLatPorte = new Distance(45);
                txtB_HautPorte.Text = (hauteur - hauteurLatPorte).DistanceAsStr;
            }
        }

        /// <summary>
        /// The door width box can be typed into only after AllowCredence. Without an enabled
        /// credence position, the facade width is rebuilt from the door width with
        /// GetLargeurFacade. Otherwise the credence width takes up the difference.
        /// </summary>
        private void txtB_LargPorte_Validating(object sender, CancelEventArgs e)
        {
            if (CheckSaisieValide(txtB_LargPorte, gUtil.facadeEnCours.largMiniPorte, gUtil.facadeEnCours.largMaxiPorte, e))
            {
                if (!cmbPosCredence.Enabled)
                {
                    var largFacade  = GetLargeurFacade(new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
                    txtB_LargFacade.Text = largFacade.DistanceAsStr;
                }
                else
                {
                    UpdateCredenceLarg();
                }
            }
        }

        /// <summary>
        /// Only range-checks the door height. Nothing else depends on it until butOK_Click.
        /// </summary>
        private void txtB_HautPorte_Validating(object sender, CancelEventArgs e)
        {
            if (CheckSaisieValide(txtB_HautPorte, gUtil.facadeEnCours.hautMiniPorte, gUtil.facadeEnCours.hautMaxiPorte, e))
            {
            }
        }

        /// <summary>
        /// Writes GetLargeurCredence of the current door width into the credence box of the
        /// selected position. With no position selected, nothing is written.
        /// </summary>
        private void UpdateCredenceLarg()
        {
            // maj largeur crédence suivant largeur porte saisie
            var largCred = GetLargeurCredence(new Distance(Convert.ToDouble(txtB_LargPorte.Text)));
            switch (cmbPosCredence.Text)
            {
                case "1":
                    txtBLargCred1.Text = largCred.DistanceAsStr;
                    break;

                case "2":
                    txtBLargCred2.Text = largCred.DistanceAsStr;
                    break;

                case "3":
                    txtBLargCred3.Text = largCred.DistanceAsStr;
                    break;

                case "4":
                    txtBLargCred4.Text = largCred.DistanceAsStr;
                    break;
            }
        }

        /// <summary>
        /// The credence width must lie between the door minimum and the facade maximum. A valid
        /// value recomputes the door width so the facade width stays the same.
        /// </summary>
        private void txtBLargCred1_Validating(object sender, CancelEventArgs e)
        {
            if (CheckSaisieValide(txtBLargCred1, gUtil.facadeEnCours.largMiniPorte, gUtil.facadeEnCours.largMaxiFacade, e))
            {
                var largPorte = GetLargeurPorteSuivantLargCredence(new Distance(Convert.ToDouble(txtBLargCred1.Text)));
                txtB_LargPorte.Text = largPorte.DistanceAsStr;
            }
        }

        /// <summary>
        /// Same rule for the credence width of position 2.
        /// </summary>
        private void txtBLargCred2_Validating(object sender, CancelEventArgs e)
        {
            if (CheckSaisieValide(txtBLargCred2, gUtil.facadeEnCours.largMiniPorte, gUtil.facadeEnCours.largMaxiFacade, e))
            {
                var largPorte = GetLargeurPorteSuivantLargCredence(new Distance(Convert.ToDouble(txtBLargCred2.Text)));
                txtB_LargPorte.Text = largPorte.DistanceAsStr;
            }
        }

        /// <summary>
        /// Same rule for the credence width of position 3.
        /// </summary>
        private void txtBLargCred3_Validating(object sender, CancelEventArgs e)
        {
            if (CheckSaisieValide(txtBLargCred3, gUtil.facadeEnCours.largMiniPorte, gUtil.facadeEnCours.largMaxiFacade, e))
            {
                var largPorte = GetLargeurPorteSuivantLargCredence(new Distance(Convert.ToDouble(txtBLargCred3.Text)));
                txtB_LargPorte.Text = largPorte.DistanceAsStr;
            }
        }

        /// <summary>
        /// Same rule for the credence width of position 4.
        /// </summary>
        private void txtBLargCred4_Validating(object sender, CancelEventArgs e)
        {
            if (CheckSaisieValide(txtBLargCred4, gUtil.facadeEnCours.largMiniPorte, gUtil.facadeEnCours.largMaxiFacade, e))
            {
                var largPorte = GetLargeurPorteSuivantLargCredence(new Distance(Convert.ToDouble(txtBLargCred4.Text)));
                txtB_LargPorte.Text = largPorte.DistanceAsStr;
            }
        }

        /// <summary>
        /// Accepts an integer of at most 2 brakes. Empty text or a larger value cancels leaving the
        /// box and shows message 28; for example, "3" is refused and "0" is accepted.
        /// </summary>
        private bool CheckQteFrein(TextBox txtBox, CancelEventArgs e)
        {
            int qteFrein;
            if (!int.TryParse(txtBox.Text, out qteFrein) || qteFrein > 2)
            {
                txtBox.Focus();
                txtBox.SelectAll();
                e.Cancel = true;
                MessageBox.Show(gUtil.SetMessage(28));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Brake count check for door 1; the result is not used beyond cancelling the event.
        /// </summary>
        private void txtB_Frein1_Validating(object sender, CancelEventArgs e)
        {
            CheckQteFrein(txtB_Frein1, e);
        }

        /// <summary>
        /// Brake count check for door 2.
        /// </summary>
        private void txtB_Frein2_Validating(object sender, CancelEventArgs e)
        {
            CheckQteFrein(txtB_Frein2, e);
        }

        /// <summary>
        /// Brake count check for door 3.
        /// </summary>
        private void txtB_Frein3_Validating(object sender, CancelEventArgs e)
        {
            CheckQteFrein(txtB_Frein3, e);
        }

        /// <summary>
        /// Brake count check for door 4.
        /// </summary>
        private void txtB_Frein4_Validating(object sender, CancelEventArgs e)
        {
            CheckQteFrein(txtB_Frein4, e);
        }

        /// <summary>
        /// Cancel leaves the room unchanged by this dialog, except that Initialize has already
        /// attached a block to a new facade.
        /// </summary>
        private void butAnnuler_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shows message 30 or 31 when the definition's nbFreinRec is 1 or 2 and the door width is
        /// at least 750. Other cases leave the label as it is. It runs once, at the end of
        /// Initialize, so later width changes do not update it.
        /// </summary>
        private void AddInfoFrein()
        {
            switch (gUtil.facadeEnCours.nbFreinRec.ToString())
            {
                case "1":
                    if (Convert.ToDouble(txtB_LargPorte.Text) >= 750)
                        lab_NbFrein.Text = gUtil.SetMessage(30);
                    break;

                case "2":
                    if (Convert.ToDouble(txtB_LargPorte.Text) >= 750)
                        lab_NbFrein.Text = gUtil.SetMessage(31);
                    break;
            }
        }

        #region Code généré par le Concepteur Windows Form

        #region Variables globales
        /// <summary>
        /// Default door-type names, replaced by catalog names in Initialize. Because they are
        /// static, every Fen instance shares the names loaded last. The raw names, leading spaces
        /// included, are compared with DLT entry names; the trimmed forms appear in the combos.
        /// </summary>
        public static string typPorteUni = "  Uni";
        public static string typPorteCroisillons = " Croisillons";
        public static string typPorteSeparationCentrale = " Séparation centrale";
        public static string typPorteCredenceOuverte = "Crédence ouverte";

        /// <summary>
        /// Shared helper: messages by number, facade definitions, the current definition, the
        /// modify flag and the room used to create and delete objects.
        /// </summary>
        private ClsUtils gUtil = null;

        #endregion Variables globales

        /// <summary>
        /// Local catalog id passed to every CreateObject call.
        /// </summary>
        private int gLocalCatId = 0;
        /// <summary>
        /// Facade being edited; the parent every new child is linked under.
        /// </summary>
        private RoomObj facadeObj = null;
        /// <summary>
        /// Zero Distance passed for the sizes and positions of staged fittings.
        /// </summary>
        private Distance zero = new Distance(0);
        /// <summary>
        /// Second size passed when each door is created.
        /// </summary>
        private Distance epPorte = new Distance(20);
        /// <summary>
        /// Unit name of the facade; it selects the picture, the facade definition and the
        /// width-replacement rules.
        /// </summary>
        private string gNomElement = string.Empty;
        /// <summary>
        /// Number of wall joints counted in the width formulas at 25 each, set to 0, 1 or 2 by the
        /// radio handlers.
        /// </summary>
        private int gNbRaccordToAdd = 0;
        /// <summary>
        /// Door positions in use: GGT doors plus credence slots.
        /// </summary>
        private int gNbTotPortFacade = 0;

        /// <summary>
        /// DLT block of the facade, edited and attached again in butOK_Click.
        /// </summary>
        private DLTBlock gBlockObj = null;

        /// <summary>
        /// Door-type entries read in Initialize and reused whenever the credence position changes.
        /// </summary>
        private DLTEntry gEntryDLT_PCoul1_Type = null;
        private DLTEntry gEntryDLT_PCoul2_Type = null;
        private DLTEntry gEntryDLT_PCoul3_Type = null;
        private DLTEntry gEntryDLT_PCoul4_Type = null;

        /// <summary>
        /// DLT slot identifiers for the types of doors 1 to 4.
        /// </summary>
        private int dltPCoul1 = 1530;
        private int dltPCoul2 = 1535;
        private int dltPCoul3 = 1540;
        private int dltPCoul4 = 1545;

        /// <summary>
        /// Staging list emptied into the room by butOK_Click and AddPorte. The door loops clear it
        /// before each door.
        /// </summary>
        private List<oUnitToAdd> listUnitToAdd = new List<oUnitToAdd>();

        private TextBox txtB_UnitName;
        private PictureBox imageElement;
        private TextBox txtB_Largeur;
        private TextBox txtB_LargFacade;
        private TextBox txtB_Hauteur;
        private TextBox txtB_HautFacade;
        private GroupBox groupBox1;
        private GroupBox grpB_Raccord;
        private RadioButton radB_GetD;
        private RadioButton radB_G;
        private GroupBox groupBox3;
        private CheckBox checkB_Recouvrement;
        private TextBox txtB_Frein1;
        private Label lab_Frein1;
        private CheckBox checkB_Securite1;
        private Button butOK;
        private GroupBox grpB_Porte1;
        private GroupBox grpB_Porte2;
        private TextBox txtB_Frein2;
        private Label lab_Frein2;
        private CheckBox checkB_Securite2;
        private GroupBox grpB_Porte3;
        private TextBox txtB_Frein3;
        private Label lab_Frein3;
        private CheckBox checkB_Securite3;
        private GroupBox grpB_Porte4;
        private TextBox txtB_Frein4;
        private Label lab_Frein4;
        private CheckBox checkB_Securite4;
        private TextBox txtB_LargCred1;
        /// <summary>
        /// Door width box, read-only until AllowCredence makes it editable.
        /// </summary>
        private TextBox txtB_LargPorte;
        /// <summary>
        /// Door height box, read-only and derived from facade height minus 45.
        /// </summary>
        private TextBox txtB_HautPorte;
        private TextBox txtB_Porte;
        private TextBox txtB_Facade;
        private RadioButton radB_Aucun;
        private GroupBox grpB_Credence1;
        /// <summary>
        /// Editable credence width for position 1; txtB_LargCred1 next to it only holds the
        /// caption.
        /// </summary>
        private TextBox txtBLargCred1;
        private Label lab_Credence1;
        private GroupBox grpB_Credence2;
        private TextBox txtBLargCred2;
        private Label lab_Credence2;
        private TextBox txtB_LargCred2;
        private GroupBox grpB_Credence3;
        private TextBox txtBLargCred3;
        private Label lab_Credence3;
        private TextBox txtB_LargCred3;
        private GroupBox grpB_Credence4;
        private TextBox txtBLargCred4;
        private Label lab_Credence4;
        private TextBox txtB_LargCred4;
        private GroupBox groupBox2;
        /// <summary>
        /// Credence position 1 to 4; its Enabled state marks a facade with an open credence
        /// throughout the form.
        /// </summary>
        private ComboBox cmbPosCredence;
        private TextBox txtB_PosCredence;
        /// <summary>
        /// Indicator only: disabled in Initialize and ticked by AllowCredence.
        /// </summary>
        private CheckBox checkB_Credence;
        private PictureBox InformationPicture;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        /// <summary>
        /// Shows the rail-type message chosen in Initialize.
        /// </summary>
        private Label lab_TypeRail;
        private ComboBox cmbTypPort1;
        private ComboBox cmbTypPort2;
        private ComboBox cmbTypPort3;
        private TextBox txtB_MiniMaxiHautFacade;
        private TextBox txtB_MiniMaxiLargFacade;
        private TextBox txtB_MinMaxFacade;
        private TextBox txtB_MiniMaxiPorte;
        private TextBox txtB_MiniMaxiHautPorte;
        private TextBox txtB_MiniMaxiLargPorte;
        private ComboBox cmbTypPort4;
        private Button butAnnuler;
        /// <summary>
        /// Brake advice written by AddInfoFrein.
        /// </summary>
        private Label lab_NbFrein;

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the component container when called with disposing true, then lets the base
        /// Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fen));
            this.txtB_UnitName = new System.Windows.Forms.TextBox();
            this.imageElement = new System.Windows.Forms.PictureBox();
            this.txtB_Largeur = new System.Windows.Forms.TextBox();
            this.txtB_LargFacade = new System.Windows.Forms.TextBox();
            this.txtB_Hauteur = new System.Windows.Forms.TextBox();
            this.txtB_HautFacade = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtB_MiniMaxiPorte = new System.Windows.Forms.TextBox();
            this.txtB_MiniMaxiHautPorte = new System.Windows.Forms.TextBox();
            this.txtB_MiniMaxiLargPorte = new System.Windows.Forms.TextBox();
            this.txtB_MiniMaxiHautFacade = new System.Windows.Forms.TextBox();
            this.txtB_MiniMaxiLargFacade = new System.Windows.Forms.TextBox();
            this.txtB_MinMaxFacade = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtB_Facade = new System.Windows.Forms.TextBox();
            this.txtB_HautPorte = new System.Windows.Forms.TextBox();
            this.txtB_LargPorte = new System.Windows.Forms.TextBox();
            this.txtB_Porte = new System.Windows.Forms.TextBox();
            this.grpB_Raccord = new System.Windows.Forms.GroupBox();
            this.radB_Aucun = new System.Windows.Forms.RadioButton();
            this.radB_GetD = new System.Windows.Forms.RadioButton();
            this.radB_G = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkB_Recouvrement = new System.Windows.Forms.CheckBox();
            this.checkB_Securite1 = new System.Windows.Forms.CheckBox();
            this.txtB_Frein1 = new System.Windows.Forms.TextBox();
            this.lab_Frein1 = new System.Windows.Forms.Label();
            this.butOK = new System.Windows.Forms.Button();
            this.grpB_Porte1 = new System.Windows.Forms.GroupBox();
            this.cmbTypPort1 = new System.Windows.Forms.ComboBox();
            this.grpB_Credence1 = new System.Windows.Forms.GroupBox();
            this.txtBLargCred1 = new System.Windows.Forms.TextBox();
            this.lab_Credence1 = new System.Windows.Forms.Label();
            this.txtB_LargCred1 = new System.Windows.Forms.TextBox();
            this.grpB_Porte2 = new System.Windows.Forms.GroupBox();
            this.cmbTypPort2 = new System.Windows.Forms.ComboBox();
            this.txtB_Frein2 = new System.Windows.Forms.TextBox();
            this.lab_Frein2 = new System.Windows.Forms.Label();
            this.checkB_Securite2 = new System.Windows.Forms.CheckBox();
            this.grpB_Credence2 = new System.Windows.Forms.GroupBox();
            this.txtBLargCred2 = new System.Windows.Forms.TextBox();
            this.lab_Credence2 = new System.Windows.Forms.Label();
            this.txtB_LargCred2 = new System.Windows.Forms.TextBox();
            this.grpB_Porte3 = new System.Windows.Forms.GroupBox();
            this.cmbTypPort3 = new System.Windows.Forms.ComboBox();
            this.txtB_Frein3 = new System.Windows.Forms.TextBox();
            this.lab_Frein3 = new System.Windows.Forms.Label();
            this.checkB_Securite3 = new System.Windows.Forms.CheckBox();
            this.grpB_Credence3 = new System.Windows.Forms.GroupBox();
            this.txtBLargCred3 = new System.Windows.Forms.TextBox();
            this.lab_Credence3 = new System.Windows.Forms.Label();
            this.txtB_LargCred3 = new System.Windows.Forms.TextBox();
            this.grpB_Porte4 = new System.Windows.Forms.GroupBox();
            this.cmbTypPort4 = new System.Windows.Forms.ComboBox();
            this.txtB_Frein4 = new System.Windows.Forms.TextBox();
            this.lab_Frein4 = new System.Windows.Forms.Label();
            this.grpB_Credence4 = new System.Windows.Forms.GroupBox();
            this.txtBLargCred4 = new System.Windows.Forms.TextBox();
            this.lab_Credence4 = new System.Windows.Forms.Label();
            this.txtB_LargCred4 = new System.Windows.Forms.TextBox();
            this.checkB_Securite4 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbPosCredence = new System.Windows.Forms.ComboBox();
            this.txtB_PosCredence = new System.Windows.Forms.TextBox();
            this.checkB_Credence = new System.Windows.Forms.CheckBox();
            this.InformationPicture = new System.Windows.Forms.PictureBox();
            this.lab_TypeRail = new System.Windows.Forms.Label();
            this.butAnnuler = new System.Windows.Forms.Button();
            this.lab_NbFrein = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imageElement)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpB_Raccord.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpB_Porte1.SuspendLayout();
            this.grpB_Credence1.SuspendLayout();
            this.grpB_Porte2.SuspendLayout();
            this.grpB_Credence2.SuspendLayout();
            this.grpB_Porte3.SuspendLayout();
            this.grpB_Credence3.SuspendLayout();
            this.grpB_Porte4.SuspendLayout();
            this.grpB_Credence4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InformationPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // txtB_UnitName
            // 
            this.txtB_UnitName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtB_UnitName.ForeColor = System.Drawing.SystemColors.Info;
            this.txtB_UnitName.Location = new System.Drawing.Point(15, 12);
            this.txtB_UnitName.Name = "txtB_UnitName";
            this.txtB_UnitName.ReadOnly = true;
            this.txtB_UnitName.Size = new System.Drawing.Size(451, 20);
            this.txtB_UnitName.TabIndex = 0;
            this.txtB_UnitName.Text = "GSSET004";
            this.txtB_UnitName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // imageElement
            // 
            this.imageElement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imageElement.Image = global::PortesCoulissantes.Properties.Resources.GSSET001;
            this.imageElement.Location = new System.Drawing.Point(482, 25);
            this.imageElement.Name = "imageElement";
            this.imageElement.Size = new System.Drawing.Size(368, 300);
            this.imageElement.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imageElement.TabIndex = 19;
            this.imageElement.TabStop = false;
            // 
            // txtB_Largeur
            // 
            this.txtB_Largeur.Location = new System.Drawing.Point(47, 50);
            this.txtB_Largeur.Name = "txtB_Largeur";
            this.txtB_Largeur.ReadOnly = true;
            this.txtB_Largeur.Size = new System.Drawing.Size(60, 20);
            this.txtB_Largeur.TabIndex = 2;
            this.txtB_Largeur.TabStop = false;
            this.txtB_Largeur.Text = "Largeur";
            // 
            // txtB_LargFacade
            // 
            this.txtB_LargFacade.Location = new System.Drawing.Point(197, 50);
            this.txtB_LargFacade.Name = "txtB_LargFacade";
            this.txtB_LargFacade.Size = new System.Drawing.Size(77, 20);
            this.txtB_LargFacade.TabIndex = 1;
            this.txtB_LargFacade.Text = "3000";
            this.txtB_LargFacade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtB_LargFacade.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtB_LargFacade_KeyPress);
            this.txtB_LargFacade.Validating += new System.ComponentModel.CancelEventHandler(this.txtB_LargFacade_Validating);
            // 
            // txtB_Hauteur
            // 
            this.txtB_Hauteur.Location = new System.Drawing.Point(47, 76);
            this.txtB_Hauteur.Name = "txtB_Hauteur";
            this.txtB_Hauteur.ReadOnly = true;
            this.txtB_Hauteur.Size = new System.Drawing.Size(60, 20);
            this.txtB_Hauteur.TabIndex = 4;
            this.txtB_Hauteur.TabStop = false;
            this.txtB_Hauteur.Text = "Hauteur";
            // 
            // txtB_HautFacade
            // 
            this.txtB_HautFacade.Location = new System.Drawing.Point(197, 76);
            this.txtB_HautFacade.Name = "txtB_HautFacade";
            this.txtB_HautFacade.Size = new System.Drawing.Size(77, 20);
            this.txtB_HautFacade.TabIndex = 2;
            this.txtB_HautFacade.Text = "2600";
            this.txtB_HautFacade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtB_HautFacade.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtB_HautFacade_KeyPress);
            this.txtB_HautFacade.Validating += new System.ComponentModel.CancelEventHandler(this.txtB_HautFacade_Validating);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtB_MiniMaxiPorte);
            this.groupBox1.Controls.Add(this.txtB_MiniMaxiHautPorte);
            this.groupBox1.Controls.Add(this.txtB_MiniMaxiLargPorte);
            this.groupBox1.Controls.Add(this.txtB_MiniMaxiHautFacade);
            this.groupBox1.Controls.Add(this.txtB_MiniMaxiLargFacade);
            this.groupBox1.Controls.Add(this.txtB_MinMaxFacade);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.txtB_Facade);
            this.groupBox1.Controls.Add(this.txtB_HautPorte);
            this.groupBox1.Controls.Add(this.txtB_HautFacade);
            this.groupBox1.Controls.Add(this.txtB_Hauteur);
            this.groupBox1.Controls.Add(this.txtB_LargPorte);
            this.groupBox1.Controls.Add(this.txtB_LargFacade);
            this.groupBox1.Controls.Add(this.txtB_Largeur);
            this.groupBox1.Location = new System.Drawing.Point(12, 47);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(454, 107);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // txtB_MiniMaxiPorte
            // 
            this.txtB_MiniMaxiPorte.Location = new System.Drawing.Point(280, 12);
            this.txtB_MiniMaxiPorte.Multiline = true;
            this.txtB_MiniMaxiPorte.Name = "txtB_MiniMaxiPorte";
            this.txtB_MiniMaxiPorte.ReadOnly = true;
            this.txtB_MiniMaxiPorte.Size = new System.Drawing.Size(77, 32);
            this.txtB_MiniMaxiPorte.TabIndex = 37;
            this.txtB_MiniMaxiPorte.TabStop = false;
            this.txtB_MiniMaxiPorte.Text = "Mini / Maxi Porte";
            this.txtB_MiniMaxiPorte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtB_MiniMaxiHautPorte
            // 
            this.txtB_MiniMaxiHautPorte.Location = new System.Drawing.Point(280, 76);
            this.txtB_MiniMaxiHautPorte.Name = "txtB_MiniMaxiHautPorte";
            this.txtB_MiniMaxiHautPorte.ReadOnly = true;
            this.txtB_MiniMaxiHautPorte.Size = new System.Drawing.Size(77, 20);
            this.txtB_MiniMaxiHautPorte.TabIndex = 36;
            this.txtB_MiniMaxiHautPorte.TabStop = false;
            this.txtB_MiniMaxiHautPorte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtB_MiniMaxiLargPorte
            // 
            this.txtB_MiniMaxiLargPorte.Location = new System.Drawing.Point(280, 50);
            this.txtB_MiniMaxiLargPorte.Name = "txtB_MiniMaxiLargPorte";
            this.txtB_MiniMaxiLargPorte.ReadOnly = true;
            this.txtB_MiniMaxiLargPorte.Size = new System.Drawing.Size(77, 20);
            this.txtB_MiniMaxiLargPorte.TabIndex = 35;
            this.txtB_MiniMaxiLargPorte.TabStop = false;
            this.txtB_MiniMaxiLargPorte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtB_MiniMaxiHautFacade
            // 
            this.txtB_MiniMaxiHautFacade.Location = new System.Drawing.Point(113, 76);
            this.txtB_MiniMaxiHautFacade.Name = "txtB_MiniMaxiHautFacade";
            this.txtB_MiniMaxiHautFacade.ReadOnly = true;
            this.txtB_MiniMaxiHautFacade.Size = new System.Drawing.Size(77, 20);
            this.txtB_MiniMaxiHautFacade.TabIndex = 34;
            this.txtB_MiniMaxiHautFacade.TabStop = false;
            this.txtB_MiniMaxiHautFacade.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtB_MiniMaxiLargFacade
            // 
            this.txtB_MiniMaxiLargFacade.Location = new System.Drawing.Point(114, 50);
            this.txtB_MiniMaxiLargFacade.Name = "txtB_MiniMaxiLargFacade";
            this.txtB_MiniMaxiLargFacade.ReadOnly = true;
            this.txtB_MiniMaxiLargFacade.Size = new System.Drawing.Size(77, 20);
            this.txtB_MiniMaxiLargFacade.TabIndex = 33;
            this.txtB_MiniMaxiLargFacade.TabStop = false;
            this.txtB_MiniMaxiLargFacade.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtB_MinMaxFacade
            // 
            this.txtB_MinMaxFacade.Location = new System.Drawing.Point(113, 12);
            this.txtB_MinMaxFacade.Multiline = true;
            this.txtB_MinMaxFacade.Name = "txtB_MinMaxFacade";
            this.txtB_MinMaxFacade.ReadOnly = true;
            this.txtB_MinMaxFacade.Size = new System.Drawing.Size(77, 32);
            this.txtB_MinMaxFacade.TabIndex = 32;
            this.txtB_MinMaxFacade.TabStop = false;
            this.txtB_MinMaxFacade.Text = "Mini / Maxi Façade";
            this.txtB_MinMaxFacade.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.InitialImage")));
            this.pictureBox2.Location = new System.Drawing.Point(5, 72);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(36, 27);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 31;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 50);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(36, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 30;
            this.pictureBox1.TabStop = false;
            // 
            // txtB_Facade
            // 
            this.txtB_Facade.Location = new System.Drawing.Point(197, 12);
            this.txtB_Facade.Multiline = true;
            this.txtB_Facade.Name = "txtB_Facade";
            this.txtB_Facade.ReadOnly = true;
            this.txtB_Facade.Size = new System.Drawing.Size(77, 32);
            this.txtB_Facade.TabIndex = 16;
            this.txtB_Facade.TabStop = false;
            this.txtB_Facade.Text = "FACADE";
            this.txtB_Facade.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtB_HautPorte
            // 
            this.txtB_HautPorte.Location = new System.Drawing.Point(363, 76);
            this.txtB_HautPorte.Name = "txtB_HautPorte";
            this.txtB_HautPorte.ReadOnly = true;
            this.txtB_HautPorte.Size = new System.Drawing.Size(79, 20);
            this.txtB_HautPorte.TabIndex = 4;
            this.txtB_HautPorte.Text = "2600";
            this.txtB_HautPorte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtB_HautPorte.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtB_HautPorte_KeyPress);
            this.txtB_HautPorte.Validating += new System.ComponentModel.CancelEventHandler(this.txtB_HautPorte_Validating);
            // 
            // txtB_LargPorte
            // 
            this.txtB_LargPorte.Location = new System.Drawing.Point(363, 50);
            this.txtB_LargPorte.Name = "txtB_LargPorte";
            this.txtB_LargPorte.ReadOnly = true;
            this.txtB_LargPorte.Size = new System.Drawing.Size(79, 20);
            this.txtB_LargPorte.TabIndex = 3;
            this.txtB_LargPorte.Text = "770";
            this.txtB_LargPorte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtB_LargPorte.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtB_LargPorte_KeyPress);
            this.txtB_LargPorte.Validating += new System.ComponentModel.CancelEventHandler(this.txtB_LargPorte_Validating);
            // 
            // txtB_Porte
            // 
            this.txtB_Porte.Location = new System.Drawing.Point(375, 59);
            this.txtB_Porte.Multiline = true;
            this.txtB_Porte.Name = "txtB_Porte";
            this.txtB_Porte.ReadOnly = true;
            this.txtB_Porte.Size = new System.Drawing.Size(79, 32);
            this.txtB_Porte.TabIndex = 17;
            this.txtB_Porte.TabStop = false;
            this.txtB_Porte.Text = "PORTE";
            this.txtB_Porte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpB_Raccord
            // 
            this.grpB_Raccord.Controls.Add(this.radB_Aucun);
            this.grpB_Raccord.Controls.Add(this.radB_GetD);
            this.grpB_Raccord.Controls.Add(this.radB_G);
            this.grpB_Raccord.Location = new System.Drawing.Point(12, 169);
            this.grpB_Raccord.Name = "grpB_Raccord";
            this.grpB_Raccord.Size = new System.Drawing.Size(454, 55);
            this.grpB_Raccord.TabIndex = 2;
            this.grpB_Raccord.TabStop = false;
            this.grpB_Raccord.Text = "Raccord mural";
            // 
            // radB_Aucun
            // 
            this.radB_Aucun.Checked = true;
            this.radB_Aucun.Location = new System.Drawing.Point(9, 31);
            this.radB_Aucun.Name = "radB_Aucun";
            this.radB_Aucun.Size = new System.Drawing.Size(91, 17);
            this.radB_Aucun.TabIndex = 5;
            this.radB_Aucun.TabStop = true;
            this.radB_Aucun.Text = "Aucun";
            this.radB_Aucun.UseVisualStyleBackColor = true;
            this.radB_Aucun.CheckedChanged += new System.EventHandler(this.radB_Aucun_CheckedChanged);
            // 
            // radB_GetD
            // 
            this.radB_GetD.AutoSize = true;
            this.radB_GetD.Location = new System.Drawing.Point(318, 31);
            this.radB_GetD.Name = "radB_GetD";
            this.radB_GetD.Size = new System.Drawing.Size(111, 17);
            this.radB_GetD.TabIndex = 7;
            this.radB_GetD.TabStop = true;
            this.radB_GetD.Text = "Gauche ET Droite";
            this.radB_GetD.UseVisualStyleBackColor = true;
            this.radB_GetD.CheckedChanged += new System.EventHandler(this.radB_GetD_CheckedChanged);
            // 
            // radB_G
            // 
            this.radB_G.Location = new System.Drawing.Point(164, 31);
            this.radB_G.Name = "radB_G";
            this.radB_G.Size = new System.Drawing.Size(119, 16);
            this.radB_G.TabIndex = 6;
            this.radB_G.TabStop = true;
            this.radB_G.Text = "Gauche OU Droite";
            this.radB_G.UseVisualStyleBackColor = true;
            this.radB_G.CheckedChanged += new System.EventHandler(this.radB_G_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkB_Recouvrement);
            this.groupBox3.Location = new System.Drawing.Point(12, 230);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(454, 41);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            // 
            // checkB_Recouvrement
            // 
            this.checkB_Recouvrement.Location = new System.Drawing.Point(9, 10);
            this.checkB_Recouvrement.Name = "checkB_Recouvrement";
            this.checkB_Recouvrement.Size = new System.Drawing.Size(362, 25);
            this.checkB_Recouvrement.TabIndex = 8;
            this.checkB_Recouvrement.Text = "Kit de recouvrement Sol et Plafond";
            this.checkB_Recouvrement.UseVisualStyleBackColor = true;
            // 
            // checkB_Securite1
            // 
            this.checkB_Securite1.Location = new System.Drawing.Point(6, 86);
            this.checkB_Securite1.Name = "checkB_Securite1";
            this.checkB_Securite1.Size = new System.Drawing.Size(130, 30);
            this.checkB_Securite1.TabIndex = 12;
            this.checkB_Securite1.Text = "Sécurité anti-basculement";
            this.checkB_Securite1.UseVisualStyleBackColor = true;
            // 
            // txtB_Frein1
            // 
            this.txtB_Frein1.Location = new System.Drawing.Point(6, 57);
            this.txtB_Frein1.Name = "txtB_Frein1";
            this.txtB_Frein1.Size = new System.Drawing.Size(33, 20);
            this.txtB_Frein1.TabIndex = 11;
            this.txtB_Frein1.Text = "0";
            this.txtB_Frein1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtB_Frein1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtB_Frein1_KeyPress);
            this.txtB_Frein1.Validating += new System.ComponentModel.CancelEventHandler(this.txtB_Frein1_Validating);
            // 
            // lab_Frein1
            // 
            this.lab_Frein1.Location = new System.Drawing.Point(45, 60);
            this.lab_Frein1.Name = "lab_Frein1";
            this.lab_Frein1.Size = new System.Drawing.Size(56, 17);
            this.lab_Frein1.TabIndex = 3;
            this.lab_Frein1.Text = "Frein(s)";
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(703, 574);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(147, 23);
            this.butOK.TabIndex = 26;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // grpB_Porte1
            // 
            this.grpB_Porte1.Controls.Add(this.cmbTypPort1);
            this.grpB_Porte1.Controls.Add(this.txtB_Frein1);
            this.grpB_Porte1.Controls.Add(this.lab_Frein1);
            this.grpB_Porte1.Controls.Add(this.checkB_Securite1);
            this.grpB_Porte1.Controls.Add(this.grpB_Credence1);
            this.grpB_Porte1.Location = new System.Drawing.Point(15, 343);
            this.grpB_Porte1.Name = "grpB_Porte1";
            this.grpB_Porte1.Size = new System.Drawing.Size(142, 203);
            this.grpB_Porte1.TabIndex = 5;
            this.grpB_Porte1.TabStop = false;
            this.grpB_Porte1.Text = "Porte 1";
            // 
            // cmbTypPort1
            // 
            this.cmbTypPort1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypPort1.FormattingEnabled = true;
            this.cmbTypPort1.Items.AddRange(new object[] {
            "Uni",
            "Croisillons",
            "Séparation centrale",
            "Crédence ouverte"});
            this.cmbTypPort1.Location = new System.Drawing.Point(6, 26);
            this.cmbTypPort1.Name = "cmbTypPort1";
            this.cmbTypPort1.Size = new System.Drawing.Size(130, 21);
            this.cmbTypPort1.TabIndex = 10;
            // 
            // grpB_Credence1
            // 
            this.grpB_Credence1.Controls.Add(this.txtBLargCred1);
            this.grpB_Credence1.Controls.Add(this.lab_Credence1);
            this.grpB_Credence1.Controls.Add(this.txtB_LargCred1);
            this.grpB_Credence1.Location = new System.Drawing.Point(6, 122);
            this.grpB_Credence1.Name = "grpB_Credence1";
            this.grpB_Credence1.Size = new System.Drawing.Size(130, 67);
            this.grpB_Credence1.TabIndex = 15;
            this.grpB_Credence1.TabStop = false;
            // 
            // txtBLargCred1
            // 
            this.txtBLargCred1.Location = new System.Drawing.Point(59, 37);
            this.txtBLargCred1.Name = "txtBLargCred1";
            this.txtBLargCred1.Size = new System.Drawing.Size(65, 20);
            this.txtBLargCred1.TabIndex = 13;
            this.txtBLargCred1.Text = "0";
            this.txtBLargCred1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBLargCred1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBLargCred1_KeyPress);
            this.txtBLargCred1.Validating += new System.ComponentModel.CancelEventHandler(this.txtBLargCred1_Validating);
            // 
            // lab_Credence1
            // 
            this.lab_Credence1.Location = new System.Drawing.Point(6, 12);
            this.lab_Credence1.Name = "lab_Credence1";
            this.lab_Credence1.Size = new System.Drawing.Size(99, 18);
            this.lab_Credence1.TabIndex = 0;
            this.lab_Credence1.Text = "Crédence ouverte";
            this.lab_Credence1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtB_LargCred1
            // 
            this.txtB_LargCred1.Location = new System.Drawing.Point(6, 37);
            this.txtB_LargCred1.Name = "txtB_LargCred1";
            this.txtB_LargCred1.ReadOnly = true;
            this.txtB_LargCred1.Size = new System.Drawing.Size(46, 20);
            this.txtB_LargCred1.TabIndex = 6;
            this.txtB_LargCred1.TabStop = false;
            this.txtB_LargCred1.Text = "Largeur";
            // 
            // grpB_Porte2
            // 
            this.grpB_Porte2.Controls.Add(this.cmbTypPort2);
            this.grpB_Porte2.Controls.Add(this.txtB_Frein2);
            this.grpB_Porte2.Controls.Add(this.lab_Frein2);
            this.grpB_Porte2.Controls.Add(this.checkB_Securite2);
            this.grpB_Porte2.Controls.Add(this.grpB_Credence2);
            this.grpB_Porte2.Location = new System.Drawing.Point(169, 343);
            this.grpB_Porte2.Name = "grpB_Porte2";
            this.grpB_Porte2.Size = new System.Drawing.Size(142, 203);
            this.grpB_Porte2.TabIndex = 6;
            this.grpB_Porte2.TabStop = false;
            this.grpB_Porte2.Text = "Porte 2";
            // 
            // cmbTypPort2
            // 
            this.cmbTypPort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypPort2.FormattingEnabled = true;
            this.cmbTypPort2.Items.AddRange(new object[] {
            "Uni",
            "Croisillons",
            "Séparation centrale",
            "Crédence ouverte"});
            this.cmbTypPort2.Location = new System.Drawing.Point(6, 26);
            this.cmbTypPort2.Name = "cmbTypPort2";
            this.cmbTypPort2.Size = new System.Drawing.Size(130, 21);
            this.cmbTypPort2.TabIndex = 14;
            // 
            // txtB_Frein2
            // 
            this.txtB_Frein2.Location = new System.Drawing.Point(7, 57);
            this.txtB_Frein2.Name = "txtB_Frein2";
            this.txtB_Frein2.Size = new System.Drawing.Size(33, 20);
            this.txtB_Frein2.TabIndex = 15;
            this.txtB_Frein2.Text = "0";
            this.txtB_Frein2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtB_Frein2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtB_Frein2_KeyPress);
            this.txtB_Frein2.Validating += new System.ComponentModel.CancelEventHandler(this.txtB_Frein2_Validating);
            // 
            // lab_Frein2
            // 
            this.lab_Frein2.Location = new System.Drawing.Point(45, 60);
            this.lab_Frein2.Name = "lab_Frein2";
            this.lab_Frein2.Size = new System.Drawing.Size(63, 17);
            this.lab_Frein2.TabIndex = 3;
            this.lab_Frein2.Text = "Frein(s)";
            // 
            // checkB_Securite2
            // 
            this.checkB_Securite2.Location = new System.Drawing.Point(6, 86);
            this.checkB_Securite2.Name = "checkB_Securite2";
            this.checkB_Securite2.Size = new System.Drawing.Size(130, 30);
            this.checkB_Securite2.TabIndex = 16;
            this.checkB_Securite2.Text = "Sécurité anti-basculement";
            this.checkB_Securite2.UseVisualStyleBackColor = true;
            // 
            // grpB_Credence2
            // 
            this.grpB_Credence2.Controls.Add(this.txtBLargCred2);
            this.grpB_Credence2.Controls.Add(this.lab_Credence2);
            this.grpB_Credence2.Controls.Add(this.txtB_LargCred2);
            this.grpB_Credence2.Location = new System.Drawing.Point(5, 122);
            this.grpB_Credence2.Name = "grpB_Credence2";
            this.grpB_Credence2.Size = new System.Drawing.Size(131, 67);
            this.grpB_Credence2.TabIndex = 16;
            this.grpB_Credence2.TabStop = false;
            // 
            // txtBLargCred2
            // 
            this.txtBLargCred2.Location = new System.Drawing.Point(66, 37);
            this.txtBLargCred2.Name = "txtBLargCred2";
            this.txtBLargCred2.Size = new System.Drawing.Size(59, 20);
            this.txtBLargCred2.TabIndex = 17;
            this.txtBLargCred2.Text = "0";
            this.txtBLargCred2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBLargCred2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBLargCred2_KeyPress);
            this.txtBLargCred2.Validating += new System.ComponentModel.CancelEventHandler(this.txtBLargCred2_Validating);
            // 
            // lab_Credence2
            // 
            this.lab_Credence2.Location = new System.Drawing.Point(6, 16);
            this.lab_Credence2.Name = "lab_Credence2";
            this.lab_Credence2.Size = new System.Drawing.Size(104, 18);
            this.lab_Credence2.TabIndex = 0;
            this.lab_Credence2.Text = "Crédence ouverte";
            this.lab_Credence2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtB_LargCred2
            // 
            this.txtB_LargCred2.Location = new System.Drawing.Point(6, 37);
            this.txtB_LargCred2.Name = "txtB_LargCred2";
            this.txtB_LargCred2.ReadOnly = true;
            this.txtB_LargCred2.Size = new System.Drawing.Size(46, 20);
            this.txtB_LargCred2.TabIndex = 6;
            this.txtB_LargCred2.TabStop = false;
            this.txtB_LargCred2.Text = "Largeur";
            // 
            // grpB_Porte3
            // 
            this.grpB_Porte3.Controls.Add(this.cmbTypPort3);
            this.grpB_Porte3.Controls.Add(this.txtB_Frein3);
            this.grpB_Porte3.Controls.Add(this.lab_Frein3);
            this.grpB_Porte3.Controls.Add(this.checkB_Securite3);
            this.grpB_Porte3.Controls.Add(this.grpB_Credence3);
            this.grpB_Porte3.Location = new System.Drawing.Point(324, 343);
            this.grpB_Porte3.Name = "grpB_Porte3";
            this.grpB_Porte3.Size = new System.Drawing.Size(142, 203);
            this.grpB_Porte3.TabIndex = 7;
            this.grpB_Porte3.TabStop = false;
            this.grpB_Porte3.Text = "Porte 3";
            // 
            // cmbTypPort3
            // 
            this.cmbTypPort3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypPort3.FormattingEnabled = true;
            this.cmbTypPort3.Items.AddRange(new object[] {
            "Uni",
            "Croisillons",
            "Séparation centrale",
            "Crédence ouverte"});
            this.cmbTypPort3.Location = new System.Drawing.Point(6, 28);
            this.cmbTypPort3.Name = "cmbTypPort3";
            this.cmbTypPort3.Size = new System.Drawing.Size(130, 21);
            this.cmbTypPort3.TabIndex = 18;
            // 
            // txtB_Frein3
            // 
            this.txtB_Frein3.Location = new System.Drawing.Point(6, 57);
            this.txtB_Frein3.Name = "txtB_Frein3";
            this.txtB_Frein3.Size = new System.Drawing.Size(33, 20);
            this.txtB_Frein3.TabIndex = 19;
            this.txtB_Frein3.Text = "0";
            this.txtB_Frein3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtB_Frein3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtB_Frein3_KeyPress);
            this.txtB_Frein3.Validating += new System.ComponentModel.CancelEventHandler(this.txtB_Frein3_Validating);
            // 
            // lab_Frein3
            // 
            this.lab_Frein3.Location = new System.Drawing.Point(45, 60);
            this.lab_Frein3.Name = "lab_Frein3";
            this.lab_Frein3.Size = new System.Drawing.Size(63, 17);
            this.lab_Frein3.TabIndex = 3;
            this.lab_Frein3.Text = "Frein(s)";
            // 
            // checkB_Securite3
            // 
            this.checkB_Securite3.Location = new System.Drawing.Point(6, 86);
            this.checkB_Securite3.Name = "checkB_Securite3";
            this.checkB_Securite3.Size = new System.Drawing.Size(130, 30);
            this.checkB_Securite3.TabIndex = 20;
            this.checkB_Securite3.Text = "Sécurité anti-basculement";
            this.checkB_Securite3.UseVisualStyleBackColor = true;
            // 
            // grpB_Credence3
            // 
            this.grpB_Credence3.Controls.Add(this.txtBLargCred3);
            this.grpB_Credence3.Controls.Add(this.lab_Credence3);
            this.grpB_Credence3.Controls.Add(this.txtB_LargCred3);
            this.grpB_Credence3.Location = new System.Drawing.Point(6, 122);
            this.grpB_Credence3.Name = "grpB_Credence3";
            this.grpB_Credence3.Size = new System.Drawing.Size(130, 70);
            this.grpB_Credence3.TabIndex = 17;
            this.grpB_Credence3.TabStop = false;
            // 
            // txtBLargCred3
            // 
            this.txtBLargCred3.Location = new System.Drawing.Point(65, 37);
            this.txtBLargCred3.Name = "txtBLargCred3";
            this.txtBLargCred3.Size = new System.Drawing.Size(59, 20);
            this.txtBLargCred3.TabIndex = 21;
            this.txtBLargCred3.Text = "0";
            this.txtBLargCred3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBLargCred3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBLargCred3_KeyPress);
            this.txtBLargCred3.Validating += new System.ComponentModel.CancelEventHandler(this.txtBLargCred3_Validating);
            // 
            // lab_Credence3
            // 
            this.lab_Credence3.Location = new System.Drawing.Point(6, 12);
            this.lab_Credence3.Name = "lab_Credence3";
            this.lab_Credence3.Size = new System.Drawing.Size(99, 18);
            this.lab_Credence3.TabIndex = 0;
            this.lab_Credence3.Text = "Crédence ouverte";
            this.lab_Credence3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtB_LargCred3
            // 
            this.txtB_LargCred3.Location = new System.Drawing.Point(6, 37);
            this.txtB_LargCred3.Name = "txtB_LargCred3";
            this.txtB_LargCred3.ReadOnly = true;
            this.txtB_LargCred3.Size = new System.Drawing.Size(46, 20);
            this.txtB_LargCred3.TabIndex = 6;
            this.txtB_LargCred3.TabStop = false;
            this.txtB_LargCred3.Text = "Largeur";
            // 
            // grpB_Porte4
            // 
            this.grpB_Porte4.Controls.Add(this.cmbTypPort4);
            this.grpB_Porte4.Controls.Add(this.txtB_Frein4);
            this.grpB_Porte4.Controls.Add(this.lab_Frein4);
            this.grpB_Porte4.Controls.Add(this.grpB_Credence4);
            this.grpB_Porte4.Controls.Add(this.checkB_Securite4);
            this.grpB_Porte4.Location = new System.Drawing.Point(482, 343);
            this.grpB_Porte4.Name = "grpB_Porte4";
            this.grpB_Porte4.Size = new System.Drawing.Size(142, 203);
            this.grpB_Porte4.TabIndex = 8;
            this.grpB_Porte4.TabStop = false;
            this.grpB_Porte4.Text = "Porte 4";
            // 
            // cmbTypPort4
            // 
            this.cmbTypPort4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypPort4.FormattingEnabled = true;
            this.cmbTypPort4.Items.AddRange(new object[] {
            "Uni",
            "Croisillons",
            "Séparation centrale",
            "Crédence ouverte"});
            this.cmbTypPort4.Location = new System.Drawing.Point(7, 28);
            this.cmbTypPort4.Name = "cmbTypPort4";
            this.cmbTypPort4.Size = new System.Drawing.Size(129, 21);
            this.cmbTypPort4.TabIndex = 22;
            // 
            // txtB_Frein4
            // 
            this.txtB_Frein4.Location = new System.Drawing.Point(7, 57);
            this.txtB_Frein4.Name = "txtB_Frein4";
            this.txtB_Frein4.Size = new System.Drawing.Size(33, 20);
            this.txtB_Frein4.TabIndex = 23;
            this.txtB_Frein4.Text = "0";
            this.txtB_Frein4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtB_Frein4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtB_Frein4_KeyPress);
            this.txtB_Frein4.Validating += new System.ComponentModel.CancelEventHandler(this.txtB_Frein4_Validating);
            // 
            // lab_Frein4
            // 
            this.lab_Frein4.Location = new System.Drawing.Point(46, 60);
            this.lab_Frein4.Name = "lab_Frein4";
            this.lab_Frein4.Size = new System.Drawing.Size(63, 17);
            this.lab_Frein4.TabIndex = 3;
            this.lab_Frein4.Text = "Frein(s)";
            // 
            // grpB_Credence4
            // 
            this.grpB_Credence4.Controls.Add(this.txtBLargCred4);
            this.grpB_Credence4.Controls.Add(this.lab_Credence4);
            this.grpB_Credence4.Controls.Add(this.txtB_LargCred4);
            this.grpB_Credence4.Location = new System.Drawing.Point(6, 123);
            this.grpB_Credence4.Name = "grpB_Credence4";
            this.grpB_Credence4.Size = new System.Drawing.Size(130, 66);
            this.grpB_Credence4.TabIndex = 18;
            this.grpB_Credence4.TabStop = false;
            // 
            // txtBLargCred4
            // 
            this.txtBLargCred4.Location = new System.Drawing.Point(65, 36);
            this.txtBLargCred4.Name = "txtBLargCred4";
            this.txtBLargCred4.Size = new System.Drawing.Size(59, 20);
            this.txtBLargCred4.TabIndex = 25;
            this.txtBLargCred4.Text = "0";
            this.txtBLargCred4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBLargCred4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBLargCred4_KeyPress);
            this.txtBLargCred4.Validating += new System.ComponentModel.CancelEventHandler(this.txtBLargCred4_Validating);
            // 
            // lab_Credence4
            // 
            this.lab_Credence4.Location = new System.Drawing.Point(1, 12);
            this.lab_Credence4.Name = "lab_Credence4";
            this.lab_Credence4.Size = new System.Drawing.Size(104, 18);
            this.lab_Credence4.TabIndex = 0;
            this.lab_Credence4.Text = "Crédence ouverte";
            this.lab_Credence4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtB_LargCred4
            // 
            this.txtB_LargCred4.Location = new System.Drawing.Point(7, 36);
            this.txtB_LargCred4.Name = "txtB_LargCred4";
            this.txtB_LargCred4.ReadOnly = true;
            this.txtB_LargCred4.Size = new System.Drawing.Size(46, 20);
            this.txtB_LargCred4.TabIndex = 6;
            this.txtB_LargCred4.TabStop = false;
            this.txtB_LargCred4.Text = "Largeur";
            // 
            // checkB_Securite4
            // 
            this.checkB_Securite4.Location = new System.Drawing.Point(6, 87);
            this.checkB_Securite4.Name = "checkB_Securite4";
            this.checkB_Securite4.Size = new System.Drawing.Size(130, 30);
            this.checkB_Securite4.TabIndex = 24;
            this.checkB_Securite4.Text = "Sécurité anti-basculement";
            this.checkB_Securite4.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbPosCredence);
            this.groupBox2.Controls.Add(this.txtB_PosCredence);
            this.groupBox2.Controls.Add(this.checkB_Credence);
            this.groupBox2.Location = new System.Drawing.Point(12, 277);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(454, 48);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            // 
            // cmbPosCredence
            // 
            this.cmbPosCredence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPosCredence.FormattingEnabled = true;
            this.cmbPosCredence.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cmbPosCredence.Location = new System.Drawing.Point(318, 16);
            this.cmbPosCredence.Name = "cmbPosCredence";
            this.cmbPosCredence.Size = new System.Drawing.Size(124, 21);
            this.cmbPosCredence.TabIndex = 9;
            this.cmbPosCredence.SelectedIndexChanged += new System.EventHandler(this.cmbPosCredence_SelectedIndexChanged);
            // 
            // txtB_PosCredence
            // 
            this.txtB_PosCredence.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtB_PosCredence.Location = new System.Drawing.Point(188, 19);
            this.txtB_PosCredence.Name = "txtB_PosCredence";
            this.txtB_PosCredence.ReadOnly = true;
            this.txtB_PosCredence.Size = new System.Drawing.Size(105, 13);
            this.txtB_PosCredence.TabIndex = 3;
            this.txtB_PosCredence.TabStop = false;
            this.txtB_PosCredence.Text = "Position Crédence";
            this.txtB_PosCredence.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // checkB_Credence
            // 
            this.checkB_Credence.Location = new System.Drawing.Point(9, 11);
            this.checkB_Credence.Name = "checkB_Credence";
            this.checkB_Credence.Size = new System.Drawing.Size(132, 31);
            this.checkB_Credence.TabIndex = 1;
            this.checkB_Credence.TabStop = false;
            this.checkB_Credence.Text = "Crédence ouverte";
            this.checkB_Credence.UseVisualStyleBackColor = true;
            // 
            // InformationPicture
            // 
            this.InformationPicture.Image = ((System.Drawing.Image)(resources.GetObject("InformationPicture.Image")));
            this.InformationPicture.InitialImage = ((System.Drawing.Image)(resources.GetObject("InformationPicture.InitialImage")));
            this.InformationPicture.Location = new System.Drawing.Point(818, 371);
            this.InformationPicture.Name = "InformationPicture";
            this.InformationPicture.Size = new System.Drawing.Size(32, 32);
            this.InformationPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.InformationPicture.TabIndex = 29;
            this.InformationPicture.TabStop = false;
            // 
            // lab_TypeRail
            // 
            this.lab_TypeRail.Location = new System.Drawing.Point(657, 418);
            this.lab_TypeRail.Name = "lab_TypeRail";
            this.lab_TypeRail.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lab_TypeRail.Size = new System.Drawing.Size(193, 41);
            this.lab_TypeRail.TabIndex = 30;
            this.lab_TypeRail.Text = "Type rail";
            this.lab_TypeRail.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // butAnnuler
            // 
            this.butAnnuler.Location = new System.Drawing.Point(541, 574);
            this.butAnnuler.Name = "butAnnuler";
            this.butAnnuler.Size = new System.Drawing.Size(147, 23);
            this.butAnnuler.TabIndex = 31;
            this.butAnnuler.TabStop = false;
            this.butAnnuler.Text = "Annuler";
            this.butAnnuler.UseVisualStyleBackColor = true;
            this.butAnnuler.Click += new System.EventHandler(this.butAnnuler_Click);
            // 
            // lab_NbFrein
            // 
            this.lab_NbFrein.Location = new System.Drawing.Point(657, 494);
            this.lab_NbFrein.Name = "lab_NbFrein";
            this.lab_NbFrein.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lab_NbFrein.Size = new System.Drawing.Size(193, 41);
            this.lab_NbFrein.TabIndex = 32;
            this.lab_NbFrein.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Fen
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(873, 609);
            this.Controls.Add(this.lab_NbFrein);
            this.Controls.Add(this.butAnnuler);
            this.Controls.Add(this.lab_TypeRail);
            this.Controls.Add(this.InformationPicture);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.grpB_Porte4);
            this.Controls.Add(this.grpB_Porte3);
            this.Controls.Add(this.grpB_Porte2);
            this.Controls.Add(this.grpB_Porte1);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.txtB_Porte);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpB_Raccord);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.imageElement);
            this.Controls.Add(this.txtB_UnitName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Fen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Portes Coulissantes";
            ((System.ComponentModel.ISupportInitialize)(this.imageElement)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpB_Raccord.ResumeLayout(false);
            this.grpB_Raccord.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.grpB_Porte1.ResumeLayout(false);
            this.grpB_Porte1.PerformLayout();
            this.grpB_Credence1.ResumeLayout(false);
            this.grpB_Credence1.PerformLayout();
            this.grpB_Porte2.ResumeLayout(false);
            this.grpB_Porte2.PerformLayout();
            this.grpB_Credence2.ResumeLayout(false);
            this.grpB_Credence2.PerformLayout();
            this.grpB_Porte3.ResumeLayout(false);
            this.grpB_Porte3.PerformLayout();
            this.grpB_Credence3.ResumeLayout(false);
            this.grpB_Credence3.PerformLayout();
            this.grpB_Porte4.ResumeLayout(false);
            this.grpB_Porte4.PerformLayout();
            this.grpB_Credence4.ResumeLayout(false);
            this.grpB_Credence4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InformationPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Code généré par le Concepteur Windows Form

        #endregion Code généré par le Concepteur Windows Form
    }
}
