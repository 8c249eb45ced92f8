using System;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;

using PilnujGwarancji.Classes;
using PilnujGwarancji.Properties;
using PilnujGwarancji.ViewValidations;
using PilnujGwarancji.Model;

using Caliburn.Micro;

namespace PilnujGwarancji.ViewModels
{
    /// <summary>
    /// A Caliburn.Micro Screen: NotifyOfPropertyChange raises the change events the bound view
    /// listens to, and OnActivate runs when the window is activated. Database work goes through the
    /// shared data field or through short-lived model objects built from the DataBase connection
    /// string.
    /// </summary>
    class PrimaryWindowViewModel : Screen
    {
        /// <summary>
        /// Filter column names from data.GetListOfFilter. NeedToMakeWhenProgramStarts replaces the
        /// whole list without a change notification. That works because it runs in the constructor,
        /// before any view has bound to the list.
        /// </summary>
        public BindingList<string> FilterList { get; set; } = new BindingList<string>();

        /// <summary>
        /// Id of the item picked in the grid, set by EquipmentModelsSelectionChanged. It stays 0
        /// until the first pick, which ButtonEditClick treats as nothing chosen. It keeps the last
        /// id after UnselectItem.
        /// </summary>
        int _Id;
        /// <summary>
        /// Grid row index from the same handler. It starts at 0, the int default, so the &gt; -1
        /// tests in OpenSelectedReceipt and OpenSelectedItemReceipt already pass before any pick
        /// and then use _Id 0.
        /// </summary>
        int _SelectedIndex;
        int _ReceiptSelectedId;
        bool _showNotice;
        bool _showDayToEndWarranty;
        /// <summary>
        /// Database column name that View passes to data.Filter. FilterTypeSelectedChanged converts
        /// the displayed name into it.
        /// </summary>
        string filterType;
        /// <summary>
        /// Null until the user types. View treats null, empty and whitespace alike as no filter.
        /// </summary>
        string _filterTextBox;
        /// <summary>
        /// Initial view panel flags. loadViewPanel overwrites each of them from Settings at
        /// start-up; if it throws part way, the flags after the failing one keep these values.
        /// </summary>
        bool _StatusViewPanel = false;
        bool _WhereIsReceiptViewPanel = false;
        bool _idViewPanel = true;
        bool _modelViewPanel = true;
        bool _producerViewPanel = true;
        bool _PurchaseDateViewPanel = false;
        bool _StartWarrantyDateViewPanel = true;
        bool _warrantyPeriodViewPanel = true;
        bool _endOfWarrantyViewPanel = true;
        bool _afterChangeInDataBaseSaveFile;
        bool _afterSavingMakeCopy;
        bool _TabItemHelpSelected;
        bool _PatternTabItemSelected;
        bool _defaultSaveLocation;
        string _pathLocationDB;
        int type_int;
        int typeofwarranty_int;
        int idmax;
        string _nameOfSelectedObject = "";

        /// <summary>
        /// Built only outside design mode, so in the designer it stays null. Caliburn's ShowDialog
        /// is modal, so the code after each call runs once the dialog has closed.
        /// </summary>
        readonly Caliburn.Micro.WindowManager _windowManager;

        /// <summary>
        /// Entries look like "7. " followed by name and surname, for a person with id 7. The
        /// selection handlers read the id back from the text before the first dot, so the format
        /// must keep that leading number.
        /// </summary>
        public BindingList<string> PersonListPatterns { get; set; } = new BindingList<string>();
        /// <summary>
        /// Same format as the person list, with the firm name only, such as "2. " followed by the
        /// name.
        /// </summary>
        public BindingList<string> FirmListPatterns { get; set; } = new BindingList<string>();

        /// <summary>
        /// Full person records behind PersonListPatterns, replaced on each refreshPersonList.
        /// </summary>
        List<PersonModel> listPersonModel = new List<PersonModel>();
        List<FirmModel> listFirmModel = new List<FirmModel>();

        /// <summary>
        /// Person id for the letter. 0 means none and keeps the generate button disabled.
        /// </summary>
        int _IdPerson = 0;
        /// <summary>
        /// Filled through ref by PersonDataBaseModel.GetPerson when a person entry is chosen.
        /// </summary>
        string _NamePerson = string.Empty;
        string _Surname = string.Empty;
        string _Address = string.Empty;
        string _PostalCode = string.Empty;
        string _City = string.Empty;
        string _Email = string.Empty;
        string _PhoneNumber = string.Empty;

        /// <summary>
        /// Firm id for the letter, with 0 meaning none. The firm fields below it are filled through
        /// ref by FirmDataBaseModel.GetFirm.
        /// </summary>
        int _IdFirm = 0;
        string _NameFirm = string.Empty;
        string _AddressFirm = string.Empty;
        string _PostalCodeFirm = string.Empty;
        string _CityFirm = string.Empty;

        /// <summary>
        /// Empty text counts as missing and disables letter generation.
        /// </summary>
        string _CityPatterns = "";
        DateTime _DataPatterns = DateTime.Today;

        /// <summary>
        /// Item id chosen on the letter tab, separate from _Id from the grid. 0 means none;
        /// checkGeneratePatternIsEnabled, GeneratePattern and the receipt checks all read it.
        /// </summary>
        int _SelectedIdEquipment = 0;
        /// <summary>
        /// Exact template name from PatternsList. Every branch compares it by string equality with
        /// the literals added in NeedToMakeWhenProgramStarts, so renaming one entry means changing
        /// each comparison in this class.
        /// </summary>
        string _SelectedPatterns = "";
        string _IncompatibilityWithAgreement = "";
        DateTime _IncompatibilityWithAgreementDate = DateTime.Today;

        /// <summary>
        /// Purchases from this date on use the new-law letter templates, and purchases before it
        /// use the older ones.
        /// </summary>
        DateTime newLaw = DateTime.Parse("2014-12-25");
        DateTime _IncompatibilityWithAgreementLoweringCommodityPriceDate = DateTime.Today;
        string _IncompatibilityWithAgreementLoweringCommodityPrice = "";
        string _CommodityPriceOn = "";
        string _InWords = "";
        string _AccountNumber = "";
        string _Inconveniences = "";

        /// <summary>
        /// Combo box indexes on the letter tab. -1 means no entry is selected.
        /// </summary>
        int _SelectedEquipmentInPatterns = -1;
        int _SelectedFirmInPatterns = -1;
        int _SelectedPersonInPatterns = -1;
        int _SelectedPatternsInPatterns = -1;

        /// <summary>
        /// Items offered on the letter tab. Each entry must begin with the item id and a dot,
        /// because ChoosePatternsFromContextMenu and EquipmentListSelectedChanged parse that
        /// prefix. refreshEquipmentList replaces the list and then raises the notification the
        /// binding needs.
        /// </summary>
        public BindingList<string> EquipmentList { get; set; } = new BindingList<string>();
        /// <summary>
        /// Holds the three template names added once at start-up. Their order gives the index that
        /// ChoosePatternsFromContextMenu receives.
        /// </summary>
        public BindingList<string> PatternsList { get; set; } = new BindingList<string>();


        /// <summary>
        /// The Data Source is the relative file name Data.db, which SQLite resolves against the
        /// process's current directory.
        /// </summary>
        private string _DataBase = @"Data Source=Data.db; Version=3;pooling=true;";
        /// <summary>
        /// Bare file name that checkDBFileExists tests with File.Exists. It must name the same file
        /// as the Data Source above.
        /// </summary>
        private string _dataBase = "Data.db";
        /// <summary>
        /// Schema version written to TB_Version together with the assembly version. It is written
        /// when a new file is made and again by updateVersions on each start.
        /// </summary>
        private readonly string dbVersion = "1.0";

        /// <summary>
        /// Connection string handed to the short-lived model objects and to backup and restore. The
        /// shared data field is built from its own literal, so assigning a value here does not
        /// redirect it.
        /// </summary>
        public string DataBase
        {
            get
            {
                return _DataBase;
            }

            set
            {
                _DataBase = value;
            }
        }

        /// <summary>
        /// Shared model for most queries. GetSelectedData loads one item into properties such as
        /// Active, Insurance, PurchaseDate and StatusOfEquipment. Any read of these must therefore
        /// follow a GetSelectedData call for the wanted id, which is why several methods here
        /// reload it.
        /// </summary>
        DataBaseModel data = new DataBaseModel(@"Data Source=Data.db; Version=3;pooling=true;");

        /// <summary>
        /// Whether the days-to-end display has an item. EquipmentModelsSelectionChanged sets it,
        /// and DaysToEndWarrantySelectedItem clears it when the count is negative.
        /// </summary>
        bool selected = false;
        /// <summary>
        /// Fallback for OpenSelectedReceipt when the index is below 0. Nothing in this class
        /// assigns it, so that fallback is false.
        /// </summary>
        bool _openSelectedReceipt;
        DataRowView _dataGridIsSelected;

