using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    /// Window for renaming a receipt; bound to EditNameWindowViewModel.
    /// </summary>
    public partial class EditNameWindowView : Window
    {
        public EditNameWindowView()
        {
            InitializeComponent();
        }
    }
}
