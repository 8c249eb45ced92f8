using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    /// Window for editing a receipt's name and image; bound to EditReceiptViewModel.
    /// </summary>
    public partial class EditReceiptView : Window
    {
        public EditReceiptView()
        {
            InitializeComponent();
        }
    }
}
