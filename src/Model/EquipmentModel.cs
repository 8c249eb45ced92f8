/*
 * Holds one piece of equipment and its warranty details as plain get/set properties. Each property
 * is mapped by an XmlElement attribute to a fixed element name, so an XmlSerializer can write and
 * read the record. The class inherits PropertyChangedBase from Caliburn.Micro, but only IsSelected
 * raises a change notification, and every other setter just stores the value. No property
 * validates, converts or derives anything from another, so keeping dates, periods and flags
 * consistent is left to the code that fills the object.
 */
using Caliburn.Micro;
using System;
using System.Xml.Serialization;

namespace PilnujGwarancji.Model
{
    /// <summary>
    /// Serializable marks the type for runtime serialization, which XmlSerializer does not use.
    /// XmlSerializer instead needs the implicit public parameterless constructor that exists
    /// because no constructor is declared here.
    /// </summary>
    [Serializable()]
    public class EquipmentModel : PropertyChangedBase
    {
        /// <summary>
        /// Backing fields start at their type defaults, so any element missing from the XML leaves
        /// its property at 0, false or null after reading.
        /// </summary>
        private int _Id;
        private string _Name;
        /// <summary>
        /// Dates are kept as strings with no parsing or format check, so the text written is
        /// exactly whatever was assigned.
        /// </summary>
        private string _PurchaseDate;
        private string _Model;
        private string _Producer;
        /// <summary>
        /// Several int fields such as this one accept any value without a range check, and nothing
        /// in this class gives meaning to particular numbers.
        /// </summary>
        private int _Type;
        private string _SerialNumber;
        private decimal _Price;
        private int _WarrantyPeriod;
        private int _WarrantyPeriodDay;
        private int _WarrantyPeriodYear;
        private bool _LifeTimeWarranty;
        private string _EndOfWarranty;
        private bool _ExtenderWarranty;
        private int _TypeOfWarranty;
        private string _Comment;
        private string _Accessories;
        private bool _Active;
        private string _WhatIsIncludedInWarranty;
        private int _TimeExtendedWarranty;
        private bool _Insurance;
        private string _WhereIsReceipt;
        /// <summary>
        /// This is the only field with an initializer, and false is also the bool default.
        /// </summary>
        private bool _isSelected = false;
        private int _Receipt;
        private int _statusOfEquipment;
        private int _Person;
        private int _Firm;
        private bool _WhetherIsWarrantyCard;
        private string _StartWarrantyDate;



        /// <summary>
        /// It has no XmlElement or XmlIgnore attribute, so XmlSerializer still writes and reads it
        /// as a public read/write property under the element name IsSelected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                // The lambda form lets Caliburn.Micro take the property name from the expression,
                // so renaming the property keeps the notification in step. Bound views are told
                // about changes to this property alone.
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        /// <summary>
        /// The attribute string, not the property name, is the XML element name. Renaming the C#
        /// property keeps existing files readable, but changing this string makes old files load
        /// with this value at its default.
        /// </summary>
        [XmlElement("ID")]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        [XmlElement("Nazwa")]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        [XmlElement("DataZakupu")]
        public string PurchaseDate
        {
            get
            {
                return _PurchaseDate;
            }
            set
            {
                _PurchaseDate = value;
            }
        }

        [XmlElement("Model")]
        public string Model
        {
            get
            {
                return _Model;
            }
            set
            {
                _Model = value;
            }
        }

        [XmlElement("Producent")]
        public string Producer
        {
            get
            {
                return _Producer;
            }
            set
            {
                _Producer = value;
            }
        }

