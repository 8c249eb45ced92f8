/*
 * Runs a step-by-step export wizard that writes equipment records from a local database to a CSV
 * text file or an Excel workbook. The view binds to boolean properties: tab selection and
 * visibility flags move the user between pages, one checkbox per column picks the fields, CSVFile
 * or ExcelFile picks the format, and PipeRadioButton or SemicolonRadioButton picks the CSV
 * separator. Almost every setter raises a change notice for ExportMessage, whose getter rechecks
 * the whole selection and sets CanExport and CantExport as a side effect. GoToEnd then calls
 * exportToCSV or exportToExcel. Both walk EquipmentListView, write only the items whose IsSelected
 * is true, query DataBaseModel for type names, insurance and repairs, and log caught exceptions
 * through TryProblems.
 */
using System;
using System.ComponentModel;
using Caliburn.Micro;
using PilnujGwarancji.Model;
using PilnujGwarancji.Classes;
using System.Windows.Input;

namespace PilnujGwarancji.ViewModels
{
    /// <summary>
    /// Caliburn.Micro Screen that keeps all wizard state in private fields behind notifying
    /// properties. Nothing here is static, so each window instance loads its own equipment list in
    /// the constructor and keeps its own choices until it is closed.
    /// </summary>
    class ExportWindowViewModel : Screen
    {
        #region Is Selcted?
        #region start
        /// <summary>
        /// Backing fields for the five TabItemSelected properties. The constructor turns on only
        /// the start flag. After that, only the GoTo methods and GoToEnd write these flags, and
        /// none of them is derived from the others.
        /// </summary>
        private bool _startTabItemSelected;
        #endregion

        #region end
        private bool _endTabItemSelected;
        #endregion

        #region select
        private bool _selectTabItemSelected;
        #endregion

        #region whatExport
        private bool _whatExportTabItemSelected;
        #endregion

        #region pathExport
        private bool _pathExportTabItemSelected;
        #endregion
        #endregion

        #region Sa wszytkie widoczne na start i ukryte
        /// <summary>
        /// These start false, so the select, what-to-export, path and end tabs and the
        /// go-to-what-to-export button stay off until a GoTo method, GoToEnd or a file type setter
        /// turns them on.
        /// </summary>
        private bool _selectExportTabItemVisibility;
        private bool _whatExportTabItemVisibility;
        private bool _pathExportTabItemVisibility;
        private bool _endTabItemVisibility;
        /// <summary>
        /// Every assignment to CSVFile or ExcelFile sets this to true, and no code in this class
        /// sets it back to false.
        /// </summary>
        private bool _goToWhatExportVisilityButton;
        #endregion

        #region CSV ?
        /// <summary>
        /// The format flags are independent booleans: setting one does not clear the other. Where
        /// both are true, ChosePathExport and GoToEnd test CSVFile first and take the CSV path.
        /// </summary>
        private bool _CSVFile;
        #endregion

        #region Excel ?
        private bool _ExcelFile;
        #endregion

        #region Co exportowac - checboxy ================================================

        #region Cehckboxy
        /// <summary>
        /// One flag per exportable column, read by ExportMessage,
        /// DataAndSeparatorNextVisilityButton, headerOfCSV and both exporters. The constructor
        /// ticks nine of them by default: Id, Name, Model, Producer, SerialNumber, Price,
        /// PurchaseDate, WarrantyPeriod and EndOfWarranty.
        /// </summary>
        private bool _idCheckBox;
        private bool _nameCheckBox;
        private bool _modelCheckBox;
        private bool _producerCheckBox;
        private bool _typeCheckBox;
        private bool _serialNumberCheckBox;
        private bool _priceCheckBox;
        private bool _activeCheckBox;
        private bool _purchaseDateCheckBox;
        private bool _warrantyPeriodCheckBox;
        private bool _endOfWarrantyCheckBox;
        private bool _typeOfWarrantyCheckBox;
        private bool _extendedWarrantyCheckBox;
        private bool _timeExtendedCheckBox;
        private bool _itWasServicingCheckBox;
        private bool _howManyTimeBeenUnderRepairsCheckBox;
        private bool _whyItWasUnderRepairsCheckBox;
        private bool _accessoriesCheckBox;
        private bool _whatIsIncludedInWarrantyCheckBox;
        private bool _commentCheckBox;
        private bool _insuranceCheckBox;
        #endregion
        #endregion ====================================================================

        #region Sukces succes
        private string _successExport;
        #endregion

        #region Odznaczenie i Zaznaczenie = UncheckCheckBox & SebectAllCheckBox
        /// <summary>
        /// Master flags for the column checkboxes. Setting SelectAllCheckBox true ticks every
        /// column and clears UncheckCheckBox. Setting UncheckCheckBox true clears every column and
        /// SelectAllCheckBox. Setting either one to false only stores the value and notifies.
        /// </summary>
        private bool _uncheckCheckBox;
        private bool _selectAllCheckBox;
        #endregion

        #region Sciezka gdzie zapisac - PathOfFile
        private string _pathOfFile;
        #endregion

        #region Udalo sie wyeksportowac ? - exportSucces
        private bool _exportSucces;
        #endregion
        #region gdzie jest dowod gwarancyjny
        private bool _WhereIsReceiptCheckBox;
        #endregion

        #region Status CheckBox
        private bool _statusCheckBox;
        #endregion

        #region repairs
        /// <summary>
        /// RepairsCheckBox controls two things in both formats: the yes/no servicing column, and
        /// the six-column group that follows it once per repair.
        /// </summary>
        private bool _repairsCheckBox;
        #endregion

        #region all equipment
        /// <summary>
        /// Master flag for the item list. Its setter copies the value into the IsSelected of every
        /// loaded item, and the exporters write only the items whose IsSelected is true.
        /// </summary>
        private bool _allEquipmentCheckBox;
        #endregion
        #region RadioButton Pipe i Semicolon
        /// <summary>
        /// CSV separator choice. Wherever a separator is written, pipe is tested first, so if both
        /// flags were true every field would end with a pipe. The Excel export reads neither flag.
        /// </summary>
        private bool _pipeRadioButton;
        private bool _semicolonRadioButton;
        #endregion
        #region Can i export?
        /// <summary>
        /// The ExportMessage getter is the only code in this class that writes these two flags, and
        /// it always gives them opposite values. Until the message has been read once, both stay
        /// false.
        /// </summary>
        private bool _canExport;
        private bool _cantExport;
        #endregion

        #region Mozna exportować ?
        /// <summary>
        /// Working buffer for the ExportMessage getter, which rebuilds it from the start on every
        /// read.
        /// </summary>
        private string _exportMessage;
        #endregion

        #region Before export
        #region export to file can i do?
        /// <summary>
        /// Mirror of CanExport. The CanExport setter copies its value here, and nothing else in
        /// this class writes it.
        /// </summary>
        private bool _exportToFile;
        #endregion
        #endregion
        #region After export
        #region WindowExportMessage
        /// <summary>
        /// After-export flags. GoToEnd resets both to false, then sets one of them true according
        /// to the exporter's return value. Setting either one true also rewrites _exportPathFile
        /// using PathFile as it is at that moment.
        /// </summary>
        private bool _okExport;
        private bool _failExport;
        private string _exportPathFile;
        #endregion
        #endregion

        #region Mozna odejsc od miejsca gdzie jest Cechlista i miejsce gdzie jest excel
        private bool _dataAndSeparatorNextVisilityButton;
        #endregion
        #region WhetherIsWarrantyCard
        private bool _StartWarrantyDateCheckBox;
        private bool _WhetherIsWarrantyCardCheckBox;
        #endregion

        /// <summary>
        /// Items offered for export. The constructor replaces this initial empty collection with
        /// the full list from the database. Whether an item is written depends on its IsSelected
        /// flag, not on its position in the list.
        /// </summary>
        public BindableCollection<EquipmentModel> EquipmentListView { get; set; } = new BindableCollection<EquipmentModel>();

        /// <summary>
        /// Order matters here. The column properties are set through their setters, so each one
        /// raises its notices. AllEquipmentCheckBox is set last because its setter marks the items
        /// currently in EquipmentListView; if it ran before the list is loaded, it would only touch
        /// the empty initial collection.
        /// </summary>
        public ExportWindowViewModel()
        {
            // Only the start tab is selected at first. No visibility flag is set, so the other
            // tabs start hidden.
            StartTabItemSelected = true;
            // Each true assignment also runs UncheckCheckBox = false inside the column setter.
            // That changes nothing here, because UncheckCheckBox already starts false.
            IdCheckBox = true;
            NameCheckBox = true;
            ModelCheckBox = true;
            ProducerCheckBox = true;
            SerialNumberCheckBox = true;
            PriceCheckBox = true;

            PurchaseDateCheckBox = true;
            WarrantyPeriodCheckBox = true;
            EndOfWarrantyCheckBox = true;

            // Every DataBaseModel created in this class uses this same connection string.
            DataBaseModel dataBase = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
            // EquipmentModelAllList supplies the complete list, so the wizard offers every stored
            // item. If it returns an empty list, ExportMessage reports that no items have been
            // entered and keeps CanExport false.
            EquipmentListView = dataBase.EquipmentModelAllList();
            // Ticks every loaded item, so by default the export covers the whole list.
            AllEquipmentCheckBox = true;
        }

        #region KeyDown -> It is close window
        /// <summary>
        /// It is close Window when you click ESC
        /// </summary>
        /// <param name="key"></param>
        public void KeyDownESC(KeyEventArgs key)
        {
            // Other keys are ignored. Escape closes the window through Screen.TryClose, the same
            // call that Close uses.
            if(key.Key == Key.Escape)
                TryClose();
        }
        #endregion 

        #region Name of this window
        protected override void OnActivate()
        {
            // Base activation runs first and the window title is set after it, so the title is
            // applied again each time the screen is activated.
            base.OnActivate();
            DisplayName = " Kreator eksportu ";
        }
        #endregion

        #region Export message and export bool

