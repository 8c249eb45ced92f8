using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    /// Export wizard: file type, items, columns and separator, save location, result.
    /// </summary>
    public partial class ExportWindowView : Window
    {
        public ExportWindowView()
        {
            InitializeComponent();
        }
    }
}
