// Stand-in for Caliburn.Micro 3 (with its WPF part), which is not served here. It holds only the
// members PilnujGwarancji calls, written from those callers: property change notification, screens
// with a title, activation and closing, a window manager that finds a view by name and shows it
// modally, binding by x:Name, and cal:Message.Attach.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro")]

namespace Caliburn.Micro
{
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event at once on the calling thread; Caliburn.Micro's raises it on the UI
        /// thread and only while IsNotifying is true.
        /// </summary>
        public virtual void NotifyOfPropertyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            NotifyOfPropertyChange(((MemberExpression)property.Body).Member.Name);
        }
    }

    /// <summary>
    /// Adds nothing to ObservableCollection here, unlike Caliburn.Micro's, which adds AddRange,
    /// RemoveRange, Refresh and raising of its events on the UI thread.
    /// </summary>
    public class BindableCollection<T> : ObservableCollection<T>
    {
    }

    public class Screen : PropertyChangedBase
    {
        /// <summary>
        /// Starts null here, while Caliburn.Micro's Screen starts with the class's full name, so a
        /// window whose view model sets no DisplayName gets an empty title in this stub.
        /// </summary>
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

        /// <summary>
        /// Only closes the window here; in Caliburn.Micro the close also asks CanClose and
        /// deactivates the screen, and a dialog result can be passed.
        /// </summary>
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
        /// <summary>
        /// context and settings are ignored here, while Caliburn.Micro uses settings to set
        /// properties of the new window.
        /// </summary>
        public bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            // X.ViewModels.FooViewModel is shown by X.Views.FooView.
            string name = rootModel.GetType().FullName.Replace(".ViewModels.", ".Views.");
            name = name.Substring(0, name.Length - "Model".Length);
            Type viewType = rootModel.GetType().Assembly.GetType(name, true);

            Window window = (Window)Activator.CreateInstance(viewType);
            window.DataContext = rootModel;
            if (!BindingOperations.IsDataBound(window, Window.TitleProperty))
            {
                window.SetBinding(Window.TitleProperty, new Binding("DisplayName"));
            }
            ViewModelBinder.Bind(rootModel, window);

            Screen screen = rootModel as Screen;
            if (screen != null)
            {
                screen.View = window;
                screen.Activate();
            }
            return window.ShowDialog();
        }
    }

    /// <summary>
    /// Binds the named elements of a view's logical tree to the view-model members of the same
    /// name: a property to the element's main property (two-way where the user edits it and the
    /// property can be set), a parameterless method to a button's or menu item's Click. An explicit
    /// binding is kept.
    /// </summary>
    static class ViewModelBinder
    {
        public static void Bind(object viewModel, DependencyObject element)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(element))
            {
                if (child is DependencyObject d)
                    Bind(viewModel, d);
            }
            string name = (element as FrameworkElement)?.Name;
            if (string.IsNullOrEmpty(name))
                return;

            Type type = viewModel.GetType();
            PropertyInfo property = type.GetProperty(name);
            if (property != null)
            {
                BindProperty(element, property);
            }
            else if (element is ButtonBase || element is MenuItem)
            {
                // No Can-prefixed guard property is bound to the button's IsEnabled here, as
                // Caliburn.Micro's conventions do.
                MethodInfo method = type.GetMethod(name, Type.EmptyTypes);
                if (method != null)
                {
                    RoutedEventHandler click = (sender, e) => method.Invoke(viewModel, null);
                    if (element is MenuItem menuItem)
                        menuItem.Click += click;
                    else
                        ((ButtonBase)element).Click += click;
                }
            }
        }

        static void BindProperty(DependencyObject element, PropertyInfo property)
        {
            bool edits = true;
            DependencyProperty target;
            if (element is TextBox) target = TextBox.TextProperty;
            else if (element is MenuItem) target = property.PropertyType == typeof(bool) ? MenuItem.IsCheckedProperty : MenuItem.ItemsSourceProperty;
            else if (element is ToggleButton) target = ToggleButton.IsCheckedProperty;
            else if (element is DatePicker) target = DatePicker.SelectedDateProperty;
            else if (element is ItemsControl) { target = ItemsControl.ItemsSourceProperty; edits = false; }
            else if (element is TextBlock) { target = TextBlock.TextProperty; edits = false; }
            else if (element is Image) { target = Image.SourceProperty; edits = false; }
            else if (element is Label) { target = Label.ContentProperty; edits = false; }
            else return;

            if (BindingOperations.IsDataBound(element, target))
                return;
            Binding binding = new Binding(property.Name);
            binding.Mode = edits && property.SetMethod != null && property.SetMethod.IsPublic ? BindingMode.TwoWay : BindingMode.OneWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            BindingOperations.SetBinding(element, target, binding);
        }
    }

    /// <summary>
    /// cal:Message.Attach="[Event E] = [Action M(args)]", several separated by ';'. An argument is
    /// $eventArgs, ElementName.Property or a literal, converted to the parameter's type. The action
    /// runs on the nearest DataContext up the tree that has M, a context menu leading on to the
    /// element it was opened on.
    /// </summary>
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
            "Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        public static string GetAttach(DependencyObject d)
        {
            return (string)d.GetValue(AttachProperty);
        }

        public static void SetAttach(DependencyObject d, string value)
        {
            d.SetValue(AttachProperty, value);
        }

        static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            foreach (Match match in Regex.Matches((string)e.NewValue ?? "", @"\[Event\s+(\w+)\]\s*=\s*\[Action\s+(\w+)\((.*?)\)\]"))
            {
                string[] arguments = match.Groups[3].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(a => a.Trim()).ToArray();
                Trigger trigger = new Trigger { Element = (FrameworkElement)d, Method = match.Groups[2].Value, Arguments = arguments };
                EventInfo evt = d.GetType().GetEvent(match.Groups[1].Value);
                evt.AddEventHandler(d, Delegate.CreateDelegate(evt.EventHandlerType, trigger, typeof(Trigger).GetMethod(nameof(Trigger.Fire))));
            }
        }

        class Trigger
        {
            public FrameworkElement Element;
            public string Method;
            public string[] Arguments;

            public void Fire(object sender, EventArgs e)
            {
                for (DependencyObject node = Element; node != null; node = Parent(node))
                {
                    object context = (node as FrameworkElement)?.DataContext;
                    MethodInfo method = context?.GetType().GetMethods()
                        .FirstOrDefault(m => m.Name == Method && m.GetParameters().Length == Arguments.Length);
                    if (method != null)
                    {
                        ParameterInfo[] parameters = method.GetParameters();
                        object[] values = new object[Arguments.Length];
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = Convert(Value(Arguments[i], e), parameters[i].ParameterType);
                        }
                        method.Invoke(context, values);
                        return;
                    }
                }
            }

            object Value(string argument, EventArgs e)
            {
                if (argument == "$eventArgs")
                    return e;
                int dot = argument.IndexOf('.');
                object element = dot > 0 ? Element.FindName(argument.Substring(0, dot)) : null;
                if (element == null)
                    return argument.Trim('\'');
                return element.GetType().GetProperty(argument.Substring(dot + 1)).GetValue(element);
            }

            static object Convert(object value, Type type)
            {
                if (value == null)
                    return type.IsValueType ? Activator.CreateInstance(type) : null;
                if (type.IsInstanceOfType(value))
                    return value;
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }

            static DependencyObject Parent(DependencyObject node)
            {
                if (node is ContextMenu menu)
                    return menu.PlacementTarget;
                DependencyObject parent = node is Visual ? VisualTreeHelper.GetParent(node) : null;
                return parent ?? LogicalTreeHelper.GetParent(node);
            }
        }
    }
}
