/*
 * Caliburn.Micro screen backing the settings window. It lets the user pick a skin, toggle the
 * notice flag, and add, rename or delete equipment types and warranty types. Both type lists are
 * loaded from DataBaseModel in the constructor and reloaded after each successful database change,
 * with NotifyOfPropertyChange so bound views refresh. Skin changes are saved to application
 * settings immediately. ShowNotice is saved only by Apply or Save, so Cancel and Escape close
 * without storing it.
 */
using Caliburn.Micro;
using PilnujGwarancji.Model;
using PilnujGwarancji.ViewModels;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace PilnujGwarancji.ViewModels
{
    class SettingsWindowViewModel : Screen
    {
        private readonly WindowManager _windowManager;
        /// <summary>
        /// These lists are replaced wholesale after each database change rather than edited in
        /// place, which is why each replacement is followed by an explicit change notification.
        /// </summary>
        public BindingList<string> TypeOfEquipmentList { get; set; } = new BindingList<string>();
        public BindingList<string> TypeOfWarrantyList { get; set; } = new BindingList<string>();
        /// <summary>
        /// These three names must match the strings checked in SkinsSelectedIndex and changeLook; a
        /// skin added here alone would never be saved.
        /// </summary>
        public BindingList<string> SkinsList { get; set; } = new BindingList<string>() { "Ciemny", "Jasny", "Szary" };

        private bool _showNotice;
        /// <summary>
        /// A value that fails validation is dropped, but the notification still fires, so the view
        /// rebinds to the previous text and the rejected edit is reverted.
        /// </summary>
        public string TypeTextBox
        {
            get { return _typeTextBox; }
            set 
            {
                ViewValidations.All0To30SinglelineValidation all0To30SinglelineValidation = new ViewValidations.All0To30SinglelineValidation();
                if (all0To30SinglelineValidation.Validation(value))
                    _typeTextBox = value;
                NotifyOfPropertyChange(() => TypeTextBox);
            }
        }

        public string TypeOfWarrantyTextBox
        {
            get { return _typeOfWarrantyTextBox; }
            set
            {
                ViewValidations.All0To30SinglelineValidation all0To30SinglelineValidation = new ViewValidations.All0To30SinglelineValidation();
                if (all0To30SinglelineValidation.Validation(value))
                    _typeOfWarrantyTextBox = value;
                NotifyOfPropertyChange(() => TypeOfWarrantyTextBox);
            }
        }

        /// <summary>
        /// Set to true after a skin is chosen and never reset here.
        /// </summary>
        private bool _skinChangedVisibility;
        public bool SkinChangedVisibility
        {
            get { return _skinChangedVisibility; }
            set
            {
                _skinChangedVisibility = value;
                NotifyOfPropertyChange(() => SkinChangedVisibility);
            }
        }

        /// <summary>
        /// The index is always derived from the saved skin: Ciemny is 0, Jasny is 1, Szary is 2,
        /// and any other or missing value is 0. The setter discards its value and only notifies, so
        /// the view re-reads the getter.
        /// </summary>
        public int SkinsSelectedIndex
        {
            get 
            {
                if(Properties.Settings.Default.Skin == "Ciemny") 
                { 
                    return 0;
                }
                else if(Properties.Settings.Default.Skin == "Jasny")
                {
                    return 1;
                }
                else if (Properties.Settings.Default.Skin == "Szary")
                {
                    return 2;
                }
                else 
                {
                    return 0;
                }
            }
            set { NotifyOfPropertyChange(() => SkinsSelectedIndex); }
        }

        public bool ShowNotice
        {
            get { return _showNotice; }
            set
            {
                _showNotice = value;
                NotifyOfPropertyChange(() => ShowNotice);
            }
        }

        /// <summary>
        /// Closes the window on Escape without saving ShowNotice.
        /// </summary>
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
            // The title is set on each activation.
            DisplayName = "Ustawienia";
        }

        public SettingsWindowViewModel()
        {
            // If the settings read throws, the problem is recorded under code P064 and ShowNotice
            // keeps its default of false.
            try { ShowNotice = Properties.Settings.Default.Notice; }
            catch (Exception ex) 
            {
                Classes.TryProblems tryProblems = new Classes.TryProblems(ex, "P064");
                tryProblems.Save();
            }

            // Uses the same connection string as the AddDataToDataBaseModel default.
            DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
            TypeOfEquipmentList = dataBaseModel.GetListOfTypeOfEquipment();
            TypeOfWarrantyList = dataBaseModel.GetListOfTypeOfWarranty();
        }

        /// <summary>
        /// Names outside the three known skins are ignored, so nothing is saved for them; a known
        /// name is written and saved at once.
        /// </summary>
        private void changeLook(string name)
        {
            if ("Ciemny" == name)
            {
                Properties.Settings.Default.Skin = "Ciemny";
                Properties.Settings.Default.Save();
            }
            else if ("Jasny" == name)
            {
                Properties.Settings.Default.Skin = "Jasny";
                Properties.Settings.Default.Save();
            }
            else if ("Szary" == name)
            {
                Properties.Settings.Default.Skin = "Szary";
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Null or empty selections are ignored; otherwise the skin is stored and the visibility
        /// flag is raised.
        /// </summary>
        public void ChangeSkinsSelectedChanged(string SelectedValue)
        {
            if (!string.IsNullOrEmpty(SelectedValue))
            {
                changeLook(SelectedValue);
                SkinChangedVisibility = true;
            }
        }

        /// <summary>
        /// The selected name goes through the TypeTextBox setter, so a name that fails validation
        /// leaves the text box unchanged.
        /// </summary>
        public void SelectionChangedTypeOfEquipmentListBox(string SelectedValue) 
        {
            if (!string.IsNullOrEmpty(SelectedValue))
            {
                TypeTextBox = SelectedValue;
            }
        }

        public void SelectionChangedTypeOfWarrantyListBox(string SelectedValue)
        {
            if (!string.IsNullOrEmpty(SelectedValue))
            {
                TypeOfWarrantyTextBox = SelectedValue;
            }
        }

        private void SaveSettingsData() 
        {
            Properties.Settings.Default.Notice = ShowNotice;
            Properties.Settings.Default.Save();
        }

        private string _typeTextBox;
        private string _typeOfWarrantyTextBox;

        /// <summary>
        /// Empty input is ignored silently. A name that ItIsAType reports as existing is not added
        /// and a modal info dialog is shown instead.
        /// </summary>
        public void AddTypeButtonClick(string value)
        {
            DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
            if (!string.IsNullOrEmpty(value))
            {
                if(!dataBaseModel.ItIsAType(value)) 
                {
                    dataBaseModel.AddNewType(value);

                    TypeOfEquipmentList = dataBaseModel.GetListOfTypeOfEquipment();
                    NotifyOfPropertyChange(() => TypeOfEquipmentList);
                    // Clearing the box goes through the validating setter like any other value.
                    TypeTextBox = "";
                }
                else 
                {
                    MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Wpisany typ przedmiotu już istnieje!", "Nie można dodać typu przedmiotu", Model.MessageBoxModel.Info);
                    WindowManager windowManager = new WindowManager();
                    windowManager.ShowDialog(messageBoxViewModel);
                }

            }
        }

        /// <summary>
        /// Only the new name is checked for duplicates; the selected old name is passed to EditType
        /// as given. Both must be non-empty or nothing happens.
        /// </summary>
        public void EditTypeButtonClick(string selected , string value) 
        {
            if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(selected))
            {
                DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                if (!dataBaseModel.ItIsAType(value))
                {
                    dataBaseModel.EditType(selected, value);

                    TypeOfEquipmentList = dataBaseModel.GetListOfTypeOfEquipment();
                    NotifyOfPropertyChange(() => TypeOfEquipmentList);
                    TypeTextBox = "";
                }
                else 
                {
                    MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Wpisany typ przedmiotu już istnieje w bazie, wpisz inną nazwę!", "Nie można zmienić nazwy typu przedmiotu", Model.MessageBoxModel.Info);
                    WindowManager windowManager = new WindowManager();
                    windowManager.ShowDialog(messageBoxViewModel);
                }
            }
        }

        /// <summary>
        /// The list and text box are refreshed only when DeleteType returns true; on false the view
        /// is left as it was.
        /// </summary>
        public void DeleteTypeButtonClick(string selected)
        {
            if (!string.IsNullOrEmpty(selected))
            {
                DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                if (dataBaseModel.DeleteType(selected)) 
                {
                    TypeOfEquipmentList = dataBaseModel.GetListOfTypeOfEquipment();
                    NotifyOfPropertyChange(() => TypeOfEquipmentList);
                    TypeTextBox = "";
                }
            }
        }

        /// <summary>
        /// Mirrors AddTypeButtonClick for warranty types, using ItIsATypeOfWarranty and
        /// AddNewTypeOfWarranty.
        /// </summary>
        public void AddTypeOfWarrantyButtonClick(string value)
        {
            DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
            if (!string.IsNullOrEmpty(value))
            {
                if (!dataBaseModel.ItIsATypeOfWarranty(value))
                {
                    dataBaseModel.AddNewTypeOfWarranty(value);

                    TypeOfWarrantyList = dataBaseModel.GetListOfTypeOfWarranty();
                    NotifyOfPropertyChange(() => TypeOfWarrantyList);
                    TypeOfWarrantyTextBox = "";
                }
                else
                {
                    MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Wpisany typ gwarancji już istnieje!", "Nie można dodać typu gwarancji", Model.MessageBoxModel.Info);
                    WindowManager windowManager = new WindowManager();
                    windowManager.ShowDialog(messageBoxViewModel);
                }

            }
        }

        /// <summary>
        /// Mirrors EditTypeButtonClick for warranty types; only the new name is checked against
        /// existing ones.
        /// </summary>
        public void EditTypeOfWarrantyButtonClick(string selected, string value)
        {
            if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(selected))
            {
                DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                if (!dataBaseModel.ItIsATypeOfWarranty(value))
                {
                    dataBaseModel.EditOfWarrantyType(selected, value);

                    TypeOfWarrantyList = dataBaseModel.GetListOfTypeOfWarranty();
                    NotifyOfPropertyChange(() => TypeOfWarrantyList);
                    TypeOfWarrantyTextBox = "";
                }
                else
                {
                    MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Wpisany typ gwarancji już istnieje w bazie, wpisz inną nazwę!", "Nie można zmienić nazwy typu gwarancji", Model.MessageBoxModel.Info);
                    WindowManager windowManager = new WindowManager();
                    windowManager.ShowDialog(messageBoxViewModel);
                }
            }
        }

        /// <summary>
        /// Refreshes the warranty list only when DeleteTypeOfWarranty returns true.
        /// </summary>
        public void DeleteTypeOfWarrantyButtonClick(string selected)
        {
            if (!string.IsNullOrEmpty(selected))
            {
                DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                if (dataBaseModel.DeleteTypeOfWarranty(selected))
                {
                    TypeOfWarrantyList = dataBaseModel.GetListOfTypeOfWarranty();
                    NotifyOfPropertyChange(() => TypeOfWarrantyList);
                    TypeOfWarrantyTextBox = "";
                }
            }
        }

        /// <summary>
        /// Stores ShowNotice and keeps the window open.
        /// </summary>
        public void ApplyButton_Click()
        {
            SaveSettingsData();
        }

        /// <summary>
        /// Saving must happen before TryClose so the value is stored even if the window closes.
        /// </summary>
        public void SaveButton_Click()
        {
            SaveSettingsData();
            TryClose();
        }

        /// <summary>
        /// Closes without storing ShowNotice; skin choices made earlier stay saved because
        /// changeLook wrote them already.
        /// </summary>
        public void CancelButton_Click()
        {
            TryClose();
        }
    }
}
