using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    ///     Interaction logic for AboutWindowView.xaml
    /// </summary>
    public partial class AboutWindowView : Window
    {
        public AboutWindowView()
        {
            InitializeComponent();
        }
    }
}
