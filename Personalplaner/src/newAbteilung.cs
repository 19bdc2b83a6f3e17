/*
 * Edits departments inside a host dialog that calls its Delete, New, Save, OK and Cancel
 * callbacks. Picking a department in the combo copies its name, description and hours per day into
 * the text boxes. Saving updates the selected department, or creates one for the current Mandant
 * when no positive ID is selected, and then reloads the combo. Deleting is refused while the
 * department is used in a plan.
 */
using System;
using System.Windows.Forms;

namespace Personalplaner
{
    [System.ComponentModel.ToolboxItem(false)]
    public partial class newAbteilung : UserControl, Pridario.Gengui.Forms.IDeleteNewSaveDialog
    {
        public newAbteilung()
        {
            InitializeComponent();

            // The combo list is scoped to Verwaltung.Mandant, the same value that new departments
            // are saved under.
            comboAbteilung.InitData(Verwaltung.Mandant);
        }

        private void comboAbteilung_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtName.Text = comboAbteilung.SelectedAbteilungName;
            txtBeschr.Text = comboAbteilung.SelectedAbteilungBeschreibung;
            txtStdPTag.Text = comboAbteilung.SelectedAbteilungStunden;
        }

        public void DeleteClicked()
        {
            // Nothing happens when the combo shows no text.
            if (comboAbteilung.Text != "")
            {
                if (Pridario.PrsCommon.Data.Abteilung.AbteilungData.CheckIfAbteilungIsUsed(comboAbteilung.SelectedAbteilungID) == false)
                {
                    if (System.Windows.Forms.MessageBox.Show("Sind Sie sicher dass Sie die Abteilung:\n" + comboAbteilung.Text + "\nlöschen möchten?", "Abteilung löschen?", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                    {
                        Pridario.PrsCommon.Data.Abteilung.AbteilungData.DeleteAbteilung(comboAbteilung.SelectedAbteilungID);
                        comboAbteilung.RefreshData();
                        // The hours box is not cleared here and keeps the deleted department's
                        // value.
                        this.txtName.Text = "";
                        this.txtBeschr.Text = "";
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Die Abteilung kann nicht gelöscht werden da diese bereits in einem Plan verwendet wird.", "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
            }
        }

        public void NewClicked()
        {
            // Setting the index fires comboAbteilung_SelectedIndexChanged, which reloads the text
            // boxes from entry 0.
            comboAbteilung.SelectedIndex = 0;
        }

        public void SaveClicked()
        {
            // Only the literal text "0" is rejected as zero hours; for example, "0,0" passes this
            // check.
            if (this.txtName.Text == string.Empty || this.txtBeschr.Text == string.Empty || this.txtStdPTag.Text == string.Empty || this.txtStdPTag.Text == "0")
            {
                System.Windows.Forms.MessageBox.Show("Bitte füllen Sie alle Felder aus.", "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }

            // A positive ID means update; otherwise the input is saved as a new department.
            if (comboAbteilung.SelectedAbteilungID > 0)
            {
                double stdPTag=0;
                // Parse errors are swallowed, so hours that cannot be parsed are stored as 0.
                // Parsing follows the current culture.
                try
                {
                    stdPTag = double.Parse(this.txtStdPTag.Text);
                }
                catch { }
                Pridario.PrsCommon.Data.Abteilung.AbteilungData.UpdateAbteilung(comboAbteilung.SelectedAbteilungID, this.txtName.Text, this.txtBeschr.Text,stdPTag);
            }
            else
            {
                double stdPTag = 0;
                try
                {
                    stdPTag = double.Parse(this.txtStdPTag.Text);
                }
                catch { }
                    Pridario.PrsCommon.Data.Abteilung.AbteilungData.SaveNewAbteilung(this.txtName.Text, this.txtBeschr.Text, stdPTag,Verwaltung.Mandant);
            }
                // Reloading makes the saved name and other changes visible in the list.
                comboAbteilung.RefreshData();
        }

        /// <summary>
        /// OKClicked and CancleClicked both return true without checking anything.
        /// </summary>
        public bool OKClicked()
        {
            return true;
        }

        public bool CancleClicked()
        {
            return true;
        }
    }
}
