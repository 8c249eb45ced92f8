using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    ///     Interaction logic for InfoWindowView.xaml
    /// </summary>
    public partial class InfoWindowView : Window
    {
        public InfoWindowView()
        {
            InitializeComponent();
        }
    }
}
