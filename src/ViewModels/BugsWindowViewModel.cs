/*
 * Shows the contents of the log.log file in a dialog that sets its title on activation and closes
 * on Escape.
 */
using Caliburn.Micro;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;

namespace PilnujGwarancji.ViewModels
{
    internal class BugsWindowViewModel : Screen
    {
        public void Closing(CancelEventArgs e)
        {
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
            DisplayName = "Błędy";
        }

        /// <summary>
        /// Rereads the whole file on every get, and the relative path resolves against the
        /// process's current directory. Any failure, such as a missing file, yields an empty string
        /// instead of an exception.
        /// </summary>
        public string Bugs
        {
            get
            {
                string text;
                try
                {
                    using (var file = new StreamReader(path: @"log.log"))
                    {
                        text = file.ReadToEnd();
                    }
                }
                catch (Exception)
                {
                    return "";
                }
                return text;
            }
        }
    }
}
