using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    /// PDF print wizard: page layout, items, save location, result.
    /// </summary>
    public partial class PrintWindowView : Window
    {
        public PrintWindowView()
        {
            InitializeComponent();
        }
    }
}