        #region Message
        /// <summary>
        /// Treat this as read-only. The getter builds the user guidance text and, as a side effect,
        /// sets CanExport and CantExport. Setters elsewhere only raise a change notice for this
        /// property; the binding then reads it again, and that read is what updates the export
        /// button state.
        /// </summary>
        public string ExportMessage
        {
            get
            {
                // canNoBe becomes true at the first missing requirement. It marks the result as
                // blocked and decides whether the next part needs ", " before it. Example: CSV
                // with no separator, no path, but columns and items ticked gives the base text,
                // then "wybrać separator", then ", wybrać miejsce zapisu", and finally "." at the
                // end.
                bool canNoBe = false;
                _exportMessage = "Aby wyeksportować dane należy ";
                if (CSVFile)
                {
                    // A separator is required only for CSV. For Excel both separator flags are
                    // ignored here.
                    if (!PipeRadioButton && !SemicolonRadioButton)
                    {
                        _exportMessage += "wybrać separator";
                        canNoBe = true;
                    }
                }
                // This blocks only when every listed column flag is off; one ticked box in the
                // list is enough to pass.
                if ( !AccessoriesCheckBox && !ActiveCheckBox && !IdCheckBox && !NameCheckBox && !ModelCheckBox && !ProducerCheckBox && !TypeCheckBox && !SerialNumberCheckBox && !PriceCheckBox && !PurchaseDateCheckBox && !WarrantyPeriodCheckBox && !StartWarrantyDateCheckBox && !WhetherIsWarrantyCardCheckBox && !EndOfWarrantyCheckBox && !TypeOfWarrantyCheckBox && !ExtendedWarrantyCheckBox && !TimeExtendedCheckBox && !StatusCheckBox && !WhatIsIncludedInWarrantyCheckBox && !CommentCheckBox && !WhereIsReceiptCheckBox && !RepairsCheckBox && !InsuranceCheckBox)
                {
                    if (canNoBe)
                    {
                        _exportMessage += ", ";
                    }
                    _exportMessage += "wybrać kolumny";
                    canNoBe = true;
                }
                // PathFile starts as "" and each file type setter resets it to "", so a path has
                // to be picked again after every change of format.
                if (this.PathFile == "")
                {
                    if (canNoBe)
                    {
                        _exportMessage += ", ";
                    }
                    _exportMessage += "wybrać miejsce zapisu";
                    canNoBe = true;
                }
                // When items exist, at least one of them must have IsSelected true. The loop stops
                // at the first selected item it finds.
                if (EquipmentListView.Count > 0)
                {
                    bool checkOne = false;
                    foreach (EquipmentModel equipment in EquipmentListView)
                    {
                        if(equipment.IsSelected == true)
                        {
                            checkOne = true;
                            break;
                        }
                    }
                    if (!checkOne)
                    {
                        if (canNoBe)
                        {
                            _exportMessage += ", ";
                        }
                        _exportMessage += "wybrać dane";
                        canNoBe = true;
                    }
                }
                else
                {
                    // With no items, the parts built so far are thrown away and the message is
                    // replaced as a whole. The final step still appends ".", so the user sees only
                    // this sentence followed by a full stop.
                    canNoBe = true;
                    _exportMessage = "Nie można wyeksportować danych do pliku, ponieważ przedmioty nie zostały wprowadzone";
                }

                // A blocked result ends with ".", sets CanExport false and CantExport true.
                // Otherwise the two flags are reversed and a fixed ready text is returned instead
                // of _exportMessage.
                if (canNoBe)
                {
                    _exportMessage += ".";
                    CanExport = false;
                    CantExport = true;
                    return _exportMessage;
                }
                else
                {
                    CanExport = true;
                    CantExport = false;
                    return "Wszystko gotowe, aby wyeksportować naciśnij przycisk eksportuj!";
                }
            }
            // The getter never returns the stored value, so a value assigned here is overwritten
            // by the next read. The only lasting effect of the setter is the change notice.
            set
            {
                _exportMessage = value;
                NotifyOfPropertyChange(() => ExportMessage);
            }
        }
        #endregion

        #region ExportToFile
        /// <summary>
        /// Bound flag that follows CanExport. Only the CanExport setter writes it.
        /// </summary>
        public bool ExportToFile
        {
            get
            {
                return _exportToFile;
            }
            set
            {
                _exportToFile = value;
                NotifyOfPropertyChange(() => ExportToFile);
            }
        }
        #endregion

        #region CantExport
        /// <summary>
        /// True while ExportMessage reports that something is missing. The getter writes it
        /// together with CanExport.
        /// </summary>
        public bool CantExport
        {
            get
            {
                return _cantExport;
            }
            set
            {
                _cantExport = value;
                NotifyOfPropertyChange(() => CantExport);
            }
        }
        #endregion

        #region CanExport
        /// <summary>
        /// In this class, only the ExportMessage getter sets this property.
        /// </summary>
        public bool CanExport
        {
            get
            {
                return _canExport;
            }
            set
            {
                _canExport = value;
                // ExportToFile is updated before CanExport raises its own notice. Both fields
                // already hold the new value by the time any listener reacts.
                ExportToFile = value;
                NotifyOfPropertyChange(() => CanExport);
            }

        }
        #endregion

        #region Refreshing export message
        /// <summary>
        /// Refresh export message
        /// </summary>
        public void RefreshExportMessage()
        {
            // Raising the notice makes the view read ExportMessage again, which recalculates
            // CanExport and CantExport. This method changes no state itself.
            NotifyOfPropertyChange(()=> ExportMessage);
        }
        #endregion
        
        #endregion

        #region Path to file
        /// <summary>
        /// Path to file, where it will be export
        /// </summary>
        private string _pathFile = "";
        /// <summary>
        /// Destination file for both exporters. It stays empty until ChosePathExport fills it, and
        /// both file type setters clear it.
        /// </summary>
        public string PathFile
        {
            get
            {
                return _pathFile;
            }
            set
            {
                // Besides its own notice, the setter raises ExportMessage, so the path check and
                // export flags update. It also raises ExportPathFile, although that text is only
                // rebuilt when OkExport or FailExport is set true.
                _pathFile = value;
                NotifyOfPropertyChange(() => PathFile);
                NotifyOfPropertyChange(() => ExportMessage);
                NotifyOfPropertyChange(() => ExportPathFile);
            }
        }
        #region ChosePathExport
        /// <summary>
        /// Select path to file by user
        /// </summary>
        public void ChosePathExport()
        {
            // CSV is tested before Excel, so when both flags are true the CSV save dialog is used.
            // Whatever SavePathCSV or SavePathExcel returns is stored in PathFile as it is.
            if (CSVFile)
            {
                FilePath filePath = new FilePath();
                this.PathFile = filePath.SavePathCSV();
            }
                
            else if (ExcelFile)
            {
                FilePath filePath = new FilePath();
                this.PathFile = filePath.SavePathExcel();
            }
            else
            {
                // With no format chosen, a modal information box is shown through a new
                // WindowManager and PathFile is left unchanged.
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Aby eksportować musisz wybrać typ pliku.", "Informacja", MessageBoxModel.Info);
                WindowManager windowManager = new WindowManager();
                windowManager.ShowDialog(messageBoxViewModel);
            }

            // This notice matters for the message-box branch. In the other two branches the
            // PathFile setter has already raised it.
            NotifyOfPropertyChange(() => ExportMessage);
        }
        #endregion
        #endregion

