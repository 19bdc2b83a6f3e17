using System.ComponentModel;
using System.Windows.Forms;

namespace Pridario.Gengui.CustomControls
{
    /// <summary>
    /// SplitContainer whose background starts as the Control system color; the designer can still
    /// override it.
    /// </summary>
    public class GUSplitContainer : SplitContainer
    {
        public GUSplitContainer()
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
