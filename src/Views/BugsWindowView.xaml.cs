using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    ///     Interaction logic for BugsWindowView.xaml
    /// </summary>
    public partial class BugsWindowView : Window
    {
        public BugsWindowView()
        {
            InitializeComponent();
        }
    }
}
