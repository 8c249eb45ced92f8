using System.Windows;
using Caliburn.Micro;
using PilnujGwarancji.ViewModels;

namespace PilnujGwarancji
{
    /// <summary>
    /// Shows the main window and ends the program when it closes.
    /// </summary>
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            new WindowManager().ShowDialog(new PrimaryWindowViewModel());
            Shutdown();
        }
    }
}
