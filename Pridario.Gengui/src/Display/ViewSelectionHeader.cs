/*
 * A clickable header strip that paints a vertical gray gradient with right-aligned text and an
 * optional 16-pixel icon at its left. Clicking either the strip or the icon raises
 * ListHeaderCliecked. The name sent with that event depends on PartnerView: "default" while
 * PartnerView is visible, ControlName otherwise. Text, Font and ForeColor are kept in private
 * fields, and their setters only store the value that the Paint handler later draws.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace Pridario.Gengui.Display
{
    public class ViewSelectionHeader : UserControl
    {
        private IContainer components;
        private PictureBox pictureBox1;

        private string m_text = string.Empty;
        private string m_name = string.Empty;
        /// <summary>
        /// Default font returned by the Font override: 9-point bold.
        /// </summary>
        private Font m_font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
        private Color _foreColor = Color.WhiteSmoke;

        public ViewSelectionHeader()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            pictureBox1 = new PictureBox();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Location = new Point(9, 5);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(16, 16);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            pictureBox1.Visible = false;
            pictureBox1.Click += new EventHandler(pictureBox1_Click);
            // 
            // ViewSelectionHeader
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlDarkDark;
            Controls.Add(pictureBox1);
            Cursor = Cursors.Hand;
            Name = "ViewSelectionHeader";
            Size = new Size(330, 26);
            Paint += new PaintEventHandler(ViewSelectionHeader_Paint);
            Click += new EventHandler(ViewSelectionHeader_Click);
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public override string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public string ControlName
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Its Visible state decides which name a click sends, so it must be assigned before a
        /// click reaches a subscribed handler.
        /// </summary>
        public DisplayableViewControler PartnerView { get; set; }

        /// <summary>
        /// Write-only; assigning any value, null included, makes the icon box visible.
        /// </summary>
        public Image Image
        {
            set
            {
                pictureBox1.Visible = true;
                pictureBox1.Image = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public override Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        public override Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }


        #region Event delegate

        public event ListHeaderClieckEventHandler ListHeaderCliecked;

        #endregion

        #region Event handler

        private void ViewSelectionHeader_Paint(object sender, PaintEventArgs e)
        {
            // An angle of 90 runs the gradient from top to bottom: gray 130 at the top fading to
            // gray 30 at the bottom.
            LinearGradientBrush brush = new LinearGradientBrush(
                new Rectangle(0, 0, Width, Height),
                Color.FromArgb(130, 130, 130),
                Color.FromArgb(30, 30, 30),
                90);

            e.Graphics.FillRectangle(brush, new Rectangle(0, 0, Width, Height));

            // The icon's space is reserved even while it is hidden.
            float leftX = pictureBox1.Location.X + pictureBox1.Width;
            // With the icon at x 9 and width 16, leftX is 25, so the text starts at 29. For the
            // default width of 330 the text box is 297 wide, which leaves a 4-pixel right margin.
            RectangleF headerTextRec = new RectangleF(leftX + 4, 0, Width - (leftX + 8), Height);
            StringFormat format = new StringFormat();
            // Far alignment right-aligns the text, and Center centers it vertically.
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;

            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), headerTextRec, format);
        }

        /// <summary>
        /// Sends "default" if the partner view is showing; otherwise it sends ControlName.
        /// </summary>
        private void ViewSelectionHeader_Click(object sender, EventArgs e)
        {
            if (ListHeaderCliecked != null)
            {
                if (PartnerView.Visible)
                {
                    ListHeaderCliecked(this, new ListHeaderClickEventArgs("default"));
                }
                else
                {
                    ListHeaderCliecked(this, new ListHeaderClickEventArgs(ControlName));
                }
            }
        }

        /// <summary>
        /// Repeats the header's click logic so the icon behaves the same way; the sender is still
        /// the header.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (ListHeaderCliecked != null)
            {
                if (PartnerView.Visible)
                {
                    ListHeaderCliecked(this, new ListHeaderClickEventArgs("default"));
                }
                else
                {
                    ListHeaderCliecked(this, new ListHeaderClickEventArgs(ControlName));
                }
            }
        }

        #endregion
    }

    #region Event classes

    public delegate void ListHeaderClieckEventHandler(object sender, ListHeaderClickEventArgs e);

    /// <summary>
    /// Carries the name that the header chose when it raised the event.
    /// </summary>
    public class ListHeaderClickEventArgs : EventArgs
    {
        private string _controlName;

        public ListHeaderClickEventArgs(string controlName)
        {
            _controlName = controlName;
        }

        public string ControlName
        {
            get { return _controlName; }
        }
    }

    #endregion
}
