/*
 * A small information window that closes on Escape or on the OK button. It sets its DisplayName
 * each time it is activated.
 */
using PilnujGwarancji.Model;
using Caliburn.Micro;

using System.Windows.Input;

namespace PilnujGwarancji.ViewModels
{
    class InfoWindowViewModel : Screen
    {

        protected override void OnActivate()
        {
            base.OnActivate();

            DisplayName = "Informacje";
        }

        /// <summary>
        /// Any key other than Escape is ignored.
        /// </summary>
        public void KeyDownESC(KeyEventArgs key)
        {
            if (key.Key == Key.Escape)
                TryClose();
        }

        public void ButtonOk()
        {
            TryClose();
        }
    }
}
