using System;
using System.Windows;
using Caliburn.Micro;
using PilnujGwarancji.Properties;
using PilnujGwarancji.ViewModels;

namespace PilnujGwarancji
{
    /// <summary>
    /// Applies the saved skin, shows the main window and ends the program when it closes. Dialogs
    /// shown before it, such as the database check's, do not end the program when they close.
    /// </summary>
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            // The skin's window style is made the default of every window, the views included.
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("/Skins/" + Settings.Default.Skin + ".xaml", UriKind.Relative) });
            FrameworkElement.StyleProperty.OverrideMetadata(typeof(Window), new FrameworkPropertyMetadata(FindResource(typeof(Window))));

            new WindowManager().ShowDialog(new PrimaryWindowViewModel());
            Shutdown();
        }
    }
}
