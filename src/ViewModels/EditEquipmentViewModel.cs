using System.Linq;
using PilnujGwarancji.Model;

namespace PilnujGwarancji.ViewModels
{
    /// <summary>
    /// The equipment form opened on a stored item. It starts in the state the add form reaches
    /// after its first save, so saving updates the item's row and its insurance row, and closing
    /// without changes asks nothing and deletes nothing.
    /// </summary>
    class EditEquipmentViewModel : AddEquipmentViewModel
    {
        public EditEquipmentViewModel(int id)
        {
            DataBaseModel data = new DataBaseModel(DataBase);
            data.GetSelectedData(id);

            // The ID setter stores value + 1. It comes first, since the date setters and the
            // warranty calculation look up this item's repairs by ID.
            ID = id - 1;
            NameEquipment = data.Name;
            Model = data.Model;
            Producer = data.Producer;
            SerialNumber = data.SerialNumber;
            Price = data.Price;
            Accessories = data.Accessories;
            Comment = data.Comment;
            WhatIsIncludedInWarranty = data.WhatIsIncludedInWarranty;
            WhereIsReceipt = data.WhereIsReceipt;
            Active = data.Active;
            WhetherIsWarrantyCard = data.WhetherIsWarrantyCard;
            Type = data.Type;
            TypeOfWarranty = data.TypeOfWarranty;

            // Purchase before warranty start, since each clamps the dates that follow it.
            PurchaseDate = data.PurchaseDate;
            StartWarrantyDate = data.StartWarrantyDate;

            // Each radio button resets the periods, so the mode is chosen before they are set.
            if (data.LifeTimeWarranty)
            {
                LifeTimeWarrantyPeriodRadioButton = true;
            }
            else if (data.WarrantyPeriod == 0 && data.WarrantyPeriodDay == 0 && data.WarrantyPeriodYear > 0)
            {
                WarrantyPeriodYearRadioButton = true;
                WarrantyPeriodYear = data.WarrantyPeriodYear.ToString();
            }
            else if (data.WarrantyPeriodDay == 0 && data.WarrantyPeriodYear == 0)
            {
                WarrantyPeriodRadioButton = true;
                WarrantyPeriod = data.WarrantyPeriod.ToString();
            }
            else
            {
                WarrantyPeriodAllRadioButton = true;
                AllWarrantyPeriodYear = data.WarrantyPeriodYear.ToString();
                AllWarrantyPeriod = data.WarrantyPeriod.ToString();
                WarrantyPeriodDay = data.WarrantyPeriodDay.ToString();
            }
            // Set last, this recomputes the end of warranty from every period.
            ExtendedWarranty = data.ExtendedWarranty;
            TimeExtendedWarranty = data.TimeExtendedWarranty.ToString();

            // Switching insurance on clears its fields, so they are filled after it. The start goes
            // before the period, which works out the end from it.
            Insurance = data.Insurance;
            if (data.Insurance)
            {
                data.GetInsurance(id);
                Underwriter = data.Underwriter;
                PolicyNumber = data.PolicyNumber;
                InsuranceCoverage = data.InsuranceCoverage;
                AdditionalInformation = data.AdditionalInformation;
                StartDateInsurance = data.StartDateInsurance;
                InsurancePeriod = data.InsurancePeriod.ToString();
                _insuranceDocuments = data.InsuranceDocuments;
                ManagementDocumentsInsuranceVisibility = _insuranceDocuments != null;
            }

            SelectRepairsList = data.GetListOfRepairs(id);
            SelectRepairsIsEnable = SelectRepairsList.Count > 0;

            if (data.ReceiptInt > 0)
            {
                ReceiptDataBaseModel receiptData = new ReceiptDataBaseModel(DataBase);
                SelectedReceipt = data.ReceiptInt;
                Receipt = receiptData.GetReceipt(SelectedReceipt);
                ReceiptThumbnail = receiptData.GetReceiptThumbnail(SelectedReceipt);
                ReceiptVisible = true;
                NameReceipt = receiptData.GetNameReceipt(SelectedReceipt);
                NameReceiptVisible = false;
            }

            // The handlers set both the id and the chosen entry; with no entry the placeholder
            // "(brak przypisania)" stays chosen.
            string person = PersonListPatterns.FirstOrDefault(p => p.StartsWith(data.Person + ". "));
            if (person != null)
            {
                PersonListPatternsSelectedChanged(person);
            }
            string firm = FirmListPatterns.FirstOrDefault(f => f.StartsWith(data.Firm + ". "));
            if (firm != null)
            {
                FirmListPatternsSelectedChanged(firm);
            }

            added = true;
            addNewItem = true;
            isSaved();
        }

        /// <summary>
        /// The add form resets both type lists here; the edit form keeps the item's types.
        /// </summary>
        public override void ButtonCancel_Loaded()
        {
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            DisplayName = "Edytuj przedmiot";
        }
    }
}
