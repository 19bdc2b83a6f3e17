using System.ComponentModel;
using System.Windows.Forms;

namespace Pridario.Gengui.CustomControls
{
    public class GUTabPage : TabPage
    {
        public GUTabPage()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The caption goes to the base constructor first, then InitializeComponent sets the
        /// Control background, so both constructors end with the same color.
        /// </summary>
        public GUTabPage(string text) : base(text)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
