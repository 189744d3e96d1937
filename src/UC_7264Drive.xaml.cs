using System.Windows.Controls;

namespace Chip_MBS7264_Pro
{
    /// <summary>
    /// The chip's register panel, opened by the host by this type name; its DataContext is the
    /// panel's view model, UC_MBS7264_ExtendViewModel.
    /// </summary>
    public partial class UC_7264Drive : UserControl
    {
        public UC_7264Drive()
        {
            InitializeComponent();
        }
    }
}
