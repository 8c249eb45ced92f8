using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    /// Window for managing item owners; bound to PersonWindowViewModel.
    /// </summary>
    public partial class PersonWindowView : Window
    {
        public PersonWindowView()
        {
            InitializeComponent();
        }
    }
}
