namespace Personalplaner
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planErstellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planungsjahrErstellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anzeigeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personanzeigenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testPersonalstammToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.personHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ferienToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.personalstammToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abteilungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abteilungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abteilungPersonenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abteilungsstammNeuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diensteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dienstserieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diensteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schemasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termineBearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abgeschlossenePläneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.feiertageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.versionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.MainProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.displayManager = new Pridario.Gengui.Display.DisplayManager();
            this.contentPlan = new Personalplaner.Modules.Dienstplan.DiensplanSelector();
            this.mainPlan = new Personalplaner.Modules.Dienstplan.DienstplanContainer();
            this.contentPerson = new Personalplaner.Modules.Personoverview.ContentPerson();
            this.mainPerson = new Personalplaner.Modules.Personoverview.OverviewBaseView();
            this.personHinzufügenNeuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(762, 47);
            this.panel1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.toolStripSeparator,
            this.helpToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(762, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newToolStripButton.Image = global::Personalplaner.Properties.Resources.Plan_New;
            this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.newToolStripButton.Text = "&New";
            this.newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.helpToolStripButton.Text = "He&lp";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.anzeigeToolStripMenuItem,
            this.optionenToolStripMenuItem,
            this.extrasToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(762, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.planErstellenToolStripMenuItem,
            this.planungsjahrErstellenToolStripMenuItem,
            this.toolStripMenuItem1,
            this.beendenToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.dateiToolStripMenuItem.Text = "Datei";
            // 
            // planErstellenToolStripMenuItem
            // 
            this.planErstellenToolStripMenuItem.Image = global::Personalplaner.Properties.Resources.Plan_New;
            this.planErstellenToolStripMenuItem.Name = "planErstellenToolStripMenuItem";
            this.planErstellenToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.planErstellenToolStripMenuItem.Text = "Plan erstellen";
            this.planErstellenToolStripMenuItem.Click += new System.EventHandler(this.planErstellenToolStripMenuItem_Click);
            // 
            // planungsjahrErstellenToolStripMenuItem
            // 
            this.planungsjahrErstellenToolStripMenuItem.Name = "planungsjahrErstellenToolStripMenuItem";
            this.planungsjahrErstellenToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.planungsjahrErstellenToolStripMenuItem.Text = "Planungsjahr";
            this.planungsjahrErstellenToolStripMenuItem.Click += new System.EventHandler(this.planungsjahrErstellenToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(141, 6);
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.beendenToolStripMenuItem.Text = "Beenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // anzeigeToolStripMenuItem
            // 
            this.anzeigeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.planToolStripMenuItem,
            this.personanzeigenToolStripMenuItem});
            this.anzeigeToolStripMenuItem.Name = "anzeigeToolStripMenuItem";
            this.anzeigeToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.anzeigeToolStripMenuItem.Text = "Ansicht";
            // 
            // planToolStripMenuItem
            // 
            this.planToolStripMenuItem.Image = global::Personalplaner.Properties.Resources.Plan;
            this.planToolStripMenuItem.Name = "planToolStripMenuItem";
            this.planToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.planToolStripMenuItem.Text = "Dienstplan";
            this.planToolStripMenuItem.Click += new System.EventHandler(this.planToolStripMenuItem_Click);
            // 
            // personanzeigenToolStripMenuItem
            // 
            this.personanzeigenToolStripMenuItem.Image = global::Personalplaner.Properties.Resources.Person_Anzeige;
            this.personanzeigenToolStripMenuItem.Name = "personanzeigenToolStripMenuItem";
            this.personanzeigenToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.personanzeigenToolStripMenuItem.Text = "Personübersicht";
            this.personanzeigenToolStripMenuItem.Click += new System.EventHandler(this.personanzeigenToolStripMenuItem_Click);
            // 
            // optionenToolStripMenuItem
            // 
            this.optionenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.personToolStripMenuItem,
            this.abteilungToolStripMenuItem,
            this.diensteToolStripMenuItem1,
            this.anstellungenToolStripMenuItem,
            this.schemasToolStripMenuItem,
            this.termineBearbeitenToolStripMenuItem});
            this.optionenToolStripMenuItem.Name = "optionenToolStripMenuItem";
            this.optionenToolStripMenuItem.Size = new System.Drawing.Size(87, 20);
            this.optionenToolStripMenuItem.Text = "Stammdaten";
            // 
            // personToolStripMenuItem
            // 
            this.personToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testPersonalstammToolStripMenuItem,
            this.personHinzufügenToolStripMenuItem,
            this.ferienToolStripMenuItem1,
            this.personalstammToolStripMenuItem,
            this.personHinzufügenNeuToolStripMenuItem});
            this.personToolStripMenuItem.Image = global::Personalplaner.Properties.Resources.Person;
            this.personToolStripMenuItem.Name = "personToolStripMenuItem";
            this.personToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.personToolStripMenuItem.Text = "Person";
            // 
            // testPersonalstammToolStripMenuItem
            // 
            this.testPersonalstammToolStripMenuItem.Image = global::Personalplaner.Properties.Resources.Personen;
            this.testPersonalstammToolStripMenuItem.Name = "testPersonalstammToolStripMenuItem";
            this.testPersonalstammToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.testPersonalstammToolStripMenuItem.Text = "Personalstamm";
            this.testPersonalstammToolStripMenuItem.Click += new System.EventHandler(this.PersonalstammToolStripMenuItem_Click);
            // 
            // personHinzufügenToolStripMenuItem
            // 
            this.personHinzufügenToolStripMenuItem.Image = global::Personalplaner.Properties.Resources.Add_Person;
            this.personHinzufügenToolStripMenuItem.Name = "personHinzufügenToolStripMenuItem";
            this.personHinzufügenToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.personHinzufügenToolStripMenuItem.Text = "Person hinzufügen";
            this.personHinzufügenToolStripMenuItem.Click += new System.EventHandler(this.personHinzufügenToolStripMenuItem_Click);
            // 
            // ferienToolStripMenuItem1
            // 
            this.ferienToolStripMenuItem1.Name = "ferienToolStripMenuItem1";
            this.ferienToolStripMenuItem1.Size = new System.Drawing.Size(198, 22);
            this.ferienToolStripMenuItem1.Text = "Ferien";
            this.ferienToolStripMenuItem1.Click += new System.EventHandler(this.ferienToolStripMenuItem_Click);
            // 
            // personalstammToolStripMenuItem
            // 
            this.personalstammToolStripMenuItem.Image = global::Personalplaner.Properties.Resources.Personen;
            this.personalstammToolStripMenuItem.Name = "personalstammToolStripMenuItem";
            this.personalstammToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.personalstammToolStripMenuItem.Text = "Personalstamm Neu";
            // 
            // abteilungToolStripMenuItem
            // 
            this.abteilungToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abteilungenToolStripMenuItem,
            this.abteilungPersonenToolStripMenuItem,
            this.abteilungsstammNeuToolStripMenuItem});
            this.abteilungToolStripMenuItem.Name = "abteilungToolStripMenuItem";
            this.abteilungToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.abteilungToolStripMenuItem.Text = "Abteilung";
            // 
            // abteilungenToolStripMenuItem
            // 
            this.abteilungenToolStripMenuItem.Name = "abteilungenToolStripMenuItem";
            this.abteilungenToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.abteilungenToolStripMenuItem.Text = "Abteilungen bearbeiten";
            this.abteilungenToolStripMenuItem.Click += new System.EventHandler(this.abteilungenToolStripMenuItem_Click);
            // 
            // abteilungPersonenToolStripMenuItem
            // 
            this.abteilungPersonenToolStripMenuItem.Enabled = false;
            this.abteilungPersonenToolStripMenuItem.Name = "abteilungPersonenToolStripMenuItem";
            this.abteilungPersonenToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.abteilungPersonenToolStripMenuItem.Text = "Abteilung - Personen";
            this.abteilungPersonenToolStripMenuItem.Click += new System.EventHandler(this.abteilungPersonenToolStripMenuItem_Click);
            // 
            // abteilungsstammNeuToolStripMenuItem
            // 
            this.abteilungsstammNeuToolStripMenuItem.Name = "abteilungsstammNeuToolStripMenuItem";
            this.abteilungsstammNeuToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.abteilungsstammNeuToolStripMenuItem.Text = "Abteilungsstamm Neu";
            // 
            // diensteToolStripMenuItem1
            // 
            this.diensteToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dienstserieToolStripMenuItem,
            this.diensteToolStripMenuItem});
            this.diensteToolStripMenuItem1.Name = "diensteToolStripMenuItem1";
            this.diensteToolStripMenuItem1.Size = new System.Drawing.Size(177, 22);
            this.diensteToolStripMenuItem1.Text = "Dienste";
            // 
            // dienstserieToolStripMenuItem
            // 
            this.dienstserieToolStripMenuItem.Name = "dienstserieToolStripMenuItem";
            this.dienstserieToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.dienstserieToolStripMenuItem.Text = "Dienste Bearbeiten";
            this.dienstserieToolStripMenuItem.Click += new System.EventHandler(this.diensteToolStripMenuItem_Click);
            // 
            // diensteToolStripMenuItem
            // 
            this.diensteToolStripMenuItem.Name = "diensteToolStripMenuItem";
            this.diensteToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.diensteToolStripMenuItem.Text = "Dienstserie";
            this.diensteToolStripMenuItem.Click += new System.EventHandler(this.diensteToolStripMenuItem_Click_1);
            // 
            // anstellungenToolStripMenuItem
            // 
            this.anstellungenToolStripMenuItem.Name = "anstellungenToolStripMenuItem";
            this.anstellungenToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.anstellungenToolStripMenuItem.Text = "Anstellungen";
            this.anstellungenToolStripMenuItem.Click += new System.EventHandler(this.anstellungenToolStripMenuItem_Click);
            // 
            // schemasToolStripMenuItem
            // 
            this.schemasToolStripMenuItem.Name = "schemasToolStripMenuItem";
            this.schemasToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.schemasToolStripMenuItem.Text = "Planschemas";
            this.schemasToolStripMenuItem.Click += new System.EventHandler(this.schemasToolStripMenuItem_Click);
            // 
            // termineBearbeitenToolStripMenuItem
            // 
            this.termineBearbeitenToolStripMenuItem.Name = "termineBearbeitenToolStripMenuItem";
            this.termineBearbeitenToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.termineBearbeitenToolStripMenuItem.Text = "Termine bearbeiten";
            this.termineBearbeitenToolStripMenuItem.Click += new System.EventHandler(this.termineBearbeitenToolStripMenuItem_Click);
            // 
            // extrasToolStripMenuItem
            // 
            this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abgeschlossenePläneToolStripMenuItem,
            this.monateToolStripMenuItem,
            this.feiertageToolStripMenuItem,
            this.optionenToolStripMenuItem1});
            this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
            this.extrasToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.extrasToolStripMenuItem.Text = "Extras";
            // 
            // abgeschlossenePläneToolStripMenuItem
            // 
            this.abgeschlossenePläneToolStripMenuItem.Name = "abgeschlossenePläneToolStripMenuItem";
            this.abgeschlossenePläneToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.abgeschlossenePläneToolStripMenuItem.Text = "Abgeschlossene Pläne";
            this.abgeschlossenePläneToolStripMenuItem.Click += new System.EventHandler(this.abgeschlossenePläneToolStripMenuItem_Click);
            // 
            // monateToolStripMenuItem
            // 
            this.monateToolStripMenuItem.Name = "monateToolStripMenuItem";
            this.monateToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.monateToolStripMenuItem.Text = "Monate";
            this.monateToolStripMenuItem.Click += new System.EventHandler(this.monateToolStripMenuItem_Click);
            // 
            // feiertageToolStripMenuItem
            // 
            this.feiertageToolStripMenuItem.Name = "feiertageToolStripMenuItem";
            this.feiertageToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.feiertageToolStripMenuItem.Text = "Feiertage";
            this.feiertageToolStripMenuItem.Click += new System.EventHandler(this.feiertageToolStripMenuItem_Click);
            // 
            // optionenToolStripMenuItem1
            // 
            this.optionenToolStripMenuItem1.Name = "optionenToolStripMenuItem1";
            this.optionenToolStripMenuItem1.Size = new System.Drawing.Size(191, 22);
            this.optionenToolStripMenuItem1.Text = "Optionen";
            this.optionenToolStripMenuItem1.Click += new System.EventHandler(this.optionenToolStripMenuItem1_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.versionLabel,
            this.MainProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 492);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(762, 24);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(575, 19);
            this.toolStripStatusLabel1.Spring = true;
            // 
            // versionLabel
            // 
            this.versionLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(20, 19);
            this.versionLabel.Text = "v.";
            // 
            // MainProgressBar
            // 
            this.MainProgressBar.Name = "MainProgressBar";
            this.MainProgressBar.Size = new System.Drawing.Size(150, 18);
            this.MainProgressBar.Step = 2;
            // 
            // displayManager
            // 
            this.displayManager.CurrentView = "DienstPlan";
            this.displayManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displayManager.IsSplitterFixed = true;
            this.displayManager.Location = new System.Drawing.Point(0, 47);
            this.displayManager.Name = "displayManager";
            this.displayManager.Size = new System.Drawing.Size(762, 445);
            this.displayManager.SplitterDistance = 200;
            this.displayManager.TabIndex = 6;
            // 
            // contentPlan
            // 
            this.contentPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPlan.HasHeader = true;
            this.contentPlan.Header = null;
            this.contentPlan.Image = global::Personalplaner.Properties.Resources.Plan_16;
            this.contentPlan.IsStatic = false;
            this.contentPlan.Location = new System.Drawing.Point(0, 0);
            this.contentPlan.Name = "contentPlan";
            this.contentPlan.PartnerView = this.mainPlan;
            this.contentPlan.Size = new System.Drawing.Size(200, 447);
            this.contentPlan.TabIndex = 0;
            this.contentPlan.Text = "Dienstplan";
            // 
            // mainPlan
            // 
            this.mainPlan.BackColor = System.Drawing.SystemColors.Control;
            this.mainPlan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPlan.Location = new System.Drawing.Point(0, 0);
            this.mainPlan.Name = "mainPlan";
            this.mainPlan.PartnerView = this.contentPlan;
            this.mainPlan.Size = new System.Drawing.Size(558, 447);
            this.mainPlan.TabIndex = 0;
            this.mainPlan.Text = "Dienstplan";
            // 
            // contentPerson
            // 
            this.contentPerson.HasHeader = true;
            this.contentPerson.Header = null;
            this.contentPerson.Image = global::Personalplaner.Properties.Resources.Group_Doctors_16;
            this.contentPerson.IsStatic = false;
            this.contentPerson.Location = new System.Drawing.Point(0, 0);
            this.contentPerson.Name = "contentPerson";
            this.contentPerson.PartnerView = this.mainPerson;
            this.contentPerson.Size = new System.Drawing.Size(199, 430);
            this.contentPerson.TabIndex = 0;
            this.contentPerson.Text = "Personübersicht";
            // 
            // mainPerson
            // 
            this.mainPerson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainPerson.Location = new System.Drawing.Point(0, 0);
            this.mainPerson.Name = "mainPerson";
            this.mainPerson.PartnerView = this.contentPerson;
            this.mainPerson.Size = new System.Drawing.Size(591, 509);
            this.mainPerson.TabIndex = 0;
            this.mainPerson.Text = "Personübersicht";
            // 
            // personHinzufügenNeuToolStripMenuItem
            // 
            this.personHinzufügenNeuToolStripMenuItem.Image = global::Personalplaner.Properties.Resources.Add_Person;
            this.personHinzufügenNeuToolStripMenuItem.Name = "personHinzufügenNeuToolStripMenuItem";
            this.personHinzufügenNeuToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.personHinzufügenNeuToolStripMenuItem.Text = "Person hinzufügen Neu";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(762, 516);
            this.Controls.Add(this.displayManager);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Personalplaner";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionenToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripMenuItem anstellungenToolStripMenuItem;
        
		private System.Windows.Forms.ToolStripMenuItem planErstellenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem abteilungToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem abteilungPersonenToolStripMenuItem;
	
		private System.Windows.Forms.ToolStripMenuItem abteilungenToolStripMenuItem;
    
		private System.Windows.Forms.ToolStripMenuItem extrasToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionenToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem abgeschlossenePläneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem termineBearbeitenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diensteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dienstserieToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem diensteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planungsjahrErstellenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem schemasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem feiertageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem personToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem personHinzufügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testPersonalstammToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anzeigeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem personanzeigenToolStripMenuItem;
		private System.Windows.Forms.ToolStripProgressBar MainProgressBar;
        private System.Windows.Forms.ToolStripMenuItem ferienToolStripMenuItem1;
		private System.Windows.Forms.ToolStripStatusLabel versionLabel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton newToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private Pridario.Gengui.Display.DisplayManager displayManager;
        public Modules.Dienstplan.DiensplanSelector contentPlan;
        public Modules.Dienstplan.DienstplanContainer mainPlan;
        private Modules.Personoverview.ContentPerson contentPerson;
        private Modules.Personoverview.OverviewBaseView mainPerson;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem personalstammToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abteilungsstammNeuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem personHinzufügenNeuToolStripMenuItem;
	}
}
