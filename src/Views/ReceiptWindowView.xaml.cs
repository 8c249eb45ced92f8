using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    /// Window listing all receipts as a list or as tiles; bound to ReceiptWindowViewModel.
    /// </summary>
    public partial class ReceiptWindowView : Window
    {
        public ReceiptWindowView()
        {
            InitializeComponent();
        }
    }
}
