using System.Windows.Controls;

namespace personalplaner.common.utilities.controls
{
    /// <summary>
    /// Interaction logic for TestLoader.xaml
    /// </summary>
    public partial class TestLoader : UserControl
    {
        /// <summary>
        /// Loads the rotate transform, storyboard resource and canvas declared in TestLoader.xaml.
        /// </summary>
        public TestLoader()
        {
            InitializeComponent();
        }
    }
}
