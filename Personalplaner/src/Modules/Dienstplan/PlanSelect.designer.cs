namespace Personalplaner.Modules.Dienstplan
{
    [System.ComponentModel.ToolboxItem(false)]
    partial class PlanSelect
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboPlan = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboPlan
            // 
            this.comboPlan.FormattingEnabled = true;
            this.comboPlan.Location = new System.Drawing.Point(3, 3);
            this.comboPlan.Name = "comboPlan";
            this.comboPlan.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.comboPlan.Size = new System.Drawing.Size(173, 21);
            this.comboPlan.TabIndex = 4;
            this.comboPlan.SelectedIndexChanged += new System.EventHandler(this.comboPlan_SelectedIndexChanged);
            // 
            // PlanSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboPlan);
            this.Name = "PlanSelect";
            this.Size = new System.Drawing.Size(184, 31);
            this.Load += new System.EventHandler(this.PlanSelect_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboPlan;

        private System.Data.DataView m_activePlan;

        private Personalplaner.Modules.Dienstplan.DiensplanSelector controler;
        public Personalplaner.Modules.Dienstplan.DiensplanSelector Controler
        {
            get { return controler; }
            set { controler = value; }
        }

    }
}
