using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    /// Window for adding a new receipt; bound to AddReceiptViewModel.
    /// </summary>
    public partial class AddReceiptView : Window
    {
        public AddReceiptView()
        {
            InitializeComponent();
        }
    }
}
