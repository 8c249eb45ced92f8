using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    ///     Interaction logic for LicenseWindowView.xaml
    /// </summary>
    public partial class LicenseWindowView : Window
    {
        public LicenseWindowView()
        {
            InitializeComponent();
        }
    }
}
