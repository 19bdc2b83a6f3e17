/*
 * Lets the user choose what a planning action applies, either a service from the
 * Verwaltung.Mandant service list or a colour, and publishes the choice through shared PlanUtil
 * members instead of returning it. The constructor builds the controls, binds the service list and
 * then fills the mode combo. The combo's selection sets PlanUtil.ValueType and shows the matching
 * group box. Selecting a service stores its DienstID and fills PlanUtil.Mandant when that is
 * empty, while picking a colour stores its ARGB value.
 */
using Pridario.PrsCommon.App;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Personalplaner
{
    public class ContentPlanDienst : UserControl
    {
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private GroupBox grpDienst;
        private GroupBox groupBox2;
        private GroupBox grpColor;
        private TextBox txtColor;
        private Button btnColor;
        private ComboBox comboDoC;
        private ListBox listDienste;
        /// <summary>
        /// The view is bound to listDienste, and the list's selected index is used directly as a
        /// row index into this view.
        /// </summary>
        private DataView m_dienste;

        public ContentPlanDienst ()
        {
            InitializeComponent ();
            InitDienstList ();
            SetData ();
        }

        public void SetData ()
        {
            setComboDoC ();
        }

        private void setComboDoC ()
        {
            // Clearing first keeps repeated SetData calls from duplicating entries.
            if (comboDoC.Items.Count > 0)
            {
                comboDoC.Items.Clear ();
            }

            // Option values are read with 1-based positions, so option i+1 becomes combo index i.
            int count = Option.OptionsCount ("DienstOrColorTyp");
            for (int i = 0; i < count; i++)
            {
                comboDoC.Items.Add (Option.StringValue ("DienstOrColorTyp", (i + 1)));
            }
            // Setting index 0 raises SelectedIndexChanged, which switches PlanUtil.ValueType to
            // service mode and shows the service group. Both group boxes start hidden, so this
            // step is what makes one of them visible.
            comboDoC.SelectedIndex = 0;
        }

        public void InitDienstList ()
        {
            // The previous view is disposed before a new one is fetched, so calling this again
            // reloads the list for the current Verwaltung.Mandant.
            if (m_dienste != null)
                m_dienste.Dispose ();

            m_dienste = AppData.DataGenerator.GetDienste (Verwaltung.Mandant, true);
            listDienste.DataSource = m_dienste;
            listDienste.DisplayMember = "Anzeigename";
        }
        private void btnColor_Click (object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog ();

            if (dialog.ShowDialog () == DialogResult.OK)
            {
                // The colour is stored as a packed ARGB integer and previewed as the text box
                // background; cancelling the dialog leaves both unchanged.
                PlanUtil.ARGB = dialog.Color.ToArgb ();
                txtColor.BackColor = dialog.Color;
            }
        }

        private void comboDoC_SelectedIndexChanged (object sender, EventArgs e)
        {
            if (comboDoC.SelectedIndex >= 0)
            {
                // Index 0 maps to service mode and index 1 to colour mode, so the order of the
                // DienstOrColorTyp options decides the meaning. Other indexes leave ValueType
                // unchanged but still refresh visibility.
                switch (comboDoC.SelectedIndex)
                {
                    case 0: //Dienst
                        PlanUtil.ValueType = PlanValueType.TP_DIENST;
                        break;
                    case 1: // Color
                        PlanUtil.ValueType = PlanValueType.TP_COLOR;
                        break;
                }
                setVisibility ();
            }
            else
                comboDoC.SelectedIndex = 0;
        }

        private void setVisibility ()
        {
            // Exactly one group box is shown and docked to fill the lower panel; any other
            // ValueType changes nothing.
            switch (PlanUtil.ValueType)
            {
                case PlanValueType.TP_DIENST:
                    grpDienst.Dock = DockStyle.Fill;
                    grpDienst.Visible = true;
                    grpColor.Visible = false;
                    break;
                case PlanValueType.TP_COLOR:
                    grpColor.Dock = DockStyle.Fill;
                    grpColor.Visible = true;
                    grpDienst.Visible = false;
                    break;
            }
        }

        private void listDienste_SelectedIndexChanged (object sender, EventArgs e)
        {
            // Mandant is only filled while it is still null or empty, so a value already held by
            // PlanUtil is kept.
            if (PlanUtil.Mandant == null || PlanUtil.Mandant == string.Empty)
                PlanUtil.Mandant = Verwaltung.Mandant;
            if (m_dienste != null && m_dienste.Count > 0 && listDienste.Items.Count > 0)
            {
                // A missing selection falls back to the first service; setting it raises this
                // handler again before the outer call continues.
                if (listDienste.SelectedIndex < 0)
                    listDienste.SelectedIndex = 0;

                // Because the list is bound to m_dienste, the selected list index is the same row
                // in the view; the DienstID cell is parsed from its text.
                PlanUtil.SelectedDienstID = int.Parse (m_dienste [listDienste.SelectedIndex].Row ["DienstID"].ToString ());

            }
            else
                PlanUtil.SelectedDienstID = 0;

        }

        private void CContentPlanDienst_Resize (object sender, EventArgs e)
        {
            // The list stays 40 pixels shorter than its group, so a group 436 high gives a list
            // 396 high; groups of 60 or less leave the list as it is.
            if (grpDienst.Height > 60)
            {
                listDienste.Height = grpDienst.Height - 40;
            }
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        private void InitializeComponent ()
        {
            splitContainer1 = new SplitContainer ();
            groupBox2 = new GroupBox ();
            comboDoC = new ComboBox ();
            grpColor = new GroupBox ();
            txtColor = new TextBox ();
            btnColor = new Button ();
            grpDienst = new GroupBox ();
            listDienste = new ListBox ();
            splitContainer1.Panel1.SuspendLayout ();
            splitContainer1.Panel2.SuspendLayout ();
            splitContainer1.SuspendLayout ();
            groupBox2.SuspendLayout ();
            grpColor.SuspendLayout ();
            grpDienst.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            // The upper panel keeps a fixed 73 pixels for the mode combo, while the lower panel
            // takes the remaining space for whichever group is visible.
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new Point (0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add (groupBox2);
            splitContainer1.Panel2.Controls.Add (grpColor);
            splitContainer1.Panel2.Controls.Add (grpDienst);
            splitContainer1.Size = new Size (430, 516);
            splitContainer1.SplitterDistance = 73;
            splitContainer1.TabIndex = 0;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add (comboDoC);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Location = new Point (0, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size (430, 73);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            // 
            // comboDoC
            // 
            comboDoC.FormattingEnabled = true;
            comboDoC.Location = new Point (10, 20);
            comboDoC.Name = "comboDoC";
            comboDoC.RightToLeft = RightToLeft.Yes;
            comboDoC.Size = new Size (173, 21);
            comboDoC.TabIndex = 0;
            comboDoC.SelectedIndexChanged += new EventHandler (comboDoC_SelectedIndexChanged);
            // 
            // grpColor
            // 
            grpColor.Controls.Add (txtColor);
            grpColor.Controls.Add (btnColor);
            grpColor.Location = new Point (210, 0);
            grpColor.Name = "grpColor";
            grpColor.Size = new Size (200, 434);
            grpColor.TabIndex = 1;
            grpColor.TabStop = false;
            grpColor.Text = "Farbe";
            // Both groups start hidden; setVisibility shows one of them once the combo gets a
            // selection.
            grpColor.Visible = false;
            // 
            // txtColor
            // 
            txtColor.Location = new Point (10, 50);
            txtColor.Name = "txtColor";
            txtColor.Size = new Size (173, 20);
            txtColor.TabIndex = 1;
            // 
            // btnColor
            // 
            btnColor.Location = new Point (10, 20);
            btnColor.Name = "btnColor";
            btnColor.Size = new Size (124, 23);
            btnColor.TabIndex = 0;
            btnColor.Text = "Farbe";
            btnColor.UseVisualStyleBackColor = true;
            btnColor.Click += new EventHandler (btnColor_Click);
            // 
            // grpDienst
            // 
            grpDienst.Controls.Add (listDienste);
            grpDienst.Location = new Point (0, 0);
            grpDienst.Name = "grpDienst";
            grpDienst.Size = new Size (200, 436);
            grpDienst.TabIndex = 0;
            grpDienst.TabStop = false;
            grpDienst.Text = "Dienst / Schicht";
            grpDienst.Visible = false;
            // 
            // listDienste
            // 
            listDienste.FormattingEnabled = true;
            listDienste.Location = new Point (6, 20);
            listDienste.Name = "listDienste";
            listDienste.Size = new Size (177, 407);
            listDienste.TabIndex = 5;
            listDienste.SelectedIndexChanged += new EventHandler (listDienste_SelectedIndexChanged);
            // 
            // ContentPlanDienst
            // 
            this.AutoScaleDimensions = new SizeF (6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add (splitContainer1);
            this.Name = "ContentPlanDienst";
            this.Size = new Size (430, 516);
            this.Resize += new EventHandler (CContentPlanDienst_Resize);
            splitContainer1.Panel1.ResumeLayout (false);
            splitContainer1.Panel2.ResumeLayout (false);
            splitContainer1.ResumeLayout (false);
            groupBox2.ResumeLayout (false);
            grpColor.ResumeLayout (false);
            grpColor.PerformLayout ();
            grpDienst.ResumeLayout (false);
            this.ResumeLayout (false);
        }
    }
}