        public PrimaryWindowViewModel()
        {

            // In design mode the constructor does nothing, so the designer can create the view
            // model without Data.db, settings or a window manager.
            if (Execute.InDesignMode)
            {
            }
            else
            {
                _windowManager = new Caliburn.Micro.WindowManager();
                // Subscribed before the start-up steps, so any ChangedDataBase those steps raise
                // already reaches Data_ChangedDataBase.
                data.ChangedDataBase += Data_ChangedDataBase;

                // checkDBFileExists must run first, since every later step queries Data.db. The
                // settings are upgraded before they are read. The filter type is set inside
                // NeedToMakeWhenProgramStarts before the first list refresh. Statuses are
                // recomputed before the person and firm lists fill the pattern tab.
                checkDBFileExists();
                checkDataBase();
                checkLastVersion();
                loadShowNotice();

                // Each assignment inside goes through a property setter that also saves Settings,
                // so start-up writes the loaded values straight back.
                loadViewPanel();

                NeedToMakeWhenProgramStarts();

                updateVersions();
                updateStatus();

                refreshPersonList();

                refreshFirmList();
            }
        }

        /// <summary>
        /// Refresh hook for the grid, the notice text and the item count. Raising the notifications
        /// makes the bound view read the getters again, and each getter queries the database
        /// afresh; the letter-tab item list is rebuilt as well. The add, edit and restore paths
        /// also call it directly.
        /// </summary>
        private void Data_ChangedDataBase()
        {
            NotifyOfPropertyChange(() => View);
            NotifyOfPropertyChange(() => Notice);
            NotifyOfPropertyChange(() => ItemsCount);
            refreshEquipmentList();

        }

