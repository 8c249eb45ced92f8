using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text; 
using System.Windows; 
using System.Windows.Input;
using PilnujGwarancji.Classes; 
using PilnujGwarancji.Model;
using PilnujGwarancji.ViewValidations;

namespace PilnujGwarancji.ViewModels
{
    /// <summary>
    /// One window both adds an item and edits it after its first save, switching on addNewItem and
    /// added. Repairs and receipts are written to the database as soon as they are applied or
    /// browsed, while the item itself is written only in ButtonAdd_Click.
    /// </summary>
    class AddEquipmentViewModel : Caliburn.Micro.Screen 
    {

        DataBaseModel dataBaseModel;
        ReceiptDataBaseModel receiptDataBaseModel;
/// <summary>
/// wczytanie danych do comboBox'a
/// </summary>
        public virtual void ButtonCancel_Loaded()
        {
            //poprawniesc sortowania, bez tego, pewnego razu wybral pierwszy z brzegu parametr, mimo odpowiedniego wyboru przy updacie
            TypeSelectedChanged(0);
            TypeWarrantySelectedChanged(0);

        }

        public BindingList<string> TypeOfEquipmentList { get; set; } = new BindingList<string>();
        public BindingList<string> TypeOfWarrantyList { get; set; } = new BindingList<string>();
        //zmienne ////////////////////////////&////////////////////////////////
        int _Id; //id

        string _Name = ""; //Nazwa 
        DateTime _PurchaseDate = DateTime.Today;//data zakupu 
        DateTime _StartWarrantyDate = DateTime.Today;//data startu gwarancji
        string _Model = ""; //model
        string _Producer = "";//producent
        string _SerialNumber = ""; //numer seryjny
        string _Price = "0";//cena
        string _WarrantyPeriod = "0";//okres gwarancji
        /// <summary>
        /// Shared by WarrantyPeriod and AllWarrantyPeriod; whichever of those setters ran last
        /// holds the value, and setting either one to "0" zeroes it for both.
        /// </summary>
        int _WarrantyPeriodInt = 0; //liczba int okres gwarancji 
        bool _ExtendedWarranty = false;// zmienna tak/nie czy gwarancja jest wydłużona CheckBox
        string _endOfWarranty;//koniec gwarancji
        string _Comment = "";//komentarze
        string _Accessories = ""; //wyposażenie
        bool _Active = true;//aktywność 
        string _WhatIsIncludedInWarranty = ""; //zakres gwarancji
        string _TimeExtendedWarranty;//pole tekstowe Time extended warranty słowo
        /// <summary>
        /// Lower bound for the purchase date; an earlier pick is replaced by today.
        /// </summary>
        DateTime datamin = new DateTime(1990, 1, 1);
        int _TimeExtendedWarrantyInt = 0;//pole tekstowe Time extended warranty zmienna int
        /// <summary>
        /// False until the first successful save; Closing uses it to choose between comparing with
        /// the defaults and comparing with the isSaved snapshot.
        /// </summary>
        protected bool addNewItem = false;//wchodzimy w edycję
        /// <summary>
        /// A relative Data Source, resolved against the current directory. dataBaseModel and
        /// receiptDataBaseModel receive this string once in the constructor, while the person and
        /// firm lists read it again on every refresh.
        /// </summary>
        string _DataBase = "Data Source=Data.db; Version=3;pooling=true;";//baza danych ścieżka
        string _WhereIsReceipt = "";
        DateTime _totayDateTime;
        bool _WhetherIsWarrantyCard;//czy dane pochodzą z karty gwarancyjnej
        int _Type;
        int _TypeOfWarranty;
        bool _receiptVisible = false;
        /// <summary>
        /// Public so SelectReceiptViewModel, which receives this instance, can set it; a value
        /// above 0 means a receipt is chosen.
        /// </summary>
        public int SelectedReceipt = 0;
        byte[] _receipt;
        byte[] _receiptThumbnail;
        bool _insurance;
        /// <summary>
        /// False until the first insert; after that, saves call Update for the same ID.
        /// </summary>
        protected bool added = false;
        string _nameReceipt = "";
        int _receiptInt;
        int _receiptThumbnailWidth = 0;
        int _receiptThumbnailHeight = 0;

        string _WarrantyPeriodYear= "0";//okres gwarancji(rok)
        string _WarrantyPeriodDay = "0";//okres gwarancji(dzień)
        string _AllWarrantyPeriod= "0";//okres gwarancji(zbiorczo) 
        string _AllWarrantyPeriodYear = "0";//okres gwarancji(rok)
        /// <summary>
        /// Shared by WarrantyPeriodYear and AllWarrantyPeriodYear in the same way.
        /// </summary>
        int _WarrantyPeriodYearInt = 0;//okres gwarancji(rok) jako int
        /// <summary>
        /// Written only by WarrantyPeriodDay, which belongs to the collective mode.
        /// </summary>
        int _WarrantyPeriodDayInt = 0;//okres gwarancji(dzień) jako int
        //decyzje jaki okres gwarancji wybrał użytkownik
        bool _warrantyPeriodYearRadioButton;//opisane wyżej
        bool _warrantyPeriodAllRadioButton;//opisane wyżej
        bool _lifeTimeWarrantyPeriodRadioButton;//opisane wyżej
        bool _warrantyPeriodIsEnabled;//czy door do wprowadzania 3 cfyr(dni) jest widoczna
        bool _warrantyPeriodYearIsEnabled;//czy door do wprowadzania 3 cfyr(lata) jest widoczna
        bool _warrantyPeriodAllIsEnabled;//czy door do wprowadzania 3 cfyr(zbiorczo) jest widoczna

        bool _warrantyPeriodRadioButton = true;//okres gwarancji (dni)

        DateTime _dateDispatchToGuarantor = DateTime.Today;//data wysyłki do gwaranta
        DateTime _dateOfRepairsByOwner = DateTime.Today;//data serwisu 
        bool _selectRepairsIsEnable;//czy lista z nazwami serwisów jest dostepna
        bool _repairsVisibility;//czy podawanie daty naprawy jest dostępne
        int _selectRepairsListSelectedIndex = -1;//Index o wybranego elementu na liscię 
        bool _calculateTimeWithoutAccessToObject;//czy uwczględniać w czasie gwarancji bez przyjmowanie obiektu

        byte[] repairsDocuments;//dokumenty związane z serwisem
        bool _managementDocumentsRepairsVisibility;//czy dokumentacja związana z serwisem jest dostępna
        string _nameRepairs;//nazwa serwisu
        string _whyItWasUnderRepairs;//powód serwisu
        /// <summary>
        /// Name of the repair loaded into the form; empty means a new repair.
        /// </summary>
        string _oldname = "";//zmienna przechowuje poprzednią nazwę
        bool _isEquipmentComeBack;
        /// <summary>
        /// Database id of the repair loaded into the form; 0 means none.
        /// </summary>
        int selectedIdRepairs = 0;//wybrany serwis


        public BindingList<string> SelectRepairsList { get; set; } = new BindingList<string>();



        DateTime _StartWarrantyDateNotEdited = DateTime.Today;//nieedytowana data startu gwarancji
        int _TypeNotEdited;//nieedytowany Typ
        string _ModelNotEdited;
        bool _insuranceNotEdited;//nie zmienione ubezpieczenie
        string _WhereIsReceiptNotEdited;//gdzie jest paragon
        string _WhatIsIncludedInWarrantyNotEdited;//nie zmieniony żakres gwarancji
        bool _ActiveNotEdited;//nie zmieniona aktywnosc
        string _AccessoriesNotEdited;//wyposazenie
        string _CommentNotEdited;//nie zmieniony komentarz
        int _TypeOfWarrantyNotEdited;//nie zmieniony typ gwarancji
        string _WarrantyPeriodNotEdited;//nie zmieniony okres gwarancji
        string _PriceNotEdited;//cena
        string _SerialNumberNotEdited;//numer seryjny
        string _ProducerNotEdited;//producent
        DateTime _PurchaseDateNotEdited;
        string _NameNotEdited;
        bool _ExtendedWarrantyNotEdited;
        byte[] _receiptNotEdited;
        string _underwriterNotEdited;
        string _policyNumberNotEdited;
        string _insurancePeriodNotEdited;
        string _additionalInformationNotEdited;
        string _insuranceCoverageNotEdited;
        int _WarrantyPeriodIntNotEdited = 0; //liczba int okres gwarancji 
        int _WarrantyPeriodDayIntNotEdited=0;//okres gwarancji dzien jako int
        int _WarrantyPeriodYearIntNotEdited = 0;//okres gwarancji rok jako int
        string _TimeExtendedWarrantyNotEdited;
        bool _WhetherIsWarrantyCardNotEdited;//czy dane pochodzą z karty gwarancyjnej
        bool LifeTimeWarrantyPeriodRadioButtonNotEdited;
        int IdFirmNotEdited;
        int IdPersonNotEdited;
        DateTime _startDateInsuranceNotEdited = DateTime.Today;//nie edytowana data startu ubezpieczenia
        

        string _underwriter;//ubezpieczyciel
        string _policyNumber;//numer polisy
        string _insurancePeriod;//okres ubezpieczenia
        int _insurancePeriodInt = 0; //liczba int okres ubezpieczenia
        int _insurancePeriodIntNotEdited = 0; //liczba int okres ubezpieczenia
        string _endOfInsurance = DateTime.Today.ToShortDateString();//end of insurance
        DateTime _startDateInsurance = DateTime.Today;//start date insurance
        string _additionalInformation;//additional information
        bool _managementDocumentsInsuranceVisibility;//dokumenty

        string _insuranceCoverage;//pokrycie ubezpieczenia

        protected byte[] _insuranceDocuments; //dokumenty związane z ubezpieczeniem

        bool addButtonVisible = true;//czy przycisk zapisz jest dostępny
        bool addNewRepairsButtonVisible = true;//czy przycisk Dodaj serwis jest dostępny
        //błędy wyświetlające się na liniach
        bool warningVisible;
        bool nameWarrningVisible;
        bool warrantyPeriodWarrningVisible;
        bool modelWarrningVisible;
        bool producerWarrningVisible;
        bool serialNumberWarrningVisible;
        bool priceWarrningVisible;
        bool accessoriesWarrningVisible;
        bool commentWarrningVisible;
        bool whatIsIncludedInWarrantyWarrningVisible;
        bool timeExtendedWarrantyWarrningVisible;
        bool whereIsReceiptWarrningVisible;
        bool _nameReceiptVisible;
        bool nameReceiptWarrningVisible;
        bool nameRepairsWarrningVisible;
        bool whyItWasUnderRepairsWarrningVisible;
        bool underwriterWarrningVisible;
        bool policyNumberWarrningVisible;
        bool insurancePeriodWarrningVisible;
        bool additionalInformationWarrningVisible;
        bool insuranceCoverageWarrningVisible;
        bool applyNewRepairsButtonVisible;//czy przycisk zatwierdz serwis jest dostępny
        bool newRepairsWarrningVisible;//kontrola Zatwierdz serwis jest dostępna
        bool _textReceiptVisible;//widocznosc tekstu paragon
        bool _startDateWarrantyWarningVisibility;//widocznosc tekstu z ustawieniami daty

        bool warrantyPeriodYearWarrningVisible;
        bool warrantyPeriodDayWarrningVisible;
        bool allWarrantyPeriodWarrningVisible;
        bool allWarrantyPeriodYearWarrningVisible;

        int IdPerson;
        int IdFirm;
        int _IdPersonSelectedIndex;
        int _IdFirmSelectedIndex;

        /// <summary>
        /// Starts at today and is only lowered by the PurchaseDate setter; any purchase date after
        /// it is clamped to it.
        /// </summary>
        private DateTime repairsMaxDate = DateTime.Today;

