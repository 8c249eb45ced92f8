using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    /// Window for managing firms; bound to FirmViewModel.
    /// </summary>
    public partial class FirmView : Window
    {
        public FirmView()
        {
            InitializeComponent();
        }
    }
}
