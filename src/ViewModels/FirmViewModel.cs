/*
 * Lets the user view, add, edit and delete firm records. The constructor fills FirmList with "Id.
 * Name" strings read from the database. Picking an entry runs FirmListSelectedChanged, which
 * parses the id back out of that text, loads the firm into the four fields and shows the editor.
 * AddNewFirm clears the fields and sets _IdFirm to 0, which ApplyFirm reads as an insert rather
 * than an update. ApplyFirm and DeleteFirm each write through a fresh FirmDataBaseModel, then
 * reload the list, hide the editor and reset the fields, the id and the selection.
 */
using System;
using System.Collections.Generic;
using PilnujGwarancji.Model;
using Caliburn.Micro;
using System.Windows.Input;
using System.ComponentModel;
using PilnujGwarancji.ViewValidations;

namespace PilnujGwarancji.ViewModels
{
    class FirmViewModel:Screen
    {
        public void KeyDownESC(KeyEventArgs key)
        {
            if (key.Key == Key.Escape)
                TryClose();
        }
        protected override void OnActivate()
        {
            base.OnActivate();

            DisplayName = "Zarzadzaj podmiotami";
        }

        List<FirmModel> listFirmModel = new List<FirmModel>();

        private string _DataBase = "Data Source=Data.db; Version=3;pooling=true;";
        private string _NameFirm;
        private string _AddressFirm;
        private string _PostalCodeFirm;
        private string _CityFirm;
        private bool _FirmVisibility = false;
        /// <summary>
        /// Id of the firm in the editor. 0 marks a firm not yet saved, so ApplyFirm adds a new row
        /// instead of editing one.
        /// </summary>
        int _IdFirm = 0;
        int _SelectedIndex = -1;

        public BindingList<string> FirmList { get; set; } = new BindingList<string>();
        public FirmViewModel()
        {
            refreshList();
        }

        public void AddNewFirm()
        {
            NameFirm = "";
            AddressFirm = "";
            PostalCodeFirm = "";
            CityFirm = "";
            _IdFirm = 0;

            FirmVisibility = true;
            SelectedIndex = -1;
        }

        /// <summary>
        /// Rebuilds both lists from the database in the same order. A firm with IdFirm 7 and Name
        /// "Acme" appears as "7. Acme", which is the format FirmListSelectedChanged parses.
        /// </summary>
        void refreshList()
        {
            FirmDataBaseModel dataBase = new FirmDataBaseModel(_DataBase);

            listFirmModel.Clear();
            FirmList.Clear();

            listFirmModel = dataBase.GetFullListOfFirm();
            foreach (FirmModel value in listFirmModel)
            {
                FirmList.Add(Convert.ToString(value.IdFirm) + ". " + value.Name);
            }
        }

        public void DeleteFirm()
        {
            FirmDataBaseModel dataBase = new FirmDataBaseModel(_DataBase);
            dataBase.DeleteFirm(_IdFirm);
            refreshList();

            FirmVisibility = false;

            NameFirm = "";
            AddressFirm = "";
            PostalCodeFirm = "";
            CityFirm = "";
            _IdFirm = 0;
            SelectedIndex = -1;
        }

        /// <summary>
        /// Saves the current property values, which must happen before the reset below clears them.
        /// </summary>
        public void ApplyFirm()
        {
            FirmDataBaseModel dataBase = new FirmDataBaseModel(_DataBase);
            if (_IdFirm != 0)
                dataBase.EditFirm(_IdFirm, NameFirm, AddressFirm, PostalCodeFirm, CityFirm);
            else
                dataBase.AddNewFirm(NameFirm, AddressFirm, PostalCodeFirm, CityFirm);
            FirmVisibility = false;

            NameFirm = "";
            AddressFirm = "";
            PostalCodeFirm = "";
            CityFirm = "";

            _IdFirm = 0;

            refreshList();
            SelectedIndex = -1;
        }

        /// <summary>
        /// The id is the text before the first dot: "7. Acme" gives index 1, substring "7" and id
        /// 7. A null or empty value, or one with no text before a dot, leaves _IdFirm as it was.
        /// </summary>
        public void FirmListSelectedChanged(string value)
        {
            if (String.IsNullOrEmpty(value)) value = "";
            try
            {
                int indexOfIdFirm = value.IndexOf(".");
                if (indexOfIdFirm > 0)
                {
                    value = value.Substring(0, indexOfIdFirm);
                    _IdFirm = Convert.ToInt32(value);
                }
            }
            catch (Exception e)
            {
                // Convert.ToInt32 throws on a prefix that is not a number or is too large. The
                // error is stored through TryProblems, and the load below then uses the previous
                // id.
                Classes.TryProblems tryProblems = new Classes.TryProblems(e, "C019");
                tryProblems.Save();
            }

            FirmDataBaseModel dataBase = new FirmDataBaseModel(_DataBase);
            // Fills the backing fields by ref, which skips the setters' validation and their
            // notifications. The NotifyOfPropertyChange calls below are therefore what make the
            // view show the loaded values.
            dataBase.GetFirm(_IdFirm, ref _NameFirm, ref _AddressFirm, ref _PostalCodeFirm, ref _CityFirm);

            NotifyOfPropertyChange(() => NameFirm);
            NotifyOfPropertyChange(() => AddressFirm);
            NotifyOfPropertyChange(() => PostalCodeFirm);
            NotifyOfPropertyChange(() => CityFirm);
            FirmVisibility = true;

        }

        /// <summary>
        /// When the validator rejects a value, the old one is kept, but the notification still
        /// fires. The bound control then re-reads the property and shows the kept value.
        /// </summary>
        public string NameFirm
        {
            get { return _NameFirm; }
            set
            {
                All0To100SinglelineValidation validation = new All0To100SinglelineValidation();
                if (validation.Validation(value))
                    _NameFirm = value;
                
                NotifyOfPropertyChange(() => NameFirm);
            }
        }

        public string AddressFirm
        {
            get { return _AddressFirm; }
            set
            {
                All0To100SinglelineValidation validation = new All0To100SinglelineValidation();
                if (validation.Validation(value))
                    _AddressFirm = value;
                NotifyOfPropertyChange(() => AddressFirm);
            }
        }
        public string PostalCodeFirm
        {
            get { return _PostalCodeFirm; }
            set
            {
                All0To6SinglelineValidation validation = new All0To6SinglelineValidation();
                if (validation.Validation(value))
                    _PostalCodeFirm = value;
                NotifyOfPropertyChange(() => PostalCodeFirm);
            }
        }
        public string CityFirm
        {
            get { return _CityFirm; }
            set
            {
                All0To50Validation validation = new All0To50Validation();
                if (validation.Validation(value))
                {
                    _CityFirm = value;
                }
                NotifyOfPropertyChange(() => CityFirm);
            }
        }

        /// <summary>
        /// True while a firm is being added or edited. ApplyFirm and DeleteFirm set it back to
        /// false.
        /// </summary>
        public bool FirmVisibility
        {
            get { return _FirmVisibility; }
            set
            {
                _FirmVisibility = value;
                NotifyOfPropertyChange(() => FirmVisibility);
            }
        }
        /// <summary>
        /// Set to -1 after each add, save or delete, so no list entry stays selected.
        /// </summary>
        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                _SelectedIndex = value;
                NotifyOfPropertyChange(() => SelectedIndex);
            }
        }
    }
}