        #region //konstruktor
        public AddEquipmentViewModel()
        {
            //konstruktor klasy AddEquiomentViewModel
            
            dataBaseModel = new DataBaseModel(_DataBase);

            
            // Both models are built before any property is assigned, because setters such as
            // PurchaseDate and getters such as StatusEquipment query the database.
            receiptDataBaseModel = new ReceiptDataBaseModel(_DataBase);
            dataBaseModel.ChangedDataBase += this.ChangedDataBase;
            // zdarzenie wykonujące metodę ChangedDataBase
            receiptDataBaseModel.ChangedDataBase += this.ChangedDataBase;
            //zdarzenie wykonujące metode ChengedDataBase
           
            autoIncrementingID();//metoda sprawdza ostatni ID i zwieksza o 1
            // Runs after autoIncrementingID because the PurchaseDate setter looks up this item's
            // repairs by ID.
            PurchaseDate = DateTime.Today;//ustawienie obecnej daty w data przyjecia
            TypeOfEquipmentList = dataBaseModel.GetListOfTypeOfEquipment();
            TypeOfWarrantyList = dataBaseModel.GetListOfTypeOfWarranty();
            
            NameReceiptVisible = true;//widocznosc pola dotyczącego nazwy parangonu jest włączona
 
            NameEquipment = "";//ustawienie pola dotyczącego nazwy przedmiotu na pusty
            ReceiptVisible = false;//ustawienie pola dotyczącego pliku paragonu
            WarrantyPeriodIsEnabled = true;//widocznosc warunków gwarancyjnych jest dostepna

            // Fills the person and firm lists, each starting with the placeholder entry at index
            // 0.
            refreshPersonList();
            refreshFirmList();

           

        }
        #endregion //konstruktor 
        private void ChangedDataBase()
        {
        }
        #region //logika gwarancji
        /// <summary> 
        /// metoda zamykająca okno 
        /// </summary>
        /// <param name="e"></param> 
        public void Closing(System.ComponentModel.CancelEventArgs e)
        {
            //kontrolowanie zamykanie okna
            if (addNewItem == false)
            {//jeżeli użytkowik kliknął dodaj przdmiot i po tym wszedł w edycję wykona się kod
             // sprawdzenie czy użytkownik chce zamknąć okno 
                if (string.IsNullOrEmpty(_Name) && _PurchaseDate == DateTime.Today 
                    && _StartWarrantyDate==DateTime.Today && string.IsNullOrEmpty(_Model)
                    && string.IsNullOrEmpty(_Producer)
                    && _insurance== false
                    && string.IsNullOrEmpty(_SerialNumber) && _Price == "0"
                    && _ExtendedWarranty == false
                    && _Comment == "" && _Accessories == "" && _Active == true
                    && _WarrantyPeriod == "0"
                    && _WarrantyPeriodDay == "0" 
                    && _WarrantyPeriodYear == "0"
                    && _AllWarrantyPeriod == "0" 
                    && _AllWarrantyPeriodYear == "0"
                    && string.IsNullOrEmpty(_WhereIsReceipt)
                    && _WhatIsIncludedInWarranty == "")
                {//jeżeli użytkownik nic nie wprowadził, to okno zostanie zamknięte
                    //usuwamy z bazy serwisy dodane do niezapisanego przedmiotu
                    while (dataBaseModel.GetIdRepair(ID) > -1)
                    {
                        // Repairs are written to the database by ApplyNewRepairs even for an item
                        // that was never saved, so they are removed here. The loop runs until
                        // GetIdRepair returns -1 for this ID.
                        dataBaseModel.DeleteRepairs(dataBaseModel.GetIdRepair(ID));
                    }
                }
                else
                {
                    //wystąpi okno z ostrzeżenie
                    //widocznosc ostrzeżenia jest ustawiona na Yes/No
                    MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                        ("Czy aby na pewno chcesz zamknąć okno nie dodając obiektu?", "Ostrzeżenie", MessageBoxModel.YesNo);
                    Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                    window.ShowDialog(messageBoxViewModel);
                    if (messageBoxViewModel.Decision == true)
                    {
                        while (dataBaseModel.GetIdRepair(ID) > -1)
                        {
                            dataBaseModel.DeleteRepairs(dataBaseModel.GetIdRepair(ID));
                        }
                        e.Cancel = false;
                    }
                    else
                    {
                        // Setting e.Cancel to true keeps the window open with everything entered
                        // still in place.
                        e.Cancel = true;
                    }

                }

            }
            else
            {

                // Compares current values with the snapshot from isSaved. _receipt is a byte
                // array, so == compares references, and loading the same receipt again into a new
                // array counts as a change. savedInsurance() returns true when an insurance field
                // changed.
                if (_ModelNotEdited == _Model && _insuranceNotEdited == _insurance && _WhereIsReceiptNotEdited == _WhereIsReceipt 
                     && _WhatIsIncludedInWarrantyNotEdited == _WhatIsIncludedInWarranty && _ActiveNotEdited == _Active && _AccessoriesNotEdited == _Accessories 
                     && _CommentNotEdited == _Comment && _TypeOfWarrantyNotEdited == _TypeOfWarranty
                     && _WarrantyPeriodNotEdited == _WarrantyPeriod && _PriceNotEdited == _Price
                     && _SerialNumberNotEdited == _SerialNumber && _TypeNotEdited == _Type
                     && _ProducerNotEdited == _Producer
                     && _receiptNotEdited == _receipt
                     && _PurchaseDateNotEdited == _PurchaseDate
                     &&_StartWarrantyDate==_StartWarrantyDateNotEdited
                     && _NameNotEdited == _Name && _ExtendedWarrantyNotEdited == _ExtendedWarranty 
                     && savedInsurance()==false
                     && _WarrantyPeriodIntNotEdited==_WarrantyPeriodInt
                     && _WarrantyPeriodDayIntNotEdited==_WarrantyPeriodDayInt
                     && _WarrantyPeriodYearIntNotEdited==_WarrantyPeriodYearInt
                     && LifeTimeWarrantyPeriodRadioButtonNotEdited==LifeTimeWarrantyPeriodRadioButton
                     && _TimeExtendedWarrantyNotEdited == _TimeExtendedWarranty
                     &&IdFirmNotEdited==IdFirm&& IdPersonNotEdited == IdPerson
                     )
                {
                    // WhetherIsWarrantyCard is left out of the comparison above and checked on its
                    // own; if it alone differs, the same confirmation is shown.
                    if(_WhetherIsWarrantyCardNotEdited!=_WhetherIsWarrantyCard)
                    {
                        //wystąpi okno z ostrzeżenie
                        //widocznosc ostrzeżenia jest ustawiona na Yes/No
                        MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                            ("Czy aby na pewno chcesz zamknąć okno nie dodając obiektu?", "Ostrzeżenie", MessageBoxModel.YesNo);
                        Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                        window.ShowDialog(messageBoxViewModel);
                        if (messageBoxViewModel.Decision == true)
                        {
                            // A stored item keeps its repairs; only those of an item never added
                            // go.
                            while (!added && dataBaseModel.GetIdRepair(ID) > -1)
                            {
                                dataBaseModel.DeleteRepairs(dataBaseModel.GetIdRepair(ID));
                            }
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                    
                }
                else
                {
                    //wystąpi okno z ostrzeżenie
                    //widocznosc ostrzeżenia jest ustawiona na Yes/No
                    MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                                ("Czy aby na pewno chcesz zamknąć okno nie dodając obiektu?", "Ostrzeżenie", MessageBoxModel.YesNo);
                    Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                    window.ShowDialog(messageBoxViewModel);
                    if (messageBoxViewModel.Decision == true)//gdy użytkownik potwierdzi zamknięcie okna
                    {
                        while (!added && dataBaseModel.GetIdRepair(ID) > -1)
                        {
                            dataBaseModel.DeleteRepairs(dataBaseModel.GetIdRepair(ID));
                        }
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

      
        /// <summary>
        /// metoda zamykająca okno po naciśnięciu ESC
        /// </summary>
        /// <param name="key"></param>
        public void KeyDownESC(KeyEventArgs key)
        {
            //jeżeli naciśnięto ESC
            if (key.Key == Key.Escape)
            {
                //wykonuje kod TryClose
                TryClose();
            }
        }
        protected override void OnActivate()
        {
            //override metody
            base.OnActivate();
            //zmiana nazwy okna
            DisplayName = "Dodaj nowy przedmiot";
        }


        /// <summary>
        /// metoda pobierająca najwyższy ID 
        /// </summary>
        private void autoIncrementingID()
        {
            ID = dataBaseModel.GetHighestID();
        }

        /// <summary>
        /// metoda zapisująca dane do porównania czy użytkownik nie wprowadził zmian w edytowanym polu
        /// </summary> 
        protected void isSaved()
        {
            _ModelNotEdited = _Model;
            _insuranceNotEdited = _insurance;
            _WhereIsReceiptNotEdited = _WhereIsReceipt;
            _WhatIsIncludedInWarrantyNotEdited = _WhatIsIncludedInWarranty;
            _ActiveNotEdited = _Active;
            _AccessoriesNotEdited = _Accessories;
            _CommentNotEdited = _Comment;
            _TypeOfWarrantyNotEdited = _TypeOfWarranty;
            _WarrantyPeriodNotEdited = _WarrantyPeriod;
            _PriceNotEdited = _Price;
            _SerialNumberNotEdited = _SerialNumber;
            _TypeNotEdited = _Type;
            _ProducerNotEdited = _Producer;
            _PurchaseDateNotEdited = _PurchaseDate;
            _StartWarrantyDateNotEdited = _StartWarrantyDate;
            _NameNotEdited = _Name;
            _ExtendedWarrantyNotEdited = _ExtendedWarranty;
            _receiptNotEdited = _receipt;
            _WarrantyPeriodIntNotEdited = _WarrantyPeriodInt;
            _WarrantyPeriodDayIntNotEdited = _WarrantyPeriodDayInt;
            _WarrantyPeriodYearIntNotEdited = _WarrantyPeriodYearInt;
            LifeTimeWarrantyPeriodRadioButtonNotEdited = LifeTimeWarrantyPeriodRadioButton;
            _TimeExtendedWarrantyNotEdited = _TimeExtendedWarranty;
            IdFirmNotEdited = IdFirm;
            IdPersonNotEdited = IdPerson;
            _WhetherIsWarrantyCardNotEdited = _WhetherIsWarrantyCard;
            // Insurance fields are copied only while insurance is on. savedInsurance ignores them
            // when insurance is off, so values left from before do not affect the comparison.
            if (_insurance == true)
            {
                _underwriterNotEdited = _underwriter;
                _policyNumberNotEdited = _policyNumber;
                _insurancePeriodNotEdited = _insurancePeriod;
                _insurancePeriodIntNotEdited = _insurancePeriodInt;
                _additionalInformationNotEdited = _additionalInformation;
                _startDateInsuranceNotEdited = _startDateInsurance;
                _insuranceCoverageNotEdited = _insuranceCoverage;
            }
        }
        private bool savedInsurance()
        {
            // Returns true when some insurance field differs from the snapshot, and false when
            // nothing changed or insurance is off.
            if (_insurance == true)
            {
                if (_underwriterNotEdited == _underwriter && _policyNumberNotEdited == _policyNumber &&
                   _insurancePeriodNotEdited == _insurancePeriod && _insurancePeriodIntNotEdited == _insurancePeriodInt
                   && _additionalInformationNotEdited == _additionalInformation
                   && _startDateInsuranceNotEdited == _startDateInsurance
                   && _insuranceCoverageNotEdited == _insuranceCoverage
                    )
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        #region //Okres gwarancji (dni) 
        /// <summary>
        /// Wybór okresu gwarancji
        /// </summary>
        public bool WarrantyPeriodRadioButton
        {
            get
            {
                return _warrantyPeriodRadioButton;
            }
            set
            {
                //moźliwośc wpisania w pole okres gwarancji (dzień) 
                _warrantyPeriodRadioButton = value;
                WarrantyPeriodIsEnabled = value;
            
                // Turning one radio button on turns the other three off. Those calls pass false,
                // which skips this block in their setters, so the mutual calls stop after one
                // level.
                if (value == true)
                {//jeżeli wybrano dany przycisk radiobutton
                    //inne mogą być wyłączone
                    WarrantyPeriodYearRadioButton = false;
                    WarrantyPeriodAllRadioButton = false;
                    LifeTimeWarrantyPeriodRadioButton = false;
                    CalculateDate calculateDate = new CalculateDate();
                    // Computed only after the lifetime flag is cleared; while it is set, the
                    // EndOfWarranty setter stores the lifetime text instead of a date.
                    EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, _WarrantyPeriodInt, ID,0,0).ToShortDateString();
                    
                    // Each reset below runs its property setter, which recomputes EndOfWarranty,
                    // so the end date left after the last reset is the one shown.
                    // AllWarrantyPeriod = "0" also zeroes _WarrantyPeriodInt, which WarrantyPeriod
                    // shares.
                    WarrantyPeriodYear = "0";
                    AllWarrantyPeriod = "0";
                    AllWarrantyPeriodYear = "0";
                    WarrantyPeriodDay = "0";
                }
                NotifyOfPropertyChange(()=> WarrantyPeriodRadioButton);
            }
        }
        #endregion
        #region //Okres gwarancji (rok) 
        /// <summary>
        /// Wybór okresu gwarancji (rok)
        /// </summary>
        public bool WarrantyPeriodYearRadioButton
        {
            get
            {
                return _warrantyPeriodYearRadioButton;
            }
            set
            {
                //moźliwosc wpisania w pole okres gwarancji (rok) 
                _warrantyPeriodYearRadioButton = value;
                WarrantyPeriodYearIsEnabled = value;

                if (value == true)
                {//jeżeli wybrano dany przycisk radiobutton
                    //inne mogą być wyłączone
                    WarrantyPeriodRadioButton = false;
                    WarrantyPeriodAllRadioButton = false;
                     LifeTimeWarrantyPeriodRadioButton = false;
                    CalculateDate calculateDate = new CalculateDate();
                    // Year mode passes only the year count; the period and the days go in as 0.
                    EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, 0, ID, _WarrantyPeriodYearInt,0).ToShortDateString();
                    WarrantyPeriod = "0";
                    AllWarrantyPeriod = "0";
                    AllWarrantyPeriodYear = "0";
                    WarrantyPeriodDay = "0";
                }
                NotifyOfPropertyChange(() => WarrantyPeriodYearRadioButton);
            }
        }
        #endregion
        #region okres gwarancji zbiorczo
        /// <summary>
        /// Wybór okresu gwarancji (zbiorczo)
        /// </summary>
        public bool WarrantyPeriodAllRadioButton
        {
            get
            {
                return _warrantyPeriodAllRadioButton;
            }
            set
            {
                //moźliwosc wpisania w pole okres gwarancji zbiorczo 
                _warrantyPeriodAllRadioButton = value;
                WarrantyPeriodAllIsEnabled = value;

                if (value == true)
                {//jeżeli wybrano dany przycisk radiobutton
                    //inne mogą być wyłączone
                    
                    WarrantyPeriodRadioButton = false;
                    WarrantyPeriodYearRadioButton = false;
                    LifeTimeWarrantyPeriodRadioButton = false;
                    CalculateDate calculateDate = new CalculateDate();
                    EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, _WarrantyPeriodInt, ID, _WarrantyPeriodYearInt, _WarrantyPeriodDayInt).ToShortDateString();
                    // This mode uses all three counts. WarrantyPeriodDay is not reset because it
                    // feeds _WarrantyPeriodDayInt, which belongs to this mode, while resetting
                    // WarrantyPeriodYear and WarrantyPeriod zeroes the shared
                    // _WarrantyPeriodYearInt and _WarrantyPeriodInt.
                    WarrantyPeriodYear = "0";
                    WarrantyPeriod = "0";
                    
                }
                NotifyOfPropertyChange(() => WarrantyPeriodAllRadioButton);
            }
        }
        #endregion
        #region okres gwarancji dożywotni
        /// <summary>
        /// Wybór okresu gwarancji (dożywotni)
        /// </summary>
        public bool LifeTimeWarrantyPeriodRadioButton
        {
            get
            {
                return _lifeTimeWarrantyPeriodRadioButton;
            }
            set
            {
                
                // The flag is stored before the resets below, so every recompute they trigger
                // makes the EndOfWarranty setter store the lifetime text instead of a date. No
                // IsEnabled flag is set here; the other radio setters, called with false, disable
                // their own inputs.
                _lifeTimeWarrantyPeriodRadioButton = value;

                if (value == true)
                {//jeżeli wybrano dany przycisk radiobutton
                    //inne mogą być wyłączone
                    
                    WarrantyPeriodYearRadioButton = false;
                    WarrantyPeriodAllRadioButton = false;

                    WarrantyPeriodRadioButton = false;
                    WarrantyPeriod = "0";
                    WarrantyPeriodYear = "0";
                    AllWarrantyPeriod = "0";
                    AllWarrantyPeriodYear = "0";
                    WarrantyPeriodDay = "0";

                }
                NotifyOfPropertyChange(() => LifeTimeWarrantyPeriodRadioButton);
            }
        }
        #endregion
        #region okres gwarancji dni
        /// <summary>
        /// Czy moźliwe jest wprowadzenie okresu gwarancji (dzień)
        /// </summary>
        public bool WarrantyPeriodIsEnabled
        {
            get
            {
                return _warrantyPeriodIsEnabled;
            }
            set
            {//w zależności czy można wprowadzić okres gwarancji (dzień) moźliwosc jego wpisania jest włączona lub nie
                _warrantyPeriodIsEnabled = value;

                NotifyOfPropertyChange(() => WarrantyPeriodIsEnabled);
            }
        }
        #endregion
        #region okres gwarancji rok
        /// <summary>
        /// Czy moźliwe jest wprowadzenie okresu gwarancji (rok)
        /// </summary>
        public bool WarrantyPeriodYearIsEnabled
        {
            get
            {
                return _warrantyPeriodYearIsEnabled;
            }
            set
            {
                //jw
                _warrantyPeriodYearIsEnabled = value;

                NotifyOfPropertyChange(() => WarrantyPeriodYearIsEnabled);
            }
        }
        #endregion
        #region okres gwarancji zbiorczo
        /// <summary>
        /// Czy moźliwe jest wprowadzenie okresu gwarancji (zbiorczo) 
        /// </summary>
        public bool WarrantyPeriodAllIsEnabled
        {
            get
            {
                return _warrantyPeriodAllIsEnabled;
            }
            set
            {
                //jw
                _warrantyPeriodAllIsEnabled = value;

                NotifyOfPropertyChange(() => WarrantyPeriodAllIsEnabled);
            }
        }
        #endregion
        #region data startu gwarancji
        /// <summary>
        /// Data startu gwarancji
        /// </summary>
        public DateTime StartWarrantyDate
        {
            get
            {
                return _StartWarrantyDate;
            }
            set
            {
                //sprawdza poprawnosc wartości w data zakupu przedmiotu ------------------------------------firma,Osoba
               
                
                var dataYerMounthDayValidation = new DataYearMonthDayValidation();
                // The same date check as PurchaseDate; a failing date is dropped and the previous
                // start is kept.
                if (dataYerMounthDayValidation.ValidationDay(value.Day)
                    == false || dataYerMounthDayValidation.ValidationMonth(value.Month) == false
                     || (dataYerMounthDayValidation.ValidationYear(value.Year) == false))
                {
                    
                        WarrningVisible = true;
                    


                }
                else
                {

                    WarrningVisible = false;

                    _StartWarrantyDate = value;//zapisanie wartości

                    // A start before purchase is raised to the purchase date, so StartWarrantyDate
                    // >= PurchaseDate holds after every accepted set.
                    if (value < PurchaseDate)//jeżeli wybrano datę mniejszą od daty zakupu ustawiamy ją na date zakupu
                    {
                        _StartWarrantyDate = PurchaseDate;
                    }
                    //wyliczenie do kiedy jest czas gwarancji i wpisanie do pola
                    CalculateDate calculateDate = new CalculateDate();
                    EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, _WarrantyPeriodInt, ID, _WarrantyPeriodYearInt, _WarrantyPeriodDayInt).ToShortDateString();
                }

                // Notified even when the date was rejected, so bindings read the stored date back.
                NotifyOfPropertyChange(() => StartWarrantyDate);
            }

        }
        #endregion
        #region okres gwarancji (dzień) 

        /// <summary>
        /// okres gwarancji(dzień) jako string
        /// </summary>
        public string WarrantyPeriodDay
        {
            get { return _WarrantyPeriodDay; }
            set
            {
                //weryfikacja poprawności wpisania danych---------------------------------------
                Int1To3CharValidation int1to3Char = new Int1To3CharValidation();//klasa sprawdzająca dane
                // When validation fails, _WarrantyPeriodDayInt keeps its previous value while the
                // rejected text is still stored below, and the end date is recomputed from the old
                // number.
                if (int1to3Char.Validation(value) == true)
                {//wyłączenie opcji wyświetlania ostrzeżenia 
                    WarrantyPeriodDayWarrningVisible = false;
                    try
                    {//jezeli dane sprawdzono poprawnie zamiana danych z string na int
                        _WarrantyPeriodDayInt = Convert.ToInt32(value);
                    }
                    catch (Exception ex)
                    {//zapisanie do pliku z logami
                        WarrantyPeriodDay = "0";
                        TryProblems tryProblems = new TryProblems(ex, "C001");
                        tryProblems.Save();
                    }

                }
                else
                {//włączenie opcji wyświetlania ostrzeżenia 
                    WarrantyPeriodDayWarrningVisible = true;
                }
                // An empty string shows the warning even if the validator accepted it.
                if (value == "")
                {
                    WarrantyPeriodDayWarrningVisible = true;
                }
                _WarrantyPeriodDay = value;//zapisianie wartości
                //wyliczanie nowego końca daty gwarancji
                CalculateDate calculateDate = new CalculateDate();
                EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, _WarrantyPeriodInt, ID,_WarrantyPeriodYearInt,_WarrantyPeriodDayInt).ToShortDateString();

                NotifyOfPropertyChange(() => WarrantyPeriodDay);
            }
        }
        #endregion
        #region okres gwarancji (rok) 

        /// <summary>
        /// okres gwarancji(rok) jako string
        /// </summary>
        public string WarrantyPeriodYear 
        {
            get { return _WarrantyPeriodYear; }
            set
            {
                //weryfikacja poprawności wpisania danych---------------------------------------
                Int1To3CharValidation int1to3Char = new Int1To3CharValidation();//klasa sprawdzająca dane
                if (int1to3Char.Validation(value) == true)
                {//wyłączenie opcji wyświetlania ostrzeżenia 
                    WarrantyPeriodYearWarrningVisible = false;
                    try
                    {//jezeli dane sprawdzono poprawnie zamiana danych z string na int
                        _WarrantyPeriodYearInt = Convert.ToInt32(value);
                    }
                    catch (Exception ex)
                    {//zapisanie do pliku z logami
                        WarrantyPeriodYear = "0";
                        TryProblems tryProblems = new TryProblems(ex, "C002");
                        tryProblems.Save();
                    }

                }
                else
                {//włączenie opcji wyświetlania ostrzeżenia 
                    WarrantyPeriodYearWarrningVisible = true;
                }
                if (value == "")
                {
                    WarrantyPeriodYearWarrningVisible = true;
                }
                _WarrantyPeriodYear = value;//zapisianie wartości
                                            //wyliczanie nowego końca daty gwarancji
                CalculateDate calculateDate = new CalculateDate();
                // Year mode passes only the year count; the period and the days go in as 0.
                EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, 0, ID, _WarrantyPeriodYearInt, 0).ToShortDateString();

                NotifyOfPropertyChange(() => WarrantyPeriodYear);
            }
        }
        #endregion
        #region okres gwarancji (rok zbiorczo) 

        /// <summary>
        /// okres gwarancji(rok zbiorczo) jako string
        /// </summary>
        public string AllWarrantyPeriodYear
        {
            get { return _AllWarrantyPeriodYear; }
            set
            {
                //weryfikacja poprawności wpisania danych---------------------------------------
                Int1To3CharValidation int1to3Char = new Int1To3CharValidation();//klasa sprawdzająca dane
                if (int1to3Char.Validation(value) == true)
                {//wyłączenie opcji wyświetlania ostrzeżenia 
                    AllWarrantyPeriodYearWarrningVisible = false;
                    try
                    {//jezeli dane sprawdzono poprawnie zamiana danych z string na int
                        // Writes the same int as WarrantyPeriodYear.
                        _WarrantyPeriodYearInt = Convert.ToInt32(value);
                    }
                    catch (Exception ex)
                    {//zapisanie do pliku z logami
                        AllWarrantyPeriodYear = "0";
                        TryProblems tryProblems = new TryProblems(ex, "C003");
                        tryProblems.Save();
                    }

                }
                else
                {//włączenie opcji wyświetlania ostrzeżenia 
                    AllWarrantyPeriodYearWarrningVisible = true;
                }
                if (value == "")
                {
                    AllWarrantyPeriodYearWarrningVisible = true;
                }
                _AllWarrantyPeriodYear = value;//zapisianie wartości
                                           //wyliczanie nowego końca daty gwarancji
                CalculateDate calculateDate = new CalculateDate();
                EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, _WarrantyPeriodInt, ID, _WarrantyPeriodYearInt, _WarrantyPeriodDayInt).ToShortDateString();

                NotifyOfPropertyChange(() => AllWarrantyPeriodYear);
            }
        }
        #endregion
        #region okres gwarancji (dni) 

        /// <summary>
        /// okres gwarancji(dni) jako string
        /// </summary>
        public string WarrantyPeriod
        {
            get { return _WarrantyPeriod; }
            set
            {
                //weryfikacja poprawności wpisania danych---------------------------------------
                Int1To3CharValidation int1to3Char = new Int1To3CharValidation();//klasa sprawdzająca dane
                if (int1to3Char.Validation(value) == true)
                {//wyłączenie opcji wyświetlania ostrzeżenia 
                    WarrantyPeriodWarrningVisible = false;
                    try
                    {//jezeli dane sprawdzono poprawnie zamiana danych z string na int
                        _WarrantyPeriodInt = Convert.ToInt32(value);
                    }
                    catch (Exception ex)
                    {//zapisanie do pliku z logami
                        WarrantyPeriod = "0";
                        TryProblems tryProblems = new TryProblems(ex, "C004");
                        tryProblems.Save();
                    }

                }
                else
                {//włączenie opcji wyświetlania ostrzeżenia 
                    WarrantyPeriodWarrningVisible = true;
                }
                if (value == "")
                {
                    WarrantyPeriodWarrningVisible = true;
                }
                _WarrantyPeriod = value;//zapisianie wartości
                                        //wyliczanie nowego końca daty gwarancji
                CalculateDate calculateDate = new CalculateDate();
                // Only _WarrantyPeriodInt is passed here; years and days go in as 0.
                EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, _WarrantyPeriodInt,ID,0,0).ToShortDateString();

                NotifyOfPropertyChange(() => WarrantyPeriod);
            }
        }
        #endregion
        #region okres gwarancji zbiorczo

