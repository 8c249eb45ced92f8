using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    /// Window for picking a receipt for an item; bound to SelectReceiptViewModel.
    /// </summary>
    public partial class SelectReceiptView : Window
    {
        public SelectReceiptView()
        {
            InitializeComponent();
        }
    }
}
