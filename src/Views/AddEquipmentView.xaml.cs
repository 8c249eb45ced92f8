/*
 * Code-behind for a WPF window whose constructor only builds the layout declared in its XAML.
 */
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using MessageBox = System.Windows.MessageBox;

namespace PilnujGwarancji.Views
{
    /// <summary>
    ///     Logika interakcji dla klasy AddEquipmentView.xaml
    /// </summary>
    public partial class AddEquipmentView : Window
    {
        public AddEquipmentView()
        {
            // This must run before any named XAML control is used, because this call creates those
            // controls.
            InitializeComponent();
        }
    }
}