        #region Crete list
        #region CheckBoxs
        /// <summary>
        /// Select all CheckBox in tag list
        /// equipment checkbox
        /// => Wszystkie checkboxy w liście
        /// </summary>
        public bool AllEquipmentCheckBox
        {
            // Returns only the last value assigned. Ticking or unticking single items afterwards
            // does not change this flag.
            get
            {
                return _allEquipmentCheckBox;
            }
            set
            {

                // The value is stored first and then written into every item's IsSelected, so
                // ticking selects every item and unticking deselects every item.
                _allEquipmentCheckBox = value;
                // Loops over the current collection by index, so only the items loaded at the time
                // of the call are affected.
                for (int i = 0; i < EquipmentListView.Count; i++)
                {
                    if (value == true)
                    {
                        EquipmentListView[i].IsSelected = true;
                    }
                    else
                    {
                        EquipmentListView[i].IsSelected = false;
                    }
                }
                // ExportMessage is read again so that its "wybrać dane" requirement follows the
                // new item selection.
                NotifyOfPropertyChange(() => ExportMessage);
                // Each item announces its own IsSelected, so the ticks follow the box.
                NotifyOfPropertyChange(() => EquipmentListView);
                NotifyOfPropertyChange(() => AllEquipmentCheckBox);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Computed from other flags; it has no setter. It is true when at least one column is
        /// ticked and either CSV has a separator or Excel is chosen. Example: Name ticked, CSVFile
        /// true, no separator and ExcelFile false gives false; ticking PipeRadioButton then gives
        /// true. Because there is no setter, each column and separator setter raises this notice
        /// itself.
        /// </summary>
        public bool DataAndSeparatorNextVisilityButton
        {
            get
            {
                // Uses the same 23 column flags as the column test in ExportMessage, so both agree
                // on whether any column is chosen.
                if (AccessoriesCheckBox || ActiveCheckBox || IdCheckBox || NameCheckBox || ModelCheckBox || ProducerCheckBox || TypeCheckBox || SerialNumberCheckBox || PriceCheckBox || PurchaseDateCheckBox || WarrantyPeriodCheckBox || StartWarrantyDateCheckBox || WhetherIsWarrantyCardCheckBox || EndOfWarrantyCheckBox || TypeOfWarrantyCheckBox || ExtendedWarrantyCheckBox || TimeExtendedCheckBox || StatusCheckBox || WhatIsIncludedInWarrantyCheckBox || CommentCheckBox || WhereIsReceiptCheckBox || RepairsCheckBox || InsuranceCheckBox)
                {
                    // If CSV is chosen without a separator this branch fails, but the Excel test
                    // below can still return true when ExcelFile is also true.
                    if (CSVFile == true && (PipeRadioButton == true || SemicolonRadioButton == true))
                    {
                        return true;
                    }
                    else if (ExcelFile == true)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        #region WhetherIsWarrantyCardCheckBox
        /// <summary>
        /// Czy Dołączono kartę gwarancyjną
        /// </summary>
        public bool WhetherIsWarrantyCardCheckBox
        {
            // Column for whether a warranty card was included, written as Tak or Nie from
            // item.WhetherIsWarrantyCard. In both formats it comes right after the warranty type
            // column.
            get
            {
                return _WhetherIsWarrantyCardCheckBox;
            }
            set
            {
                _WhetherIsWarrantyCardCheckBox = value;
                // Pattern shared by every column checkbox. Unticking a column clears
                // SelectAllCheckBox, since not all columns are ticked any more; ticking one clears
                // UncheckCheckBox, since not all are unticked. Neither assignment starts a
                // cascade, because the master setters cascade only on true, so the setters cannot
                // call each other without end.
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => WhetherIsWarrantyCardCheckBox);
                // The ExportMessage notice is skipped while SelectAllCheckBox is true. During
                // SelectAll's cascade the master field is already true, so the 23 columns do not
                // each trigger a rebuild and SelectAll raises one notice at the end. During
                // Uncheck's cascade SelectAll is false, so every column still raises its notice.
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                // Always raised, because the next button's visibility depends on whether any
                // column is ticked.
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion

        #region StartWarrantyDateCheckBox
        /// <summary>
        /// Data rozpoczęcia gwarancji
        /// </summary>
        public bool StartWarrantyDateCheckBox
        {
            // Start-of-warranty column, written from item.StartWarrantyDate. In Excel its column
            // letters are kept in startWarrantyDateColumn so a short date format can be applied
            // from row 2 onward.
            get
            {
                return _StartWarrantyDateCheckBox;
            }
            set
            {
                _StartWarrantyDateCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => StartWarrantyDateCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion

        #region PipeButton
        /// <summary>
        /// Pipe separator flag. Its setter notifies ExportMessage and the next button's visibility,
        /// because for CSV both depend on a separator being chosen.
        /// </summary>
        public bool PipeRadioButton
        {
            get
            {
                return _pipeRadioButton;
            }
            set
            {
                _pipeRadioButton = value;
                NotifyOfPropertyChange(() => PipeRadioButton);
                NotifyOfPropertyChange(() => ExportMessage);
                NotifyOfPropertyChange(()=> DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion

        #region SemicolonButton
        /// <summary>
        /// Works like PipeRadioButton but is only consulted when PipeRadioButton is false. The two
        /// flags do not clear each other here; both are cleared whenever ExcelFile is assigned.
        /// </summary>
        public bool SemicolonRadioButton
        {
            get
            {
                return _semicolonRadioButton;
            }
            set
            {
                _semicolonRadioButton = value;
                NotifyOfPropertyChange(() => SemicolonRadioButton);
                NotifyOfPropertyChange(() => ExportMessage);
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion

        #region WhereIsReceiptCheckBox
        /// <summary>
        /// Gdzie jest dowod gwarancyjny
        /// </summary>
        public bool WhereIsReceiptCheckBox
        {
            // Column for where the purchase receipt is kept, written from item.WhereIsReceipt. In
            // CSV it comes just before Insurance; in Excel it follows Active.
            get
            {
                return _WhereIsReceiptCheckBox;
            }
            set
            {
                _WhereIsReceiptCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => WhereIsReceiptCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion


        #region IdCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool IdCheckBox
        {
            // Id column. The CSV header calls it "Numer" and the Excel header "Nr"; both formats
            // write item.Id. It is one of the nine columns the constructor ticks.
            get
            {
                return _idCheckBox;
            }
            set
            {
                _idCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => IdCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region nameCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool NameCheckBox
        {
            // Name column, written from item.Name. When Id is ticked it is the second column in
            // both formats.
            get
            {
                return _nameCheckBox;
            }
            set
            {
                _nameCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => NameCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region modelCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool ModelCheckBox
        {
            // Model column, written from item.Model. In both formats it comes right after Name.
            get
            {
                return _modelCheckBox;
            }
            set
            {
                _modelCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => ModelCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region producerCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool ProducerCheckBox
        {
            // Producer column, written from item.Producer. It is the last of the four leading
            // columns that both formats share in the same order.
            get
            {
                return _producerCheckBox;
            }
            set
            {
                _producerCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => ProducerCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region typeCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool TypeCheckBox
        {
            // Type column. Both exporters write GetNameType(item.Type) instead of item.Type, which
            // costs one database lookup per row. Unlike the other basic columns, the constructor
            // does not tick it.
            get
            {
                return _typeCheckBox;
            }
            set
            {
                _typeCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => TypeCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region serialNumberCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool SerialNumberCheckBox
        {
            // Serial number column, written from item.SerialNumber. CSV places it after Type;
            // Excel places it after Price.
            get
            {
                return _serialNumberCheckBox;
            }
            set
            {
                _serialNumberCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => SerialNumberCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region priceCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool PriceCheckBox
        {
            // Price column, written from item.Price. CSV writes its default text form, while Excel
            // stores the value itself in the cell.
            get
            {
                return _priceCheckBox;
            }
            set
            {
                _priceCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => PriceCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region activeCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool ActiveCheckBox
        {
            // Active column, written as Tak or Nie from item.Active. CSV puts it right after
            // Price; Excel puts it near the end, after Comment.
            get
            {
                return _activeCheckBox;
            }
            set
            {
                _activeCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => ActiveCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region purchaseDateCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool PurchaseDateCheckBox
        {
            // Purchase date column. In Excel its letters are kept in purchaseDateColumn so the
            // current culture's short date pattern can be applied to the data rows.
            get
            {
                return _purchaseDateCheckBox;
            }
            set
            {
                
                _purchaseDateCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => PurchaseDateCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region warrantyPeriodCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool WarrantyPeriodCheckBox
        {
            // Warranty period column. Both exporters turn the year, month and day counts into
            // Polish text, print "---" when all three are 0, and print "Dożywotnia" for a lifetime
            // warranty.
            get
            {
                return _warrantyPeriodCheckBox;
            }
            set
            {
                _warrantyPeriodCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => WarrantyPeriodCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region endOfWarrantyCheckBox
        /// <summary>
        /// Do you want it?
        /// </summary>
        public bool EndOfWarrantyCheckBox
        {
            // End of warranty column. It shows "∞" for a lifetime warranty, "Brak gwarancji" when
            // all three period counts are 0, and item.EndOfWarranty otherwise.
            get
            {
                return _endOfWarrantyCheckBox;
            }
            set
            {
                _endOfWarrantyCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => EndOfWarrantyCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region TypeOfWarrantyCheckBox
        /// <summary>
        /// TypeOfWarrantyCheckBox
        /// ExportMessage i odznaczanie / zananczanie checkboxu SelectAllCheckBox i UncheckCheckBost
        /// </summary>
        public bool TypeOfWarrantyCheckBox
        {
            // Warranty type column. Both formats write GetNameTypeOfWarranty(item.TypeOfWarranty),
            // looked up in the database for each row.
            get
            {
                return _typeOfWarrantyCheckBox;
            }
            set
            {
                _typeOfWarrantyCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => TypeOfWarrantyCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region extendedWarrantyCheckBox
        /// <summary>
        /// Extended warranty column, written as Tak or Nie from item.ExtendedWarranty.
        /// </summary>
        public bool ExtendedWarrantyCheckBox
        {
            get
            {
                return _extendedWarrantyCheckBox;
            }
            set
            {
                _extendedWarrantyCheckBox = value;
                if (value == false)
                {
                    // Unticking this also unticks TimeExtendedCheckBox, whose own setter then
                    // clears SelectAllCheckBox and notifies. Ticking this does not tick
                    // TimeExtendedCheckBox again.
                    TimeExtendedCheckBox = false;
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => ExtendedWarrantyCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region timeExtendedCheckBox
        /// <summary>
        /// Column for how many months the warranty was extended; a Polish month word is added for
        /// every count except 0. This setter does not touch ExtendedWarrantyCheckBox, so this
        /// column can be ticked on its own.
        /// </summary>
        public bool TimeExtendedCheckBox
        {
            get
            {
                return _timeExtendedCheckBox;
            }
            set
            {
                _timeExtendedCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => TimeExtendedCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region accessoriesCheckBox
        /// <summary>
        /// Accessories column, written from item.Accessories. CSV places it after the extension
        /// months; Excel places it after the warranty card column.
        /// </summary>
        public bool AccessoriesCheckBox
        {
            get
            {
                return _accessoriesCheckBox;
            }
            set
            {
                _accessoriesCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => AccessoriesCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region whatIsIncludedInWarrantyCheckBox
        /// <summary>
        /// Column for what the warranty covers, written from item.WhatIsIncludedInWarranty. CSV
        /// places it after Accessories; Excel places it after SerialNumber.
        /// </summary>
        public bool WhatIsIncludedInWarrantyCheckBox
        {
            get
            {
                return _whatIsIncludedInWarrantyCheckBox;
            }
            set
            {
                _whatIsIncludedInWarrantyCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => WhatIsIncludedInWarrantyCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region commentCheckBox
        /// <summary>
        /// Comment column, written from item.Comment under the header "Opis" in both formats.
        /// </summary>
        public bool CommentCheckBox
        {
            get
            {
                return _commentCheckBox;
            }
            set
            {
                _commentCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => CommentCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region statusCheckBox
        /// <summary>
        /// Status flag. SelectAll and Uncheck switch it along with the other columns, and
        /// ExportMessage counts it among the column choices.
        /// </summary>
        public bool StatusCheckBox
        {
            get
            {
                return _statusCheckBox;
            }
            set
            {
                _statusCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => StatusCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region repairsCheckBox
        /// <summary>
        /// Repairs flag. It adds the "Było w naprawie ?" yes/no column, followed by six columns per
        /// repair, repeated up to the largest repair count among the selected items.
        /// </summary>
        public bool RepairsCheckBox
        {
            get
            {
                return _repairsCheckBox;
            }
            set
            {
                _repairsCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => RepairsCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion
        #region insuranceCheckBox
        /// <summary>
        /// Insurance flag. It adds the Tak/Nie insured column and, when the database reports
        /// insurance, seven policy columns after it.
        /// </summary>
        public bool InsuranceCheckBox
        {
            get
            {
                return _insuranceCheckBox;
            }
            set
            {
                _insuranceCheckBox = value;
                if (value == false)
                {
                    SelectAllCheckBox = false;
                }
                else
                {
                    UncheckCheckBox = false;
                }
                NotifyOfPropertyChange(() => InsuranceCheckBox);
                if (SelectAllCheckBox != true || UncheckCheckBox != false)
                {
                    NotifyOfPropertyChange(() => ExportMessage);
                }
                NotifyOfPropertyChange(() => DataAndSeparatorNextVisilityButton);
            }
        }
        #endregion

        /// <summary>
        /// SelectAllCheckBox
        /// ExportMessage i odznaczanie / zananczanie checkboxu SelectAllCheckBox i UncheckCheckBost
        /// </summary>
        public bool SelectAllCheckBox
        {
            // Returns only the last value assigned; the column setters clear it whenever any
            // column is unticked.
            get
            {
                return _selectAllCheckBox;
            }
            set
            {
                // The field is stored before the cascade, so each column setter already sees
                // SelectAllCheckBox as true and skips its own ExportMessage notice.
                _selectAllCheckBox = value;
                // Only true starts a cascade. False just records that not every column is ticked.
                if (value == true)
                {
                    // UncheckCheckBox is cleared first, and it stays false while each column
                    // setter clears it again.
                    UncheckCheckBox = false;
                    IdCheckBox = true;
                    NameCheckBox = true;
                    PurchaseDateCheckBox = true;
                    ModelCheckBox = true;
                    ProducerCheckBox = true;
                    TypeCheckBox = true;
                    SerialNumberCheckBox = true;
                    PriceCheckBox = true;
                    WarrantyPeriodCheckBox = true;
                    EndOfWarrantyCheckBox = true;
                    ExtendedWarrantyCheckBox = true;
                    TypeOfWarrantyCheckBox = true;
                    StatusCheckBox = true;
                    CommentCheckBox = true;
                    AccessoriesCheckBox = true;
                    RepairsCheckBox = true;
                    InsuranceCheckBox = true;
                    ActiveCheckBox = true;
                    WhatIsIncludedInWarrantyCheckBox = true;
                    TimeExtendedCheckBox = true;
                    WhereIsReceiptCheckBox = true;
                    WhetherIsWarrantyCardCheckBox = true;
                    StartWarrantyDateCheckBox = true;
                }
                NotifyOfPropertyChange(() => SelectAllCheckBox);
                // This one notice covers the whole cascade.
                NotifyOfPropertyChange(() => ExportMessage);
            }
        }

        /// <summary>
        /// UncheckBox
        /// ExportMessage i odznaczanie / zananczanie checkboxu SelectAllCheckBox i UncheckCheckBost
        /// </summary>
        public bool UncheckCheckBox
        {
            // Returns only the last value assigned; the column setters clear it whenever any
            // column is ticked.
            get
            {
                return _uncheckCheckBox;
            }
            set
            {
                // The value is stored before the cascade. Because SelectAllCheckBox is cleared
                // first, every column setter below raises its own ExportMessage notice.
                _uncheckCheckBox = value;
                if (value == true)
                {
                    SelectAllCheckBox = false;
                    IdCheckBox = false;
                    NameCheckBox = false;
                    PurchaseDateCheckBox = false;
                    ModelCheckBox = false;
                    ProducerCheckBox = false;
                    TypeCheckBox = false;
                    SerialNumberCheckBox = false;
                    PriceCheckBox = false;
                    WarrantyPeriodCheckBox = false;
                    EndOfWarrantyCheckBox = false;
                    // Unticking ExtendedWarrantyCheckBox already unticks TimeExtendedCheckBox, so
                    // the later assignment to TimeExtendedCheckBox finds it false.
                    ExtendedWarrantyCheckBox = false;
                    TypeOfWarrantyCheckBox = false;
                    StatusCheckBox = false;
                    CommentCheckBox = false;
                    AccessoriesCheckBox = false;
                    RepairsCheckBox = false;
                    InsuranceCheckBox = false;
                    ActiveCheckBox = false;
                    WhatIsIncludedInWarrantyCheckBox = false;
                    TimeExtendedCheckBox = false;
                    WhereIsReceiptCheckBox = false;
                    WhetherIsWarrantyCardCheckBox = false;
                    StartWarrantyDateCheckBox = false;
                }
                NotifyOfPropertyChange(() => UncheckCheckBox);
                NotifyOfPropertyChange(() => ExportMessage);
            }
        }

        #region Copy To Clipboard Path File
        /// <summary>
        /// Copy to clipboard File path
        /// </summary>
        public void CopyToClipboardPathFile()
        {
            // Copies PathFile unchanged to the WPF clipboard. The success text built by OkExport
            // tells the user that a right click does this.
            System.Windows.Clipboard.SetText(this.PathFile);
        }
        #endregion

        #region Open export file if it possible
        /// <summary>
        /// Open export file if it possible
        /// </summary>
        public void OpenExportedFile()
        {
            try
            {
                // UseShellExecute true hands the path to the shell, so the file opens in whatever
                // application is associated with its extension. Any exception is logged under the
                // code P042 and is not reported to the user from here.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(PathFile) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                TryProblems tryProblems = new TryProblems(ex, "P042");
                tryProblems.Save();
            }
            
        }
        #endregion

        #region After exoport message     
        #region ExportPathFile
        /// <summary>
        /// Text shown on the end tab. Only the OkExport and FailExport setters write it.
        /// </summary>
        public string ExportPathFile
        {
            get
            {
                return _exportPathFile;
            }
            set
            {
                _exportPathFile = value;
                NotifyOfPropertyChange(() => ExportPathFile);
            }
        }
        #endregion
        #region OkExport
        public bool OkExport
        {
            get
            {
                return _okExport;
            }
            set
            {
                _okExport = value;
                // The text is built from PathFile at the moment of assignment. Setting the flag to
                // false leaves the previous text in place.
                if (value == true)
                {
                    ExportPathFile = "Ścieżka do wyeksportowanego pliku (prawy przycisk myszy kopiuje ścieżkę do schowka): \n" + PathFile;
                }
                NotifyOfPropertyChange(() => OkExport);
            }
        }
        #endregion
        #region FailExport
        public bool FailExport
        {
            get
            {
                return _failExport;
            }
            set
            {
                _failExport = value;
                if (value == true)
                {
                    // Failure text that includes PathFile. It replaces any earlier success text,
                    // because GoToEnd sets at most one of the two flags true per run.
                    ExportPathFile = "Nie udało się zapisać pliku w tym miejscu: \n" + PathFile;
                }
                NotifyOfPropertyChange(() => FailExport);
            }
        }
        #endregion
        #endregion

        #region Choisng files - CSVFile i XLSXFile
        #region CSVFile Selecting
        public bool CSVFile
        {
            get
            {
                return _CSVFile;
            }
            set
            {
                _CSVFile = value;
                // Any assignment, true or false, shows the next button and clears PathFile. The
                // ExportMessage notice is raised before the path is cleared, and the PathFile
                // setter raises it again afterwards.
                GoToWhatExportVisilityButton = true;
                NotifyOfPropertyChange(() => CSVFile);
                NotifyOfPropertyChange(() => ExportMessage);
                this.PathFile="";
            }
        }
        #endregion
        #region Excel File Selecting
        public bool ExcelFile
        {
            get
            {
                return _ExcelFile;
            }
            set
            {
                _ExcelFile = value;
                GoToWhatExportVisilityButton = true;
                NotifyOfPropertyChange(() => ExcelFile);
                NotifyOfPropertyChange(() => ExportMessage);
                this.PathFile = "";
                // Excel does not use a separator, so both CSV separator flags are cleared on every
                // assignment, including false. After switching back to CSV, a separator has to be
                // picked again.
                this.PipeRadioButton = false;
                this.SemicolonRadioButton = false;
            }
        }
        #endregion
        #endregion

        #region Visibility of button GoToWhatExportVisilityButton
        /// <summary>
        /// Visibility flag for the button that leads to the what-to-export step. The file type
        /// setters turn it on.
        /// </summary>
        public bool GoToWhatExportVisilityButton
        {
            get
            {
                return _goToWhatExportVisilityButton;
            }
            set
            {
                _goToWhatExportVisilityButton = value;
                NotifyOfPropertyChange(() => GoToWhatExportVisilityButton);
            }
        }
        #endregion

        #region Now is time to export ==================================================================
        #region Creating list - header of CSV file

        /// <summary>
        /// Builds the single CSV header line. Every ticked column adds its Polish title followed by
        /// the chosen separator, so the line ends with a trailing separator. The column order here
        /// must match the order in which exportToCSV writes each row, otherwise values land under
        /// the wrong titles. Example with Id and Name ticked and pipe chosen: "Numer|Nazwa|".
        /// </summary>
        private string headerOfCSV()
        {
            string fileHeader = "";

            if (IdCheckBox == true)
            {
                fileHeader += "Numer";
                // Pipe takes precedence. With neither separator chosen, titles are joined with
                // nothing between them.
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            if (NameCheckBox == true)
            {
                fileHeader += "Nazwa";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            if (ModelCheckBox == true)
            {
                fileHeader += "Model";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            if (ProducerCheckBox == true)
            {
                fileHeader += "Producent";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            if (TypeCheckBox == true)
            {
                fileHeader += "Typ";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }

            if (SerialNumberCheckBox == true)
            {
                fileHeader += "Numer Seryjny";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            if (PriceCheckBox == true)
            {
                fileHeader += "Cena";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            if (ActiveCheckBox == true)
            {
                fileHeader += "Aktywny";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }

            #region Date of Purchase
            if (PurchaseDateCheckBox == true)
            {
                fileHeader += "Data zakupu";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion
            #region Start Warranty Date
            if (StartWarrantyDateCheckBox == true)
            {
                fileHeader += "Data rozpoczęcia gwarancji";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion
            #region Warranty Period
            if (WarrantyPeriodCheckBox == true)
            {
                fileHeader += "Okres gwarancji";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion
            #region End Of Warranty
            if (EndOfWarrantyCheckBox == true)
            {
                fileHeader += "Koniec gwarancji";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion
            #region Type Of Warranty
            if (TypeOfWarrantyCheckBox == true)
            {
                fileHeader += "Typ gwarancji";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion

            if (WhetherIsWarrantyCardCheckBox == true)
            {
                fileHeader += "Czy dołączono karte gwarancyjną";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }

            #region Is Warranty Extended
            if (ExtendedWarrantyCheckBox == true)
            {
                fileHeader += "Rozszerzona gwarancja";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion
            #region How Long Warranty Extended
            if (TimeExtendedCheckBox == true)
            {
                fileHeader += "O ile została przedłużona gwarancja";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion

            #region Accessories
            if (AccessoriesCheckBox == true)
            {
                fileHeader += "Akcesoria";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion
            #region What Is Included In Warranty
            if (WhatIsIncludedInWarrantyCheckBox == true)
            {
                fileHeader += "Co obejmuje gwarancja";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion
            #region Comment
            if (CommentCheckBox == true)
            {
                fileHeader += "Opis";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion
            #region WhereIsReceiptCheckBox
            if (WhereIsReceiptCheckBox == true)
            {
                fileHeader += "Gdzie jest dowód zakupu";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion

            #region Insurance
            if (InsuranceCheckBox == true)
            {
                fileHeader += "Ubezpieczony";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            #endregion
            #region It is insured
            // The seven policy headers depend on ItIsInsured() from the database, not on which
            // items are selected; the rows write their seven fields under the same test.
            if (InsuranceCheckBox == true)
            {
                DataBaseModel dataBaseModel1 = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                if (dataBaseModel1.ItIsInsured() == true)
                {
                    #region Underwriter
                    // Seven titles in a fixed order: underwriter, policy number, start date,
                    // period, end date, coverage and additional information. The row writer in
                    // exportToCSV writes its seven policy fields in this same order.
                    fileHeader += "Ubezpieczyciel";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion

                    #region Policy Number
                    fileHeader += "Nr polisy";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion

                    #region Start Date Of Insurance
                    fileHeader += "Data rozpoczęcia ubezpieczenia";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion

                    #region Insurance Period
                    fileHeader += "Okres trwania ubezpieczenia";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion

                    #region End Of Insurance
                    fileHeader += "Koniec ubezpieczenia";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion

                    #region Insurance Coverage
                    fileHeader += "Zakres ubezpieczenia";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion

                    #region Aditional Information
                    fileHeader += "Dodatkowe informacje";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion
                }
            }
            #endregion
            #region Is it it was under repair
            // The yes/no repair column is added whenever the box is ticked, even if no selected
            // item was ever repaired.
            if (RepairsCheckBox == true)
            {
                fileHeader += "Było w naprawie ?";
                if (PipeRadioButton == true)
                {
                    fileHeader += "|";
                }
                else if (SemicolonRadioButton == true)
                {
                    fileHeader += ";";
                }
            }
            // The number of repair groups is the largest HowManyTimesBeenUnderRepairs among the
            // selected items. Example: selected items with 0, 2 and 1 repairs give howManyMax 2,
            // so twelve titles follow. The row for the item with one repair then ends after its
            // six values.
            if (RepairsCheckBox == true)
            {
                DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                int howManyMax = 0;
                foreach (EquipmentModel item in EquipmentListView)
                {
                    if (item.IsSelected == true)
                    {
                        // One database query per selected item; unselected items do not add repair
                        // groups to the header.
                        int howMany = dataBaseModel.HowManyTimesBeenUnderRepairs(item.Id);
                        if (howManyMax < howMany)
                        {
                            howManyMax = howMany;
                        }
                    }

                }
                for (int i = 0; i < howManyMax; i++)
                {
                    #region What
                    // Each repair group has six titles in this order, and exportToCSV writes the
                    // six repair fields of each repair in the same order.
                    fileHeader += "Nazwa naprawy";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion
                    #region Why?
                    fileHeader += "Dlaczego było w naprawie";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion
                    #region DateDispatchToGuarantor
                    fileHeader += "Data wysyłki do gwaranta";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion
                    #region IsEquipmentComeBack
                    fileHeader += "Czy przedmiot wrócił z naprawy";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion
                    #region DateOfRepaitsByOwenr
                    fileHeader += "Data odbioru przez właściciela";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion
                    #region CalculateTimeWithoutAccessToObject
                    fileHeader += "Doliczony czas bez dostępu do przedmiotu";
                    if (PipeRadioButton == true)
                    {
                        fileHeader += "|";
                    }
                    else if (SemicolonRadioButton == true)
                    {
                        fileHeader += ";";
                    }
                    #endregion
                }
            }
            #endregion
            // The caller writes this with WriteLine, so the returned text carries no line ending
            // of its own.
            return fileHeader;
        }

        #endregion
        #region Export To CSV File bool
        /// <summary>
        /// Return key about can I export to CSV?
        /// </summary>
        /// <returns>true or false</returns>
        private bool exportToCSV()
        {
            // Writes the whole CSV file and reports success. Any exception inside, from opening
            // the path to a database lookup, is logged under P043 and becomes a false result,
            // which GoToEnd shows through FailExport.
            try
            {
                // A single DataBaseModel serves every lookup below. GetInsurance and GetRepairs
                // are each followed by reads of its properties.
                DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                // The header's test for the seven policy columns, asked once for every row.
                bool policyColumns = dataBaseModel.ItIsInsured();
                // StreamWriter opens PathFile for writing, creating the file or overwriting an
                // existing one, and writes UTF-8 text. If an exception escapes part way through,
                // disposing the writer still flushes what was written, so a partial file can
                // remain.
                using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(PathFile))
                {
                    // The body of this loop runs exactly once.
                    for (int i = 0; i < 1; i++)
                    {
                        // The header comes first, then one line per selected item, then a footer.
                        streamWriter.WriteLine(headerOfCSV());
                        #region NameOfColumn
                        foreach (EquipmentModel item in EquipmentListView)
                        {
                            // Unselected items are skipped entirely. Each selected item becomes
                            // one line, ended at the bottom of this block.
                            if (item.IsSelected == true)
                            {

                                // Row fields follow the order of headerOfCSV exactly, each
                                // followed by the separator. Values are written as they are,
                                // without quoting.
                                if (IdCheckBox == true)
                                {

                                    streamWriter.Write(item.Id);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (NameCheckBox == true)
                                {
                                    streamWriter.Write(item.Name);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (ModelCheckBox == true)
                                {
                                    streamWriter.Write(item.Model);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }

                                }
                                if (ProducerCheckBox == true)
                                {
                                    streamWriter.Write(item.Producer);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }

                                }
                                if (TypeCheckBox == true)
                                {
                                    // The type name is fetched from the database for each row.
                                    streamWriter.Write(dataBaseModel.GetNameType(item.Type));
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }

                                if (SerialNumberCheckBox == true)
                                {
                                    streamWriter.Write(item.SerialNumber);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (PriceCheckBox == true)
                                {
                                    streamWriter.Write(item.Price);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                // Boolean values are written as Tak or Nie rather than True or
                                // False.
                                if (ActiveCheckBox == true)
                                {
                                    if (item.Active == true)
                                    {
                                        streamWriter.Write("Tak");
                                    }
                                    else
                                    {
                                        streamWriter.Write("Nie");
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                #region Export SwitchCheckBox
                                #region purchaseDateCheckBox
                                if (PurchaseDateCheckBox == true)
                                {

                                    streamWriter.Write(item.PurchaseDate);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                #endregion
                                #region Start Warranty Date
                                if (StartWarrantyDateCheckBox == true)
                                {

                                    streamWriter.Write(item.StartWarrantyDate);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                #endregion
                                if (WarrantyPeriodCheckBox == true)
                                {
                                    // A lifetime warranty prints "Dożywotnia" whatever the counts
                                    // say. Otherwise, all three counts at 0 print "---".
                                    if (item.LifeTimeWarranty == false)
                                    {
                                        if (item.WarrantyPeriod == 0 && item.WarrantyPeriodDay == 0 && item.WarrantyPeriodYear == 0)
                                        {
                                            streamWriter.Write("---");
                                        }
                                        else
                                        {
                                            // Years, months and days become Polish phrases that
                                            // are joined directly, with each phrase carrying its
                                            // own spaces. Example: 1 year and 6 months give " 1
                                            // Rok 6 miesięcy ", and 2 years alone give "2 lata ".
                                            string years = "";
                                            string months = "";
                                            string days = "";
                                            if (item.WarrantyPeriodYear > 0)
                                            {
                                                if (item.WarrantyPeriodYear == 1)
                                                {
                                                    years = " 1 Rok ";
                                                }
                                                else if (item.WarrantyPeriodYear >= 2 && item.WarrantyPeriodYear < 5)
                                                {
                                                    years = item.WarrantyPeriodYear + " lata ";
                                                }
                                                else
                                                {
                                                    years = item.WarrantyPeriodYear + " lat ";
                                                }
                                            }
                                            // Month word: 1 takes "miesiąc"; 2 to 4 take
                                            // "miesiące"; counts above 20 ending in 2, 3 or 4 take
                                            // "miesiące" again; every other count takes
                                            // "miesięcy". Example: 12 gives "12 miesięcy " and 24
                                            // gives "24 miesiące ".
                                            if (item.WarrantyPeriod > 0)
                                            {
                                                if (item.WarrantyPeriod == 1)
                                                {
                                                    months = " 1 miesiąc ";
                                                }
                                                else if (item.WarrantyPeriod >= 2 && item.WarrantyPeriod < 5)
                                                {
                                                    months = item.WarrantyPeriod + " miesiące ";
                                                }
                                                else if (item.WarrantyPeriod > 20 && (item.WarrantyPeriod % 10 == 2 || item.WarrantyPeriod % 10 == 3 || item.WarrantyPeriod % 10 == 4))
                                                {
                                                    months = item.WarrantyPeriod + " miesiące ";
                                                }
                                                else
                                                {
                                                    months = item.WarrantyPeriod + " miesięcy ";
                                                }
                                            }
                                            // Days use "dzień" only for exactly 1 and "dni" for
                                            // any other positive count; 0 days add nothing.
                                            if (item.WarrantyPeriodDay > 0)
                                            {
                                                if (item.WarrantyPeriodDay == 1)
                                                {
                                                    days += " 1 dzień";
                                                }
                                                else
                                                {
                                                    days += item.WarrantyPeriodDay + " dni";
                                                }
                                            }
                                            streamWriter.Write(years + months + days);
                                        }

                                    }
                                    else
                                    {
                                        streamWriter.Write("Dożywotnia");
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (EndOfWarrantyCheckBox == true)
                                {
                                    // Uses the same tests as the period column: "∞" for a lifetime
                                    // warranty and "Brak gwarancji" when all counts are 0.
                                    if (item.LifeTimeWarranty == true)
                                    {
                                        streamWriter.Write("∞");
                                    }
                                    else if (item.WarrantyPeriodYear == 0 && item.WarrantyPeriod == 0 && item.WarrantyPeriodDay == 0)
                                    {
                                        streamWriter.Write("Brak gwarancji");
                                    }
                                    else
                                    {
                                        streamWriter.Write(item.EndOfWarranty);
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }

                                if (TypeOfWarrantyCheckBox == true)
                                {
                                    streamWriter.Write(dataBaseModel.GetNameTypeOfWarranty(item.TypeOfWarranty));
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                #region Whether Is Warranty Card
                                if (WhetherIsWarrantyCardCheckBox == true)
                                {
                                    if (item.WhetherIsWarrantyCard == true)
                                    {
                                        streamWriter.Write("Tak");
                                    }
                                    else
                                    {
                                        streamWriter.Write("Nie");
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                #endregion

                                if (ExtendedWarrantyCheckBox == true)
                                {

                                    if (item.ExtendedWarranty == true)
                                    {
                                        streamWriter.Write("Tak");
                                    }
                                    else
                                    {
                                        streamWriter.Write("Nie");
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (TimeExtendedCheckBox == true)
                                {
                                    // 0 months prints just "0" with no word. 1 gives "1 miesiąc",
                                    // 3 gives "3 miesiące", 12 gives "12 miesięcy" and 23 gives
                                    // "23 miesiące".
                                    string month = "";
                                    if (item.TimeExtendedWarranty == 1)
                                    {
                                        month = " miesiąc";
                                    }
                                    else if (item.TimeExtendedWarranty >= 2 && item.TimeExtendedWarranty < 5)
                                    {
                                        month = " miesiące";
                                    }
                                    else if (item.TimeExtendedWarranty > 20 && (item.TimeExtendedWarranty % 10 == 2 || item.TimeExtendedWarranty % 10 == 3 || item.TimeExtendedWarranty % 10 == 4))
                                    {
                                        month = " miesiące";
                                    }
                                    else if (item.TimeExtendedWarranty != 0)
                                    {
                                        month = " miesięcy";
                                    }
                                    streamWriter.Write(item.TimeExtendedWarranty + month);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (AccessoriesCheckBox == true)
                                {
                                    streamWriter.Write(item.Accessories);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (WhatIsIncludedInWarrantyCheckBox == true)
                                {
                                    streamWriter.Write(item.WhatIsIncludedInWarranty);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (CommentCheckBox == true)
                                {
                                    streamWriter.Write(item.Comment);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (WhereIsReceiptCheckBox == true)
                                {
                                    streamWriter.Write(item.WhereIsReceipt);
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }

                                if (InsuranceCheckBox == true)
                                {
                                    // Insured column, written as Tak or Nie from item.Insurance,
                                    // before the optional policy block.
                                    if (item.Insurance == true)
                                    {
                                        streamWriter.Write("Tak");
                                    }
                                    else
                                    {
                                        streamWriter.Write("Nie");
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (InsuranceCheckBox == true && policyColumns == true)
                                {
                                    // GetInsurance(item.Id) is followed by reads of the policy
                                    // properties. Values are written only for insured items, but
                                    // every separator is always written, so an uninsured row gets
                                    // seven empty fields and later columns stay aligned with the
                                    // header.
                                    dataBaseModel.GetInsurance(item.Id);
                                    if (item.Insurance == true)
                                    {
                                        streamWriter.Write(dataBaseModel.Underwriter);
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                    if (item.Insurance == true)
                                    {
                                        streamWriter.Write(dataBaseModel.PolicyNumber);
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                    if (item.Insurance == true)
                                    {
                                        streamWriter.Write(dataBaseModel.StartDateInsurance);
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                    if (item.Insurance == true)
                                    {
                                        streamWriter.Write(dataBaseModel.InsurancePeriod);
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                    if (item.Insurance == true)
                                    {
                                        streamWriter.Write(dataBaseModel.EndOfInsurance);
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                    if (item.Insurance == true)
                                    {
                                        streamWriter.Write(dataBaseModel.InsuranceCoverage);
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                    if (item.Insurance == true)
                                    {
                                        streamWriter.Write(dataBaseModel.AdditionalInformation);
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                }
                                if (RepairsCheckBox == true)
                                {
                                    // Tak or Nie per item. The repair groups after it are written
                                    // only as many times as this item was repaired, so a row can
                                    // be shorter than the header.
                                    if (dataBaseModel.ItWasServicing(item.Id) == true)
                                    {
                                        streamWriter.Write("Tak");
                                    }
                                    else
                                    {
                                        streamWriter.Write("Nie");
                                    }
                                    if (PipeRadioButton == true)
                                    {
                                        streamWriter.Write("|");
                                    }
                                    else if (SemicolonRadioButton == true)
                                    {
                                        streamWriter.Write(";");
                                    }
                                    // The repair count and the id list are queried again on every
                                    // pass. repairIds[j] requires the id list to have at least as
                                    // many entries as HowManyTimesBeenUnderRepairs returns.
                                    for (int j = 0; j < dataBaseModel.HowManyTimesBeenUnderRepairs(item.Id); j++)
                                    {
                                        BindingList<int> repairIds = new BindingList<int>();
                                        repairIds = dataBaseModel.GetListIdOfRepairs(item.Id);
                                        // The result of GetRepairs(repairIds[j]) is written
                                        // directly, and the following reads of WhyItWasUnderRepair
                                        // and the other repair properties use the same
                                        // dataBaseModel, so they reflect whatever that call left
                                        // there.
                                        streamWriter.Write(dataBaseModel.GetRepairs(repairIds[j]));
                                        if (PipeRadioButton == true)
                                        {
                                            streamWriter.Write("|");
                                        }
                                        else if (SemicolonRadioButton == true)
                                        {
                                            streamWriter.Write(";");
                                        }
                                        streamWriter.Write(dataBaseModel.WhyItWasUnderRepair);
                                        if (PipeRadioButton == true)
                                        {
                                            streamWriter.Write("|");
                                        }
                                        else if (SemicolonRadioButton == true)
                                        {
                                            streamWriter.Write(";");
                                        }
                                        streamWriter.Write(dataBaseModel.DateDispatchToGuarantor);
                                        if (PipeRadioButton == true)
                                        {
                                            streamWriter.Write("|");
                                        }
                                        else if (SemicolonRadioButton == true)
                                        {
                                            streamWriter.Write(";");
                                        }
                                        // The two yes/no repair fields are written as Tak or Nie,
                                        // like the other flags.
                                        if (dataBaseModel.IsEquipmentComeBack == true)
                                        {
                                            streamWriter.Write("Tak");
                                        }
                                        else
                                        {
                                            streamWriter.Write("Nie");
                                        }
                                        if (PipeRadioButton == true)
                                        {
                                            streamWriter.Write("|");
                                        }
                                        else if (SemicolonRadioButton == true)
                                        {
                                            streamWriter.Write(";");
                                        }
                                        streamWriter.Write(dataBaseModel.DateOfRepairsByOwner);
                                        if (PipeRadioButton == true)
                                        {
                                            streamWriter.Write("|");
                                        }
                                        else if (SemicolonRadioButton == true)
                                        {
                                            streamWriter.Write(";");
                                        }
                                        if (dataBaseModel.CalculateTimeWithoutAccessToObject == true)
                                        {
                                            streamWriter.Write("Tak");
                                        }
                                        else
                                        {
                                            streamWriter.Write("Nie");
                                        }
                                        if (PipeRadioButton == true)
                                        {
                                            streamWriter.Write("|");
                                        }
                                        else if (SemicolonRadioButton == true)
                                        {
                                            streamWriter.Write(";");
                                        }
                                    }
                                }
                                #endregion
                                // Ends the current item's line.
                                streamWriter.WriteLine();
                            }
                        }
                        #endregion
                        
                        // Footer: an empty line, a dashed rule, and a credit line written without
                        // a trailing newline.
                        streamWriter.WriteLine();
                        streamWriter.WriteLine("------------------------------------------------------------------------------------------------------------------------------");
                        streamWriter.Write("Wygenerowano za pomocą programu PilnujGwarancji");
                    }
                    
                }
                // Reached only after the writer has been disposed, so the file is complete when
                // true is returned.
                return true;
            }
            catch (Exception ex)
            {
                // P043 identifies this failure in the TryProblems log. The caller only learns that
                // the export failed.
                TryProblems tryProblems = new TryProblems(ex, "P043");
                tryProblems.Save();
                return false;
            } 
        }
        #endregion

        #region Export to Excel file bool
        /// <summary>
        /// Return key about can I export to Excel?
        /// </summary>
        /// <returns></returns>
        private bool exportToExcel()
        {
            // These lines run before the try block and outside its catch, so an exception from
            // these database queries leaves this method, and GoToEnd, instead of returning false.
            DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
            // alphabet[count].Alphabet gives the column letters for the zero-based column number
            // count. Joined with a row number, it forms a cell address like the "A1" used for
            // styling.
            Model.Alphabet alphabet = new Model.Alphabet();
            // Largest repair count among the selected items, found the same way as in headerOfCSV.
            // It sizes the per-repair letter arrays and sets the number of repair header groups.
            int howManyMax = 0;
            foreach (EquipmentModel item in EquipmentListView)
            {
                if (item.IsSelected == true)
                {
                    int howMany = dataBaseModel.HowManyTimesBeenUnderRepairs(item.Id);
                    if (howManyMax < howMany)
                    {
                        howManyMax = howMany;
                    }
                }
               
            }
            //variable
            #region date
            string purchaseDateColumn = "0";
            // "0" marks a date column that is not present. When a column is written, its letters
            // replace the marker, and the styling step applies a date format to that column from
            // row 2 onward.
            string startWarrantyDateColumn = "0",
                   endofWarranty = "0",
                   startInsuranceColumn = "0",
                   endOfInsuranceColumn = "0",
                   dateDispatchToGuarantor = "0",
                   dateOfRepairsByOwner = "0";
            // One entry per repair group. Entries stay null unless the repair header groups are
            // written, and the styling loop checks for that.
            string[] datedispatch = new string[howManyMax];
            string[] dateOfRepair = new string[howManyMax];
            #endregion
            string insuranceColumn = "0";
            string repaitsColumn = "0";
            string[] repair = new string[howManyMax];
            // The workbook is built in memory and only SaveAs at the end writes it to PathFile, so
            // a failure before that point writes nothing to PathFile.
            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(new System.IO.MemoryStream()))
            {
                // All data goes to one worksheet. Row 1 holds the titles and data starts at row 2.
                var workSheet = package.Workbook.Worksheets.Add("Przedmioty");
                try
                {
                    #region Header
                    // count is the next free column number; each ticked column takes one and
                    // increments it. The Excel order differs from CSV: the date and warranty
                    // columns come right after Producer, then Type, Price and SerialNumber, and
                    // Active comes near the end after Comment. The content loop below must keep
                    // this same order.
                    int count = 0;
                    if (IdCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Nr";
                        count++;
                    }
                    if (NameCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Nazwa";
                        count++;
                    }
                    if (ModelCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Model";
                        count++;
                    }
                    if (ProducerCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Producent";
                        count++;
                    }
                    if (PurchaseDateCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Data zakupu";
                        // The letters of each date column are kept here for the format step.
                        purchaseDateColumn = alphabet[count].Alphabet;
                        count++;
                    }

                    if (StartWarrantyDateCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Data rozpoczęcia gwarancji";
                        startWarrantyDateColumn = alphabet[count].Alphabet;
                        count++;
                    }
                    if (WarrantyPeriodCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Okres gwarancji";
                        count++;
                    }
                    if (EndOfWarrantyCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Koniec gwarancji";
                        endofWarranty = alphabet[count].Alphabet;
                        count++;
                    }
                    if (TypeCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Typ";
                        count++;
                    }
                    if (PriceCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Cena";
                        count++;
                    }
                    if (SerialNumberCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Numer Seryjny";
                        count++;
                    }
                    if (WhatIsIncludedInWarrantyCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Co obejmuje gwarancja";
                        count++;
                    }
                    if (ExtendedWarrantyCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Przedłużona gwarancja";
                        count++;
                    }
                    if (TimeExtendedCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "O ile została przedłużona";
                        count++;
                    }
                    if (TypeOfWarrantyCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Typ gwarancji";
                        count++;
                    }
                    if (WhetherIsWarrantyCardCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Czy dołączono karte gwarancyjną";
                        count++;
                    }
                    if (AccessoriesCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Akcesoria";
                        count++;
                    }
                    if (CommentCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Opis";
                        count++;
                    }
                    if (ActiveCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Aktywny";
                        count++;
                    }
                    if (WhereIsReceiptCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Gdzie jest dowód zakupu";
                        count++;
                    }
                    if (InsuranceCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Ubezpieczony";
                        insuranceColumn = alphabet[count].Alphabet;
                        count++;
                    }
                   
                    // itIsInsured is true when at least one selected item is insured. The seven
                    // policy titles need this and the database's ItIsInsured() as well, so, unlike
                    // CSV, a workbook with no insured selected item gets no policy columns.
                    bool itIsInsured = false;
                    foreach(EquipmentModel item in EquipmentListView)
                    {
                        if(item.IsSelected == true && item.Insurance == true)
                        {
                            itIsInsured = true;
                        }
                    }
                    if (InsuranceCheckBox == true)
                    {
                        if (itIsInsured == true)
                        {
                            if (dataBaseModel.ItIsInsured() == true)
                            {
                                //Cos ubezpieczone i w polisie
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Ubezpieczyciel";
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Nr polisy";
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Data rozpoczęcia ubezpieczenia";
                                startInsuranceColumn = alphabet[count].Alphabet;
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Okres trwania ubezpieczenia";
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Koniec ubezpieczenia";
                                endOfInsuranceColumn = alphabet[count].Alphabet;
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Zakres ubezpieczenia";
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Dodatkowe informacje";
                                count++;
                            }
                        }
                    }

                    if (RepairsCheckBox == true)
                    {
                        workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Było w naprawie ?";
                        repaitsColumn = alphabet[count].Alphabet;
                        count++;
                    }
                    // Besides the ticked box, repair groups need at least one selected item that
                    // was ever serviced. This loop queries the database once per selected item.
                    bool itWasUnderRepair = false;
                    foreach (EquipmentModel item in EquipmentListView)
                    {
                        if (item.IsSelected == true && dataBaseModel.ItWasServicing(item.Id) == true)
                        {
                            itWasUnderRepair = true;
                        }
                    }
                    if (RepairsCheckBox == true)
                    {
                        if (itWasUnderRepair == true)
                        {
                            // Each of the howManyMax groups has six titles. The letters of each
                            // group's name, dispatch date and owner date columns are stored for
                            // later styling. Example: with count at 10 and howManyMax 2, the
                            // groups start at column numbers 10 and 16.
                            for (int i = 0; i < howManyMax; i++)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Nazwa naprawy";
                                repair[i] = alphabet[count].Alphabet;
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Dlaczego było w naprawie";
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Data wysyłki do gwaranta";
                                datedispatch[i] = alphabet[count].Alphabet;
                                
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Czy przedmiot wrócił z naprawy";
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Data odbioru przez właściciela";
                                dateOfRepair[i] = alphabet[count].Alphabet;
                                count++;
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + 1].Value = "Doliczony czas bez dostępu do przedmiotu";
                                count++;
                            }
                        }
                    }
                    #endregion

                    #region Content
                    // Row 2 is the first data row. howManyColumns keeps the widest row seen, which
                    // sets the width of the striping.
                    int howManyRow = 2;
                    int howManyColumns = 0;
                    foreach (EquipmentModel item in EquipmentListView)
                    {
                        if (item.IsSelected == true)
                        {
                            // Each item starts again at column 0 and fills its columns in the
                            // header's order.
                            count = 0;
                            #region IdColumn
                            if (IdCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.Id;
                                count++;
                            }
                            #endregion

                            #region NameColumn
                            if (NameCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.Name;
                                count++;
                            }
                            #endregion

                            #region ModelColumn
                            if (ModelCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.Model;
                                count++;
                            }
                            #endregion

                            //Kolumna producent
                            if (ProducerCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.Producer;
                                count++;
                            }

                            #region Kolumna Data Zakupu
                            if (PurchaseDateCheckBox == true)
                            {
                                // The date is stored as the cell value, and the format step later
                                // gives this column a short date pattern.
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.PurchaseDate;
                                count++;
                            }
                            #endregion

                            #region StartWarrantyDate
                            if (StartWarrantyDateCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.StartWarrantyDate;
                                count++;
                            }
                            #endregion
                            #region KolumnaGwarancja
                            // The warranty text is built exactly as in exportToCSV, with the same
                            // Polish word rules.
                            if (WarrantyPeriodCheckBox == true)
                            {
                                if (item.LifeTimeWarranty == false)
                                {
                                    if (item.WarrantyPeriod == 0 && item.WarrantyPeriodDay == 0 && item.WarrantyPeriodYear == 0)
                                    {
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "---";
                                    }
                                    else
                                    {
                                        string years = "";
                                        string months = "";
                                        string days = "";
                                        if (item.WarrantyPeriodYear > 0)
                                        {
                                            if (item.WarrantyPeriodYear == 1)
                                            {
                                                years = " 1 Rok ";
                                            }
                                            else if (item.WarrantyPeriodYear >= 2 && item.WarrantyPeriodYear < 5)
                                            {
                                                years = item.WarrantyPeriodYear + " lata ";
                                            }
                                            else
                                            {
                                                years = item.WarrantyPeriodYear + " lat ";
                                            }
                                        }
                                        if (item.WarrantyPeriod > 0)
                                        {
                                            if (item.WarrantyPeriod == 1)
                                            {
                                                months = " 1 miesiąc ";
                                            }
                                            else if (item.WarrantyPeriod >= 2 && item.WarrantyPeriod < 5)
                                            {
                                                months = item.WarrantyPeriod + " miesiące ";
                                            }
                                            else if (item.WarrantyPeriod > 20 && (item.WarrantyPeriod % 10 == 2 || item.WarrantyPeriod % 10 == 3 || item.WarrantyPeriod % 10 == 4))
                                            {
                                                months = item.WarrantyPeriod + " miesiące ";
                                            }
                                            else
                                            {
                                                months = item.WarrantyPeriod + " miesięcy ";
                                            }
                                        }
                                        if (item.WarrantyPeriodDay > 0)
                                        {
                                            if (item.WarrantyPeriodDay == 1)
                                            {
                                                days += " 1 dzień";
                                            }
                                            else
                                            {
                                                days += item.WarrantyPeriodDay + " dni";
                                            }
                                        }
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = years + months + days;
                                    }
                                }
                                else
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Dożywotnia";
                                }
                                count++;
                            }
                            #endregion
                            #region KolumnaKoniecGwarancji
                            if (EndOfWarrantyCheckBox == true)
                            {
                                if (item.LifeTimeWarranty == true)
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "∞";
                                }
                                else if (item.WarrantyPeriodYear == 0 && item.WarrantyPeriod == 0 && item.WarrantyPeriodDay == 0)
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Brak gwarancji";
                                }
                                else
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.EndOfWarranty;
                                }
                                count++;
                            }
                            #endregion
                            #region KolumnaTyp
                            if (TypeCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.GetNameType(item.Type);
                                count++;
                            }
                            #endregion

                            #region KolumnaCena
                            if (PriceCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.Price;
                                count++;
                            }
                            #endregion
                            #region KolumnaSerialNumber
                            if (SerialNumberCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.SerialNumber;
                                count++;
                            }
                            #endregion
                            #region WhatIsIncludedInWarranty
                            if (WhatIsIncludedInWarrantyCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.WhatIsIncludedInWarranty;
                                count++;
                            }
                            #endregion

                            #region ExtendedWarrantyCheckBox =przedłużona gwarancja
                            // Both branches advance count, so the column is filled with either Tak
                            // or Nie.
                            if (ExtendedWarrantyCheckBox == true)
                            {
                                if (item.ExtendedWarranty == true)
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Tak";
                                    count++;
                                }
                                else
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Nie";
                                    count++;
                                }
                            }
                            #endregion

                            #region TimeExtendedCheckBox = Czas przedłużonej gwarancji
                            if (TimeExtendedCheckBox == true)
                            {
                                string month = "";
                                if (item.TimeExtendedWarranty == 1)
                                {
                                    month = " miesiąc";
                                }
                                else if (item.TimeExtendedWarranty >= 2 && item.TimeExtendedWarranty < 5)
                                {
                                    month = " miesiące";
                                }
                                else if (item.TimeExtendedWarranty > 20 && (item.TimeExtendedWarranty % 10 == 2 || item.TimeExtendedWarranty % 10 == 3 || item.TimeExtendedWarranty % 10 == 4))
                                {
                                    month = " miesiące";
                                }
                                else if (item.TimeExtendedWarranty != 0)
                                {
                                    month = " miesięcy";
                                }
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.TimeExtendedWarranty + month;
                                count++;
                            }
                            #endregion

                            #region KolumnaTypGwarancji
                            if (TypeOfWarrantyCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.GetNameTypeOfWarranty(item.TypeOfWarranty);
                                count++;
                            }
                            #endregion

                            #region WhetherIsWarrantyCard
                            if (WhetherIsWarrantyCardCheckBox == true)
                            {
                                if (item.WhetherIsWarrantyCard == true)
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Tak";
                                    count++;
                                }
                                else
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Nie";
                                    count++;
                                }
                            }
                            #endregion
                            #region AccessoriesCheckBox
                            if (AccessoriesCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.Accessories;
                                count++;
                            }
                            #endregion
                            #region CommentCheckBox
                            if (CommentCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.Comment;
                                count++;
                            }
                            #endregion
                            #region ActiveCheckBox
                            if (ActiveCheckBox == true)
                            {
                                if (item.Active == true)
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Tak";
                                    count++;
                                }
                                else
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Nie";
                                    count++;
                                }
                            }
                            #endregion
                            #region WhereIsReceiptCheckBox
                            if (WhereIsReceiptCheckBox == true)
                            {
                                workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = item.WhereIsReceipt;
                                count++;
                            }
                            #endregion
                            // A separate DataBaseModel, used only for the Tak/Nie servicing test
                            // below. A new one is created for each selected item.
                            DataBaseModel dataBaseModel1 = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                            #region InsuranceCheckBox
                            if (InsuranceCheckBox == true)
                            {
                                if (item.Insurance == true)
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Tak";
                                    count++;
                                }
                                else
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Nie";
                                    count++;
                                }
                                // GetInsurance(item.Id) runs for every row before the policy
                                // properties are read. Only insured items get the seven policy
                                // cells, and their start date is written as a short date string.
                                dataBaseModel.GetInsurance(item.Id);
                                if (dataBaseModel.ItIsInsured() == true)
                                {
                                    if (item.Insurance == true)
                                    {
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.Underwriter;
                                        count++;
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.PolicyNumber;
                                        count++;
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.StartDateInsurance.ToShortDateString();
                                        count++;
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.InsurancePeriod;
                                        count++;
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.EndOfInsurance;
                                        count++;
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.InsuranceCoverage;
                                        count++;
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.AdditionalInformation;
                                        count++;
                                    }
                                }
                            }
                            // When repairs follow, the header has the policy block and the item is
                            // not insured, count jumps seven cells, the width of that block. This
                            // puts the repair cells under the same letters as in insured rows.
                            if(RepairsCheckBox == true && InsuranceCheckBox == true && itIsInsured && dataBaseModel.ItWasServicing(item.Id) == true && item.Insurance == false)
                            {
                                count = count + 7;
                            }
                            else if(RepairsCheckBox == true && InsuranceCheckBox == true && itIsInsured && dataBaseModel.ItWasServicing(item.Id) == false && item.Insurance == false)
                            {
                                count = count + 7;
                            }
                                #endregion
                                #region Was It Servicing
                                if (RepairsCheckBox == true)
                            {
                                // Tak or Nie per item, placed in the column whose letters were
                                // kept in repaitsColumn.
                                if (dataBaseModel1.ItWasServicing(item.Id) == true)
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Tak";
                                    count++;
                                }
                                else
                                {
                                    workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Nie";
                                    count++;
                                }
                            }
                            if (RepairsCheckBox == true)
                            {
                                // A third DataBaseModel lists this item's repair ids. The loop
                                // writes six cells per id, so each row gets as many groups as the
                                // item has repairs, not howManyMax.
                                DataBaseModel dataBaseModel2 = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                                if (dataBaseModel2.ItWasServicing(item.Id) == true)
                                {
                                    BindingList<int> repairIds = new BindingList<int>();
                                    repairIds = dataBaseModel2.GetListIdOfRepairs(item.Id);
                                    for (int i = 0; i < repairIds.Count; i++)
                                    {
                                        // GetRepairs and the detail reads that follow must use the
                                        // same instance, because the details are read from its
                                        // properties after the call.
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.GetRepairs(repairIds[i]);
                                        count++;
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.WhyItWasUnderRepair;
                                        count++;
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.DateDispatchToGuarantor.ToShortDateString();
                                        count++;
                                        if (dataBaseModel.IsEquipmentComeBack == true)
                                        {
                                            workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Tak";
                                        }
                                        else
                                        {
                                            workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Nie";
                                        }
                                        count++;
                                        workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = dataBaseModel.DateOfRepairsByOwner.ToShortDateString();
                                        count++;
                                        if (dataBaseModel.CalculateTimeWithoutAccessToObject == true)
                                        {
                                            workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Tak";
                                        }
                                        else
                                        {
                                            workSheet.Cells[alphabet[count].Alphabet.ToString() + howManyRow].Value = "Nie";
                                        }
                                        count++;
                                    }
                                }
                            }
                           
                            // Tracks the widest row for the stripe range below. Rows with more
                            // repairs are wider.
                            if (count > howManyColumns)
                            {
                                howManyColumns = count;
                            }
                           
                            #endregion

                            howManyRow++;
                        }
                    }
                    #endregion

                    #region Stylowanie
                    // Styles row 1 from column A to the last letters that alphabet provides: bold
                    // dark red Calibri 12, centred, with the columns of that range auto-fitted.
                    using (var range = workSheet.Cells[("A1:" + alphabet[alphabet.Count - 1].Alphabet) + 1])
                    {
                        range.Style.Font.SetFromFont(new System.Drawing.Font("Calibri", 12, System.Drawing.FontStyle.Bold));
                        range.Style.Font.Color.SetColor(System.Drawing.Color.DarkRed);
                        range.AutoFitColumns();
                        range.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    }
                    #region tła kolumn
                    // Even rows starting at 2 get a light gray fill across the widest row's
                    // columns. Example: data in rows 2 to 5 with howManyColumns 8 shades rows 2
                    // and 4 from A to the eighth column's letters.
                    for (int i = 2; i < howManyRow; i++)
                    {
                        if (i % 2 == 0)
                        {
                            using (var range = workSheet.Cells["A" + i + ":" + alphabet[howManyColumns-1].Alphabet + i])
                            {
                                range.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                                range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                            }
                        }
                    }
                    #endregion
                    #region Changing data columns
                    // Each remembered date column gets the current culture's short date pattern on
                    // rows 2 to howManyRow - 1. The "0" marker skips columns that were not
                    // written.
                    if (purchaseDateColumn != "0")
                    {
                        using (var range = workSheet.Cells[purchaseDateColumn + "2:" + purchaseDateColumn + (howManyRow-1)])
                        {
                            range.Style.Numberformat.Format = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                        }
                    }
                    if (startWarrantyDateColumn != "0")
                    {
                        using (var range = workSheet.Cells[startWarrantyDateColumn + "2:" + startWarrantyDateColumn + (howManyRow-1)])
                        {
                            range.Style.Numberformat.Format = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                        }
                    }
                    if (endofWarranty != "0")
                    {
                        using (var range = workSheet.Cells[endofWarranty + "2:" + endofWarranty + (howManyRow-1)])
                        {
                            range.Style.Numberformat.Format = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                        }
                    }
                    if (startInsuranceColumn != "0")
                    {
                        using (var range = workSheet.Cells[startInsuranceColumn + "2:" + startInsuranceColumn + (howManyRow - 1)])
                        {
                            range.Style.Numberformat.Format = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                        }
                    }
                    if (endOfInsuranceColumn != "0")
                    {
                        using (var range = workSheet.Cells[endOfInsuranceColumn + "2:" + endOfInsuranceColumn + (howManyRow - 1)])
                        {
                            range.Style.Numberformat.Format = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                        }
                    }
                    #region InsuranceColumn
                    // The insured and serviced yes/no columns get a gray fill over the data rows.
                    if (insuranceColumn != "0")
                    {
                        using (var range = workSheet.Cells[insuranceColumn+ 2 + ":" + insuranceColumn+ (howManyRow-1)])
                        {
                            range.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                            range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Gray);
                        }
                    }
                    #endregion
                    #region ServicingColumn
                    if (repaitsColumn!= "0")
                    {
                        using (var range = workSheet.Cells[repaitsColumn + 2 + ":" + repaitsColumn + (howManyRow-1)])
                        {
                            range.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                            range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Gray);
                        }
                    }
                    #endregion
                    // For each repair group, the dispatch and owner date columns get the date
                    // pattern and the repair name column gets the gray fill. All three letters are
                    // stored in the same header loop, so a null datedispatch entry means the whole
                    // group is absent.
                    for (int i = 0; i < howManyMax; i++)
                    {
                        if (datedispatch[i] != "0" && datedispatch[i] != null)
                        {
                            using (var range = workSheet.Cells[datedispatch[i] + "2:" + datedispatch[i] + (howManyRow-1)])
                            {
                                range.Style.Numberformat.Format = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                            }
                        }
                        if(dateOfRepair[i] != "0" && datedispatch[i] != null)
                        {
                            using (var range = workSheet.Cells[dateOfRepair[i] + "2:" + dateOfRepair[i] + (howManyRow-1)])
                            {
                                range.Style.Numberformat.Format = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                            }
                        }
                        if(repair[i] != "0" && datedispatch[i] != null)
                        {
                            using (var range = workSheet.Cells[repair[i] + 2 + ":" + repair[i] + (howManyRow-1)])
                            {
                                range.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                                range.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Gray);
                            }
                        }
                    }
                    #endregion
                    #endregion

                    #region Creator and some warning
                    // The credit line goes two rows below the last data row. Example: three items
                    // fill rows 2 to 4, howManyRow ends at 5, and the text lands in A7.
                    int finelRow = howManyRow + 2;
                    workSheet.Cells["A" + finelRow].Value = "Wygenerowano za pomocą PilnujGwarancji";
                    using (var range = workSheet.Cells["A" + finelRow])
                    {
                        range.Style.Font.Size = 12;
                        range.Style.Font.Bold = true;
                        range.Style.Font.Color.SetColor(System.Drawing.Color.SteelBlue);
                    }
                    #endregion
                    package.SaveAs(new System.IO.FileInfo(PathFile));
                    // Returns true only after SaveAs has written the workbook to PathFile.
                    return true;
                }
                catch (System.Exception ex)
                {
                    // Any failure inside the try, including SaveAs, is logged under P044 and
                    // reported as false.
                    TryProblems tryProblems = new TryProblems(ex, "P044");
                    tryProblems.Save();
                    return false;
                }
            }
        }
        #endregion
        #region Go to end - end of wizard is here
        /// <summary>
        /// End of wizard => Here the application is export list to selcted file
        /// </summary>
        public void GoToEnd()
        {
            // The end tab is selected and shown before the export runs; its text appears once
            // OkExport or FailExport is set. CSV is tried first if both types are true. With
            // neither type chosen, nothing is exported and both flags stay false.
            EndTabItemSelected = true;
            EndTabItemVisibility = true;
            // Both flags are cleared first so the text from a previous run does not stay on
            // screen.
            OkExport = false;
            FailExport = false;
            if (CSVFile == true)
            {
                if (exportToCSV() == true)
                {
                    OkExport = true;
                }
                else
                {
                    FailExport = true;
                }
            }
            else if (ExcelFile == true)
            {
                if (exportToExcel() == true)
                {
                    OkExport = true;
                }
                else
                {
                    FailExport = true;
                }
            }
            
            
        }
        #endregion
        #endregion

        #region Fields StatTab EndTab SelectTab WhatExportTab PathExportTab

        #region StartTab
        /// <summary>
        /// Selected flag of the start tab. The constructor and GoToStart set it true, and no code
        /// in this class sets it to false.
        /// </summary>
        public bool StartTabItemSelected
        {
            get
            {
                return _startTabItemSelected;
            }
            set
            {
                _startTabItemSelected = value;
                NotifyOfPropertyChange(() => StartTabItemSelected);
            }
        }
        #endregion

        #region EndTab
        /// <summary>
        /// Selected flag of the end tab. GoToEnd sets it true, and each of the four GoTo methods in
        /// the GoToWhere region clears it.
        /// </summary>
        public bool EndTabItemSelected
        {
            get
            {
                return _endTabItemSelected;
            }
            set
            {
                _endTabItemSelected = value;
                NotifyOfPropertyChange(() => EndTabItemSelected);
            }
        }
        #endregion

        #region SelectTab
        /// <summary>
        /// Selected flag of the item selection step. GoToSelectExport sets it true, and the other
        /// three GoTo methods clear it.
        /// </summary>
        public bool SelectTabItemSelected
        {
            get
            {
                return _selectTabItemSelected;
            }
            set
            {
                _selectTabItemSelected = value;
                NotifyOfPropertyChange(() => SelectTabItemSelected);
            }
        }
        #endregion

        #region WhatExportTab
        /// <summary>
        /// Selected flag of the what-to-export step. GoToWhatExport sets it true, and the other
        /// three GoTo methods clear it.
        /// </summary>
        public bool WhatExportTabItemSelected
        {
            get
            {
                return _whatExportTabItemSelected;
            }
            set
            {
                _whatExportTabItemSelected = value;
                NotifyOfPropertyChange(() => WhatExportTabItemSelected);
            }
        }
        #endregion

        #region PathExportTab
        /// <summary>
        /// Selected flag of the path step. GoToPathExport sets it true, and the other three GoTo
        /// methods clear it.
        /// </summary>
        public bool PathExportTabItemSelected
        {
            get
            {
                return _pathExportTabItemSelected;
            }
            set
            {
                _pathExportTabItemSelected = value;
                NotifyOfPropertyChange(() => PathExportTabItemSelected);
            }
        }
        #endregion
        #endregion
        #region Visibility Buttons
        #region SelectExportTabItemVisibility
        /// <summary>
        /// A tab is shown once the wizard reaches it or a later step, and hidden again when the
        /// user goes back to a step before it.
        /// </summary>
        public bool SelectExportTabItemVisibility
        {
            get
            {
                return _selectExportTabItemVisibility;
            }
            set
            {
                _selectExportTabItemVisibility = value;
                NotifyOfPropertyChange(() => SelectExportTabItemVisibility);
            }
        }
        #endregion
        #region WhatExportTabItemVisibility
        public bool WhatExportTabItemVisibility
        {
            get
            {
                return _whatExportTabItemVisibility;
            }
            set
            {
                _whatExportTabItemVisibility = value;
                NotifyOfPropertyChange(() => WhatExportTabItemVisibility);
            }
        }
        #endregion

        #region PathExportTabItemVisibility
        public bool PathExportTabItemVisibility
        {
            get
            {
                return _pathExportTabItemVisibility;
            }
            set
            {
                _pathExportTabItemVisibility = value;
                NotifyOfPropertyChange(() => PathExportTabItemVisibility);
            }
        }
        #endregion

        #region EndTabItemVisibility
        /// <summary>
        /// Only GoToEnd sets this true, and each GoTo method clears it.
        /// </summary>
        public bool EndTabItemVisibility
        {
            get
            {
                return _endTabItemVisibility;
            }
            set
            {
                _endTabItemVisibility = value;
                NotifyOfPropertyChange(() => EndTabItemVisibility);
            }
        }
        #endregion
        #endregion
        #region GoToWhere
        /// <summary>
        /// Moves to the path step. It selects that tab, shows the select, what-to-export and path
        /// tabs, and hides the end tab. The start tab's selected flag is not touched.
        /// </summary>
        public void GoToPathExport()
        {
            PathExportTabItemSelected = true;
            WhatExportTabItemSelected = false;
            SelectTabItemSelected = false;
            EndTabItemSelected = false;

            PathExportTabItemVisibility = true;
            WhatExportTabItemVisibility = true;
            SelectExportTabItemVisibility = true;
            EndTabItemVisibility = false;
        }
        /// <summary>
        /// Moves to the what-to-export step and shows it together with the select tab. The path and
        /// end tabs are hidden, so the user has to go forward again to reach them.
        /// </summary>
        public void GoToWhatExport()
        {
            WhatExportTabItemSelected = true;
            PathExportTabItemSelected = false;
            SelectTabItemSelected = false;
            EndTabItemSelected = false;
            WhatExportTabItemVisibility = true;
            SelectExportTabItemVisibility = true;
            PathExportTabItemVisibility = false;
            EndTabItemVisibility = false;
        }
        /// <summary>
        /// Moves to the item selection step. Of the four tabs with visibility flags, only the
        /// select tab stays visible.
        /// </summary>
        public void GoToSelectExport()
        {
            SelectTabItemSelected = true;
            PathExportTabItemSelected = false;
            WhatExportTabItemSelected = false;
            EndTabItemSelected = false;
            SelectExportTabItemVisibility = true;
            PathExportTabItemVisibility = false;
            WhatExportTabItemVisibility = false;
            EndTabItemVisibility = false;
        }
        /// <summary>
        /// Back to the start: selects the start tab and deselects and hides the other four. Column
        /// choices, file type and path are all kept.
        /// </summary>
        public void GoToStart()
        {
            StartTabItemSelected = true;
            SelectTabItemSelected = false;
            PathExportTabItemSelected = false;
            WhatExportTabItemSelected = false;
            EndTabItemSelected = false;
            SelectExportTabItemVisibility = false;
            PathExportTabItemVisibility = false;
            WhatExportTabItemVisibility = false;
            EndTabItemVisibility = false;
        }
        #endregion

        #region Close
        /// <summary>
        /// Close this Export Window
        /// </summary>
        public void Close()
        {
            // Closes the window through Screen.TryClose, as the Escape handler does.
            TryClose();
        }
        #endregion
    }
}
