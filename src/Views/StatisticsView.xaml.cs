using System.Windows;

namespace PilnujGwarancji.Views
{
    /// <summary>
    /// Read-only counts and totals over the stored equipment.
    /// </summary>
    public partial class StatisticsView : Window
    {
        public StatisticsView()
        {
            InitializeComponent();
        }
    }
}
