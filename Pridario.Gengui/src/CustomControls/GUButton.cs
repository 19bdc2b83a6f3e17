#region

using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Pridario.Gengui.CustomControls
{
    /// <summary>
    /// Button that starts with the Control system color; UseVisualStyleBackColor is false so that
    /// color is painted.
    /// </summary>
    public class GUButton : Button
    {
        public GUButton()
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
            this.UseVisualStyleBackColor = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