        /// <summary>
        /// okres gwarancji(gwarancji zbiorczo) jako string
        /// </summary>
        public string AllWarrantyPeriod
        {
            get { return _AllWarrantyPeriod; }
            set
            {
                //weryfikacja poprawności wpisania danych---------------------------------------
                Int1To3CharValidation int1to3Char = new Int1To3CharValidation();//klasa sprawdzająca dane
                if (int1to3Char.Validation(value) == true)
                {//wyłączenie opcji wyświetlania ostrzeżenia 
                    AllWarrantyPeriodWarrningVisible = false;
                    try
                    {//jezeli dane sprawdzono poprawnie zamiana danych z string na int
                        // Writes the same int as WarrantyPeriod.
                        _WarrantyPeriodInt = Convert.ToInt32(value);
                    }
                    catch (Exception ex)
                    {//zapisanie do pliku z logami
                        AllWarrantyPeriod = "0";
                        TryProblems tryProblems = new TryProblems(ex, "C005");
                        tryProblems.Save();
                    }

                }
                else
                {//włączenie opcji wyświetlania ostrzeżenia 
                    AllWarrantyPeriodWarrningVisible = true;
                }
                if (value == "")//jeżeli nie wpisano nic włączamy ostrzeżenie
                {
                    AllWarrantyPeriodWarrningVisible = true;
                }
                _AllWarrantyPeriod = value;//zapisianie wartości
                                           //wyliczanie nowego końca daty gwarancji
                CalculateDate calculateDate = new CalculateDate();
                EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, _WarrantyPeriodInt, ID, _WarrantyPeriodYearInt, _WarrantyPeriodDayInt).ToShortDateString();

                NotifyOfPropertyChange(() => AllWarrantyPeriod);
            }
        }
        #endregion
        /// <summary>
        /// Zwracanie statusu urządzenia
        /// </summary>
        /// 
        public int StatusEquipment
        {
            get
            {
                // Rebuilt from the database and today's date on every read; nothing is cached.
                // Codes: 3 while any repair of this ID is ongoing. Otherwise, listed as no
                // insurance, insurance running, insurance not running: active with warranty 1, 8,
                // 14; active without warranty 4, 10, 12; inactive with warranty 2, 9, 15; inactive
                // without warranty 5, 11, 13.
                bool itIsRepairNow =false ;//sprawdza czy jest jakis aktywny serwis w tym urzadzeniu

                BindingList<int> list = new BindingList<int>();
                list = dataBaseModel.GetListIdOfRepairs(ID);
                // Any ongoing repair sets the flag; the loop does not stop at the first one.
                foreach (var item in list)
                {
                    if (dataBaseModel.ItIsRepairNow(item))
                    {
                        itIsRepairNow = true;
                    }
                }
                if (itIsRepairNow == false)//jezeli urządzenie nie jest w naprawie
                {

                    if (Active == true)
                    {
                        // Both ends of the range are inclusive. The lifetime test comes first so
                        // that the lifetime text in EndOfWarranty is never parsed as a date.
                        if (LifeTimeWarrantyPeriodRadioButton == true || (TotayDateTime >= StartWarrantyDate && TotayDateTime <= Convert.ToDateTime(EndOfWarranty)))
                        {
                            //aktywne Staus 1
                            if (Insurance == true)
                            {
                                if (TotayDateTime >= StartDateInsurance && TotayDateTime <= Convert.ToDateTime(EndOfInsurance))
                                {
                                    return 8;//gwarancja aktywna Ubezpieczenie aktywne
                                }
                                else
                                {
                                    return 14;//gwarancja aktywna Ubezpieczenie nieaktywne
                                }

                            }
                            else
                            {
                                return 1;//gwarancja aktywna
                            }



                        }
                        else
                        {
                            //aktywne Staus 4
                            if (Insurance == true)
                            {
                                if (TotayDateTime >= StartDateInsurance && TotayDateTime <= Convert.ToDateTime(EndOfInsurance))
                                {
                                    return 10;//gwarancja nieaktywna Ubezpieczenie aktywne
                                }
                                else
                                {
                                    return 12;//gwarancja nieaktywna Ubezpieczenie nieaktywne
                                }

                            }
                            else
                            {
                                return 4;//gwarancja nieaktywna
                            }
                        }
                    }
                    else
                    {
                        if (LifeTimeWarrantyPeriodRadioButton == true || (TotayDateTime >= StartWarrantyDate && TotayDateTime <= Convert.ToDateTime(EndOfWarranty)))
                        {
                            //nieaktywne Staus 2
                            if (Insurance == true)
                            {
                                if (TotayDateTime >= StartDateInsurance && TotayDateTime <= Convert.ToDateTime(EndOfInsurance))
                                {
                                    return 9;//gwarancja aktywna Ubezpieczenie aktywne
                                }
                                else
                                {
                                    return 15;//gwarancja aktywna Ubezpieczenie nieaktywne
                                }

                            }
                            else
                            {
                                return 2;//gwarancja aktywna
                            }

                        }
                        else
                        {
                            //nieaktywne Staus 5
                            if (Insurance == true)
                            {
                                if (TotayDateTime >= StartDateInsurance && TotayDateTime <= Convert.ToDateTime(EndOfInsurance))
                                {
                                    return 11;//gwarancja nieaktywna Ubezpieczenie aktywne
                                }
                                else
                                {
                                    return 13;//gwarancja nieaktywna Ubezpieczenie nieaktywne
                                }

                            }
                            else
                            {
                                return 5;
                            }
                        }

                    }
                }
                else//jeżeli jest w naprawie 
                {
                    return 3;//w naprawie
                }
            }
        }
        #region Nazwa Paragonu
        /// <summary>
        /// Nazwa Paragonu
        /// </summary>
        public string NameReceipt
        {
            get { return _nameReceipt; }
            set 
            {//walidacja nazwy
                All0To20SinglelineValidation all0To20Singleline = new All0To20SinglelineValidation();
                if (all0To20Singleline.Validation(value) == true)
                {//ustawienie widocznosci błędu
                    NameReceiptWarrningVisible = false;
                }
                else
                {//ustawienie widocznosci błędu
                    
                    NameReceiptWarrningVisible = true;
                }


                _nameReceipt = value;
                NotifyOfPropertyChange(() => NameReceipt);
            }
        }
        #endregion
        #region Ubezpieczenie
        /// <summary>
        /// Ubezpieczenie
        /// </summary>
        public bool Insurance
        {
            get { return _insurance; }
            set 
            {
                _insurance = value;
                // Switching insurance either on or off clears every insurance field and resets
                // both insurance dates to today. Each reset goes through its setter, so the
                // per-field validation flags and the summary warning are refreshed as well.
                NotifyOfPropertyChange(() => Insurance);
                Underwriter = "";
                PolicyNumber = "";
                InsurancePeriod = "0";
                InsuranceCoverage = "";
                StartDateInsurance = DateTime.Today;
                EndOfInsurance = DateTime.Today.ToShortDateString();
                AdditionalInformation = "";

            }
        }
        #endregion
        #region ReceiptInt
        /// <summary>
        /// ReceiptInt
        /// </summary>
        public int ReceiptInt
        {
            get { return _receiptInt; }
            set 
            { 
                _receiptInt = value;
                
            }
        }
        #endregion
        #region ReceiptVisible
        /// <summary>
        /// ReceiptVisible
        /// </summary>
        public bool ReceiptVisible
        {
            get { return _receiptVisible; }
            set 
            {
                _receiptVisible = value;
                TextReceiptVisible = value;
                NotifyOfPropertyChange(() => ReceiptVisible);
            }
        }
        #endregion
        #region Receipt
        /// <summary>
        /// Receipt
        /// </summary>
        public byte[] Receipt
        {
            get { return _receipt; }
            set
            {
                _receipt = value;
                NotifyOfPropertyChange(() => Receipt);
            }
        }
        #endregion
        #region ReceiptThumbnail
        /// <summary>
        /// ReceiptThumbnail
        /// </summary>
        public byte[] ReceiptThumbnail
        {
            get { return _receiptThumbnail; }
            set
            {
                _receiptThumbnail = value;

                // The thumbnail is decoded with System.Drawing only to read its size. A null value
                // leaves the previous width and height in place.
                if (value != null)
                {
                    using (MemoryStream m = new MemoryStream())
                    {
                        m.Write(value, 0, value.Length);
                        using (Bitmap img = new Bitmap(m))
                        {
                            ReceiptThumbnailHeight = img.Height;
                            ReceiptThumbnailWidth = img.Width;
                        }
                    }

                }
                

                NotifyOfPropertyChange(() => ReceiptThumbnail);
            }
        }
        #endregion


