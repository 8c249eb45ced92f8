// Stand-in for Caliburn.Micro 3 (with its WPF part), which is not served here. It holds only the
// members PilnujGwarancji calls, written from those callers: property change notification, screens
// with a title, activation and closing, and a window manager that finds a view by name and shows it
// modally.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void NotifyOfPropertyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            NotifyOfPropertyChange(((MemberExpression)property.Body).Member.Name);
        }
    }

    public class BindableCollection<T> : ObservableCollection<T>
    {
    }

    public class Screen : PropertyChangedBase
    {
        string _displayName;
        internal Window View;

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                NotifyOfPropertyChange(nameof(DisplayName));
            }
        }

        protected virtual void OnActivate()
        {
        }

        internal void Activate()
        {
            OnActivate();
        }

        public void TryClose()
        {
            View?.Close();
        }
    }

    public static class Execute
    {
        public static bool InDesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }
    }

    public class WindowManager
    {
        public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            // X.ViewModels.FooViewModel is shown by X.Views.FooView.
            string name = rootModel.GetType().FullName.Replace(".ViewModels.", ".Views.");
            name = name.Substring(0, name.Length - "Model".Length);
            Type viewType = rootModel.GetType().Assembly.GetType(name, true);

            Window window = (Window)Activator.CreateInstance(viewType);
            window.DataContext = rootModel;
            window.SetBinding(Window.TitleProperty, new Binding("DisplayName"));

            Screen screen = rootModel as Screen;
            if (screen != null)
            {
                screen.View = window;
                screen.Activate();
            }
            return window.ShowDialog();
        }
    }
}