        [XmlElement("Typ")]
        public int Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        [XmlElement("NumerSeryjny")]
        public string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
            }
        }

        /// <summary>
        /// decimal keeps the price exact in memory, and XmlSerializer writes it as
        /// culture-invariant text.
        /// </summary>
        [XmlElement("Cena")]
        public decimal Price
        {
            get
            {
                return _Price;
            }
            set
            {
                _Price = value;
            }
        }
        /// <summary>
        /// WarrantyPeriod, WarrantyPeriodDay and WarrantyPeriodYear are three independent values,
        /// and no setter keeps them in agreement or converts between them.
        /// </summary>
        [XmlElement("OkresGwarancji")]
        public int WarrantyPeriod
        {
            get
            {
                return _WarrantyPeriod;
            }
            set
            {
                _WarrantyPeriod = value;
            }
        }

        [XmlElement("OkresGwarancjiWDniach")]
        public int WarrantyPeriodDay
        {
            get
            {
                return _WarrantyPeriodDay;
            }
            set
            {
                _WarrantyPeriodDay = value;
            }
        }

        [XmlElement("OkresGwarancjiWLatach")]
        public int WarrantyPeriodYear
        {
            get
            {
                return _WarrantyPeriodYear;
            }
            set
            {
                _WarrantyPeriodYear = value;
            }
        }

        /// <summary>
        /// LifeTimeWarranty is stored on its own, and nothing here clears EndOfWarranty or the
        /// period fields when it is true.
        /// </summary>
        [XmlElement("DożywotniOkresGwarancji")]
        public bool LifeTimeWarranty
        {
            get
            {
                return _LifeTimeWarranty;
            }
            set
            {
                _LifeTimeWarranty = value;
            }
        }

        #region StatusOfEquipment
        
        /// <summary>
        /// This follows the same plain pattern as the other properties and raises no notification.
        /// A view bound to it will therefore not refresh when the value changes after binding.
        /// </summary>
        [XmlElement("Status")]
        public int StatusOfEquipment
        {
            get
            {
                return _statusOfEquipment;
            }
            set
            {
                _statusOfEquipment = value;
            }
        }
        #endregion
        /// <summary>
        /// EndOfWarranty is stored as given, not computed from StartWarrantyDate and the period
        /// fields, so code that changes those must update it too.
        /// </summary>
        [XmlElement("KoniecGwarancji")]
        public string EndOfWarranty
        {
            get
            {
                return _EndOfWarranty;
            }
            set
            {
                _EndOfWarranty = value;
            }
        }
        /// <summary>
        /// ExtendedWarranty reads and writes the field _ExtenderWarranty. TimeExtendedWarranty is a
        /// separate int that this flag neither sets nor checks.
        /// </summary>
        [XmlElement("PrzedluzonaGwarancja")]
        public bool ExtendedWarranty
        {
            get
            {
                return _ExtenderWarranty;
            }
            set
            {
                _ExtenderWarranty = value;
            }
        }

        [XmlElement("TypGwarancji")]
        public int TypeOfWarranty
        {
            get
            {
                return _TypeOfWarranty;
            }
            set
            {
                _TypeOfWarranty = value;
            }
        }

        [XmlElement("Opis")]
        public string Comment
        {
            get
            {
                return _Comment;
            }
            set
            {
                _Comment = value;
            }
        }

        [XmlElement("Akcesoria")]
        public string Accessories
        {
            get
            {
                return _Accessories;
            }
            set
            {
                _Accessories = value;
            }
        }

        [XmlElement("Aktywny")]
        public bool Active
        {
            get
            {
                return _Active;
            }
            set
            {
                _Active = value;
            }
        }

        [XmlElement("CoObejmujeGwarancja")]
        public string WhatIsIncludedInWarranty
        {
            get
            {
                return _WhatIsIncludedInWarranty;
            }
            set
            {
                _WhatIsIncludedInWarranty = value;
            }
        }
        [XmlElement("OIleZostalaPrzedluzonaGwarancja")]
        public int TimeExtendedWarranty
        {
            get
            {
                return _TimeExtendedWarranty;
            }
            set
            {
                _TimeExtendedWarranty = value;
            }
        }
        [XmlElement("GdzieJestParagon")]
        public string WhereIsReceipt
        {
            get
            {
                return _WhereIsReceipt;
            }
            set
            {
                _WhereIsReceipt = value;
            }
        }
        [XmlElement("Ubezpieczenie")]
        public bool Insurance
        {
            get
            {
                return _Insurance;
            }
            set
            {
                _Insurance = value;
            }
        }

        /// <summary>
        /// Receipt, Person and Firm hold plain ints rather than the related objects, and 0 is what
        /// a missing element yields.
        /// </summary>
        [XmlElement("Paragon")]
        public int Receipt
        {
            get
            {
                return _Receipt;
            }
            set
            {
                _Receipt = value;
            }
        }

        [XmlElement("Osoba")]
        public int Person
        {
            get
            {
                return _Person;
            }
            set
            {
                _Person = value;
            }
        }

        [XmlElement("Podmiot")]
        public int Firm
        {
            get
            {
                return _Firm;
            }
            set
            {
                _Firm = value;
            }
        }

        /// <summary>
        /// StartWarrantyDate is a string like PurchaseDate, and nothing here copies one into the
        /// other or compares them.
        /// </summary>
        [XmlElement("StartGwarancji")]
        public string StartWarrantyDate
        {
            get
            {
                return _StartWarrantyDate;
            }
            set
            {
                _StartWarrantyDate = value;
            }
        }

        /// <summary>
        /// This bool reads as false when its element is absent from the file, the same as every
        /// other flag in this class.
        /// </summary>
        [XmlElement("CzyJestKartaGwarancyjna")]
        public bool WhetherIsWarrantyCard
        {
            get
            {
                return _WhetherIsWarrantyCard;
            }
            set
            {
                _WhetherIsWarrantyCard = value;
            }
        }
    }
}
