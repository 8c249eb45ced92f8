/*
 * Minimal dialog view model that holds no state: it sets its title on activation and closes on
 * either the OK button or the Escape key.
 */
using Caliburn.Micro;
using System.Windows;
using System.Windows.Input;

namespace PilnujGwarancji.ViewModels
{
    internal class DonateViewModel : Screen
    {
        protected override void OnActivate()
        {
            base.OnActivate();
            DisplayName = "Wsparcie";
        }

        public void KeyDownESC(KeyEventArgs key)
        {
            if (key.Key == Key.Escape)
            {
                TryClose();
            }
        }

        public void ButtonOk()
        {
            TryClose();
        }

}
}
