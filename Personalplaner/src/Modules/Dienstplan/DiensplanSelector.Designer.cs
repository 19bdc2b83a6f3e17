namespace Personalplaner.Modules.Dienstplan
{
    partial class DiensplanSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Pridario.Controls.CollapsibleControl.CollapsibleControl collapsibleControl;
        private PlanSelect planSelectionItem;
        private ColorSelect colorSelectionItem;
        private DienstSelect dienstSelectionItem;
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
            this.collapsibleControl = new Pridario.Controls.CollapsibleControl.CollapsibleControl();
            this.planSelectionItem = new Personalplaner.Modules.Dienstplan.PlanSelect();
            this.colorSelectionItem = new Personalplaner.Modules.Dienstplan.ColorSelect();
            this.dienstSelectionItem = new Personalplaner.Modules.Dienstplan.DienstSelect();
            this.SuspendLayout();
            // 
            // collapsibleControl
            // 
            this.collapsibleControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.collapsibleControl.Location = new System.Drawing.Point(0, 0);
            this.collapsibleControl.Name = "collapsibleControl";
            this.collapsibleControl.Size = new System.Drawing.Size(266, 428);
            this.collapsibleControl.TabIndex = 0;
            // 
            // planSelectionItem
            // 
            this.planSelectionItem.Location = new System.Drawing.Point(3, 23);
            this.planSelectionItem.Name = "collapsibleItem1";
            this.planSelectionItem.Size = new System.Drawing.Size(260, 31);
            this.planSelectionItem.TabIndex = 1;
            this.planSelectionItem.Text = "Plan";
            this.planSelectionItem.Header.IsCollapsed = true;
            this.collapsibleControl.Nodes.Add(this.planSelectionItem);
            // 
            // colorSelectionItem
            // 
            this.colorSelectionItem.Location = new System.Drawing.Point(3, 23);
            this.colorSelectionItem.Name = "collapsibleItem2";
            this.colorSelectionItem.Size = new System.Drawing.Size(260, 35);
            this.colorSelectionItem.TabIndex = 1;
            this.colorSelectionItem.Text = "Farbe";
            this.colorSelectionItem.Header.IsCollapsed = true;
            this.collapsibleControl.Nodes.Add(this.colorSelectionItem);
            // 
            // dienstSelectionItem
            // 
            this.dienstSelectionItem.Location = new System.Drawing.Point(3, 23);
            this.dienstSelectionItem.Name = "collapsibleItem3";
            this.dienstSelectionItem.Size = new System.Drawing.Size(260, 111);
            this.dienstSelectionItem.TabIndex = 1;
            this.dienstSelectionItem.Text = "Dienste";
            this.dienstSelectionItem.Header.IsCollapsed = true;
            this.dienstSelectionItem.StrechStyle = Pridario.Controls.CollapsibleControl.CollapsibleItemStrechStyle.Fill;
            this.collapsibleControl.Nodes.Add(this.dienstSelectionItem);
            // 
            // DiensplanSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.collapsibleControl);
            this.Name = "DiensplanSelector";
            this.Size = new System.Drawing.Size(266, 428);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