        /// <summary>
        /// Compares the version stored in user settings with the running assembly version. On a
        /// mismatch, ApplicationSettingsBase.Upgrade carries values over from the previous
        /// version's settings, and storing the new version makes this happen once per version.
        /// </summary>
        void checkLastVersion()
        {
            Assembly nowApp = Assembly.GetExecutingAssembly();
            Version nowAppVersion = nowApp.GetName().Version;
            string appVersion = nowAppVersion.ToString();

            if (PilnujGwarancji.Properties.Settings.Default.ApplicationVersion != nowAppVersion.ToString()) // not the same version ?
            {
                PilnujGwarancji.Properties.Settings.Default.Upgrade();
                PilnujGwarancji.Properties.Settings.Default.ApplicationVersion = appVersion;
                PilnujGwarancji.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Acts only when the file is missing: it creates the tables, fills the lookup tables and
        /// writes the version row. An existing file is left to checkDataBase.
        /// </summary>
        void checkDBFileExists()
        {

            if (!File.Exists(_dataBase))
                // if Data.db doesn't exist, create new database
            {
                // Inside this block, this local data shadows the field of the same name.
                CreateDataBaseModel data = new CreateDataBaseModel(DataBase);
                data.CreateNewDBAndTable(DataBase, _dataBase, true);

                AddDataToDataBaseModel add = new AddDataToDataBaseModel(DataBase);
                add.AddDataToSL_Filter();
                add.AddDataToSL_Status();
                add.AddDataToSL_Type();
                add.AddDataToSL_TypeOfWarranty();
                add.AddDataToSL_Interval();
                add.AddDataToTB_Version(dbVersion, Assembly.GetExecutingAssembly().GetName().Version.ToString());
            }
        }

        /// <summary>
        /// Hashes Data.db and compares the result with the sum loaded from data.sum. On a match
        /// every table check is skipped; on any difference each table is checked in turn. Both file
        /// names are relative, like the connection string.
        /// </summary>
        void checkDataBase()
        {
            MD5Check md5 = new MD5Check();

            if (md5.DBCheckMD5("Data.db") != md5.LoadMD5("data.sum"))
            // check amount of sum
            {
                CheckDataBaseModel check = new CheckDataBaseModel(DataBase);
                check.CheckExistsTB_EquipmentModel();
                check.CheckExistsSL_Filter();
                check.CheckExistsSL_Status();
                check.CheckExistsSL_Type();
                check.CheckExistsSL_TypeOfWarranty();
                check.CheckExistsTB_Insurance();
                check.CheckExistsTB_Person();
                check.CheckExistsTB_Receipt();
                check.CheckExistsTB_Repairs();
                check.CheckExistsTB_Version();
                check.CheckExistsSL_Interval();
                check.CheckExistsTB_Firm();
                check.CheckExistsTB_Maintenance();
            }
        }

        void NeedToMakeWhenProgramStarts()  // metoda powinna zawierać wszystkie działania,które muszą byc wykonane tylko raz przy uruchomieniu programu (czyli np. nie używanie refreshu listy)
        {
            // The result replaces FilterList. The filter column is then set through the same
            // method the view calls, so filterType holds a column before View is first read.
            FilterList = data.GetListOfFilter();
            FilterTypeSelectedChanged("Nazwa");
            // The days-to-end display starts visible.
            ShowDayToEndWarranty = true;

            refreshEquipmentList();

            // These three strings must match, character for character, the literals in
            // PatternsListSelectedChanged, GeneratePattern and checkGeneratePatternIsEnabled. The
            // double backslash in the third is one escaped backslash character.
            PatternsList.Add("Reklamacja - naprawa towaru");
            PatternsList.Add("Reklamacja - wymiana towaru");
            PatternsList.Add("Reklamacja\\Oświadczenie - obniżenie ceny towaru");
            NotifyOfPropertyChange(() => PatternsList);
        }

        /// <summary>
        /// Rebuilds the person combo box. The bound BindingList is cleared and refilled in place,
        /// so its own list-change events update the view without a property notification. Called at
        /// start, after ManagePerson and after a restore.
        /// </summary>
        void refreshPersonList()
        {
            PersonDataBaseModel person = new PersonDataBaseModel(_DataBase);
            listPersonModel.Clear();
            PersonListPatterns.Clear();

            listPersonModel = person.GetFullListOfPerson();

            foreach (PersonModel p in listPersonModel)
            {
                // A person with id 7 becomes "7. " plus the name, a space and the surname.
                PersonListPatterns.Add(p.Id + ". " + p.Name + " " + p.Surname);
            }
        }

        /// <summary>
        /// Rebuilds the firm combo box the same way refreshPersonList rebuilds the person list.
        /// </summary>
        void refreshFirmList()
        {
            FirmDataBaseModel firm = new FirmDataBaseModel(_DataBase);
            listFirmModel.Clear();
            FirmListPatterns.Clear();

            listFirmModel = firm.GetFullListOfFirm();

            foreach (FirmModel f in listFirmModel)
            {
                FirmListPatterns.Add(f.IdFirm + ". " + f.Name);
            }
        }

        void refreshEquipmentList()
        {
            // EquipmentList is a new object each time, so the notification is needed for the
            // binding to pick it up.
            EquipmentList = data.EquipmentList();
            NotifyOfPropertyChange(() => EquipmentList);
        }

        /// <summary>
        /// Recomputes each item's status code. A repair in progress takes precedence and gives 3.
        /// Otherwise, for active or archived items, being under warranty gives 8 or 9 when insured
        /// now, 14 or 15 when insurance exists but is not in force, and 1 or 2 with no insurance;
        /// a lifetime warranty is always under warranty, whatever its stored end. Out of warranty
        /// gives 10 or 11, 12 or 13, and 4 or 5 the same way. A write happens only when the stored
        /// code differs, so unchanged items cost no update.
        /// </summary>
        void updateStatus()
        {
            List<int> listId = new List<int>();
            listId = data.GetIdEquipment();

            foreach (int id in listId)
            {
                // repair becomes true if any of the item's repairs is current. The loop does not
                // stop at the first hit, but the result is the same.
                bool repair = false;

                BindingList<int> id_repair = new BindingList<int>();
                id_repair = data.GetListIdOfRepairs(id);

                foreach (int id_one in id_repair)
                {
                    if (data.ItIsRepairNow(id_one))
                    {
                        repair = true;
                    }
                }

                // Loads Active, LifeTimeWarranty, Insurance and StatusOfEquipment for this id.
                // Every test below reads those properties, so this call must stay ahead of them.
                data.GetSelectedData(id);

                if (!repair)
                {
                    if (data.Active)
                    { // przedmiot jest aktywy
                        // Example: an active item whose warranty has ended, with insurance in
                        // force now, fails this test and reaches the else below. There it gets 10,
                        // unless its stored code is already 10.
                        if (data.LifeTimeWarranty || data.ItIsUnderWarranty(id))
                        { // przedmiot jest w gwarancji
                            if (data.Insurance)
                            { // i ma ubezpieczenie
                                if (data.ItIsInsuredNow(id))
                                { // i jest ubezpieczony
                                    if (data.StatusOfEquipment != 8)
                                    {
                                        data.UpdateStatus(id, 8);
                                    }
                                }
                                else
                                    if (data.StatusOfEquipment != 14)
                                {
                                    data.UpdateStatus(id, 14);
                                }
                            }
                            else
                                if (data.StatusOfEquipment != 1)
                            {
                                data.UpdateStatus(id, 1);
                            }
                        }
                        else
                        {
                            if (data.Insurance)
                            {
                                if (data.ItIsInsuredNow(id))
                                {
                                    if (data.StatusOfEquipment != 10)
                                    {
                                        data.UpdateStatus(id, 10);
                                    }
                                }
                                else
                                    if (data.StatusOfEquipment != 12)
                                {
                                    data.UpdateStatus(id, 12);
                                }
                            }
                            else
                                if (data.StatusOfEquipment != 4)
                            {
                                data.UpdateStatus(id, 4);
                            }
                        }

                    }
                    else
                    { //przedmiot jest archiwalny
                        if (data.LifeTimeWarranty || data.ItIsUnderWarranty(id))
                        {
                            if (data.Insurance)
                            {
                                if (data.ItIsInsuredNow(id))
                                {
                                    if (data.StatusOfEquipment != 9)
                                    {
                                        data.UpdateStatus(id, 9);
                                    }
                                }
                                else
                                    if (data.StatusOfEquipment != 15)
                                {
                                    data.UpdateStatus(id, 15);
                                }
                            }
                            else
                                if (data.StatusOfEquipment != 2)
                            {
                                data.UpdateStatus(id, 2);
                            }
                        }
                        else
                        {
                            if (data.Insurance)
                            {
                                if (data.ItIsInsuredNow(id))
                                {
                                    if (data.StatusOfEquipment != 11)
                                    {
                                        data.UpdateStatus(id, 11);
                                    }
                                }
                                else
                                    if (data.StatusOfEquipment != 13)
                                {
                                    data.UpdateStatus(id, 13);
                                }
                            }
                            else
                                if (data.StatusOfEquipment != 5)
                            {
                                data.UpdateStatus(id, 5);
                            }
                        }
                    }
                }
                else
                {
                    if (data.StatusOfEquipment != 3)
                    {
                        data.UpdateStatus(id, 3);
                    }
                }
            }
        }

        /// <summary>
        /// Called by the view with the grid row's item id and index. The three notifications make
        /// the bound view re-read the days, the name and the receipt flag, and each of these
        /// queries the database.
        /// </summary>
        public void EquipmentModelsSelectionChanged(int _id, int _selectedIndex)
        {
            _Id = _id;
            _SelectedIndex = _selectedIndex;
            selected = true;
            NotifyOfPropertyChange(() => DaysToEndWarrantySelectedItem);
            NotifyOfPropertyChange(() => NameObjectOfDayToEndWarranty);
            NotifyOfPropertyChange(() => OpenSelectedReceipt);
        }

        string _nameObjectOfDayToEndWarranty;

        /// <summary>
        /// A getter with side effects. Example: 45 days gives "45". -3 days clears selected, hides
        /// the display and gives "0", and later reads give "0" until a new selection.
        /// </summary>
        public string DaysToEndWarrantySelectedItem
        {
            get
            {
                if (selected)
                {
                    int days = data.GetDaysToEndWarranty(_Id);

                    // The large threshold is tested first, since any count above it also satisfies
                    // days >= 0.
                    if (days >= 2000000000)
                    {
                        return "nieskończenie wiele";
                    }
                    else
                        if (days >= 0)
                    {
                        return days.ToString();
                    }
                    else
                    {
                        selected = false;
                        ShowDayToEndWarranty = false;
                        return "0";
                    }
                }
                else
                    return "0";
            }
            // The assigned value is ignored; setting this only re-raises the notification.
            set
            {
                NotifyOfPropertyChange(() => DaysToEndWarrantySelectedItem);
            }
        }

        /// <summary>
        /// The getter also drives ShowDayToEndWarranty, showing it when an item is selected and
        /// hiding it otherwise. The setter stores _nameObjectOfDayToEndWarranty, which the getter
        /// does not read, so the shown text comes from GetNameOfSelectedItem.
        /// </summary>
        public string NameObjectOfDayToEndWarranty
        {
            get
            {
                if (selected)
                {
                    ShowDayToEndWarranty = true;
                    return data.GetNameOfSelectedItem(_Id);

                }
                else
                {
                    ShowDayToEndWarranty = false;
                    return "";
                }
            }
            set
            {
                _nameObjectOfDayToEndWarranty = value;
                NotifyOfPropertyChange(() => NameObjectOfDayToEndWarranty);
            }
        }

        /// <summary>
        /// Enables the receipt button. Each read creates a fresh DataBaseModel and asks whether
        /// item _Id has a receipt.
        /// </summary>
        public bool OpenSelectedReceipt
        {
            get
            {
                if (_SelectedIndex > -1)
                {
                    DataBaseModel d = new DataBaseModel(DataBase);
                    return d.HaveReceipt(_Id);
                }
                else
                    return _openSelectedReceipt;
            }
        }

        /// <summary>
        /// Looks up the item's receipt id, loads that receipt through ReceiptDataBaseModel and
        /// hands it to FilePath.OpenDocumentFile. Without a receipt nothing happens.
        /// </summary>
        public void OpenSelectedItemReceipt()
        {
            if (_SelectedIndex > -1)
            {
                FilePath filepath = new FilePath();
                ReceiptDataBaseModel receiptData = new ReceiptDataBaseModel(DataBase);
                DataBaseModel d = new DataBaseModel(DataBase);

                if (d.HaveReceipt(_Id))
                    filepath.OpenDocumentFile(receiptData.GetReceipt(d.GetIdReceipt(_Id)));
            }
        }

        /// <summary>
        /// Only clears the bound grid selection; _Id, _SelectedIndex and selected keep their
        /// values.
        /// </summary>
        public void UnselectItem()
        {
            DataGridIsSelected = null;
        }

        //   View and Filter functions
        #region View Dataview

        bool _typeViewPanel = false;
        /// <summary>
        /// The setter saves the flag to Settings at once, as does every ViewPanel property after
        /// it, so a change survives a restart without any save on closing.
        /// </summary>
        public bool TypeViewPanel
        {
            get { return _typeViewPanel; }
            set { _typeViewPanel = value;
                Settings.Default.TypeView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => TypeViewPanel); }
        }
        bool _priceViewPanel = false;
        public bool PriceViewPanel
        {
            get { return _priceViewPanel; }
            set { _priceViewPanel = value;
                Settings.Default.PriceView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => PriceViewPanel); }
        }
        bool _serialNumberViewPanel = false;
        public bool SerialNumberViewPanel
        {
            get { return _serialNumberViewPanel; }
            set { _serialNumberViewPanel = value;
                Settings.Default.SerialNumberView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => SerialNumberViewPanel); }
        }
        bool _typeOfWarrantyViewPanel = false;
        public bool TypeOfWarrantyViewPanel
        {
            get { return _typeOfWarrantyViewPanel; }
            set { _typeOfWarrantyViewPanel = value;
                Settings.Default.TypeOfWarrantyView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => TypeOfWarrantyViewPanel); }
        }
        /// <summary>
        /// Unlike the panel flags, this setter does not save. The value comes from Settings.Notice
        /// through loadShowNotice.
        /// </summary>
        public bool ShowNotice
        {
            get { return _showNotice; }
            set { _showNotice = value;
                NotifyOfPropertyChange(() => ShowNotice); }
        }
        public bool StatusViewPanel
        {
            get
            {
                return _StatusViewPanel;
            }

            set
            {
                _StatusViewPanel = value;
                Settings.Default.StatusView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => StatusViewPanel);
            }
        }

        public bool WhereIsReceiptViewPanel
        {
            get
            {
                return _WhereIsReceiptViewPanel;
            }

            set
            {
                _WhereIsReceiptViewPanel = value;
                Settings.Default.WhereIsReceiptView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => WhereIsReceiptViewPanel);
            }
        }

        public bool IdViewPanel
        {
            get
            {
                return _idViewPanel;
            }
            set
            {
                _idViewPanel = value;
                Settings.Default.IdView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => IdViewPanel);
            }
        }

    

        public bool ModelViewPanel
        {
            get
            {
                return _modelViewPanel;
            }
            set
            {
                _modelViewPanel = value;
                Settings.Default.ModelView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => ModelViewPanel);
            }
        }

        public bool ProducerViewPanel
        {
            get
            {
                return _producerViewPanel;
            }
            set
            {
                _producerViewPanel = value;
                Settings.Default.ProducerView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => ProducerViewPanel);
            }
        }

        public bool PurchaseDateViewPanel
        {
            get
            {
                return _PurchaseDateViewPanel;
            }
            set
            {
                _PurchaseDateViewPanel = value;
                Settings.Default.PurchaseDateView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => PurchaseDateViewPanel);
            }
        }

        public bool StartWarrantyDateViewPanel
        {
            get
            {
                return _StartWarrantyDateViewPanel;
            }
            set
            {
                _StartWarrantyDateViewPanel = value;
                Settings.Default.StartWarrantyDateView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => StartWarrantyDateViewPanel);
            }
        }

        public bool WarrantyPeriodViewPanel
        {
            get
            {
                return _warrantyPeriodViewPanel;
            }
            set
            {
                _warrantyPeriodViewPanel = value;
                Settings.Default.WarrantyPeriodView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => WarrantyPeriodViewPanel);
            }
        }

        public bool EndOfWarrantyViewPanel
        {
            get
            {
                return _endOfWarrantyViewPanel;
            }
            set
            {
                _endOfWarrantyViewPanel = value;
                Settings.Default.EndOfWarrantyView = value;
                Settings.Default.Save();
                NotifyOfPropertyChange(() => EndOfWarrantyViewPanel);
            }
        }

        /// <summary>
        /// The body is empty, so e.Cancel stays as it arrives and closing is not held up here.
        /// </summary>
        public void Closing(System.ComponentModel.CancelEventArgs e)
        {
        }


        #endregion

        /// <summary>
        /// A failure is logged through TryProblems under P063, and ShowNotice keeps its current
        /// value. This also runs again after the settings dialog closes.
        /// </summary>
        void loadShowNotice()
        {
            try
            {
                ShowNotice = Settings.Default.Notice;
            }
            catch (Exception e)
            {
                TryProblems prob = new TryProblems(e, "P063");
                prob.Save();
            }
        }

        /// <summary>
        /// One try covers every assignment, so an exception, logged as P065, stops the rest and
        /// leaves them with their previous values.
        /// </summary>
        void loadViewPanel()
        {
            try
            {
                IdViewPanel = Settings.Default.IdView;
                ModelViewPanel = Settings.Default.ModelView;
                ProducerViewPanel = Settings.Default.ProducerView;
                PurchaseDateViewPanel = Settings.Default.PurchaseDateView;
                StartWarrantyDateViewPanel = Settings.Default.StartWarrantyDateView;
                EndOfWarrantyViewPanel = Settings.Default.EndOfWarrantyView;
                WarrantyPeriodViewPanel = Settings.Default.WarrantyPeriodView;
                TypeViewPanel = Settings.Default.TypeView;
                PriceViewPanel = Settings.Default.PriceView;
                SerialNumberViewPanel = Settings.Default.SerialNumberView;
                TypeOfWarrantyViewPanel = Settings.Default.TypeOfWarrantyView;
                WhereIsReceiptViewPanel = Settings.Default.WhereIsReceiptView;
                StatusViewPanel = Settings.Default.StatusView;
            }
            catch (Exception e)
            {
                TryProblems prob = new TryProblems(e, "P065");
                prob.Save();
            }
        }

        /// <summary>
        /// Read from the database on each access; Data_ChangedDataBase re-raises it after changes.
        /// </summary>
        public string Notice
        {
            get
            {
                return data.GetNotice();
            }
        }

        /// <summary>
        /// Each read runs a new query, and the grid reloads whenever View is notified. Blank filter
        /// text shows all items. Otherwise Filter runs with the text and filterType, unless
        /// GetCount reports no items, in which case the full view is shown. Any exception is logged
        /// as B008, and null is returned to the binding.
        /// </summary>
        public DataView View
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(FilterTextBox) || string.IsNullOrWhiteSpace(FilterTextBox))
                    {
                        return data.ShowAllInPanel(DataBase);
                    }
                    else
                    {
                        StatisticDataBaseModel statistic = new StatisticDataBaseModel(DataBase);

                        if (statistic.GetCount() > 0)
                        {
                            if (!string.IsNullOrEmpty(FilterTextBox) || !string.IsNullOrWhiteSpace(FilterTextBox))
                            {
                                return data.Filter(DataBase, FilterTextBox, filterType);
                            }
                            else
                            {
                                return data.ShowAllInPanel(DataBase);
                            }
                        }
                        else
                        {
                            return data.ShowAllInPanel(DataBase);
                        }
                    }
                }
                catch (Exception e)
                {
                    TryProblems prob = new TryProblems(e, "B008");
                    prob.Save();

                    return null;
                }
            }

        }
        /// <summary>
        /// Setting this notifies only itself. The grid refilters when Filter_TextChanged raises the
        /// View notification, which is why ClearSearch calls both.
        /// </summary>
        public string FilterTextBox
        {
            get
            {
                return _filterTextBox;
            }

            set
            {
                _filterTextBox = value;
                NotifyOfPropertyChange(() => FilterTextBox);
            }
        }

        /// <summary>
        /// The argument is ignored; View reads FilterTextBox itself.
        /// </summary>
        public void Filter_TextChanged(string value)
        {
            NotifyOfPropertyChange(() => View);
        }

        /// <summary>
        /// value is the displayed column name. ConvertPLColumnNameToColumn turns it into the name
        /// View passes to data.Filter, and the notification refilters at once.
        /// </summary>
        public void FilterTypeSelectedChanged(string value)
        {
            filterType = data.ConvertPLColumnNameToColumn(value);
            NotifyOfPropertyChange(() => View);

        }

        /// <summary>
        /// Empties the box and then refreshes the grid, which then shows all items.
        /// </summary>
        public void ClearSearch()
        {
            FilterTextBox = "";
            Filter_TextChanged("");
        }

        /// <summary>
        /// Runs on every start. On a freshly created file, checkDBFileExists has already called
        /// AddDataToTB_Version with the same arguments, so that case makes two calls.
        /// </summary>
        void updateVersions()
        {
            AddDataToDataBaseModel update = new AddDataToDataBaseModel(DataBase);
            update.AddDataToTB_Version(dbVersion, Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }
        #region item properties
        /// <summary>
        /// The getter counts the items through a new StatisticDataBaseModel. The setter ignores its
        /// value and only re-raises the notification.
        /// </summary>
        public int ItemsCount
        {
            get
            {
                StatisticDataBaseModel statystic = new StatisticDataBaseModel(DataBase);
                return statystic.GetCount();
            }

            set
            {
                NotifyOfPropertyChange(() => ItemsCount);
            }
        }
        #endregion


        /// <summary>
        /// Sets the window title each time the screen is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            DisplayName = "PilnujGwarancji";
        }

        #region ContextMenu
        /// <summary>
        /// The row selected in the grid; UnselectItem sets it to null.
        /// </summary>
        public DataRowView DataGridIsSelected
        {
            get
            {
                return _dataGridIsSelected;
            }

            set
            {
                _dataGridIsSelected = value;
                NotifyOfPropertyChange(() => DataGridIsSelected);
            }
        }
        #endregion

        #region SwitchTabItems
        /// <summary>
        /// Setting true clears the help tab flag. That setter, called with false, does not call
        /// back, so only one tab stays selected and nothing recurses. Example: true here sets
        /// TabItemHelpSelected to false, whose if is skipped, and then this stores true.
        /// </summary>
        public bool PatternTabItemSelected
        {
            get
            {
                return _PatternTabItemSelected;
            }

            set
            {
                if (value)
                {
                    TabItemHelpSelected = false;
                }
                _PatternTabItemSelected = value;
                NotifyOfPropertyChange(() => PatternTabItemSelected);
            }
        }

        /// <summary>
        /// Mirror of PatternTabItemSelected, with the roles of the two tabs swapped.
        /// </summary>
        public bool TabItemHelpSelected
        {
            get
            {
                return _TabItemHelpSelected;
            }

            set
            {
                if (value)
                {
                    PatternTabItemSelected = false;
                }
                _TabItemHelpSelected = value;
                NotifyOfPropertyChange(() => TabItemHelpSelected);
            }
        }
        #endregion

        #region ShowsWindow
        /// <summary>
        /// Visibility of the days-to-end display. It is written by the start-up code, by the day
        /// and name getters, and by the add and edit buttons.
        /// </summary>
        public bool ShowDayToEndWarranty
        {
            get
            {
                return _showDayToEndWarranty;
            }

            set
            {
                _showDayToEndWarranty = value;
                NotifyOfPropertyChange(() => ShowDayToEndWarranty);
            }
        }

        /// <summary>
        /// Opens a modal dialog; the main window waits until it closes.
        /// </summary>
        public void PrintClick()
        {
            _windowManager.ShowDialog(new PrintWindowViewModel());
        }

        public void ReceiptClick()
        {
            _windowManager.ShowDialog(new ReceiptWindowViewModel());
        }

        /// <summary>
        /// Asks for a target path, where an empty result means cancelled. Any file already at the
        /// path is deleted so the copy starts from an empty file. The tables are then created
        /// there, each table is copied from Data.db in turn, and the indexes are built last. A
        /// failure is logged as B009 and reported in a message box.
        /// </summary>
        public void MakeCopyDB()
        {
            FilePath filepath = new FilePath();
            string path = filepath.SavePathPG();

            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    FileInfo file = new FileInfo(path);
                    // Connection string for the target file, built by concatenating the chosen
                    // path.
                    string db = @"Data Source =" + path + "; Version = 3;pooling=true;";
                    if (file.Exists)
                    {
                        File.Delete(file.FullName);
                    }
                    // Built on the working database, with each CreateCopy call taking the target
                    // connection string. OpenDB uses the same calls with the roles swapped.
                    CreateDataBaseModel copyDB = new CreateDataBaseModel(DataBase);
                    copyDB.CreateNewDBAndTable(db, path, true);

                    copyDB.CreateCopyEquipment(db);

                    copyDB.CreateCopyType(db);

                    copyDB.CreateCopyTypeOfWarranty(db);

                    copyDB.CreateCopyFilter(db);

                    copyDB.CreateCopyInsurance(db);

                    copyDB.CreateCopyReceipt(db);

                    copyDB.CreateCopyRepairs(db);

                    copyDB.CreateCopyStatus(db);

                    copyDB.CreateCopyPerson(db);

                    copyDB.CreateCopyVersion(db);

                    copyDB.CreateCopyInterval(db);

                    copyDB.CreateCopyFirm(db);

                    copyDB.CreateCopyMaintenance(db);

                    copyDB.CreateIndex(db);
                }
                catch (Exception e)
                {
                    TryProblems prob = new TryProblems(e, "B009");
                    prob.Save();
                    var messageBox = new MessageBoxViewModel("Nie stworzono kopii bazy danych.", "Informacja", MessageBoxModel.Info);
                    // This local window manager shadows the field of the same name.
                    Caliburn.Micro.WindowManager _windowManager = new Caliburn.Micro.WindowManager();
                    _windowManager.ShowDialog(messageBox);
                }
            }
        }

        /// <summary>
        /// After a confirmed YesNo dialog, replaces the working database's contents with those of a
        /// chosen file; messageBox.Decision is read once the modal dialog has closed. On success,
        /// the grid, notice, count, letter-tab items and person and firm lists reload. Any failure
        /// is logged as B010 and reported.
        /// </summary>
        public void OpenDB()
        {
            FilePath filepath = new FilePath();
            string path = filepath.GetPathPG();
            if (!string.IsNullOrEmpty(path))
            {
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Czy na pewno chcesz wczytać wybraną bazę danych? Wczytana baza zastąpi obecną!", "Ostrzeżenie!", MessageBoxModel.YesNo);
                Caliburn.Micro.WindowManager _windowManager = new Caliburn.Micro.WindowManager();

                _windowManager.ShowDialog(messageBox);


                if (messageBox.Decision)
                {
                    try
                    {
                        string db = "Data Source =" + path + "; Version = 3;pooling=true;";


                        // A file without the item table is no backup: the query throws, the catch
                        // below reports it, and the working database is left as it is.
                        using (SQLiteConnection copy = new SQLiteConnection(db))
                        using (SQLiteCommand items = new SQLiteCommand("SELECT count(*) FROM TB_EquipmentModel", copy))
                        {
                            copy.Open();
                            items.ExecuteScalar();
                        }

                        // Built on the backup file this time, with DataBase as the target of
                        // ClearAll and of every CreateCopy call, so data flows from the chosen
                        // file into Data.db.
                        CreateDataBaseModel CreateDBWithCopy = new CreateDataBaseModel(db);
                        CreateDBWithCopy.ClearAll(DataBase);
                        CreateDBWithCopy.CreateNewDBAndTable(DataBase, path, false);


                        CreateDBWithCopy.CreateCopyEquipment(DataBase);

                        CreateDBWithCopy.CreateCopyType(DataBase);

                        CreateDBWithCopy.CreateCopyTypeOfWarranty(DataBase);

                        CreateDBWithCopy.CreateCopyFilter(DataBase);

                        CreateDBWithCopy.CreateCopyInsurance(DataBase);

                        CreateDBWithCopy.CreateCopyReceipt(DataBase);

                        CreateDBWithCopy.CreateCopyRepairs(DataBase);

                        CreateDBWithCopy.CreateCopyStatus(DataBase);

                        CreateDBWithCopy.CreateCopyPerson(DataBase);

                        CreateDBWithCopy.CreateCopyVersion(DataBase);

                        CreateDBWithCopy.CreateCopyInterval(DataBase);

                        CreateDBWithCopy.CreateCopyFirm(DataBase);

                        CreateDBWithCopy.CreateCopyMaintenance(DataBase);

                        CreateDBWithCopy.CreateIndex(DataBase);

                        data.RebuildDataBase();

                        Data_ChangedDataBase();
                        // Data_ChangedDataBase does not touch the person and firm combo boxes, so
                        // they are refilled here.
                        refreshPersonList();
                        refreshFirmList();
                    }
                    catch (Exception e)
                    {
                        TryProblems prob = new TryProblems(e, "B010");
                        prob.Save();
                        var messageBox2 = new MessageBoxViewModel("Wystąpił błąd podczas odtwarzania kopii", "Ostrzeżenie!", MessageBoxModel.Info);
                        Caliburn.Micro.WindowManager _windowManager2 = new Caliburn.Micro.WindowManager();
                        _windowManager2.ShowDialog(messageBox2);
                    }
                }
            }

        }

        #endregion

        #region ShowWindow
  

        public void ExportWindow()
        {
            _windowManager.ShowDialog(new ExportWindowViewModel());
        }


        public void ButtonLicenseClick()
        {
            _windowManager.ShowDialog(new LicenseWindowViewModel());
        }

        /// <summary>
        /// Selecting the help tab through its setter also deselects the letter tab.
        /// </summary>
        public void ButtonHelpClick()
        {
            if (TabItemHelpSelected == false)
            {
                TabItemHelpSelected = true;
            }

        }
        public void ClearFilterButtonClick()
        {
            ClearSearch();
        }

        /// <summary>
        /// Caliburn's TryClose asks the window to close, and Closing does not cancel it.
        /// </summary>
        public void MenuItemClose()
        {
            TryClose();
        }

        public void DonateClick()
        {
            _windowManager.ShowDialog(new DonateViewModel());
        }

        #endregion
        #region InfoWindow
        public void ButtonInfoClick()
        {
            _windowManager.ShowDialog(new InfoWindowViewModel());
        }

        public void ButtonBugsClick()
        {
            _windowManager.ShowDialog(new BugsWindowViewModel());
        }

        public void ButtonAboutClick()
        {
            _windowManager.ShowDialog(new AboutWindowViewModel());
        }
        #endregion

        #region ManageWindow
        public void StatisticsClick()
        {
            _windowManager.ShowDialog(new StatisticsViewModel());
        }

        /// <summary>
        /// After the dialog closes, the days display is hidden and the grid refreshed, whether or
        /// not an item was added.
        /// </summary>
        public void ButtonAddClick()
        {
            _windowManager.ShowDialog(new AddEquipmentViewModel());
            ShowDayToEndWarranty = false;
            Data_ChangedDataBase();
        }

        /// <summary>
        /// _Id 0 means no grid row has been picked since start. The dialog receives the id, and the
        /// grid is refreshed after it closes.
        /// </summary>
        public void ButtonEditClick()
        {
            if (_Id != 0)
            {
                _windowManager.ShowDialog(new EditEquipmentViewModel(_Id));
                ShowDayToEndWarranty = false;
                Data_ChangedDataBase();
            }
        }

        /// <summary>
        /// Only the notice flag is reloaded afterwards; the view panel flags are not reread from
        /// Settings here.
        /// </summary>
        public void ButtonSettingsClick()
        {
            _windowManager.ShowDialog(new SettingsWindowViewModel());
            loadShowNotice();
        }

        public void ButtonDuplicateClick()
        {
            // Duplicate returns the new item's id, and the repair and insurance copies are
            // attached to it. Duplicate leaves the original's Insurance flag in data, and only an
            // insured item has a policy to copy.
            int cloneEq = data.Duplicate(_Id);
            data.DuplicateRepairs(_Id, cloneEq);
            if (data.Insurance)
                data.DuplicateInsurance(_Id, cloneEq);
        }

        /// <summary>
        /// Nothing happens unless the user confirms. _Id is copied first, and the item row, its
        /// repairs and its insurance are deleted for that id before RebuildDataBase runs.
        /// </summary>
        public void ButtonDeleteClick()
        {
            var messageBox = new MessageBoxViewModel("Czy aby napewno chcesz skasować wybrany przedmiot ?", "Kasowanie przedmiotu", MessageBoxModel.YesNo);
            _windowManager.ShowDialog(messageBox);
            if (messageBox.Decision)
            {
                int idTemp = _Id;
                data.DeleteRow(idTemp);

                data.DeleteRepairsWithEq(idTemp);
                data.DeleteInsurance(idTemp);
                data.RebuildDataBase();
            }
        }

        #endregion

        #region Generate Patterns
        /// <summary>
        /// choose is the index into PatternsList; it selects the template, and then the letter tab
        /// is shown. The loops below point the item, person and firm combo boxes at the entries
        /// matching the grid selection, reading each entry's id from the text before its first dot.
        /// An entry without a dot makes Substring throw, since IndexOf returns -1.
        /// </summary>
        public void ChoosePatternsFromContextMenu(int choose)
        {
            SelectedPatternsInPatterns = choose;
            PatternTabItemSelected = true;

            // There is no break here, so if two entries had the same leading number the last one
            // would win.
            for (int i = 0; i < EquipmentList.Count; i++)
            {
                if (_Id == Convert.ToInt32(EquipmentList[i].Substring(0, EquipmentList[i].IndexOf("."))))
                {
                    SelectedEquipmentInPatterns = i;
                }

            }

            PersonDataBaseModel person = new PersonDataBaseModel(_DataBase);

            // Uses _SelectedIdEquipment, the id last stored by EquipmentListSelectedChanged.
            // Setting SelectedEquipmentInPatterns above changes only the index property.
            int id_person = person.GetIdPerson(_SelectedIdEquipment);

            // Each non-matching entry sets -1, and a match sets its index and stops. No match
            // therefore leaves -1, while an empty list leaves the previous value. Example: entries
            // with ids 3 and 7 and id_person 7 give -1, then 1.
            for (int i = 0; i < PersonListPatterns.Count; i++)
            {
                if (id_person == Convert.ToInt32(PersonListPatterns[i].Substring(0, PersonListPatterns[i].IndexOf("."))))
                {
                    SelectedPersonInPatterns = i;
                    break;
                }
                else
                {
                    SelectedPersonInPatterns = -1;
                }

            }

            FirmDataBaseModel firm = new FirmDataBaseModel(_DataBase);

            // The same search, for the firm linked to the item.
            int id_firm = firm.GetIdFirm(_SelectedIdEquipment);

            for (int i = 0; i < FirmListPatterns.Count; i++)
            {
                if (id_firm == Convert.ToInt32(FirmListPatterns[i].Substring(0, FirmListPatterns[i].IndexOf("."))))
                {
                    SelectedFirmInPatterns = i;
                    break;
                }
                else
                {
                    SelectedFirmInPatterns = -1;
                }

            }

        }

        /// <summary>
        /// Called by the view with the chosen entry's text. After the id is read, the person fields
        /// are loaded and the generate button is re-evaluated.
        /// </summary>
        public void PersonListPatternsSelectedChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
                value = "";

            try
            {
                // IndexOf above 0 needs at least one character before the dot. Text without a dot,
                // such as the emptied box, means no person; a prefix Convert cannot parse leaves
                // _IdPerson unchanged and is logged as C018. GetPerson then runs with that id.
                int indexGetId = value.IndexOf(".");

                if (indexGetId > 0)
                {
                    value = value.Substring(0, indexGetId);
                    _IdPerson = Convert.ToInt32(value);
                }
                else
                {
                    _IdPerson = 0;
                }
            }
            catch (Exception e)
            {
                TryProblems prob = new TryProblems(e, "C018");
                prob.Save();
            }


            PersonDataBaseModel person = new PersonDataBaseModel(_DataBase);

            // The fields are passed by ref, so GetPerson writes them straight into this object.
            person.GetPerson(_IdPerson, ref _NamePerson, ref _Surname, ref _Address, ref _PostalCode, ref _City, ref _Email, ref _PhoneNumber);

            checkGeneratePatternIsEnabled();
        }

        /// <summary>
        /// Mirror of PersonListPatternsSelectedChanged for firms; failures are logged as C020.
        /// </summary>
        public void FirmListPatternsSelectedChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
                value = "";

            try
            {
                // Same parsing rule as the person handler: text without a dot means no firm.
                int indexGetId = value.IndexOf(".");

                if (indexGetId > 0)
                {
                    value = value.Substring(0, indexGetId);
                    _IdFirm = Convert.ToInt32(value);
                }
                else
                {
                    _IdFirm = 0;
                }

            }
            catch (Exception e)
            {
                TryProblems prob = new TryProblems(e, "C020");
                prob.Save();
            }

            FirmDataBaseModel firm = new FirmDataBaseModel(_DataBase);

            firm.GetFirm(_IdFirm, ref _NameFirm, ref _AddressFirm, ref _PostalCodeFirm, ref _CityFirm);

            checkGeneratePatternIsEnabled();
        }

        /// <summary>
        /// Shows the field group for the chosen template. The first two names show the agreement
        /// group, and the third shows the price group. Text that matches none of them, including
        /// the emptied box, leaves both visibility flags unchanged.
        /// </summary>
        public void PatternsListSelectedChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
                value = "";

            _SelectedPatterns = value;

            if (_SelectedPatterns == "Reklamacja - naprawa towaru" || _SelectedPatterns == "Reklamacja - wymiana towaru")
            {
                IncompatibilityWithAgreementVisibility = true;
                LoweringCommodityPriceVisibility = false;
            }
            else
            {
                if (_SelectedPatterns == "Reklamacja\\Oświadczenie - obniżenie ceny towaru")
                {

                    LoweringCommodityPriceVisibility = true;
                    IncompatibilityWithAgreementVisibility = false;

                    // With no item chosen, InconveniencesVisibility keeps its previous value.
                    if (_SelectedIdEquipment != 0)
                    {
                        data.GetSelectedData(_SelectedIdEquipment);

                        // LoweringCommodityPriceVisibility was just set true, so only the purchase
                        // date decides. A purchase before newLaw shows Inconveniences; one on or
                        // after it hides them.
                        if (data.PurchaseDate < newLaw && LoweringCommodityPriceVisibility == true)
                        {
                            InconveniencesVisibility = true;
                        }
                        else
                        {
                            InconveniencesVisibility = false;
                        }
                    }
                }
            }

            checkGeneratePatternIsEnabled();
        }

        /// <summary>
        /// Called with the chosen item entry's text. It stores the item id, preselects the linked
        /// person and firm, enables the receipt-copy boxes when the item has a receipt and sets
        /// Inconveniences visibility. Text without a dot leaves _SelectedIdEquipment as it was and
        /// skips these steps. Any exception, such as a list entry without a dot, is logged as C021
        /// and skips the rest, but the button is re-evaluated in every case.
        /// </summary>
        public void EquipmentListSelectedChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
                value = "";

            try
            {
                int indexGetId = value.IndexOf(".");

                if (indexGetId > 0)
                {
                    value = value.Substring(0, indexGetId);
                    _SelectedIdEquipment = Convert.ToInt32(value);

                    PersonDataBaseModel person = new PersonDataBaseModel(_DataBase);

                    int id_person = person.GetIdPerson(_SelectedIdEquipment);

                    for (int i = 0; i < PersonListPatterns.Count; i++)
                    {
                        if (id_person == Convert.ToInt32(PersonListPatterns[i].Substring(0, PersonListPatterns[i].IndexOf("."))))
                        {
                            SelectedPersonInPatterns = i;
                            break;
                        }
                        else
                        {
                            SelectedPersonInPatterns = -1;
                        }
                    }

                    FirmDataBaseModel firm = new FirmDataBaseModel(_DataBase);

                    int id_firm = firm.GetIdFirm(_SelectedIdEquipment);

                    for (int i = 0; i < FirmListPatterns.Count; i++)
                    {
                        if (id_firm == Convert.ToInt32(FirmListPatterns[i].Substring(0, FirmListPatterns[i].IndexOf("."))))
                        {
                            SelectedFirmInPatterns = i;
                            break;
                        }
                        else
                        {
                            SelectedFirmInPatterns = -1;
                        }
                    }

                    // These setters store the flag, but their getters recompute it from the
                    // attachment box and HaveReceipt on each read.
                    if (data.HaveReceipt(_SelectedIdEquipment))
                    {
                        AddAttachmentsCopyReceiptIsEnabled = true;
                        AddAttachmentsCopyReceiptLoweringCommodityPriceIsEnabled = true;
                    }
                    else
                    {
                        AddAttachmentsCopyReceiptIsEnabled = false;
                        AddAttachmentsCopyReceiptLoweringCommodityPriceIsEnabled = false;
                    }

                    data.GetSelectedData(_SelectedIdEquipment);

                    // Unlike in PatternsListSelectedChanged, the price group may be hidden here,
                    // and then Inconveniences is hidden whatever the date.
                    if (data.PurchaseDate < newLaw && LoweringCommodityPriceVisibility == true)
                    {
                        InconveniencesVisibility = true;
                    }
                    else
                    {
                        InconveniencesVisibility = false;
                    }
                }
            }
            catch (Exception e)
            {
                TryProblems prob = new TryProblems(e, "C021");
                prob.Save();
            }

            checkGeneratePatternIsEnabled();
        }


        public int SelectedPersonInPatterns
        {
            get
            {
                return _SelectedPersonInPatterns;
            }

            set
            {
                _SelectedPersonInPatterns = value;
                NotifyOfPropertyChange(() => SelectedPersonInPatterns);
            }
        }

        public int SelectedFirmInPatterns
        {
            get
            {
                return _SelectedFirmInPatterns;
            }

            set
            {
                _SelectedFirmInPatterns = value;
                NotifyOfPropertyChange(() => SelectedFirmInPatterns);
            }
        }

        /// <summary>
        /// Text rejected by All0To50Validation is not stored, but the notification still runs, so
        /// the bound box reads back the kept value. Empty text disables generation at once, and
        /// other accepted text re-runs the full check. The later text setters follow the same
        /// pattern with their own validators.
        /// </summary>
        public string CityPatterns
        {
            get
            {
                return _CityPatterns;
            }

            set
            {
                All0To50Validation city = new All0To50Validation();
                if (city.Validation(value))
                {
                    _CityPatterns = value;
                    if (value.Length != 0)
                    {
                        checkGeneratePatternIsEnabled();
                    }
                    else
                    {
                        GeneratePatternIsEnabled = false;
                    }
                }

                NotifyOfPropertyChange(() => CityPatterns);
            }
        }

        bool _AddAttachments = false;
        /// <summary>
        /// Unticking this clears the receipt copy box, and ticking the copy box ticks this one.
        /// Each setter calls the other in one direction only, so there is no loop: false here sets
        /// the copy box false, and that setter, given false, leaves this one alone.
        /// </summary>
        public bool AddAttachments
        {
            get
            {
                return _AddAttachments;
            }

            set
            {
                _AddAttachments = value;

                if (value == false)
                {
                    AddAttachmentsCopyReceipt = false;
                }
                NotifyOfPropertyChange(() => AddAttachments);
            }
        }

        bool _AddAttachmentsCopyReceipt = false;
        public bool AddAttachmentsCopyReceipt
        {
            get
            {
                return _AddAttachmentsCopyReceipt;
            }

            set
            {
                _AddAttachmentsCopyReceipt = value;

                if (value == true)
                {
                    AddAttachments = true;
                }
                NotifyOfPropertyChange(() => AddAttachmentsCopyReceipt);
            }
        }

        public DateTime DataPatterns
        {
            get
            {
                return _DataPatterns;
            }

            set
            {
                _DataPatterns = value;
                NotifyOfPropertyChange(() => DataPatterns);
            }
        }

        bool _AddAttachmentsCopyReceiptIsEnabled = false;

        /// <summary>
        /// Queries the database on each read. With attachments ticked and a receipt for the letter
        /// item, it returns true. Otherwise it unticks the copy box and returns the stored value,
        /// which EquipmentListSelectedChanged set from HaveReceipt.
        /// </summary>
        public bool AddAttachmentsCopyReceiptIsEnabled
        {
            get
            {
                if (AddAttachments && data.HaveReceipt(_SelectedIdEquipment))
                {
                    _AddAttachmentsCopyReceiptIsEnabled = true;
                }
                else
                {
                    AddAttachmentsCopyReceipt = false;
                }

                return _AddAttachmentsCopyReceiptIsEnabled;
            }

            set
            {
                _AddAttachmentsCopyReceiptIsEnabled = value;
                NotifyOfPropertyChange(() => AddAttachmentsCopyReceiptIsEnabled);
            }
        }
        bool _GeneratePatternIsEnabled = false;

        /// <summary>
        /// Bound to the generate button. checkGeneratePatternIsEnabled sets it, and the text
        /// setters clear it directly when a field is emptied.
        /// </summary>
        public bool GeneratePatternIsEnabled
        {
            get
            {
                return _GeneratePatternIsEnabled;
            }

            set
            {
                _GeneratePatternIsEnabled = value;
                NotifyOfPropertyChange(() => GeneratePatternIsEnabled);
            }
        }

        /// <summary>
        /// Validated by All0To600Validation. The counter is notified together with the text, so the
        /// shown length follows every accepted change.
        /// </summary>
        public string IncompatibilityWithAgreement
        {
            get
            {
                return _IncompatibilityWithAgreement;
            }

            set
            {
                All0To600Validation incompatibilityWithAgreement = new All0To600Validation();
                if (incompatibilityWithAgreement.Validation(value))
                {
                    _IncompatibilityWithAgreement = value;
                    if (value.Length != 0)
                    {
                        checkGeneratePatternIsEnabled();
                    }
                    else
                    {
                        GeneratePatternIsEnabled = false;
                    }
                }
                NotifyOfPropertyChange(() => IncompatibilityWithAgreementCount);
                NotifyOfPropertyChange(() => IncompatibilityWithAgreement);

            }
        }

        public DateTime IncompatibilityWithAgreementDate
        {
            get
            {
                return _IncompatibilityWithAgreementDate;
            }

            set
            {
                _IncompatibilityWithAgreementDate = value;
                NotifyOfPropertyChange(() => IncompatibilityWithAgreementDate);
            }
        }

        bool _IncompatibilityWithAgreementVisibility = false;
        public bool IncompatibilityWithAgreementVisibility
        {
            get
            {
                return _IncompatibilityWithAgreementVisibility;
            }

            set
            {
                _IncompatibilityWithAgreementVisibility = value;
                NotifyOfPropertyChange(() => IncompatibilityWithAgreementVisibility);
            }
        }

        /// <summary>
        /// Example: 125 characters give "125/600". The limit in this text is written separately
        /// from the validator, so the two must change together.
        /// </summary>
        public string IncompatibilityWithAgreementCount
        {
            get
            {
                return IncompatibilityWithAgreement.Length + "/600";
            }
        }

        bool _LoweringCommodityPriceVisibility = false;
        public bool LoweringCommodityPriceVisibility
        {
            get
            {
                return _LoweringCommodityPriceVisibility;
            }

            set
            {
                _LoweringCommodityPriceVisibility = value;
                NotifyOfPropertyChange(() => LoweringCommodityPriceVisibility);
            }
        }

        bool _AddAttachmentsLoweringCommodityPrice = false;
        /// <summary>
        /// The same paired behaviour as AddAttachments and AddAttachmentsCopyReceipt, for the
        /// price-reduction letter.
        /// </summary>
        public bool AddAttachmentsLoweringCommodityPrice
        {
            get
            {
                return _AddAttachmentsLoweringCommodityPrice;
            }

            set
            {
                _AddAttachmentsLoweringCommodityPrice = value;

                if (value == false)
                {
                    AddAttachmentsCopyReceiptLoweringCommodityPrice = false;
                }
                NotifyOfPropertyChange(() => AddAttachmentsLoweringCommodityPrice);
            }
        }

        bool _AddAttachmentsCopyReceiptLoweringCommodityPrice = false;
        public bool AddAttachmentsCopyReceiptLoweringCommodityPrice
        {
            get
            {
                return _AddAttachmentsCopyReceiptLoweringCommodityPrice;
            }

            set
            {
                _AddAttachmentsCopyReceiptLoweringCommodityPrice = value;

                if (value == true)
                {
                    AddAttachmentsLoweringCommodityPrice = true;
                }
                NotifyOfPropertyChange(() => AddAttachmentsCopyReceiptLoweringCommodityPrice);
            }
        }

        public DateTime IncompatibilityWithAgreementLoweringCommodityPriceDate
        {
            get
            {
                return _IncompatibilityWithAgreementLoweringCommodityPriceDate;
            }

            set
            {
                _IncompatibilityWithAgreementLoweringCommodityPriceDate = value;
                NotifyOfPropertyChange(() => IncompatibilityWithAgreementLoweringCommodityPriceDate);
            }
        }

        public string IncompatibilityWithAgreementLoweringCommodityPrice
        {
            get
            {
                return _IncompatibilityWithAgreementLoweringCommodityPrice;
            }

            set
            {
                All0To400Validation incompatibilityWithAgreement = new All0To400Validation();
                if (incompatibilityWithAgreement.Validation(value))
                {
                    _IncompatibilityWithAgreementLoweringCommodityPrice = value;
                    if (value.Length != 0)
                    {
                        checkGeneratePatternIsEnabled();
                    }
                    else
                    {
                        GeneratePatternIsEnabled = false;
                    }
                }
                NotifyOfPropertyChange(() => IncompatibilityWithAgreementLoweringCommodityPriceCount);
                NotifyOfPropertyChange(() => IncompatibilityWithAgreementLoweringCommodityPrice);
            }
        }

        /// <summary>
        /// The "/400" limit text must likewise agree with All0To400Validation.
        /// </summary>
        public string IncompatibilityWithAgreementLoweringCommodityPriceCount
        {
            get
            {
                return IncompatibilityWithAgreementLoweringCommodityPrice.Length + "/400";
            }
        }

        /// <summary>
        /// PriceValidation decides which text is accepted; rejected text leaves the stored price
        /// unchanged.
        /// </summary>
        public string CommodityPriceOn
        {
            get
            {
                return _CommodityPriceOn;
            }

            set
            {
                PriceValidation price = new PriceValidation();
                if (price.Validation(value))
                {
                    _CommodityPriceOn = value;
                    if (value.Length != 0)
                    {
                        checkGeneratePatternIsEnabled();
                    }
                    else
                    {
                        GeneratePatternIsEnabled = false;
                    }
                }
                NotifyOfPropertyChange(() => CommodityPriceOn);
            }
        }

        public string InWords
        {
            get
            {
                return _InWords;
            }

            set
            {
                All0To200SinglelineValidation inWords = new All0To200SinglelineValidation();
                if (inWords.Validation(value))
                {
                    _InWords = value;
                    if (value.Length != 0)
                    {
                        checkGeneratePatternIsEnabled();
                    }
                    else
                    {
                        GeneratePatternIsEnabled = false;
                    }
                }

                NotifyOfPropertyChange(() => InWords);
            }
        }

        /// <summary>
        /// Checked by BankAccountNumberValidation.BankAccountNumber before it is stored.
        /// </summary>
        public string AccountNumber
        {
            get
            {
                return _AccountNumber;
            }

            set
            {
                BankAccountNumberValidation account = new BankAccountNumberValidation();
                if (account.BankAccountNumber(value))
                {
                    _AccountNumber = value;
                    if (value.Length != 0)
                    {
                        checkGeneratePatternIsEnabled();
                    }
                    else
                    {
                        GeneratePatternIsEnabled = false;
                    }
                }
                NotifyOfPropertyChange(() => AccountNumber);
            }
        }

        /// <summary>
        /// Template combo box index, set by ChoosePatternsFromContextMenu; -1 means none.
        /// </summary>
        public int SelectedPatternsInPatterns
        {
            get
            {
                return _SelectedPatternsInPatterns;
            }

            set
            {
                _SelectedPatternsInPatterns = value;
                NotifyOfPropertyChange(() => SelectedPatternsInPatterns);
            }
        }

        public int SelectedEquipmentInPatterns
        {
            get
            {
                return _SelectedEquipmentInPatterns;
            }

            set
            {
                _SelectedEquipmentInPatterns = value;
                NotifyOfPropertyChange(() => SelectedEquipmentInPatterns);
            }
        }

        bool _AddAttachmentsCopyReceiptLoweringCommodityPriceIsEnabled = false;
        /// <summary>
        /// Works like AddAttachmentsCopyReceiptIsEnabled, but is driven by the price-letter
        /// attachment box.
        /// </summary>
        public bool AddAttachmentsCopyReceiptLoweringCommodityPriceIsEnabled
        {
            get
            {
                if (AddAttachmentsLoweringCommodityPrice && data.HaveReceipt(_SelectedIdEquipment))
                {
                    _AddAttachmentsCopyReceiptLoweringCommodityPriceIsEnabled = true;
                }
                else
                {
                    AddAttachmentsCopyReceiptLoweringCommodityPrice = false;
                }

                return _AddAttachmentsCopyReceiptLoweringCommodityPriceIsEnabled;
            }

            set
            {
                _AddAttachmentsCopyReceiptLoweringCommodityPriceIsEnabled = value;
                NotifyOfPropertyChange(() => AddAttachmentsCopyReceiptLoweringCommodityPriceIsEnabled);
            }
        }

        /// <summary>
        /// Required only by the older price-reduction letter, as checked in
        /// checkGeneratePatternIsEnabled.
        /// </summary>
        public string Inconveniences
        {
            get
            {
                return _Inconveniences;
            }

            set
            {
                All0To200SinglelineValidation inconveniences = new All0To200SinglelineValidation();
                if (inconveniences.Validation(value))
                {
                    _Inconveniences = value;
                    if (value.Length != 0)
                    {
                        checkGeneratePatternIsEnabled();
                    }
                    else
                    {
                        GeneratePatternIsEnabled = false;
                    }
                }

                NotifyOfPropertyChange(() => Inconveniences);
            }
        }

        bool _InconveniencesVisibility = false;
        public bool InconveniencesVisibility
        {
            get
            {
                return _InconveniencesVisibility;
            }

            set
            {
                _InconveniencesVisibility = value;
                NotifyOfPropertyChange(() => InconveniencesVisibility);
            }
        }

        /// <summary>
        /// After the modal person dialog closes, the combo box list is rebuilt so that changes made
        /// in the dialog appear.
        /// </summary>
        public void ManagePerson()
        {
            _windowManager.ShowDialog(new PersonWindowViewModel());

            refreshPersonList();
        }

        /// <summary>
        /// Same as ManagePerson, for firms.
        /// </summary>
        public void ManageFirm()
        {
            _windowManager.ShowDialog(new FirmViewModel());

            refreshFirmList();
        }

        /// <summary>
        /// Builds the letter from the current field values. The output path comes from
        /// FilePath.SavePathPdf, and the item is reloaded so PurchaseDate belongs to
        /// _SelectedIdEquipment. Repair and exchange letters take the general attachment pair and
        /// the agreement fields; price-reduction letters take the price pair, the price, the amount
        /// in words and the account. A template name matching none of the three produces nothing.
        /// </summary>
        public void GeneratePattern()
        {
            FilePath filepath = new FilePath();

            Patterns patterns = new Patterns(filepath.SavePathPdf());

            data.GetSelectedData(_SelectedIdEquipment);

            // A purchase on or after newLaw gets the new-law templates. One before that date gets
            // the older ones. Only the older price-reduction letter takes Inconveniences.
            if (data.PurchaseDate >= newLaw)
            {
                if (_SelectedPatterns == "Reklamacja - naprawa towaru")
                {
                    patterns.ComplaintWithRepairNewLaw(_IdPerson, _IdFirm, CityPatterns, DataPatterns, _SelectedIdEquipment, AddAttachments, AddAttachmentsCopyReceipt, IncompatibilityWithAgreement, IncompatibilityWithAgreementDate);
                }
                else
                {
                    if (_SelectedPatterns == "Reklamacja - wymiana towaru")
                    {
                        patterns.ComplaintWithExchangeNewLaw(_IdPerson, _IdFirm, CityPatterns, DataPatterns, _SelectedIdEquipment, AddAttachments, AddAttachmentsCopyReceipt, IncompatibilityWithAgreement, IncompatibilityWithAgreementDate);
                    }
                    else
                    {
                        if (_SelectedPatterns == "Reklamacja\\Oświadczenie - obniżenie ceny towaru")
                        {
                            patterns.LoweringCommodityPriceNewLaw(_IdPerson, _IdFirm, CityPatterns, DataPatterns, _SelectedIdEquipment, AddAttachmentsLoweringCommodityPrice, AddAttachmentsCopyReceiptLoweringCommodityPrice, IncompatibilityWithAgreementLoweringCommodityPrice, IncompatibilityWithAgreementLoweringCommodityPriceDate, CommodityPriceOn, InWords, AccountNumber);
                        }
                    }
                }
            }
            else
            {
                if (_SelectedPatterns == "Reklamacja - naprawa towaru")
                {
                    patterns.ComplaintWithRepair(_IdPerson, _IdFirm, CityPatterns, DataPatterns, _SelectedIdEquipment, AddAttachments, AddAttachmentsCopyReceipt, IncompatibilityWithAgreement, IncompatibilityWithAgreementDate);
                }
                else
                {
                    if (_SelectedPatterns == "Reklamacja - wymiana towaru")
                    {
                        patterns.ComplaintWithExchange(_IdPerson, _IdFirm, CityPatterns, DataPatterns, _SelectedIdEquipment, AddAttachments, AddAttachmentsCopyReceipt, IncompatibilityWithAgreement, IncompatibilityWithAgreementDate);
                    }
                    else
                    {
                        if (_SelectedPatterns == "Reklamacja\\Oświadczenie - obniżenie ceny towaru")
                        {
                            patterns.LoweringCommodityPrice(_IdPerson, _IdFirm, CityPatterns, DataPatterns, _SelectedIdEquipment, AddAttachmentsLoweringCommodityPrice, AddAttachmentsCopyReceiptLoweringCommodityPrice, IncompatibilityWithAgreementLoweringCommodityPrice, IncompatibilityWithAgreementLoweringCommodityPriceDate, Inconveniences, CommodityPriceOn, InWords, AccountNumber);
                        }
                    }
                }
            }
        }
        #endregion         
        /// <summary>
        /// Re-evaluated after every change to a letter-tab field. It reloads the chosen item so
        /// PurchaseDate is current; with no item, the id test fails anyway. An exception is logged
        /// as P072 and leaves the button as it was.
        /// </summary>
        private void checkGeneratePatternIsEnabled()
        {
            try
            {
                if (_SelectedIdEquipment != 0)
                {
                    data.GetSelectedData(_SelectedIdEquipment);
                }

                // && binds tighter than ||, so the trailing Inconveniences.Length > 0 belongs only
                // to the old-law price-reduction branch. Repair, exchange and new-law price
                // reduction never look at Inconveniences. A purchase dated exactly on newLaw
                // takes the new-law branch, as in GeneratePattern.
                if (!string.IsNullOrEmpty(_SelectedPatterns) &&
                _SelectedIdEquipment != 0 &&
                _CityPatterns != "" &&
                _IdFirm != 0 &&
                _IdPerson != 0 &&
                ((((_SelectedPatterns == "Reklamacja - naprawa towaru") || (_SelectedPatterns == "Reklamacja - wymiana towaru")) &&
                (IncompatibilityWithAgreement.Length > 0 && IncompatibilityWithAgreementVisibility == true)) ||
                ((data.PurchaseDate >= newLaw) && _SelectedPatterns == "Reklamacja\\Oświadczenie - obniżenie ceny towaru" &&
                IncompatibilityWithAgreementLoweringCommodityPrice.Length > 0 && CommodityPriceOn.Length > 0 && InWords.Length > 0 &&
                AccountNumber.Length > 0) ||
                ((data.PurchaseDate < newLaw) && _SelectedPatterns == "Reklamacja\\Oświadczenie - obniżenie ceny towaru" &&
                IncompatibilityWithAgreementLoweringCommodityPrice.Length > 0 && CommodityPriceOn.Length > 0 && InWords.Length > 0 &&
                AccountNumber.Length > 0) && Inconveniences.Length > 0))
                {
                    // Example: the repair template, item 4, a filled city, firm 2, person 3 and a
                    // shown agreement text of 10 characters satisfy the first group and enable the
                    // button. The price fields play no part in that case.
                    GeneratePatternIsEnabled = true;
                }
                else
                {
                    GeneratePatternIsEnabled = false;
                }
            }
            catch (Exception e)
            {
                TryProblems prob = new TryProblems(e, "P072");
                prob.Save();
            }
        }
    }
}