        #region ReceiptThumbnailWidth
        /// <summary>
        /// Rozmiar paragonu
        /// </summary>
        public int ReceiptThumbnailWidth
        {
            get { return _receiptThumbnailWidth; }
            set 
            {
                
                _receiptThumbnailWidth= value;
                NotifyOfPropertyChange(() => ReceiptThumbnailWidth);
            }
        }
        #endregion

        #region ReceiptThumbnailHeight
        /// <summary>
        /// Rozmiar paragonu
        /// </summary>
        public int ReceiptThumbnailHeight
        {
            get { return _receiptThumbnailHeight; }
            set
            {
   
                _receiptThumbnailHeight = value;
                NotifyOfPropertyChange(() => ReceiptThumbnailHeight);
            }
        }
        #endregion
        #region Type
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }

        }
        #endregion
        #region TypeOfWarranty
        public int TypeOfWarranty
        {
            get { return _TypeOfWarranty; }
            set { _TypeOfWarranty = value; }
        }
        #endregion
        #region DataBase
        public string DataBase
        {
            // Changing it later affects only the person and firm refreshes; the models built in
            // the constructor keep the string they were given.
            get { return _DataBase; }
            set { _DataBase = value; }

        }
        #endregion
        #region WhereIsReceipt
        /// <summary>
        /// WhereIsReceipt
        /// </summary>
        public string WhereIsReceipt
        {
            get { return _WhereIsReceipt; }
            set
            {
                All0To50Validation all0To50 = new All0To50Validation();
                if (all0To50.Validation(value) == false)
                {
                    WhereIsReceiptWarrningVisible = true;
                }
                else
                {
                    WhereIsReceiptWarrningVisible = false;
                }
                _WhereIsReceipt = value;
                NotifyOfPropertyChange(() => WhereIsReceipt);
            }
        }

        #endregion
        #region Data aktualna
        public DateTime TotayDateTime
        {
            get
            {
                // Always today; the value given to the setter goes into _totayDateTime and is not
                // returned here.
                return DateTime.Today;
            }
            set
            {
                _totayDateTime = value;
            }
        }
        #endregion
        #region datę zakupu dotyczy
        /// <summary>
        /// Datę zakupu dotyczy
        /// </summary>
        public DateTime PurchaseDate
        {
            get
            {
                return _PurchaseDate;
            }
            set
            {
                //sprawdza poprawnosc wartości w data zakupu przedmiotu ------------------------------------firma,Osoba
                var dataYerMounthDayValidation = new DataYearMonthDayValidation();
                // A date that fails the day, month or year check is not stored; only the warning
                // flag is touched and the previous purchase date stays.
                if (dataYerMounthDayValidation.ValidationDay(value.Day)
                    == false || dataYerMounthDayValidation.ValidationMonth(value.Month) == false
                     || (dataYerMounthDayValidation.ValidationYear(value.Year) == false))
                {

                    WarrningVisible = true;
                }
                else
                {

                    WarrningVisible = false;

                    _PurchaseDate = value;//zapisanie wartości

                    //szukamy zadeklarowanej wcześniej,najniższej daty serwisu
                    try
                    {
                        // The list is newest first, so its last entry is the earliest repair
                        // date. repairsMaxDate is only ever lowered here, never raised back.
                        BindingList<DateTime> repairs=dataBaseModel.GetListDateTimeOfRepairs(ID);
                        if(repairs.Count>0)
                        {
                            if (repairs[repairs.Count - 1] < value)
                            {
                                repairsMaxDate = repairs[repairs.Count - 1];
                            }
                        }
                        
                    }
                    catch(Exception ex)
                    {
                        TryProblems tryProblems = new TryProblems(ex, "P001");
                        tryProblems.Save();
                    }
                    // With no repairs, repairsMaxDate is still today, so this also caps the
                    // purchase date at today. Any clamp here shows the warning text.
                    if (_PurchaseDate.Date>repairsMaxDate)//jezeli zadeklarowany serwis jest poniżej daty zakupu
                    {
                        _PurchaseDate = repairsMaxDate;//narzucamy najmniejszy, zadeklarowny serwis
                      
                        StartDateWarrantyWarningVisibility = true;//oraz ukazujemy warning
                    }
                    //nadajemy ograniczenia do daty zakupu
                    if (_PurchaseDate.Date > StartDateInsurance)//jeżeli data zakupu jest późniejsza od data startu ubezpieczenia
                    {
                        _PurchaseDate = StartDateInsurance;//data zakupu jest ustawiana na datę startu gwarancji
                        
                        StartDateWarrantyWarningVisibility = true;//opcja wyświetlania ostrzeżenia
                    }
                    
                    // The final allowed range is datamin to today inclusive; a date outside it
                    // becomes today without a warning.
                    if(_PurchaseDate.Date>TotayDateTime || _PurchaseDate.Date<datamin.Date)//jeżeli data zakupu jest większa od obecnego dnia bądź jest mniejsza od daty 01-01-1990
                    {//wszelkie ograniczenia dat użytkownik sam musi bezpośrednio wpisać niemożliwą datę w wybór daty
                        _PurchaseDate = TotayDateTime;//ustawienie daty zakupu na obecny dzień
                    }
                    // The clamps above finish before the dependent dates are adjusted, so
                    // dispatch, insurance start and warranty start all follow the final purchase
                    // date and none stays earlier than it.
                    if(DateDispatchToGuarantor<_PurchaseDate)//jeżeli data wysyłki powoduje rozbierzność dat
                    {//podmiana daty wysyłki
                        DateDispatchToGuarantor = _PurchaseDate;
                    }

                    if(Insurance==true && StartDateInsurance<_PurchaseDate)//jeżeli data startu ubezpieczenia jest nie prawidłowa
                    {//podmiana daty startu ubezpieczenia
                        StartDateInsurance = _PurchaseDate;
                    }
                    

                    if (StartWarrantyDate < PurchaseDate)//jeżeli data startu gwarancji jest wcześniejsza od daty zakupu
                    {
                        // Goes through the StartWarrantyDate setter, which also recomputes
                        // EndOfWarranty.
                        StartWarrantyDate = PurchaseDate;
                    }
                }

                NotifyOfPropertyChange(() => PurchaseDate);
            }
        }
        #endregion
        #region id 
        /// <summary>
        /// Id przedmiotu
        /// </summary>
        public int ID
        {
            get { return _Id; }
            set
            {
                _Id = value;
                // Every assignment stores value + 1, so ID = GetHighestID() yields the next
                // number: a highest id of 7 gives 8. Assigning the current ID back to itself moves
                // it on by one.
                _Id++;

                NotifyOfPropertyChange(() => ID);
            }
        }
        #endregion


        #region TimeExtendedWarranty
        /// <summary>
        /// Jakie dni jest wydłużona gwarancja podawana przez producenta
        /// </summary>
        public string TimeExtendedWarranty
        {
            get { return _TimeExtendedWarranty; }
            set
            {
                Int1To3CharValidation int1To3Char = new Int1To3CharValidation();//klasa sprawdzajaca
                // On failed validation, _TimeExtendedWarrantyInt keeps its old value; the text is
                // still stored and the end date recomputed from the old number.
                if (int1To3Char.Validation(value) == false)
                {
                    TimeExtendedWarrantyWarrningVisible = true;
                }
                else
                {
                    try
                    {
                       
                        _TimeExtendedWarrantyInt = Convert.ToInt32(value);
                        TimeExtendedWarrantyWarrningVisible = false;
                    }
                    catch(Exception ex)
                    {//zapisanie do pliku z logami
                        TimeExtendedWarrantyWarrningVisible = true;
                        TryProblems tryProblems = new TryProblems(ex, "C006");
                        tryProblems.Save();
                    }
                }

                _TimeExtendedWarranty = value;
                //po przypisaniu wartości przeliczamy datę do końca gwarancji
                CalculateDate calculateDate = new CalculateDate();
                EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, _WarrantyPeriodInt, ID, _WarrantyPeriodYearInt, _WarrantyPeriodDayInt).ToShortDateString();
                //wysyłamy informacje o przypisaniu wartości
                NotifyOfPropertyChange(() => TimeExtendedWarranty);
            }
        }
        #endregion
        #region NameEquipment
        /// <summary>
        /// Właściwości NameEquipment służąca do pobrania nazwy przedmiotu 
        /// </summary>
        public string NameEquipment
        {
            get
            {
                return _Name;
            }
            set
            {
                //walidacja interfejsu nazwa (Duże i male litery, cyfr numeryczne)
                All2To50Validation name = new All2To50Validation();
                if (name.Validation(value) == true)
                {
                    NameWarrningVisible = false;
                }
                else
                {
                    NameWarrningVisible = true;
                }
                //jeżeli pole jest puste włącz opcję ostrzegającą użytkownika
                if(value=="")
                {
                    NameWarrningVisible = true;
                }
                _Name = value;
                NotifyOfPropertyChange(() => NameEquipment);
            }
        }
        #endregion
        #region Price
        /// <summary>
        /// Właściwości Price służąca do pobrania ceny przedmiotu 
        /// </summary>
        public string Price
        {
            get
            {
                return _Price;
            }
            set
            {
                //walidacja interfejsu Cena; tylko wartości numeryczne
                //np 2000 2000,12 2000,1
                //wartości moga byc tylko dodatnie 
                PriceValidation priceValidation = new PriceValidation();
                if (priceValidation.Validation(value) == false)
                {
                    //jeżeli proces walidacji zakończy się niepowodzeniem włącz informacje ostrzegajaca użytkownika
                    PriceWarrningVisible = true;
                }
                else
                {
                    PriceWarrningVisible = false;
                }
                //jeżeli pole jest puste włącz opcję ostrzegającą użytkownika
                if (value == "")
                {
                    PriceWarrningVisible = true;
                }
                _Price = value;
                NotifyOfPropertyChange(() => Price);
            }
        }
        #endregion
        #region EndOfWarranty
        /// <summary>
        /// Właściwości EndOfWarranty służąca do pobrania interfejsu koniec gwarancji
        /// </summary>
        public string EndOfWarranty
        {
            get
            {
                return _endOfWarranty;
            }
            set
            {
                // With the lifetime option on, the value is replaced by display text, so this
                // field is not always a date. Anything that parses it has to test
                // LifeTimeWarrantyPeriodRadioButton first, as StatusEquipment and
                // EndOfWarrantyShow do.
                if (LifeTimeWarrantyPeriodRadioButton)//jeżeli okresie gwarancji jest dożywotni
                {
                    _endOfWarranty = "Dożywotnia gwarancja";
                }
                else
                {
                    // Parsed with the current culture, the same one used by ToShortDateString at
                    // every caller. An end that falls before the start is stored as
                    // DateTime.MinValue, which EndOfWarrantyShow turns into "Brak gwarancji".
                    if(Convert.ToDateTime(value)<StartWarrantyDate)
                    {
                        _endOfWarranty = DateTime.MinValue.ToShortDateString();
                    }
                    else
                    {
                        _endOfWarranty = value;
                    }
                    
                }
                NotifyOfPropertyChange(() => EndOfWarranty);
                NotifyOfPropertyChange(() => EndOfWarrantyShow);
            }
        }
        public string EndOfWarrantyShow
        { 
            get 
            {
                if (LifeTimeWarrantyPeriodRadioButton)//jeżeli okresie gwarancji jest dożywotni
                {
                    return "Dożywotnia gwarancja";
                   
                }
                else
                {
                    // _endOfWarranty is null until the first recompute; Convert.ToDateTime(null)
                    // gives DateTime.MinValue, so that case also shows "Brak gwarancji".
                    if (Convert.ToDateTime(_endOfWarranty) < StartWarrantyDate)
                    {
                        return "Brak gwarancji";
                    }
                    else
                    {
                        return _endOfWarranty;
                    }

                }
                
                
            }

        }
        #endregion
        #region Model
        /// <summary>
        /// Właściwości Model służąca do pobrania modelu przedmiotu 
        /// </summary>
        public string Model
        {
            get
            {
                return _Model;
            }
            set
            {
                //walidacja interfejsu model(Duże i małe litery oraz wartości numeryczne, minimalnie 0 znaków, maksymalnie 30)
                All0To30SinglelineValidation model = new All0To30SinglelineValidation();
                if (model.Validation(value) == true)
                {
                    ModelWarrningVisible = false;
                }
                else
                {
                    ModelWarrningVisible = true;
                }
                _Model = value;
                NotifyOfPropertyChange(() => Model);
            }
        }
        #endregion
        #region Producer
        /// <summary>
        /// Właściwości Producer służąca do pobrania producenta przedmiotu 
        /// </summary>
        public string Producer
        {
            get
            {
                return _Producer;
            }
            set
            {
                //walidacja interfejsu producent(Duże i małe litery oraz wartości numeryczne, maksymalnie 0 wartości minimalnie 50)
                All0To50Validation producer = new All0To50Validation();
                if (producer.Validation(value) == true)
                {
                    ProducerWarrningVisible = false;
                }
                else
                {
                    ProducerWarrningVisible = true;
                }
                _Producer = value;
                NotifyOfPropertyChange(() => Producer);
            }
        }
        #endregion
        #region SerialNumber
        /// <summary>
        /// Właściwości SerialNumber służąca do pobrania Numer Seryjny przedmiotu 
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                //walidacja interfejsu Numer Seryjny(Duże i małe litery oraz wartości numeryczne, maksymalnie 0 wartości minimalnie 30)
                All0To30SinglelineValidation serialNumber = new All0To30SinglelineValidation();
                if (serialNumber.Validation(value) == true)
                {
                    SerialNumberWarrningVisible = false;
                }
                else
                {
                    SerialNumberWarrningVisible = true;
                }
                _SerialNumber = value;
                NotifyOfPropertyChange(() => SerialNumber);
            }
        }
        #endregion
        #region Accessories
        /// <summary>
        /// Właściwości Accessories służąca do pobrania Akcesorii przedmiotu 
        /// </summary>
        public string Accessories
        {
            get
            {
                return _Accessories;
            }
            set
            {
                //walidacja interfejsu Akcesoria(Duże i małe litery oraz wartości numeryczne, minimalnie 0 znaków, maksymalnie 100)
                All0To100SinglelineValidation accessories = new All0To100SinglelineValidation();
                if (accessories.Validation(value) == false)
                {
                    AccessoriesWarrningVisible = true;
                }
                else
                {
                    AccessoriesWarrningVisible = false;
                }
                _Accessories = value;
                NotifyOfPropertyChange(() => Accessories);
            }
        }
        #endregion
        #region WhatIsIncludedInWarranty
        /// <summary>
        /// Właściwości WhatIsIncludedInWarranty służąca do pobrania Zakresu Gwarancji przedmiotu 
        /// </summary>
        public string WhatIsIncludedInWarranty
        {
            get
            {
                return _WhatIsIncludedInWarranty;
            }
            set
            {
                //walidacja interfejsu Zakres gwarancji
                All0To100SinglelineValidation whatIsIncludedInWarranty = new All0To100SinglelineValidation();
                if (whatIsIncludedInWarranty.Validation(value) == false)
                {
                    WhatIsIncludedInWarrantyWarrningVisible = true;
                }
                else
                {
                    WhatIsIncludedInWarrantyWarrningVisible = false;
                }
                _WhatIsIncludedInWarranty = value;
                NotifyOfPropertyChange(() => WhatIsIncludedInWarranty);
            }
        }
        #endregion
        #region Comment
        /// <summary>
        /// Właściwości Comment służąca do pobrania Komentarza 
        /// </summary>
        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                //walidacja interfejsu komentarz
                All0To200SinglelineValidation comment = new All0To200SinglelineValidation();
                if (comment.Validation(value) == false)
                {
                    CommentWarrningVisible = true;
                }
                else
                {
                    CommentWarrningVisible = false;
                }
                _Comment = value;
                NotifyOfPropertyChange(() => Comment);
            }
        }
        #endregion
        #region Active
        /// <summary>
        /// Właściwości Active 
        /// </summary>
        public bool Active
        {
            get
            {
                return _Active;
            }
            set
            {
                _Active = value;
                NotifyOfPropertyChange(() => Active);
            }
        }
        #endregion
        #region ExtendedWarranty
        /// <summary>
        /// Właściwości ExtendedWarranty służąca do pobrania możliwości CheckBoxa
        /// </summary>
        public bool ExtendedWarranty
        {
            get
            {
                return _ExtendedWarranty;
            }
            set
            {
                // TimeExtendedWarranty is reset before _ExtendedWarranty changes, so the
                // EndOfWarranty recompute it triggers still reads the old flag. Turning the flag
                // on recomputes nothing.
                if (value == false)
                {
                    TimeExtendedWarranty = "0";
                }
                _ExtendedWarranty = value;
                NotifyOfPropertyChange(() => ExtendedWarranty);
            }
        }
        #endregion
        #region WhetherIsWarrantyCard
        /// <summary>
        /// Właściwości WhetherIsWarrantyCard służąca do sprawdzenia czy wyciągnieto informacje z karty gwarancyjnej
        /// </summary>
        public bool WhetherIsWarrantyCard
        {
            get
            {
                return _WhetherIsWarrantyCard;
            }
            set
            {
                _WhetherIsWarrantyCard = value;
                NotifyOfPropertyChange(() => WhetherIsWarrantyCard);
            }


        }
        #endregion
        #region Akcje interfejsów
        /// <summary>
        /// metoda odpowiedzialna za przypisywanie wartości ze statycznego comboBoksu
        /// </summary>
        /// <param name="wartosc"></param>
        public void TypeSelectedChanged(int wartosc)
        {
            Type = wartosc;
        }
        public void TypeWarrantySelectedChanged(int wartosc)
        {
            _TypeOfWarranty = wartosc;
        }
        public void EditNameReceipt()//button edytuj nazwę paragonu
        {
            Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
            window.ShowDialog(new EditNameWindowViewModel(SelectedReceipt));
            // Read back after the dialog closes so the form shows the name as stored.
            NameReceipt = receiptDataBaseModel.GetNameReceipt(SelectedReceipt);
        }
        /// <summary>
        /// metoda wczytująca paragon z bazy danych
        /// </summary>
        public void ChoseReceiptButtonClick()//button wybierz z bazy danych
        {
            Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
            window.ShowDialog(new SelectReceiptViewModel(this));
            // The dialog gets this instance and can set SelectedReceipt. Any value above 0
            // afterwards, including one left from an earlier pick, loads that receipt.
            if(SelectedReceipt>0)//jeżeli wybrano paragon
            {
                Receipt= receiptDataBaseModel.GetReceipt(SelectedReceipt);
                ReceiptThumbnail= receiptDataBaseModel.GetReceiptThumbnail(SelectedReceipt);
                ReceiptVisible = true;
                NameReceipt = receiptDataBaseModel.GetNameReceipt(SelectedReceipt);
                NameReceiptVisible = false;
            }

        }
        
            
        #region insurance
        public void OpenDocumentsInsurance()//button związany z otwarciem dokumentu ubezpieczenia
        {
            FilePath filePath = new FilePath();//klasa obsługująca wyświetlanie plików
            filePath.OpenDocumentFile(_insuranceDocuments);

        }
        #endregion
        /// <summary>
        /// metoda wczytująca paragon z komputera
        /// </summary>
        public void BrowseButtonClick()//button przegladaj
        {//tutaj nastepuje otwarcie paragonu z lokalizacji na dysku uzytkownika
            FilePath filePath = new FilePath();
            byte[] temArray = filePath.LoadImage();
            if(temArray!=null)
            {
                Receipt = temArray;
                ReceiptVisible = true;
                ChangeImageSize changeImage = new ChangeImageSize();
                // The thumbnail is made by ChangeImage with 400 passed in. The receipt is added to
                // the receipt table right away, before the item is saved, and SelectedReceipt
                // takes the new id; the name is then read back from that table.
                ReceiptThumbnail = changeImage.ChangeImage(Receipt, 400);
                SelectedReceipt = receiptDataBaseModel.AddReceipt(NameReceipt, Receipt, ReceiptThumbnail);
                NameReceiptVisible = false;
                NameReceipt = receiptDataBaseModel.GetNameReceipt(SelectedReceipt);
            }
           
        }
        /// <summary>
        /// button Usuń paragon, powoduje usunięcie paragonu
        /// </summary>
        public void DeleteButtonClick()//button Usuń paragon
        {
            if(Receipt!=null)
            {
                // Both branches clear the form in the same way, so the receipt is removed from the
                // form whether or not the delete reports success. A receipt another item uses
                // stays; the stored item's own one, still unchanged, may go.
                if (receiptDataBaseModel.DeleteReceipt(receiptDataBaseModel.GetIDReceipt(Receipt), true, added && Receipt == _receiptNotEdited) == true)
                {
                    Receipt = null;
                    ReceiptThumbnail = null;
                    ReceiptVisible = false;
                    NameReceipt = "";
                    NameReceiptVisible = true;
                }
                else
                {
                    Receipt = null;
                    ReceiptThumbnail = null;
                    ReceiptVisible = false;
                    NameReceipt = "";
                    NameReceiptVisible = true;
                }
                dataBaseModel.RebuildDataBase();
            }

        }
        public void OpenDocumentsRepairs()//button otwórz plik
        {
            FilePath filePath = new FilePath();// klasa obsługująca zapis i odczyt plików
            filePath.OpenDocumentFile(repairsDocuments);

        }

        #region Repairs
        public void MakeCopyButtonClick()//odblokowanie innych przycisków
        {
            // An item name is required because it becomes the file name. With no receipt loaded,
            // nothing happens and no message is shown.
            if(string.IsNullOrEmpty(NameEquipment)==false)
            {
                if (Receipt != null)
                {
                    try
                    {
                        string nazwa;

                        //sprawdzenie czy folder istnieje jezeli nie to go tworzymy
                        try
                        {
                            // "Paragony" is relative to the current working directory. If creating
                            // it fails, the message is shown and the write below is still
                            // attempted.
                            DirectoryInfo directoryName = new DirectoryInfo("Paragony");
                            if (directoryName.Exists == false)
                            {
                                directoryName.Create();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                                ("Nie można utworzyć folderu Paragony, skontaktuj się z administratorem by rozwiązał ten problem",
                                "Brak uprawnień", MessageBoxModel.Info);
                            Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                            window.ShowDialog(messageBoxViewModel);

                            TryProblems tryProblems = new TryProblems(ex, "P011");//zapisanie do pliku z logami
                            tryProblems.Save();
                        }
                       // The name is used exactly as entered; characters not allowed in file names
                       // make the write throw, which the outer catch reports. The receipt's
                       // dc:format tag or its first bytes' signature set the extension, and data
                       // matching none of them is not written.
                       nazwa=NameEquipment;

                       
                        //identyfikacja rozszerzenia i zapisanie pliku pod wybraną nazwą w wskazanym folderze
                        if (Encoding.UTF8.GetString(Receipt).Contains("dc:format=\"image/jpeg\""))
                        {
                            if (File.Exists("Paragony\\" + nazwa + ".jpg") == false)
                            {
                                System.IO.File.WriteAllBytes("Paragony\\" + nazwa + ".jpg", Receipt);
                            }
                            else
                            {
                                // An existing copy with the same name is replaced.
                                File.Delete("Paragony\\" + nazwa + ".jpg");
                                System.IO.File.WriteAllBytes("Paragony\\" + nazwa + ".jpg", Receipt);
                            }

                        }
                        else if (FilePath.HasSignature(Receipt, 0x89, 0x50, 0x4E, 0x47))
                        {
                            if (File.Exists("Paragony\\" + nazwa + ".png") == false)
                            {
                                System.IO.File.WriteAllBytes("Paragony\\" + nazwa + ".png", Receipt);
                            }
                            else
                            {
                                File.Delete("Paragony\\" + nazwa + ".png");
                                System.IO.File.WriteAllBytes("Paragony\\" + nazwa + ".png", Receipt);
                            }
                        }

                        else if (FilePath.HasSignature(Receipt, 0x47, 0x49, 0x46))
                        {
                            if (File.Exists("Paragony\\" + nazwa + ".gif") == false)
                            {
                                System.IO.File.WriteAllBytes("Paragony\\" + nazwa + ".gif", Receipt);
                            }
                            else
                            {
                                File.Delete("Paragony\\" + nazwa + ".gif");
                                System.IO.File.WriteAllBytes("Paragony\\" + nazwa + ".gif", Receipt);
                            }
                        }
                        else if (FilePath.HasSignature(Receipt, 0xFF, 0xD8, 0xFF))
                        {
                            if (File.Exists("Paragony\\" + nazwa + ".jpg") == false)
                            {
                                System.IO.File.WriteAllBytes("Paragony\\" + nazwa + ".jpg", Receipt);
                            }
                            else
                            {
                                File.Delete("Paragony\\" + nazwa + ".jpg");
                                System.IO.File.WriteAllBytes("Paragony\\" + nazwa + ".jpg", Receipt);
                            }
                        }
                        else if (FilePath.HasSignature(Receipt, 0x42, 0x4D))
                        {
                            if (File.Exists("Paragony\\" + nazwa + ".bmp") == false)
                            {
                                System.IO.File.WriteAllBytes("Paragony\\" + nazwa + ".bmp", Receipt);
                            }
                            else
                            {
                                File.Delete("Paragony\\" + nazwa + ".bmp");
                                System.IO.File.WriteAllBytes("Paragony\\" + nazwa + ".bmp", Receipt);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                            ("Wystąpił problem z tworzeniem kopii paragonu do folderu 'Paragony'.",
                            "Błąd", MessageBoxModel.Info);
                        Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                        window.ShowDialog(messageBoxViewModel);

                        TryProblems tryProblems = new TryProblems(ex, "P012");//zapisanie do pliku z logami
                        tryProblems.Save();
                    }

                }
            }
            else
            {
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                            ("Aby tworzyć kopię pliku w folderze paragony, wpisz nazwę przedmiotu.",
                            "Informacja", MessageBoxModel.Info);
                Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                window.ShowDialog(messageBoxViewModel);
            }
            
           
        }
        /// <summary>
        /// Checks run in order, and only the first failing one is reported. After a successful save
        /// the window stays on the same ID in edit mode: later clicks update that row, and the
        /// snapshot used by Closing is taken again.
        /// </summary>
        public void ButtonAdd_Click()//button dodaj przedmiot
        {
            //sprawdzenie poprawności parametrów
            if(WarrningVisible==true)
            { 
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                                    ("Aby dodać przedmiot powinieneś uzupełnić wszystkie wymagane pola.",
                                    "Informacja", MessageBoxModel.Info);
                Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                window.ShowDialog(messageBoxViewModel);
            }
            else if(_PurchaseDate.Year==1)
            {
                // Year 1 is the default DateTime, left when no purchase date is set.
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                                    ("Aby dodać przedmiot wybierz poprawną datę zakupu",
                                    "Informacja", MessageBoxModel.Info);
                Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                window.ShowDialog(messageBoxViewModel);
            }
            else if (PurchaseDate.Date > DateTime.Today)
            {
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                                    ("Data zakupu nie może być z przyszłości.",
                                    "Informacja", MessageBoxModel.Info);
                Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                window.ShowDialog(messageBoxViewModel);
            }
            else if(_WarrantyPeriodInt<0)
            {
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                                    ("Aby dodać przedmiot wybierz poprawny okres gwarancji",
                                    "Informacja", MessageBoxModel.Info);
                Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                window.ShowDialog(messageBoxViewModel);
            }
            else if(_Name == "")
            {
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                                    ("Aby dodać przedmiot wpisz jego Nazwę",
                                    "Informacja", MessageBoxModel.Info);
                Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                window.ShowDialog(messageBoxViewModel);
            }
            else
            {
                
                // Forcing "0" also resets _TimeExtendedWarrantyInt through the setter before it is
                // stored.
                if(_ExtendedWarranty==false)//jezeli checkboxt odpowiedzialny za czas wydłużny jest wyłączony to nie wprowadzamy żadnych danych do pola z przedłużoną gwarancją
                {
                    TimeExtendedWarranty = "0";
                }
                // added is false until the first insert in this window; the ID is fixed from the
                // constructor, so every later save updates that row.
                if (added == false)//pierwsze dodawanie informacji
                {

                    if (Receipt != null)
                    {
                        // The receipt is linked by the id found for its bytes; without a receipt,
                        // 0 is stored. StatusEquipment is evaluated at this moment, so the stored
                        // status reflects today and the repairs present at save time.
                        dataBaseModel.AddNew(ID, NameEquipment, Model, Producer, PurchaseDate, StartWarrantyDate,
                            _WarrantyPeriodInt,_WarrantyPeriodDayInt,_WarrantyPeriodYearInt,LifeTimeWarrantyPeriodRadioButton,
                            EndOfWarranty, Type, Price, SerialNumber, WhatIsIncludedInWarranty,
                            ExtendedWarranty, _TimeExtendedWarrantyInt, TypeOfWarranty, Accessories, Comment,
                            Active, WhereIsReceipt, receiptDataBaseModel.GetIDReceipt(Receipt), Insurance,StatusEquipment,IdPerson,IdFirm,WhetherIsWarrantyCard);
                    }
                    else
                    {
                        dataBaseModel.AddNew(ID, NameEquipment, Model, Producer, PurchaseDate, StartWarrantyDate, 
                            _WarrantyPeriodInt, _WarrantyPeriodDayInt, _WarrantyPeriodYearInt, LifeTimeWarrantyPeriodRadioButton,
                            EndOfWarranty, Type, Price, SerialNumber, WhatIsIncludedInWarranty,
                            ExtendedWarranty, _TimeExtendedWarrantyInt, TypeOfWarranty, Accessories, Comment,
                            Active, WhereIsReceipt, 0, Insurance, StatusEquipment, IdPerson, IdFirm, WhetherIsWarrantyCard);
                    }
                    if(Insurance==true)
                    {
                        dataBaseModel.AddNewInsurance(ID, Underwriter, InsuranceCoverage, _insuranceDocuments, StartDateInsurance, Convert.ToDateTime(EndOfInsurance), AdditionalInformation, PolicyNumber, _insurancePeriodInt);
                    } 
                    added = true;

                }
                else
                {
                    if (Receipt != null)
                    {

                        dataBaseModel.Update(ID, NameEquipment, Model, Producer, PurchaseDate, StartWarrantyDate,
                            _WarrantyPeriodInt, _WarrantyPeriodDayInt, _WarrantyPeriodYearInt, LifeTimeWarrantyPeriodRadioButton,
                            EndOfWarranty, Type, Price, SerialNumber, WhatIsIncludedInWarranty,
                            ExtendedWarranty, _TimeExtendedWarrantyInt, TypeOfWarranty, Accessories, Comment,
                            Active, WhereIsReceipt, receiptDataBaseModel.GetIDReceipt(Receipt), Insurance, StatusEquipment, IdPerson, IdFirm,WhetherIsWarrantyCard);

                    }
                    else
                    {
                        dataBaseModel.Update(ID, NameEquipment, Model, Producer, PurchaseDate, StartWarrantyDate,
                            _WarrantyPeriodInt, _WarrantyPeriodDayInt, _WarrantyPeriodYearInt, LifeTimeWarrantyPeriodRadioButton,
                            EndOfWarranty, Type, Price, SerialNumber, WhatIsIncludedInWarranty,
                            ExtendedWarranty, _TimeExtendedWarrantyInt, TypeOfWarranty, Accessories, Comment,
                            Active, WhereIsReceipt, 0, Insurance, StatusEquipment, IdPerson, IdFirm, WhetherIsWarrantyCard);
                    }
                    if (Insurance == true)
                    {
                        // An insurance row may not exist yet if insurance was switched on while
                        // editing, so it is either updated or inserted.
                        if (dataBaseModel.GetIdInsurance(ID) == true)
                        {
                            dataBaseModel.UpdateInsurance(ID, Underwriter, InsuranceCoverage, _insuranceDocuments, StartDateInsurance, Convert.ToDateTime(EndOfInsurance), AdditionalInformation, PolicyNumber, _insurancePeriodInt);
                        }
                        else
                        {
                            dataBaseModel.AddNewInsurance(ID, Underwriter, InsuranceCoverage, _insuranceDocuments, StartDateInsurance, Convert.ToDateTime(EndOfInsurance), AdditionalInformation, PolicyNumber, _insurancePeriodInt);
                        }

                    }
                    else
                    {
                        dataBaseModel.DeleteInsurance(ID);//usuwanie ze względu na przypadek gdzie użytkownik wszedł w edycję i zdecydował kompletnie zaprzeczyć i usunąć informacje dotyczące ubezpieczenie
                    }
                }
                dataBaseModel.RebuildDataBase();//umożliwia otrzymanie ostatnich ID wprowadzonych elementów 

                

                // From now on Closing compares with the snapshot taken next instead of with the
                // defaults.
                addNewItem = true;//przejście w edycję
                
                isSaved();//przypisuje dane

            }
        }
        public void ButtonAddAndExit_Click()//button "Dodaj przedmiot, i wyjdź"
        {
            // TryClose runs whether or not the save passed its checks; Closing then decides
            // whether to ask before the window closes.
            ButtonAdd_Click();
            TryClose();
            
        }


        #endregion



        public void ButtonCancel_Click()//button Anuluj 
        {
            TryClose();
        }
        #endregion
        #region Kalkulator dat
        /// <summary>
        /// Metoda wyliczająca date do końca ubezpieczenie
        /// </summary>
        /// <param name="startDateInsurance"></param>
        /// <param name="insurancePeriod"></param>
        private void calculateTimeInsurance(DateTime startDateInsurance,int insurancePeriod)
        {
            
            //data zakupu wybrana
            if (startDateInsurance.Year == 1)
            {
                //ostrzegaj użytkownika o nieuzupełnieniu wszystkich pól 
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                                    ("Wybierz datę, by obliczyć dzień w którym zakończy się gwarancja.",
                                    "Informacja", MessageBoxModel.Info);
                // Year 1 is the default DateTime, meaning no start was chosen; only a message is
                // shown and EndOfInsurance keeps its old value.
                Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                window.ShowDialog(messageBoxViewModel);
            }
            else
            {
                // A negative period also only shows a message and leaves EndOfInsurance as it was.
                if (insurancePeriod < 0)
                {
                    //ostrzegaj użytkownika o nieuzupełnieniu wszystkich pól 
                    MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                                    ("Wybierz okres gwarancji, by obliczyć dzień w którym zakończy się gwarancja.",
                                    "Informacja", MessageBoxModel.Info);
                    Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                    window.ShowDialog(messageBoxViewModel);
                }
                else
                {
                    if (insurancePeriod > 0)
                    {
                        EndOfInsurance = startDateInsurance.ToShortDateString();

                        DateTime insurancePeriodToEnd;
                        DateTime insurancePeriodToEndTruly;

                        // The usual end is the day before the same day N months later, since
                        // insurancePeriod counts months. For example, a start on the 15th with 3
                        // months ends on the 14th three months later.
                        insurancePeriodToEnd = startDateInsurance.AddMonths(insurancePeriod);
                        insurancePeriodToEndTruly = insurancePeriodToEnd.AddDays(-1);
                        // year % 4 == 0 is the leap-year test used by the February cases below.
                        int year = insurancePeriodToEnd.Year % 4;
                        // A start on the 1st ends on the last day of the month before the end
                        // month; for example, 12 months from the 1st of a month ends on the last
                        // day of the month before it one year on.
                        if (startDateInsurance.Day == 1)
                        {
                            EndOfInsurance = insurancePeriodToEndTruly.ToShortDateString();
                        }
                        else
                        {
                            // A start on the 31st landing in a 31-day month keeps day 31 after
                            // AddMonths, so one day is taken off, giving the 30th. Landing in a
                            // shorter month, AddMonths has already moved to that month's last day,
                            // which is used as is.
                            if (startDateInsurance.Day == 31 && (insurancePeriodToEnd.Month == 1 || insurancePeriodToEnd.Month == 3
                                || insurancePeriodToEnd.Month == 5 || insurancePeriodToEnd.Month == 7 || insurancePeriodToEnd.Month == 8
                                || insurancePeriodToEnd.Month == 10 || insurancePeriodToEnd.Month == 12))
                            {
                                EndOfInsurance = insurancePeriodToEndTruly.ToShortDateString();
                            }
                            else if (startDateInsurance.Day == 31)
                            {
                                EndOfInsurance = insurancePeriodToEnd.ToShortDateString();
                            }
                            else if (startDateInsurance.Day == 29 && year == 0 && insurancePeriodToEnd.Month == 2)
                            {
                                // A start on the 29th landing in February of a year divisible by
                                // 4: AddMonths gives the 29th and one day is taken off, giving the
                                // 28th.
                                EndOfInsurance = insurancePeriodToEndTruly.ToShortDateString();
                            }
                            else if ((startDateInsurance.Day == 29 || startDateInsurance.Day == 30) && insurancePeriodToEnd.Month == 2)
                            {
                                // A start on the 29th in other years, or on the 30th, landing in
                                // February: AddMonths has already moved to the last day of
                                // February, which is used without subtracting.
                                EndOfInsurance = insurancePeriodToEnd.ToShortDateString();
                            }
                            else
                            {
                                EndOfInsurance = insurancePeriodToEndTruly.ToShortDateString();
                            }
                        }
                    }
                    else if (insurancePeriod == 0)
                    {//gdy około gwarancji wynosi 0 
                        // A period of 0 months ends on the start day itself.
                        EndOfInsurance = startDateInsurance.ToShortDateString();
                    }

                }


            }
            
        }
        #endregion

        #region UBEZPIECZENIE
        #region dokumenty gwarancyjne ubezpieczenia
        public bool ManagementDocumentsInsuranceVisibility
        {
            get { return _managementDocumentsInsuranceVisibility; }
            set { _managementDocumentsInsuranceVisibility = value;
                NotifyOfPropertyChange(() => ManagementDocumentsInsuranceVisibility);

            }
        }
        #endregion
        #region Ubezpieczyciel
        /// <summary>
        /// Ubezpieczyciel
        /// </summary>
        public string Underwriter
        {
            get { return _underwriter; }
            set 
            {
                All0To50Validation all0To50 = new All0To50Validation();
                if (all0To50.Validation(value) == true)
                {
                    UnderwriterWarrningVisible = false;
                }
                else
                {
                    UnderwriterWarrningVisible = true;
                }
                _underwriter = value;
                NotifyOfPropertyChange(() => Underwriter);
            }
        }
        #endregion
        /// <summary>
        /// Numer Polisy
        /// </summary>
        public string PolicyNumber
        {
            get { return _policyNumber; }
            set
            {
                All0To50Validation all0To50 = new All0To50Validation();
                if (all0To50.Validation(value) == true)
                {
                    PolicyNumberWarrningVisible = false;
                }
                else
                {
                    PolicyNumberWarrningVisible = true;
                }
                _policyNumber = value;
                NotifyOfPropertyChange(() => PolicyNumber);
            }
        }
        #region Insurance Period
        public string InsurancePeriod
        {
            get { return _insurancePeriod; }
            set 
            {

                Int1To3CharValidation int1To3Char = new Int1To3CharValidation();//klasa sprawdzajaca
                if (int1To3Char.Validation(value) == true)
                {
                    try
                    {
                        // The end date is recalculated only for valid input. Invalid text is still
                        // stored and shown with the warning, while _insurancePeriodInt and
                        // EndOfInsurance keep their previous values.
                        _insurancePeriodInt = Convert.ToInt32(value);
                        InsurancePeriodWarrningVisible = false;
                        calculateTimeInsurance(StartDateInsurance, _insurancePeriodInt);
                    }
                    catch(Exception ex)
                    {
                        TryProblems tryProblems = new TryProblems(ex, "C007");//zapisanie do pliku z logami
                        tryProblems.Save();
                    }
                    
                }
                else
                {
                    InsurancePeriodWarrningVisible = true;
                }
                _insurancePeriod = value;

                NotifyOfPropertyChange(() => InsurancePeriod);
            }
        }
        #endregion

        #region Start Date Insurance
        public DateTime StartDateInsurance
        {
            get { return _startDateInsurance; }
            set 
            {
                // A start before the purchase date is replaced by today through this setter again.
                // The PurchaseDate setter keeps purchase no later than today, so the second pass
                // takes the first branch and the recursion ends.
                if (PurchaseDate <= value)
                {//ustawienie wartości jezeli wartość wpisana przez użytkownika jest większa exlusive datę zakupu
                    _startDateInsurance = value;
                    // The end date follows every accepted start change, using the last valid
                    // period.
                    calculateTimeInsurance(value, _insurancePeriodInt);
                }
                else
                {//ustawienie wartości jeżeli wartość jest niższa od daty zakupu
                    StartDateInsurance = TotayDateTime;
                }
                NotifyOfPropertyChange(()=> StartDateInsurance);
            }
        }
        #endregion
        #region End Date Insurance
        public string EndOfInsurance
        {
            get { return _endOfInsurance; }
            set 
            {
                _endOfInsurance = value;
                NotifyOfPropertyChange(() => EndOfInsurance);
                
            }
        }
        #endregion
        #region Additional Information
        public string AdditionalInformation
        {
            get { return _additionalInformation; }
            set 
            {
                All0To200SinglelineValidation all0To200Singleline = new All0To200SinglelineValidation();
                if (all0To200Singleline.Validation(value) == false)
                {
                    AdditionalInformationWarrningVisible = true;
                }
                else
                {
                    AdditionalInformationWarrningVisible = false;
                }
                _additionalInformation = value;
                NotifyOfPropertyChange(() => AdditionalInformation);
            }
        }
        #endregion
        #region Insurance Coverage 
        public string InsuranceCoverage
        {
            get { return _insuranceCoverage; }
            set 
            {
                All0To300SinglelineValidation all0To300Singleline = new All0To300SinglelineValidation();
                if (all0To300Singleline.Validation(value) == false)
                {
                    InsuranceCoverageWarrningVisible = true;
                }
                else
                {
                    InsuranceCoverageWarrningVisible = false;
                }
                _insuranceCoverage = value;
                NotifyOfPropertyChange(() => InsuranceCoverage);
            }
        }
        #endregion
        #region AddDocumentsInsurance
        /// <summary>
        /// Wczytanie dokumentu z komputera
        /// </summary>
        public void AddDocumentsInsurance()
        {
            FilePath filePath = new FilePath();
            byte[] temArray = filePath.LoadDocument();
            if (temArray != null)
            {
                // A null result leaves the current document in place.
                _insuranceDocuments = temArray;
                ManagementDocumentsInsuranceVisibility = true;
            }
        }
        #endregion
        #region Usuń dokumenty ubezpieczenia
        /// <summary>
        /// Usuwa plik dokumentacji ubezpieczenia użytkownika
        /// </summary>
        public void DeleteDocumentsInsurance()
        {
                // Only the in-memory copy is cleared; the stored document changes on the next
                // save, which passes _insuranceDocuments.
                _insuranceDocuments = null;
                ManagementDocumentsInsuranceVisibility = false;

        }
        #endregion
        #region Zapisz Dokumenty Ubezpieczenia
        /// <summary>
        /// Metoda która zapisuje wczytany dokument ubezpieczenia na dysk twardy
        /// </summary>
        public void SaveDocumentsInsurance()
        {
            FilePath filePath = new FilePath();//klasa obsługująca zapis i odczyt plików
            filePath.SaveDocumentToDisk(_insuranceDocuments);

        }
        #endregion
        #endregion
        #region Zmienne widoczności 

        #region Dodaj serwis
        public bool AddNewRepairsButtonVisible//widocznosc przycisku dodajacego nowy serwis
        {
            get 
            {
                BindingList<int> list = new BindingList<int>();
                if (dataBaseModel.ItWasServicing(ID)==true)
                {
                    list = dataBaseModel.GetListIdOfRepairs(ID);
                    // A repair still under way hides the button and ends the loop; otherwise the
                    // last repair sets it visible. The warning property is notified here because
                    // it only mirrors the field this getter sets.
                    foreach (var item in list)
                    {
                        if (dataBaseModel.ItIsRepairNow(item))
                        {
                            addNewRepairsButtonVisible = false;
                            break;
                        }
                        else
                        {
                            addNewRepairsButtonVisible = true;
                        }
                    }
                }
                else
                {
                    addNewRepairsButtonVisible = true;
                }
                NotifyOfPropertyChange(() => AddNewRepairsWarningVisibility);
                return addNewRepairsButtonVisible; }
           
           
        }
        public bool AddNewRepairsWarningVisibility//widocznosc przycisku dodajacego nowy serwis
        {
            get
            {
              
                // Mirrors the field last written by the AddNewRepairsButtonVisible getter, so it
                // is current only after that getter has run.
                return !addNewRepairsButtonVisible;
            }


        }

        public bool WarrantyPeriodYearWarrningVisible
        {
            get { return warrantyPeriodYearWarrningVisible;  }
            set {
                warrantyPeriodYearWarrningVisible = value;
  
                WarrningVisible = value;
                NotifyOfPropertyChange(() => WarrantyPeriodYearWarrningVisible);
            }
        }
        public bool WarrantyPeriodDayWarrningVisible
        {
            get { return warrantyPeriodDayWarrningVisible;  }
            set {
                warrantyPeriodDayWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => WarrantyPeriodDayWarrningVisible);
            }
        }
        public bool AllWarrantyPeriodWarrningVisible
        {
            get { return allWarrantyPeriodWarrningVisible; }
            set
            {
                allWarrantyPeriodWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => AllWarrantyPeriodWarrningVisible);
            }
        }
        public bool AllWarrantyPeriodYearWarrningVisible
        {
            get { return allWarrantyPeriodYearWarrningVisible; }
            set
            {
                allWarrantyPeriodYearWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => AllWarrantyPeriodYearWarrningVisible);
            }
        }
       
        #endregion
        /// <summary>
        /// Widoczność w przypadku gdy użytkownik nieposzanował daty zakupu i wprowadziłaby za dużą wartość wprowadżonych serwisow
        /// Ustawianie widoczności tekstu
        /// </summary>
        public bool StartDateWarrantyWarningVisibility
        {
            get { return _startDateWarrantyWarningVisibility; }
            set
            {
                _startDateWarrantyWarningVisibility = value;

                NotifyOfPropertyChange(() => StartDateWarrantyWarningVisibility);
            }
        }


        /// <summary>
        /// Widoczność tekstu głoszacego paragon
        /// </summary>
        public bool TextReceiptVisible//widocznosc napisu paragon
        {
            get { return _textReceiptVisible; }
            set
            {
                // Stores the inverse of the value passed in: the receipt caption is shown while
                // the receipt image is hidden, and ReceiptVisible drives it.
                _textReceiptVisible = !value;


                NotifyOfPropertyChange(() => TextReceiptVisible);
            }
        }
        #region informacje o braku dodaniu serwisu
        /// <summary>
        /// Ustawianie widoczności informacji o braku możliwości zatwierdzenia żadnych danych
        /// </summary>
        public bool NewRepairsWarrningVisible
        {
            get { return newRepairsWarrningVisible; }
            set
            {
                // Stores the inverse of the value passed in, so assigning true hides the message.
                newRepairsWarrningVisible = !value;


                NotifyOfPropertyChange(() => NewRepairsWarrningVisible);
            }
        }

        public bool ApplyNewRepairsButtonVisible
        {
            get { return applyNewRepairsButtonVisible; }
            set
            {
                // The assigned value is ignored: the apply button is on only while neither the
                // repair name warning nor the reason warning is shown. NewRepairsWarrningVisible
                // gets the same state and stores its inverse.
                if ((NameRepairsWarrningVisible == true || WhyItWasUnderRepairsWarrningVisible == true))
                {
                    applyNewRepairsButtonVisible = false;
                    NewRepairsWarrningVisible = false;//widocznosc wszystkich parametrów oprócz tego jest aktywna gdy parametry nazwa i... są niewidoczne
                }
                else
                {
                    applyNewRepairsButtonVisible = true;
                    NewRepairsWarrningVisible = true;

                }
                NotifyOfPropertyChange(() => ApplyNewRepairsButtonVisible);
            }
        }
        #endregion
        #region widocznosc informacji o nazwie oraz powodzie serwisu
        public bool NameRepairsWarrningVisible
        {
            get { return nameRepairsWarrningVisible; }
            set
            {
                nameRepairsWarrningVisible = value;
                // Stored first so the ApplyNewRepairsButtonVisible setter, which reads both repair
                // warnings, sees the new state.
                ApplyNewRepairsButtonVisible = value;
                NotifyOfPropertyChange(() => NameRepairsWarrningVisible);
            }
        }
        public bool WhyItWasUnderRepairsWarrningVisible
        {
            get { return whyItWasUnderRepairsWarrningVisible; }
            set
            {
                whyItWasUnderRepairsWarrningVisible = value;
                ApplyNewRepairsButtonVisible = value;
                NotifyOfPropertyChange(() => WhyItWasUnderRepairsWarrningVisible);
            }
        }
        #endregion
       
        #region UnderWriterTui

        /// <summary>
        /// UnderwriterWarrningVisible- widoczność informacji o błędnie wypełnionych danych
        /// </summary>
        public bool UnderwriterWarrningVisible
        {
            get { return underwriterWarrningVisible; }
            set
            {
                underwriterWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => UnderwriterWarrningVisible);
            }
        }
        #endregion
        #region PolicyNumberTui

        /// <summary>
        /// Widoczność informacji o wpisaniu nieprawidłowych danych w pole policyNumber
        /// </summary>
        public bool PolicyNumberWarrningVisible
        {
            get { return policyNumberWarrningVisible; }
            set
            {
                policyNumberWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => PolicyNumberWarrningVisible);
            }
        }
        #endregion
        #region InsurancePeriodTui

        public bool InsurancePeriodWarrningVisible
        {
            get { return insurancePeriodWarrningVisible; }
            set
            {
                insurancePeriodWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => InsurancePeriodWarrningVisible);
            }
        }
        #endregion
        #region Widocznosc strzezenia dotyczacego informacji dodatkowych
        /// <summary>
        /// Widoczność ostrzeżenia informacji dodatkowych
        /// </summary>
        public bool AdditionalInformationWarrningVisible
        {
            get { return additionalInformationWarrningVisible; }
            set
            {
                additionalInformationWarrningVisible = value;
                WarrningVisible = value;

                NotifyOfPropertyChange(() => AdditionalInformationWarrningVisible);
            }
        }
        #endregion
        #region InsuranceCoverageWarrningVisible

        /// <summary>
        /// Widoczność okna z ostrzeżeniem o niewpisaniu prawidłowych danych do pola - pokrycie
        /// </summary>
        public bool InsuranceCoverageWarrningVisible
        {
            get { return insuranceCoverageWarrningVisible; }
            set
            {
                insuranceCoverageWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => InsuranceCoverageWarrningVisible);
            }
        }
        #endregion
        public bool NameReceiptWarrningVisible
        {
            get { return nameReceiptWarrningVisible;}
            set
            {
                nameReceiptWarrningVisible = value;
                WarrningVisible = value;
                
                NotifyOfPropertyChange(() => NameReceiptWarrningVisible);
            }
        }
        #region NameReceiptVisible
        /// <summary>
        /// NameReceiptVisible
        /// </summary>
        public bool NameReceiptVisible
        {
            get { return _nameReceiptVisible; }
            set
            {
                _nameReceiptVisible = value;
                NotifyOfPropertyChange(() => NameReceiptVisible);
            }
        }
        #endregion
        #region Widocznosc Nazwa urządzenia
        public bool NameWarrningVisible
        {
            get { return nameWarrningVisible; }
            set
            {
                nameWarrningVisible = value;
                // The field flag is stored before WarrningVisible is assigned because that setter
                // reads every field flag to rebuild the summary; the value passed to it is not
                // used.
                WarrningVisible = value;
                NotifyOfPropertyChange(() => NameWarrningVisible);
            }
        }
        #endregion
        #region Widocznosc Okres gwarancji
        /// <summary>
        /// Widoczność informacji o wpisaniu nieprawidłowych danych w pole gwarancji
        /// </summary>
        public bool WarrantyPeriodWarrningVisible
        {
            get { return warrantyPeriodWarrningVisible; }
            set
            {
                warrantyPeriodWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => WarrantyPeriodWarrningVisible);
            }
        }
        #endregion
        #region Widocznosc Model
        /// <summary>
        /// Widoczność informacji o wpisaniu nieprawidłowych danych w pole modelu
        /// </summary>
        public bool ModelWarrningVisible
        {
            get { return modelWarrningVisible; }
            set
            {
                modelWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => ModelWarrningVisible);
            }
        }
        #endregion
        #region Widoczność Producer
        /// <summary>
        /// Widoczność informacji o wpisaniu nieprawidłowych danych w pole producenta
        /// </summary>
        public bool ProducerWarrningVisible
        {
            get { return producerWarrningVisible; }
            set
            {
                producerWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => ProducerWarrningVisible);
            }
        }
        #endregion
        #region Widoczność Serial Number
        /// <summary>
        /// Widoczność informacji o wpisaniu nieprawidłowych danych w pole numeru seryjnego
        /// </summary>
        public bool SerialNumberWarrningVisible
        {
            get { return serialNumberWarrningVisible; }
            set
            {
                serialNumberWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => SerialNumberWarrningVisible);
            }
        }
        #endregion
        #region Widoczność Price
        /// <summary>
        /// Widoczność informacji o wpisaniu nieprawidłowych danych w pole ceny
        /// </summary>
        public bool PriceWarrningVisible
        {
            get { return priceWarrningVisible; }
            set
            {
                priceWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => PriceWarrningVisible);
            }
        }
        #endregion
        #region Widoczność Accessories
        /// <summary>
        /// Widoczność informacji o wpisaniu nieprawidłowych danych w pole wyposażenia
        /// </summary>
        public bool AccessoriesWarrningVisible
        {
            get { return accessoriesWarrningVisible; }
            set
            {
                accessoriesWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => AccessoriesWarrningVisible);
            }
        }
        #endregion
        #region Widocznosc Comment
        /// <summary>
        /// Widoczność informacji o wpisaniu nieprawidłowych danych w pole komentarza
        /// </summary>
        public bool CommentWarrningVisible
        {
            get { return commentWarrningVisible; }
            set
            {
                commentWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => CommentWarrningVisible);
            }
        }
        #endregion
        #region Widocznosc What is Included In Warrant
        /// <summary>
        /// Widoczność informacji o wpisaniu nieprawidłowych danych w pole co obejmuje gwarancja
        /// </summary>
        public bool WhatIsIncludedInWarrantyWarrningVisible
        {
            get { return whatIsIncludedInWarrantyWarrningVisible; }
            set
            {
                whatIsIncludedInWarrantyWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => WhatIsIncludedInWarrantyWarrningVisible);
            }
        }
        #endregion
        #region Widoczność Time Extended Warranty
        /// <summary>
        /// Widoczność informacji o wpisaniu nieprawidłowych danych w pole wydłużonej gwarancji
        /// </summary>
        public bool TimeExtendedWarrantyWarrningVisible
        {
            get { return timeExtendedWarrantyWarrningVisible; }
            set
            {
                timeExtendedWarrantyWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => TimeExtendedWarrantyWarrningVisible);
            }
        }
        #endregion
        #region WhereIsReceiptWarrningVisible
        /// <summary>
        /// WhereIsReceiptWarrningVisible
        /// </summary>
        public bool WhereIsReceiptWarrningVisible
        {
            get { return whereIsReceiptWarrningVisible; }
            set
            {
                whereIsReceiptWarrningVisible = value;
                WarrningVisible = value;
                NotifyOfPropertyChange(() => WhereIsReceiptWarrningVisible);
            }
        }
        #endregion
        #region Widoczność WarrningVisible
        /// <summary>
        /// Widoczność ostrzeżenia
        /// </summary>
        public bool WarrningVisible
        {
            get { return warningVisible; }
            set
            {
                //sprawdzamy czy wszelkie ostrzeżenia są włączone
                //jeżeli jedno z nich jest włączone blokujemy opcje dodaj
                if (NameWarrningVisible == false && WarrantyPeriodWarrningVisible == false
                    && WarrantyPeriodYearWarrningVisible==false
                    && WarrantyPeriodDayWarrningVisible==false
                    && AllWarrantyPeriodWarrningVisible==false
                    && AllWarrantyPeriodYearWarrningVisible==false
                    && ModelWarrningVisible == false && ProducerWarrningVisible == false
                    && SerialNumberWarrningVisible == false && PriceWarrningVisible == false
                    && AccessoriesWarrningVisible == false && CommentWarrningVisible == false
                    && WhatIsIncludedInWarrantyWarrningVisible == false && TimeExtendedWarrantyWarrningVisible == false
                    && WhereIsReceiptWarrningVisible == false
                    && NameReceiptWarrningVisible == false 
                    && InsuranceCoverageWarrningVisible == false
                    && AdditionalInformationWarrningVisible == false
                    && InsurancePeriodWarrningVisible == false
                    && PolicyNumberWarrningVisible == false
                    && UnderwriterWarrningVisible == false
                    && WhyItWasUnderRepairsWarrningVisible==false)
                {
                    warningVisible = false;
                    AddButtonVisible = true;
                }
                else
                {
                    warningVisible = true;
                    AddButtonVisible = false;
                }
                NotifyOfPropertyChange(() => WarrningVisible);
               
            }
        }
        #endregion
        /// <summary>
        /// Widoczność przycisku Dodaj
        /// </summary>
        public bool AddButtonVisible
        {
            get { return addButtonVisible; }
            set
            {
                addButtonVisible = value;
                //sprawdzenie widoczności przycisku
                NotifyOfPropertyChange(() => AddButtonVisible);
            }
        }
        #endregion

        public bool IsEquipmentComeBack
        {
            get { return _isEquipmentComeBack; }
            set 
            { 
                _isEquipmentComeBack = value;
                NotifyOfPropertyChange(()=> IsEquipmentComeBack);
            }
        }




        //metody przygotowane w celu obudowania i ułatwienia konstruowania realizacji add i delete
        private void clearRepairs()//czyszczenie isterfejsu
        {
            // Clears the repair section. Resetting _oldname and selectedIdRepairs
            // to empty and 0 makes the next ApplyNewRepairs insert a new row and makes
            // DeleteRepairs only clear the form.
            NameRepairs = "";
            WhyItWasUnderRepairs = "";
            CalculateTimeWithoutAccessToObject = true;
            repairsDocuments = null;
            // Dispatch is set before the repair date so the DateOfRepairsByOwner check compares
            // with the new dispatch date.
            DateDispatchToGuarantor = DateTime.Today;
            DateOfRepairsByOwner = DateTime.Today;
            
            _oldname = "";
            ManagementDocumentsRepairsVisibility = false;
            selectedIdRepairs = 0;
        }
        public void AddNewRepairs()//button dodaj serwis
        {
            // The first press opens the repair section; a later press clears it for a new entry
            // without closing it.
            if (RepairsVisibility == false)//pierwsze użycie przycisku dodaj serwis pojawiają się nowe opcje w organizatorze serwisu
            {//inicjalizacja opcji
                RepairsVisibility = true;
                NameRepairs = "";
                WhyItWasUnderRepairs = "";
                CalculateTimeWithoutAccessToObject = true;
                selectedIdRepairs = 0;
            }
            else//drugie użycie przycisku dodaj serwis czyścimy wszelkie informacje i oczekujemy na nową nazwę
            {
                clearRepairs();
                //sortowanie pustości
                SelectRepairsListSelectedIndex = -1;
            }

        }
        public void ApplyNewRepairs()
        {
            int idRepairs = dataBaseModel.GetLastIdRepairs();
            // Accepted when the name is new and differs from the repair being edited (a new repair
            // or a rename), or when it is unchanged for the repair being edited. Renaming onto
            // another stored repair's name is rejected. Names compare in the form AddNewRepairs
            // stores.
            string name = NameRepairs?.Trim().Replace("'", "ʻ");
            if ((dataBaseModel.ItIsANameRepair(NameRepairs, ID) == false && name != _oldname)
                ||(dataBaseModel.ItIsANameRepair(NameRepairs, ID)==true && name == _oldname))
            {//dodanie nowego serwisu pierwszego lub aktualizacja tego, tylko gdy nazwa serwisu jest unikatowa
                // An empty _oldname means no stored repair is loaded, so a new row is added;
                // otherwise the row found by the old name is updated.
                if (string.IsNullOrEmpty(_oldname))
                {
                    dataBaseModel.AddNewRepairs(ID, idRepairs, WhyItWasUnderRepairs, NameRepairs, repairsDocuments,
                        DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, IsEquipmentComeBack);

                }
                else
                {
                    dataBaseModel.UpdateRepairs(dataBaseModel.GetRepairs(_oldname, ID), WhyItWasUnderRepairs,
                        NameRepairs, repairsDocuments, DateDispatchToGuarantor, DateOfRepairsByOwner,
                        CalculateTimeWithoutAccessToObject, IsEquipmentComeBack);

                }
                //widoczność półek zamknięta i czyścimy dane
                RepairsVisibility = false;
                clearRepairs();
                SelectRepairsListSelectedIndex = -1;
                SelectRepairsIsEnable = true;
                //aktualizacja listy rozwijanej
                SelectRepairsList = dataBaseModel.GetListOfRepairs(ID);
                NotifyOfPropertyChange(() => SelectRepairsList);
                //naliczanie terminu gwarancji po dodaniu serwisu
                CalculateDate calculateDate = new CalculateDate();
                // The warranty end is recomputed after every repair change; the calculation
                // receives this item's ID.
                EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, _WarrantyPeriodInt, ID, _WarrantyPeriodYearInt, _WarrantyPeriodDayInt).ToShortDateString();

                NotifyOfPropertyChange(() => AddNewRepairsButtonVisible);
            }
            else//jeżeli nazwa nie jest unikatowa
            {
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel
                            ("Wprowadzona nazwa naprawy już istnieje, proszę wprowadź inną.",
                            "Informacja", MessageBoxModel.Info);
                Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
                window.ShowDialog(messageBoxViewModel);
            }
           
        }
        public void SaveDocumentsRepairs()//button zapisz plik
        {
            FilePath filePath = new FilePath();// klasa obsługująca zapis i odczyt plików
            filePath.SaveDocumentToDisk(repairsDocuments);

        }
        public void DeleteDocumentsRepairs()//button usuń plik
        {
            repairsDocuments = null;
            ManagementDocumentsRepairsVisibility = false;
        }
        public void DeleteRepairs()
        {
            // 0 means no stored repair is selected, so only the form is cleared.
            if (selectedIdRepairs == 0)
            {
                clearRepairs();
            }
            else
            {
                dataBaseModel.DeleteRepairs(selectedIdRepairs);
                clearRepairs();
                //naliczanie terminu gwarancji po usunięciu serwisu
                CalculateDate calculateDate = new CalculateDate();
                EndOfWarranty = calculateDate.CalculateDateEndOfWarranty(StartWarrantyDate, ExtendedWarranty, _TimeExtendedWarrantyInt, _WarrantyPeriodInt, ID, _WarrantyPeriodYearInt, _WarrantyPeriodDayInt).ToShortDateString();

            }

            RepairsVisibility = false;
            SelectRepairsListSelectedIndex = -1;
            SelectRepairsList = dataBaseModel.GetListOfRepairs(ID);
            if (SelectRepairsList.Count > 0)//jeżeli lista jest pusta wyłączamy możliwośc wyboru obiektu z listy
            {
                SelectRepairsIsEnable = true;
            }
            else
            {
                SelectRepairsIsEnable = false;
            }
            dataBaseModel.RebuildDataBase();//ponownie skanujemy baze danych w celu uzyskania wartości elementu w liście
            NotifyOfPropertyChange(() => SelectRepairsList);
            NotifyOfPropertyChange(() => AddNewRepairsButtonVisible);
        }
        public void AddDocumentsRepairs()//button przegladaj plik
        {
            FilePath filePath = new FilePath();
            byte[] temArray = filePath.LoadDocument();
            if (temArray != null)
            {
                // A null result leaves the current repair document in place.
                repairsDocuments = temArray;
                ManagementDocumentsRepairsVisibility = true;
            }

        }
        public DateTime DateDispatchToGuarantor//data wysyłki do gwaranta
        {
            get { return _dateDispatchToGuarantor; }
            set
            {

                // A dispatch before purchase is replaced by today through this setter again; the
                // PurchaseDate clamp keeps today valid, so this ends after one step.
                if (value >= PurchaseDate)//jeżeli data wysłania jest większa od daty zakupu wszystko jest poprawne 
                {
                    _dateDispatchToGuarantor = value;
                }
                else//jeżeli jest mniejsza ustawiamy ją na dzisiejszą datę
                {

                    DateDispatchToGuarantor = TotayDateTime;
                }
                // Compares the value passed in, not the stored one, and pushes the repair date
                // forward so it never precedes dispatch.
                if (value > _dateOfRepairsByOwner)//jeżeli data wysyłki jest większa od daty ostatniego serwisu ostatni serwis zostaje ustawiony na datę wysłania do gwaranta
                {
                    DateOfRepairsByOwner = value;
                }
                NotifyOfPropertyChange(() => DateDispatchToGuarantor);
            }
        }
        public bool ManagementDocumentsRepairsVisibility//właściwości zarządzania plikiem
        {
            get { return _managementDocumentsRepairsVisibility; }
            set
            {
                _managementDocumentsRepairsVisibility = value;
                NotifyOfPropertyChange(() => ManagementDocumentsRepairsVisibility);
            }
        }
        public DateTime DateOfRepairsByOwner//data serwisu (ostatniego)
        {
            get { return _dateOfRepairsByOwner; }
            set
            {

                // A repair date before dispatch is replaced by the dispatch date, keeping dispatch
                // <= repair date.
                if (value >= DateDispatchToGuarantor)//jezeli data serwisu jest większa od daty wysłania, wszystko gra
                {
                    _dateOfRepairsByOwner = value;
                }
                else//jeżeli data serwisu jest mniejsza data serwisu zostanie ustawiona na datę wysłania
                {

                    DateOfRepairsByOwner = DateDispatchToGuarantor;
                }

                NotifyOfPropertyChange(() => DateOfRepairsByOwner);
            }
        }

        public bool CalculateTimeWithoutAccessToObject//wliczanie czasu bez dostępu do czasu gwarancji
        {
            get { return _calculateTimeWithoutAccessToObject; }
            set
            {

                _calculateTimeWithoutAccessToObject = value;
                NotifyOfPropertyChange(() => CalculateTimeWithoutAccessToObject);
            }
        }

        public string NameRepairs//walidacja nazwy serwisu
        {
            get { return _nameRepairs; }
            set
            {
                All1To20SinglelineValidation all1To20Singleline = new All1To20SinglelineValidation();
                if (all1To20Singleline.Validation(value) == true)
                {
                    NameRepairsWarrningVisible = false;
                }
                else
                {
                    NameRepairsWarrningVisible = true;
                }
                _nameRepairs = value;
                NotifyOfPropertyChange(() => NameRepairs);
            }
        }
        public string WhyItWasUnderRepairs//walidacja nazwy powodu podania serwisu
        {
            get { return _whyItWasUnderRepairs; }
            set
            {
                All0To500SinglelineValidation all0To500Singleline = new All0To500SinglelineValidation();
                if (all0To500Singleline.Validation(value) == true)
                {
                    WhyItWasUnderRepairsWarrningVisible = false;
                }
                else
                {
                    WhyItWasUnderRepairsWarrningVisible = true;
                }
                _whyItWasUnderRepairs = value;
                NotifyOfPropertyChange(() => WhyItWasUnderRepairs);
            }
        }
        public bool RepairsVisibility//widocznosc sekcji dotyczacej serwisu urządzenia
        {
            get { return _repairsVisibility; }
            set
            {
                _repairsVisibility = value;
                NotifyOfPropertyChange(() => RepairsVisibility);
            }
        }
        public bool SelectRepairsIsEnable//czy użytkownik może wybrać z lisity element
        {
            get { return _selectRepairsIsEnable; }
            set
            {
                _selectRepairsIsEnable = value;
                NotifyOfPropertyChange(() => SelectRepairsIsEnable);
            }
        }
        public int SelectRepairsListSelectedIndex//element wyboru
        {
            get { return _selectRepairsListSelectedIndex; }
            set
            {
                _selectRepairsListSelectedIndex = value;
                NotifyOfPropertyChange(() => SelectRepairsListSelectedIndex);
            }
        }
        public void SelectRepairsSelectedChanged(string value)//wybór z listy
        {
            // Stored even when value is empty, so clearing the selection makes the next
            // ApplyNewRepairs add a new row.
            _oldname = value;
            if (string.IsNullOrEmpty(value) == false)
            {
                RepairsVisibility = true;//pojawienie się okna 
                //wyszukanie danych w bazie i przekazanie do interfejsu
                selectedIdRepairs = dataBaseModel.GetRepairs(value, ID);
                NameRepairs = value;
                WhyItWasUnderRepairs = dataBaseModel.WhyItWasUnderRepair;
                CalculateTimeWithoutAccessToObject = dataBaseModel.CalculateTimeWithoutAccessToObject;
                repairsDocuments = dataBaseModel.Documents;
                // Dispatch is assigned before the repair date; a stored repair date earlier than
                // the stored dispatch date is raised to match.
                DateDispatchToGuarantor = dataBaseModel.DateDispatchToGuarantor;
                DateOfRepairsByOwner = dataBaseModel.DateOfRepairsByOwner;
                IsEquipmentComeBack = dataBaseModel.IsEquipmentComeBack;
                //wyłączenie wyświetlania dokumentu jeżeli takowego nie znaleziono
                if (repairsDocuments != null)
                {
                    ManagementDocumentsRepairsVisibility = true;
                }
                else
                {
                    ManagementDocumentsRepairsVisibility = false;
                }

            }
        }
        #endregion

        #region Osoba firma
        public int IdPersonSelectedIndex
        {
            get { return _IdPersonSelectedIndex; }
            set 
            { 
                _IdPersonSelectedIndex = value;
                NotifyOfPropertyChange(()=>IdPersonSelectedIndex);
            }
        }

        public int IdFirmSelectedIndex
        {
            get { return _IdFirmSelectedIndex; }
            set 
            { 
                _IdFirmSelectedIndex = value;
                NotifyOfPropertyChange(()=>IdFirmSelectedIndex);
            }
        }
        /// <summary>
        /// metoda otwierająca okno zarządzania Osobami i odświerzająca listę przypisań
        /// </summary>
        public void ManagePerson()
        {
            Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
            window.ShowDialog(new PersonWindowViewModel());

            refreshPersonList();
        }
        /// <summary>
        /// metoda otwierająca okno zarządzania firmami i odświerzająca listę przypisań
        /// </summary>
        public void ManageFirm()
        {
            Caliburn.Micro.WindowManager window = new Caliburn.Micro.WindowManager();
            window.ShowDialog(new FirmViewModel());
            refreshFirmList();
        }
        private void refreshPersonList()
        {
            PersonDataBaseModel personDataBaseModel = new PersonDataBaseModel(_DataBase);
            listPersonModel.Clear();
            PersonListPatterns.Clear();
            // The placeholder is added first so index 0 always means no assignment and index i in
            // this list matches entry i in the selection handler.
            PersonListPatterns.Add("(brak przypisania)");
            listPersonModel = personDataBaseModel.GetFullListOfPerson();
            foreach (PersonModel person in listPersonModel)
            {
                // Each entry starts with the id and a dot; PersonListPatternsSelectedChanged reads
                // the id back from that prefix.
                PersonListPatterns.Add(person.Id + ". " + person.Name + " " + person.Surname);
            }

        }
        private void refreshFirmList()
        {
            FirmDataBaseModel firmDataBaseModel = new FirmDataBaseModel(_DataBase);
            listFirmModel.Clear();
            FirmListPatterns.Clear();
            FirmListPatterns.Add("(brak przypisania)");
            listFirmModel = firmDataBaseModel.GetFullListOfFirm();
            foreach (FirmModel firm in listFirmModel)
            {
                FirmListPatterns.Add(firm.IdFirm + ". " + firm.Name);
            }
        }
        /// <summary>
        /// metoda przypisująca wybrany przez Usera wzorzec przypisania Osoby
        /// </summary>
        /// <param name="value">dane przypisania osoby</param>
        public void PersonListPatternsSelectedChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null becomes an empty string. An empty value matches no entry and ends in the
                // catch, so IdPerson keeps its value.
                value = "";
            }
            try
            {
                if (value == "(brak przypisania)")
                {
                    // 0 stands for no assigned person.
                    IdPerson = 0;
                }
                else
                {
                    for (int i = 1; i < PersonListPatterns.Count; i++)
                    {
                        int _separator = value.IndexOf(".");
                        if (Convert.ToInt32(PersonListPatterns[i].Substring(0, PersonListPatterns[i].IndexOf("."))) == Convert.ToInt32(value.Substring(0, _separator)))
                        {
                            IdPerson = Convert.ToInt32(value.Substring(0, _separator));
                            // Setting the index keeps the combo box on the matching entry.
                            IdPersonSelectedIndex = i;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems tryProblems = new TryProblems(ex, "C022");
                tryProblems.Save();
            }

        }
        /// <summary>
        /// metoda przypisująca wybrany przez Usera wzorzec przypisania Firmy
        /// </summary>
        /// <param name="value">dane przypisania firmy</param>
        public void FirmListPatternsSelectedChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Same rules as PersonListPatternsSelectedChanged; 0 stands for no assigned firm.
                value = "";
            }
            try
            {
                if (value == "(brak przypisania)")
                {
                    IdFirm = 0;
                }
                else
                {
                    for (int i = 1; i < FirmListPatterns.Count; i++)
                    {
                        int _separator = value.IndexOf(".");
                        if (Convert.ToInt32(FirmListPatterns[i].Substring(0, FirmListPatterns[i].IndexOf("."))) == Convert.ToInt32(value.Substring(0, _separator)))
                        {
                            IdFirm = Convert.ToInt32(value.Substring(0, _separator));
                            IdFirmSelectedIndex = i;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems tryProblems = new TryProblems(ex, "C023");
                tryProblems.Save();
            }
        }
        #endregion

        //tablice stringów do listy rozwijanej osób i firm
    
        public BindingList<string> PersonListPatterns { get; set; } = new BindingList<string>();
        public BindingList<string> FirmListPatterns { get; set; } = new BindingList<string>();
        List<PersonModel> listPersonModel = new List<PersonModel>();
        List<FirmModel> listFirmModel = new List<FirmModel>();
        }
    }
