namespace Personalplaner
{
    partial class newAbteilung
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtBeschr;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblDienstname;
        private System.Windows.Forms.TextBox txtName;
        private Pridario.PrsUtil.Controls.PUAbteilungComboBox comboAbteilung;
        private System.Windows.Forms.Label label1;
        private Pridario.Controls.MaskedTextBox.ExtendedMaskedTextBox txtStdPTag;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtStdPTag = new Pridario.Controls.MaskedTextBox.ExtendedMaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBeschr = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDienstname = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.comboAbteilung = new Pridario.PrsUtil.Controls.PUAbteilungComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtStdPTag
            // 
            this.txtStdPTag.Location = new System.Drawing.Point(131, 140);
            this.txtStdPTag.Masked = ((Pridario.Controls.MaskedTextBox.Mask)(((((Pridario.Controls.MaskedTextBox.Mask.IntegerPositive | Pridario.Controls.MaskedTextBox.Mask.MaskedText) 
            | Pridario.Controls.MaskedTextBox.Mask.IntegerNegative) 
            | Pridario.Controls.MaskedTextBox.Mask.CurrencyPositive) 
            | Pridario.Controls.MaskedTextBox.Mask.CurrencyNegative)));
            this.txtStdPTag.Name = "txtStdPTag";
            this.txtStdPTag.Size = new System.Drawing.Size(100, 20);
            this.txtStdPTag.TabIndex = 43;
            this.txtStdPTag.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Stunden pro Tag";
            // 
            // txtBeschr
            // 
            this.txtBeschr.Location = new System.Drawing.Point(131, 66);
            this.txtBeschr.MaxLength = 250;
            this.txtBeschr.Multiline = true;
            this.txtBeschr.Name = "txtBeschr";
            this.txtBeschr.Size = new System.Drawing.Size(399, 67);
            this.txtBeschr.TabIndex = 38;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 13);
            this.label6.TabIndex = 41;
            this.label6.Text = "Beschreibung";
            // 
            // lblDienstname
            // 
            this.lblDienstname.AutoSize = true;
            this.lblDienstname.Location = new System.Drawing.Point(10, 43);
            this.lblDienstname.Name = "lblDienstname";
            this.lblDienstname.Size = new System.Drawing.Size(82, 13);
            this.lblDienstname.TabIndex = 39;
            this.lblDienstname.Text = "Abteilungsname";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(131, 40);
            this.txtName.MaxLength = 60;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(399, 20);
            this.txtName.TabIndex = 37;
            // 
            // comboAbteilung
            // 
            this.comboAbteilung.DisplayMember = "name";
            this.comboAbteilung.FormattingEnabled = true;
            this.comboAbteilung.Location = new System.Drawing.Point(131, 12);
            this.comboAbteilung.MaxDropDownItems = 100;
            this.comboAbteilung.Name = "comboAbteilung";
            this.comboAbteilung.Size = new System.Drawing.Size(399, 21);
            this.comboAbteilung.TabIndex = 40;
            this.comboAbteilung.SelectedIndexChanged += new System.EventHandler(this.comboAbteilung_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Abteilung";
            // 
            // newAbteilung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.txtStdPTag);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtBeschr);
            this.Controls.Add(this.comboAbteilung);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblDienstname);
            this.Name = "newAbteilung";
            this.Size = new System.Drawing.Size(543, 177);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
