/*
 * Lets the user view, add, edit and delete the records of item owners. The constructor fills
 * PersonList with "Id. Name Surname" strings from the database. Choosing an entry runs
 * PersonListSelectedChanged, which parses the id from the text, loads the seven fields and shows
 * the editor. AddNewPerson blanks the fields and sets _IdPerson to 0, which ApplyPerson treats as
 * an insert. ApplyPerson and DeletePerson each create their own PersonDataBaseModel, then reload
 * the list, hide the editor and reset the fields, the id and the selection.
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
    class PersonWindowViewModel : Screen
    {
        public void KeyDownESC(KeyEventArgs key)
        {
            if (key.Key == Key.Escape)
                TryClose();
        }
        protected override void OnActivate()
        {
            base.OnActivate();
            DisplayName = "Zarzadzaj właścicielami przedmiotów";
        }

        List<PersonModel> listPersonModel = new List<PersonModel>();

        private string _DataBase = "Data Source=Data.db; Version=3;pooling=true;";
        private string _NamePerson;
        private string _Surname;
        private string _Address;
        private string _PostalCode;
        private string _City;
        private string _Email;
        private string _PhoneNumber;
        private bool _PersonVisibility = false;
        /// <summary>
        /// Id of the person in the editor. 0 marks a person not yet saved, so ApplyPerson adds a
        /// new row instead of editing one.
        /// </summary>
        int _IdPerson = 0;
        int _SelectedIndex = -1;

        public BindingList<string> PersonList { get; set; } = new BindingList<string>();
        public PersonWindowViewModel()
        {
            refreshList();
        }

        /// <summary>
        /// Rebuilds both lists from the database in matching order. A person with Id 12, Name "N"
        /// and Surname "S" appears as "12. N S", which PersonListSelectedChanged turns back into
        /// 12.
        /// </summary>
        void refreshList()
        {
            PersonDataBaseModel dataBase = new PersonDataBaseModel(_DataBase);

            listPersonModel.Clear();
            PersonList.Clear();

            listPersonModel = dataBase.GetFullListOfPerson();
            foreach (PersonModel value in listPersonModel)
            {
                PersonList.Add(Convert.ToString(value.Id) + ". " + value.Name + " " + value.Surname);
            }
        }

        public void AddNewPerson()
        {
            NamePerson = "";
            Surname = "";
            Address = "";
            PostalCode = "";
            City = "";
            Email = "";
            PhoneNumber = "";
            _IdPerson = 0;

            PersonVisibility = true;
            SelectedIndex = -1;
        }

        /// <summary>
        /// Deletes the person whose id was loaded by the last selection. It reloads the list before
        /// clearing the editor, so the removed entry disappears.
        /// </summary>
        public void DeletePerson()
        {
            PersonDataBaseModel dataBase = new PersonDataBaseModel(_DataBase);
            dataBase.DeletePerson(_IdPerson);
            refreshList();

            PersonVisibility = false;

            NamePerson = "";
            Surname = "";
            Address = "";
            PostalCode = "";
            City = "";
            Email = "";
            PhoneNumber = "";
            _IdPerson = 0;
            SelectedIndex = -1;
        }

        /// <summary>
        /// Sends the current property values to the database, which must happen before the reset
        /// below blanks them.
        /// </summary>
        public void ApplyPerson()
        {
            PersonDataBaseModel dataBase = new PersonDataBaseModel(_DataBase);
            if (_IdPerson != 0)
                dataBase.EditPerson(_IdPerson, NamePerson, Surname, Address, PostalCode, City, Email, PhoneNumber);
            else
                dataBase.AddNewPerson(NamePerson, Surname, Address, PostalCode, City, Email, PhoneNumber);
            PersonVisibility = false;

            NamePerson = "";
            Surname = "";
            Address = "";
            PostalCode = "";
            City = "";
            Email = "";
            PhoneNumber = "";

            _IdPerson = 0;

            refreshList();
            SelectedIndex = -1;
        }

        /// <summary>
        /// Reads the id as the text before the first dot. For "12. N S", IndexOf gives 2 and
        /// Substring gives "12", so the spaces in the name never matter. A null or empty value, or
        /// one with no text before a dot, keeps the previous _IdPerson.
        /// </summary>
        public void PersonListSelectedChanged(string value)
        {
            if (String.IsNullOrEmpty(value)) value = "";
            try
            {
                int indexOfIdPerson = value.IndexOf(".");
                if (indexOfIdPerson > 0)
                {
                    value = value.Substring(0, indexOfIdPerson);
                    _IdPerson = Convert.ToInt32(value);
                }
            }
            catch(Exception e)
            {
                // A prefix that is not a number, or is too large, makes Convert.ToInt32 throw. The
                // error is saved through TryProblems, and the load below runs with the previous
                // id.
                Classes.TryProblems tryProblems = new Classes.TryProblems(e, "C017");
                tryProblems.Save();
            }

            PersonDataBaseModel dataBase = new PersonDataBaseModel(_DataBase);
            // Writes the backing fields by ref, bypassing the setters' validation and
            // notifications. The seven NotifyOfPropertyChange calls are needed for the view to
            // show the loaded values.
            dataBase.GetPerson(_IdPerson, ref _NamePerson, ref _Surname, ref _Address, ref _PostalCode, ref _City, ref _Email, ref _PhoneNumber);

            NotifyOfPropertyChange(() => NamePerson);
            NotifyOfPropertyChange(() => Surname);
            NotifyOfPropertyChange(() => Address);
            NotifyOfPropertyChange(() => PostalCode);
            NotifyOfPropertyChange(() => City);
            NotifyOfPropertyChange(() => Email);
            NotifyOfPropertyChange(() => PhoneNumber);
            PersonVisibility = true;

        }

        /// <summary>
        /// A rejected value leaves the old one in place, but the notification still fires. The
        /// bound control then re-reads the property and shows the kept value. The same pattern
        /// holds for each text property below, each with its own validator.
        /// </summary>
        public string NamePerson
        {
            get { return _NamePerson; }
            set
            {
                All0To100SinglelineValidation validation = new All0To100SinglelineValidation();
                if (validation.Validation(value))
                    _NamePerson = value;

                NotifyOfPropertyChange(() => NamePerson);
            }
        }

        public string Surname
        {
            get { return _Surname; }
            set
            {
                All0To100SinglelineValidation validation = new All0To100SinglelineValidation();
                if (validation.Validation(value))
                    _Surname = value;
                NotifyOfPropertyChange(() => Surname);
            }
        }

        public string Address
        {
            get { return _Address; }
            set
            {
                All0To100SinglelineValidation validation = new All0To100SinglelineValidation();
                if (validation.Validation(value))
                    _Address = value;
                NotifyOfPropertyChange(() => Address);
            }
        }
        public string PostalCode
        {
            get { return _PostalCode; }
            set
            {
                All0To6SinglelineValidation validation = new All0To6SinglelineValidation();
                if (validation.Validation(value))
                    _PostalCode = value;
                NotifyOfPropertyChange(() => PostalCode);
            }
        }
        public string City
        {
            get { return _City; }
            set
            {
                All0To50Validation validation = new All0To50Validation();
                if (validation.Validation(value))
                    _City = value;
                NotifyOfPropertyChange(() => City);
            }
        }
        public string Email
        {
            get { return _Email; }
            set
            {
                All0To30SinglelineValidation validation = new All0To30SinglelineValidation();
                if (validation.Validation(value))
                    _Email = value;
                NotifyOfPropertyChange(() => Email);
            }
        }
        public string PhoneNumber
        {
            get { return _PhoneNumber; }
            set
            {
                Int0To20CharValidation validation = new Int0To20CharValidation();
                if (validation.Validation(value))
                    _PhoneNumber = value;
                NotifyOfPropertyChange(() => PhoneNumber);
            }
        }


        /// <summary>
        /// True while a person is being added or edited. ApplyPerson and DeletePerson set it back
        /// to false.
        /// </summary>
        public bool PersonVisibility
        {
            get { return _PersonVisibility; }
            set
            {
                _PersonVisibility = value;
                NotifyOfPropertyChange(() => PersonVisibility);
            }
        }
        /// <summary>
        /// Reset to -1 after each add, save or delete, so no list entry remains selected.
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
