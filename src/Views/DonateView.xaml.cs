using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    ///     Interaction logic for DonateView.xaml
    /// </summary>
    public partial class DonateView : Window
    {
        public DonateView()
        {
            InitializeComponent();
        }
    }
}
