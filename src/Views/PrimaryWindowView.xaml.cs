using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    ///     Interaction logic for PrimaryWindowView.xaml
    /// </summary>
    public partial class PrimaryWindowView : Window
    {
        /// <summary>
        /// Named elements in the XAML are matched to view model members of the same name by
        /// Caliburn.Micro convention.
        /// </summary>
        public PrimaryWindowView()
        {
            // Loads the XAML; the named controls exist only after this call.
            InitializeComponent();
        }
    }
}
