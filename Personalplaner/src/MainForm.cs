/*
 * Builds the main window of the planner. The constructor fills the title and version from
 * Verwaltung, hands the status-bar progress bar to App.Util, and registers three pairs of side
 * panel and main view with the display manager under string keys. Menu and toolbar clicks either
 * switch between those views through SetControlVisibility or open a dialog, mostly wrapped in
 * GUDialogBox and shown modally. Some handlers refresh the plan selector after their dialog
 * closes.
 */
using System;
using System.Windows.Forms;
using Personalplaner.Db;
using Personalplaner.Meta;
using Pridario.Gengui.Forms;
using Personalplaner.Modules.Dienstplan;
using Personalplaner.Modules.Personaloverview;
using Personalplaner.App;
using Personalplaner.Options;
using Personalplaner.Gui.Mask;
using Pridario.Gengui.Display;
using Personalplaner.Modules.Personoverview;
using Personalplaner.Modules.Base;

namespace Personalplaner
{
	public partial class MainForm : Pridario.Gengui.GUForm
	{
        public MainForm()
		{
			InitializeComponent();
            Text = Verwaltung.ProductName;

			// This must come after InitializeComponent, which is what creates MainProgressBar; any
			// earlier and the field would still be null.
			App.Util.RegisterProgressBar(this.MainProgressBar);

			versionLabel.Text = "v" + Verwaltung.ProductVersion;

            // SetControlVisibility passes these key strings to SetView. "DienstPlan" and
            // "PersonaAnsicht" must be spelled the same in both places, or switching views looks
            // up a name that was never added.
            displayManager.AddDisplayControl(new DisplayableViewControler() { HasHeader = false, Name = "default", Text = "default" },
                new DefaultView() { Name = "defaultVeiw", Text = "default" }, "default");


            displayManager.AddDisplayControl(contentPlan,mainPlan,
                "DienstPlan");
            
            displayManager.AddDisplayControl(contentPerson, mainPerson, "PersonaAnsicht");

            SetData();
        }


        private void MainForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Forwards to DPlanOrPerson.SetData. The constructor calls it last, once all display
        /// controls are registered.
        /// </summary>
        public void SetData()
        {
            DPlanOrPerson.SetData();
        }

        /// <summary>
        /// The view comes in as an int holding a DASPViews value. 1 shows the plan pair and 2 the
        /// person overview; any other number matches no case and leaves the view unchanged.
        /// </summary>
        public void SetControlVisibility(int type)
        {
            switch (type)
            {
                case (int)DASPViews.DienstPlan:
                    displayManager.SetView("DienstPlan");
                    break;

                case (int)DASPViews.PersonalÜbersicht:
                    displayManager.SetView("PersonaAnsicht");
                    break;
            }
        }

        #region Event-Handlers

        private void beendenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Application.Exit still raises FormClosing, so MainForm_FormClosing disposes
            // Verwaltung on this path too.
            Application.Exit();
        }

        #endregion Event-Handlers

        #region Wrappermethods

        private void anstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUDialogBox dlg = new GUDialogBox(new NewAnstellung(),"Anstellungen");
            dlg.ShowDialog(this);
        }

        private void ferienToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUDialogBox dlg = new GUDialogBox(new MainFerien(), "Ferien");
            dlg.ShowDialog(this);
        }

         private void abteilungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUDialogBox dlg = new GUDialogBox(new newAbteilung(), "Abteilungen");
            dlg.ShowDialog(this);
        }
       
        /// <summary>
        /// This handler is bound to the "Dienste Bearbeiten" entry. The dialog is modal, so the two
        /// calls below run only after it closes, reloading the service list and its colours in the
        /// plan selector.
        /// </summary>
        private void diensteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUDialogBox dlg = new GUDialogBox(new OpenDienst(), "Dienste");
            dlg.ShowDialog(this);
            contentPlan.DienstSel.InitializeList();
            contentPlan.DienstSel.InitializeDienstColor();
        }

        private void planErstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CreatePlan receives the plan selector, the plan container and this form, the same
            // arguments the toolbar New button passes.
            GUDialogBox dlg = new GUDialogBox(new CreatePlan(contentPlan, mainPlan, this), "Plan erstellen");
            dlg.ShowDialog(this);
        }

       

        private void abteilungPersonenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUDialogBox dlg = new GUDialogBox(new AbtPersOverview(), "Abteilung - Person");
            dlg.ShowDialog(this);
        }
 
		private void optionenToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			Form opDlg = new OptionsDlg();
			opDlg.ShowDialog(this);
		}

        private void abgeschlossenePläneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form closedDlg = new AbgeschlossenenPlane();
            closedDlg.ShowDialog(this);
            // This runs after the modal dialog closes and re-reads the plan list in the selector.
            contentPlan.PlanSel.SetComboPlan();
        }

        private void termineBearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form dlg= new TerminNewDlg();
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// This handler is bound to the "Dienstserie" entry, not to "Dienste Bearbeiten".
        /// </summary>
        private void diensteToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Form dlg= new DienstSerieDlg();
            dlg.ShowDialog(this);
        }

        private void planungsjahrErstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateYearDlg dlg = new CreateYearDlg();
            // Verwaltung.SetYear runs only on DialogResult.OK; on cancel or close it is not
            // called.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                Verwaltung.SetYear();
            }
        }

        private void schemasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUDialogBox dlg = new GUDialogBox(new CreateSchemaDlg(), "Schema");
            dlg.ShowDialog(this);
        }

        private void monateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUDialogBox dlg = new GUDialogBox(new CreateMonthDlg(), "Monate bearbeiten");
            dlg.ShowDialog(this);
        }

        private void feiertageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUDialogBox dlg = new GUDialogBox(new FeiertageEditDlg(), "Feiertage");
            dlg.ShowDialog(this);
        }
        #endregion Wrappermethods

        private void personHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Pridario.PrsUtil.Dialog.Stammdaten.PersonWizard.AddPersonWizard dlg = new Pridario.PrsUtil.Dialog.Stammdaten.PersonWizard.AddPersonWizard(Verwaltung.Mandant);
            // The wizard is opened with Show, not ShowDialog, so it does not block the main window
            // and the handler returns at once. It gets Verwaltung.Mandant as read at click time.
            dlg.Show(this);
        }

        private void PersonalstammToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GUDialogBox dlg = new GUDialogBox(new PersonalStamm(), "Personalstamm");
            dlg.ShowDialog(this);
        }

        private void planToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlVisibility((int)DASPViews.DienstPlan);
        }

        private void personanzeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetControlVisibility((int)DASPViews.PersonalÜbersicht);
        }

        /// <summary>
        /// The values start at 1, so an int of 0 passed to SetControlVisibility matches no case.
        /// </summary>
        private enum DASPViews
        { 
            DienstPlan = 1,
            PersonalÜbersicht = 2,
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Verwaltung.Dispose();
        }

        private void newToolStripButton_Click(object sender, EventArgs e)
        {   
            // This builds the same dialog as Datei > Plan erstellen, so a change to one handler
            // belongs in the other.
            GUDialogBox dlg = new GUDialogBox(new CreatePlan(contentPlan, mainPlan, this), "Plan erstellen");
            dlg.ShowDialog(this);
        }

    }



    
}
