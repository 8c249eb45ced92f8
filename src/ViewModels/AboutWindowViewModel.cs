/*
 * View model for the about dialog: it reports the running assembly's version, sets the window
 * title on activation and closes on either the OK button or the Escape key.
 */
using System.Reflection;
using System.Windows.Input;
using Caliburn.Micro;

namespace PilnujGwarancji.ViewModels
{
    internal class AboutWindowViewModel : Screen
    {
        public string VersionTextBox
        {
            // Read afresh from the executing assembly on every get and formatted by
            // Version.ToString, for example 1.2.0.0.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
            set { NotifyOfPropertyChange(() => VersionTextBox); }
        }

        public void KeyDownESC(KeyEventArgs key)
        {
            if (key.Key == Key.Escape)
            {
                TryClose();
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            DisplayName = "O Programie";
        }

        public void ButtonOk()
        {
            TryClose();
        }


        public void CheckUpdateButton()
        {
    }
    }
}
