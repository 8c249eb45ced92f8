using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    ///     Interaction logic for SettingsWindowView.xaml
    /// </summary>
    public partial class SettingsWindowView : Window
    {
        /// <summary>
        /// Named controls bind to view model members of the same name by Caliburn.Micro convention.
        /// </summary>
        public SettingsWindowView()
        {
            InitializeComponent();
        }
    }
}
