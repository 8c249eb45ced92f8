/*
 * Drives the add-item form through its view model: saving with a policy, choosing a person from
 * the list text, refusing a repeated repair name, announcing the computed warranty end, and
 * keeping the purchase date no later than the earliest repair. Each test starts from an empty
 * database.
 */
using System;
using PilnujGwarancji.Model;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class EquipmentFormTests : TestFolder
    {
        public EquipmentFormTests()
        {
            CreateDataBase();
        }

        [Fact]
        public void SavingWithInsuranceStoresThePolicyEnd()
        {
            AddEquipmentViewModel form = new AddEquipmentViewModel();
            form.NameEquipment = "Pralka";
            form.WarrantyPeriod = "24";
            form.Insurance = true;
            form.Underwriter = "PZU";
            form.StartDateInsurance = DateTime.Today;
            form.InsurancePeriod = "12";

            form.ButtonAdd_Click();

            Assert.Equal("Pralka", Scalar("SELECT Name FROM TB_EquipmentModel WHERE Id = 1"));
            // The policy end is the start plus 12 months, less one day.
            Assert.Equal(DateTime.Today.AddMonths(12).AddDays(-1), Convert.ToDateTime(Scalar("SELECT EndOfInsurance FROM TB_Insurance WHERE Id = 1")));
        }

        [Fact]
        public void ChoosingAPersonWithATwoDigitIdAssignsIt()
        {
            PersonDataBaseModel persons = new PersonDataBaseModel(Db);
            // Twelve persons, so the last one has the two-digit id 12.
            for (int i = 1; i <= 12; i++)
            {
                persons.AddNewPerson("Jan" + i, "Kowalski", "", "", "", "", "");
            }
            AddEquipmentViewModel form = new AddEquipmentViewModel();
            form.NameEquipment = "Pralka";

            // The id is taken from all of the text before the dot, here both digits of 12.
            form.PersonListPatternsSelectedChanged("12. Jan12 Kowalski");
            form.ButtonAdd_Click();

            Assert.Equal(12, form.IdPersonSelectedIndex);
            Assert.Equal(12, Convert.ToInt32(Scalar("SELECT Person FROM TB_EquipmentModel WHERE Id = 1")));
        }

        [Fact]
        public void ARepairNameTypedWithASpaceIsRefusedAsTheSame()
        {
            AddEquipmentViewModel form = new AddEquipmentViewModel();
            form.NameRepairs = "Ekran";
            form.WhyItWasUnderRepairs = "Pęknięty";
            form.ApplyNewRepairs();

            // The trailing space does not turn this into a new name.
            form.NameRepairs = "Ekran ";
            // The refusal is a message, which needs the desktop runtime.
            Assert.Throws<System.IO.FileNotFoundException>(() => form.ApplyNewRepairs());

            // Only the first repair was stored.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM TB_Repairs"));
        }

        [Fact]
        public void ChangingThePeriodAnnouncesTheShownEnd()
        {
            AddEquipmentViewModel form = new AddEquipmentViewModel();
            bool announced = false;
            // Records whether any change notice names the shown end.
            form.PropertyChanged += (sender, e) => announced |= e.PropertyName == "EndOfWarrantyShow";

            form.WarrantyPeriod = "12";

            Assert.True(announced);
            // 12 months from today, less one day, in the short date form.
            Assert.Equal(DateTime.Today.AddMonths(12).AddDays(-1).ToShortDateString(), form.EndOfWarrantyShow);
        }

        [Fact]
        public void PurchaseCannotFollowTheEarliestRepair()
        {
            AddEquipmentViewModel form = new AddEquipmentViewModel();
            DataBaseModel data = new DataBaseModel(Db);
            // Repairs filed under the form's own id, dispatched 10 and 5 days ago.
            data.AddNewRepairs(form.ID, 0, "", "ekran", null, DateTime.Today.AddDays(-10), DateTime.Today, true, true);
            data.AddNewRepairs(form.ID, 1, "", "bateria", null, DateTime.Today.AddDays(-5), DateTime.Today, true, true);

            form.PurchaseDate = DateTime.Today.AddDays(-7);

            // A purchase 7 days ago would come after the repair sent 10 days ago, so the date is
            // moved back to that earliest dispatch date.
            Assert.Equal(DateTime.Today.AddDays(-10), form.PurchaseDate);
        }
    }
}
