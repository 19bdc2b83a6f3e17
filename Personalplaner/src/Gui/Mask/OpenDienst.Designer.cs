namespace Personalplaner.Gui.Mask
{
    partial class OpenDienst
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenDienst));
            this.btnZeiten = new System.Windows.Forms.Button();
            this.guSplitContainer1 = new Pridario.Gengui.CustomControls.GUSplitContainer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtFarbe = new System.Windows.Forms.TextBox();
            this.btnColor = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkRechnen = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKurzText = new System.Windows.Forms.TextBox();
            this.txtBeschr = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDienstname = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.comboTyp = new Pridario.PrsUtil.Controls.PUDienstTypComboBox();
            this.comboDienst = new Pridario.PrsUtil.Controls.PUDiensteComboBox();
            this.guSplitContainer1.Panel1.SuspendLayout();
            this.guSplitContainer1.Panel2.SuspendLayout();
            this.guSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // btnZeiten
            // 
            this.btnZeiten.Location = new System.Drawing.Point(337, 3);
            this.btnZeiten.Name = "btnZeiten";
            this.btnZeiten.Size = new System.Drawing.Size(120, 23);
            this.btnZeiten.TabIndex = 45;
            this.btnZeiten.Text = "Zeiten Bearbeiten";
            this.btnZeiten.UseVisualStyleBackColor = true;
            this.btnZeiten.Click += new System.EventHandler(this.btnZeiten_Click);
            // 
            // guSplitContainer1
            // 
            this.guSplitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.guSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.guSplitContainer1.IsSplitterFixed = true;
            this.guSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.guSplitContainer1.Name = "guSplitContainer1";
            this.guSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // guSplitContainer1.Panel1
            // 
            this.guSplitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.guSplitContainer1.Panel1.Controls.Add(this.pictureBox3);
            this.guSplitContainer1.Panel1.Controls.Add(this.label7);
            this.guSplitContainer1.Panel1.Controls.Add(this.txtFarbe);
            this.guSplitContainer1.Panel1.Controls.Add(this.btnColor);
            this.guSplitContainer1.Panel1.Controls.Add(this.label5);
            this.guSplitContainer1.Panel1.Controls.Add(this.comboTyp);
            this.guSplitContainer1.Panel1.Controls.Add(this.label4);
            this.guSplitContainer1.Panel1.Controls.Add(this.checkRechnen);
            this.guSplitContainer1.Panel1.Controls.Add(this.label2);
            this.guSplitContainer1.Panel1.Controls.Add(this.txtKurzText);
            this.guSplitContainer1.Panel1.Controls.Add(this.txtBeschr);
            this.guSplitContainer1.Panel1.Controls.Add(this.label6);
            this.guSplitContainer1.Panel1.Controls.Add(this.lblDienstname);
            this.guSplitContainer1.Panel1.Controls.Add(this.txtName);
            this.guSplitContainer1.Panel1.Controls.Add(this.comboDienst);
            this.guSplitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // guSplitContainer1.Panel2
            // 
            this.guSplitContainer1.Panel2.Controls.Add(this.btnZeiten);
            this.guSplitContainer1.Size = new System.Drawing.Size(469, 279);
            this.guSplitContainer1.SplitterDistance = 241;
            this.guSplitContainer1.TabIndex = 46;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Personalplaner.Properties.Resources.Symbol_Information_16;
            this.pictureBox1.Location = new System.Drawing.Point(168, 213);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(17, 16);
            this.pictureBox1.TabIndex = 69;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Personalplaner.Properties.Resources.Symbol_Information_16;
            this.pictureBox3.Location = new System.Drawing.Point(443, 41);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(17, 16);
            this.pictureBox3.TabIndex = 68;
            this.pictureBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox3, resources.GetString("pictureBox3.ToolTip"));
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 214);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 67;
            this.label7.Text = "Farbe";
            // 
            // txtFarbe
            // 
            this.txtFarbe.Location = new System.Drawing.Point(105, 211);
            this.txtFarbe.Name = "txtFarbe";
            this.txtFarbe.Size = new System.Drawing.Size(23, 20);
            this.txtFarbe.TabIndex = 66;
            // 
            // btnColor
            // 
            this.btnColor.Image = global::Personalplaner.Properties.Resources.Colorpalete_16;
            this.btnColor.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnColor.Location = new System.Drawing.Point(134, 209);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(23, 23);
            this.btnColor.TabIndex = 65;
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 186);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 64;
            this.label5.Text = "Dienst Typ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 163);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 62;
            this.label4.Text = "Im Saldo rechnen";
            // 
            // checkRechnen
            // 
            this.checkRechnen.AutoSize = true;
            this.checkRechnen.Checked = true;
            this.checkRechnen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkRechnen.Location = new System.Drawing.Point(105, 163);
            this.checkRechnen.Name = "checkRechnen";
            this.checkRechnen.Size = new System.Drawing.Size(15, 14);
            this.checkRechnen.TabIndex = 61;
            this.checkRechnen.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 60;
            this.label2.Text = "Kurztext";
            // 
            // txtKurzText
            // 
            this.txtKurzText.Location = new System.Drawing.Point(105, 64);
            this.txtKurzText.MaxLength = 60;
            this.txtKurzText.Name = "txtKurzText";
            this.txtKurzText.Size = new System.Drawing.Size(332, 20);
            this.txtKurzText.TabIndex = 55;
            // 
            // txtBeschr
            // 
            this.txtBeschr.Location = new System.Drawing.Point(105, 90);
            this.txtBeschr.MaxLength = 250;
            this.txtBeschr.Multiline = true;
            this.txtBeschr.Name = "txtBeschr";
            this.txtBeschr.Size = new System.Drawing.Size(332, 67);
            this.txtBeschr.TabIndex = 56;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 13);
            this.label6.TabIndex = 59;
            this.label6.Text = "Beschreibung";
            // 
            // lblDienstname
            // 
            this.lblDienstname.AutoSize = true;
            this.lblDienstname.Location = new System.Drawing.Point(11, 41);
            this.lblDienstname.Name = "lblDienstname";
            this.lblDienstname.Size = new System.Drawing.Size(71, 13);
            this.lblDienstname.TabIndex = 58;
            this.lblDienstname.Text = "Anzeigename";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(105, 38);
            this.txtName.MaxLength = 60;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(332, 20);
            this.txtName.TabIndex = 54;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 57;
            this.label1.Text = "Dienst";
            // 
            // comboTyp
            // 
            this.comboTyp.FormattingEnabled = true;
            this.comboTyp.Location = new System.Drawing.Point(105, 183);
            this.comboTyp.Name = "comboTyp";
            this.comboTyp.Size = new System.Drawing.Size(332, 21);
            this.comboTyp.TabIndex = 63;
            // 
            // comboDienst
            // 
            this.comboDienst.DisplayMember = "name";
            this.comboDienst.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboDienst.DropDownHeight = 150;
            this.comboDienst.FormattingEnabled = true;
            this.comboDienst.IntegralHeight = false;
            this.comboDienst.Location = new System.Drawing.Point(105, 10);
            this.comboDienst.MaxDropDownItems = 100;
            this.comboDienst.Name = "comboDienst";
            this.comboDienst.Size = new System.Drawing.Size(332, 21);
            this.comboDienst.TabIndex = 53;
            this.comboDienst.SelectedIndexChanged += new System.EventHandler(this.comboDienst_SelectedIndexChanged);
            // 
            // OpenDienst
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.guSplitContainer1);
            this.Name = "OpenDienst";
            this.Size = new System.Drawing.Size(469, 279);
            this.Load += new System.EventHandler(this.openDienst_Load);
            this.guSplitContainer1.Panel1.ResumeLayout(false);
            this.guSplitContainer1.Panel1.PerformLayout();
            this.guSplitContainer1.Panel2.ResumeLayout(false);
            this.guSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnZeiten;
        private Pridario.Gengui.CustomControls.GUSplitContainer guSplitContainer1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtFarbe;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.Label label5;
        private Pridario.PrsUtil.Controls.PUDienstTypComboBox comboTyp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkRechnen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtKurzText;
        private System.Windows.Forms.TextBox txtBeschr;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblDienstname;
        private System.Windows.Forms.TextBox txtName;
        private Pridario.PrsUtil.Controls.PUDiensteComboBox comboDienst;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
