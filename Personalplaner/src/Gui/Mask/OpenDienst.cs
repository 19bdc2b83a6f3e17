/*
 * Lets the user pick an existing shift from comboDienst, edit its name, short text, description,
 * type, color and balance flag, and then update it, or insert a new one when no shift is selected.
 * Selecting a shift copies its values into the editors. SaveClicked validates those editors, then
 * sends them to DienstData through updateDB or saveInDB. The color box's background is the shared
 * color state: opaque white, from FromArgb(-1), means "no color" and is stored as 0. DeleteClicked
 * deactivates the selected shift, and btnZeiten opens the time editor only for a shift that
 * already has an ID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pridario.Gengui;
using Pridario.Gengui.Forms;
using Pridario.Gengui.GridView;

using Pridario.PrsCommon.DataTable;
using Pridario.PrsCommon.Data.Dienst;
using Pridario.PrsUtil.Controls;
using Pridario.Common;

namespace Personalplaner.Gui.Mask
{
    [ToolboxItem(false)]
    public partial class OpenDienst : UserControl, IDeleteNewSaveDialog
    {
        public OpenDienst()
        {
            InitializeComponent();

            // InitData must run after InitializeComponent, because the combo boxes only exist once
            // the designer code has created them.
            comboTyp.InitData(Verwaltung.Mandant);
            comboDienst.InitData(Verwaltung.Mandant);            
        }

        /// <summary>
        /// wird aufgerufen wenn ein Dienst geändert wird
        /// </summary>
        private void comboDienst_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtName.Text = comboDienst.SelectedDienstName;
            txtKurzText.Text = comboDienst.SelectedDienstKurztext;
            txtBeschr.Text = comboDienst.SelectedDienstLangtext;
            // A stored color of 0 means none; it is shown as FromArgb(-1), which is opaque white
            // (all four bytes 0xFF).
            if (comboDienst.SelectedDienstARGB != 0)
            {
                txtFarbe.BackColor = System.Drawing.Color.FromArgb(comboDienst.SelectedDienstARGB);
            }
            else
            {
                txtFarbe.BackColor = System.Drawing.Color.FromArgb(-1);
            }
            comboTyp.SetIndexAt(comboDienst.SelectedDienstTyp);
            checkRechnen.Checked = comboDienst.SelectedDienstGerechnet;
        }

        /// <summary>
        /// DB-Update
        /// </summary>
        private void updateDB()
        {
            // The checkbox is stored as 1 or 0.
            int iSalda = 0;
            if (checkRechnen.Checked == true)
            {
                iSalda = 1;
            }
            int iFarbe = 0;
            // White is the "no color" marker, so a background of white is written as 0; a real
            // choice such as 0xFF336699 is written unchanged.
            if (txtFarbe.BackColor.ToArgb() != -1)
            {
                iFarbe = txtFarbe.BackColor.ToArgb();
            }

            DienstData.UpdateDienst(comboDienst.SelectedDienstID, txtName.Text, txtKurzText.Text, txtBeschr.Text, iSalda,
                iFarbe, comboTyp.SelectedDienstTyp, 0);

            // Only the update path also clears the combo text, because here an existing shift was
            // selected.
            comboDienst.Text = "";
            txtName.Text = "";
            txtKurzText.Text = "";
            txtBeschr.Text = "";
        }

        /// <summary>
        /// DB-Update
        /// </summary>
        private void saveInDB()
        {
            int iSalda = 0;
            if (checkRechnen.Checked == true)
            {
                iSalda = 1;
            }
            int iFarbe = 0;
            if (txtFarbe.BackColor.ToArgb() != -1)
            {
                iFarbe = txtFarbe.BackColor.ToArgb();
            }

            // No ID is passed; the new record is tied to the current Mandant instead.
            DienstData.SaveDienst(txtName.Text, txtKurzText.Text, txtBeschr.Text, iSalda, iFarbe, comboTyp.SelectedDienstTyp, 0, Verwaltung.Mandant);

            txtName.Text = "";
            txtKurzText.Text = "";
            txtBeschr.Text = "";
        }

        /// <summary>
        /// wird aufgerufen wenn Window erstellt wird
        /// </summary>
        private void openDienst_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// wird aufgerufen wenn der Button "Farbe" geklickt wird
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            ColorDialog color = new ColorDialog();
            if (color.ShowDialog() == DialogResult.OK)
            {
                // FromArgb(ToArgb()) turns a named or system color from the dialog into a plain
                // ARGB value, so later ToArgb comparisons with -1 work on the raw value.
                txtFarbe.BackColor = System.Drawing.Color.FromArgb(color.Color.ToArgb());
            }
        }

        #region ISaveNewDialog-Member

        public void NewClicked()
        {
            // No shift is selected, so SaveClicked inserts a new one. The fields are emptied
            // for the new entry.
            if (comboDienst.Items.Count > 0)
            {
                // Clearing the selection makes SaveClicked take the insert path; the editors are
                // reset afterwards, overwriting anything the selection change copied in.
                comboDienst.SelectedIndex = -1;
            }
            txtName.Text = "";
            txtKurzText.Text = "";
            txtBeschr.Text = "";
            txtFarbe.BackColor = System.Drawing.Color.FromArgb(-1);
            checkRechnen.Checked = true;

            if (comboTyp.Items.Count > 0)
            {
                comboTyp.SelectedIndex = 0;
            }
        }

        #endregion

        #region IDialogControl-Member

        /// <summary>
        /// Both return true, so the host dialog may always close; nothing is saved or discarded
        /// here.
        /// </summary>
        public bool OKClicked()
        {
            return true;
        }

        public bool CancleClicked()
        {
            return true;
        }

        #endregion

        #region IDeleteNewSaveDialog-Member

        /// <summary>
        /// Der aktuelle Dienst wird deaktiviert und ist somit nicht mehr verfügbar in allen Masken
        /// </summary>
        public void DeleteClicked()
        {
            // IDs of 0 or less mean no stored shift is selected, so there is nothing to
            // deactivate.
            if (comboDienst.SelectedDienstID > 0)
            {
                if (System.Windows.Forms.MessageBox.Show("Sind Sie sicher dass sie den Dienst: " + comboDienst.Text + "\n wirklich deaktivieren wollen",
                   "Dienst deaktivieren?", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    DienstData.DeactivateDienst(comboDienst.SelectedDienstID);
                    // Reloads the list so the deactivated shift no longer appears.
                    comboDienst.RefreshData();
                }
            }
        }

        /// <summary>
        /// Wird der Save-Button gedrückt und ein bestehender Dienst ist ausgewählt, so wird
        /// der Datensatz geändert.
        /// Ist kein bestehender Dienst ausgewählt, so wird ein neuer Datensatz angelegt.
        /// </summary>
        public void SaveClicked()
        {

            // An empty name is accepted only if a color other than the white marker was chosen;
            // short text, description and type are always required.
            if (txtName.Text == "")
            {
                if (txtFarbe.BackColor.ToArgb() == -1)
                {
                    MessageBox.Show("Es wurde kein Anzeigename oder Farbe definiert.\nBitte geben Sie entweder einen Namen oder eine Farbe an.",
                                "Kein Anzeigename oder Farbe", MessageBoxButtons.OK);
                    return;
                }
            }
            if (txtKurzText.Text == "")
            {
                MessageBox.Show("Kein Kurztext vorhanden...", "", MessageBoxButtons.OK);
                return;
            }
            if (txtBeschr.Text == "")
            {
                MessageBox.Show("Keine Beschreibung vorhanden...", "", MessageBoxButtons.OK);
                return;
            }
            if (comboTyp.SelectedIndex < 0)
            {
                MessageBox.Show("Es ist kein Typ vorhanden", "", MessageBoxButtons.OK);
                return;
            }

            // A positive ID means an existing shift is selected, so it is updated rather than
            // inserted.
            if (comboDienst.SelectedDienstID > 0)
            {
                this.updateDB();
            }
            else
            {
                this.saveInDB();
            }

            txtName.Text = "";
            txtKurzText.Text = "";
            txtBeschr.Text = "";

            checkRechnen.Checked = true;
            // Setting index 0 cannot fail here, since the type check above proved that at least
            // one item exists. The color box is not reset by this method.
            comboTyp.SelectedIndex = 0;
            comboDienst.RefreshData();
        }

        #endregion 

        /// <summary>
        /// wird aufgerufen wenn der Button "Zeiten Bearbeiten" geklickt wird
        /// </summary>
        private void btnZeiten_Click(object sender, EventArgs e)
        {
            // Times can only be edited for a shift that already has a database ID.
            if (comboDienst.SelectedDienstID > 0)
            {
                GUDialogBox dlg = new GUDialogBox(new DienstZeitDlg(comboDienst.SelectedDienstID), "Dienstzeiten");
                dlg.ShowDialog(this);
            }
            else
            {
                if (MessageBox.Show(this, "Der Dienst wurde noch nicht gespeichert.\nMöchten Sie speichern?", "Speichern",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // After saving, the times dialog is not opened; the user has to click the
                    // button again.
                    this.SaveClicked();
                }
            }
        }
    }
}
