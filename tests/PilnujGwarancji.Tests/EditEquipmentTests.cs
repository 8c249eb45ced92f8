/*
 * Checks that the edit window loads an existing item together with its policy, saves changes to
 * that item only, and closes without changes while leaving its repairs and type alone. Each test
 * starts from two items, the first insured and of type 2.
 */
using System;
using System.ComponentModel;
using PilnujGwarancji.Model;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class EditEquipmentTests : TestFolder
    {
        static readonly DateTime Purchase = new DateTime(2024, 3, 10);

        public EditEquipmentTests()
        {
            CreateDataBase();
            AddItem(1, "Pralka", Purchase, 24, insurance: true, type: 2);
            AddItem(2, "Lodówka", Purchase, 12);
            // The policy runs 12 months from purchase and ends the day before the anniversary.
            new DataBaseModel(Db).AddNewInsurance(1, "PZU", "kradzież", null, Purchase, Purchase.AddMonths(12).AddDays(-1), "", "P-1", 12);
        }

        [Fact]
        public void LoadsTheItemAndSavingUpdatesOnlyItsRows()
        {
            EditEquipmentViewModel edit = new EditEquipmentViewModel(1);

            Assert.Equal(1, edit.ID);
            Assert.Equal("Pralka", edit.NameEquipment);
            Assert.Equal(2, edit.Type);
            Assert.True(edit.WarrantyPeriodRadioButton);
            Assert.Equal("24", edit.WarrantyPeriod);
            // 24 months from 10 March 2024, less one day.
            Assert.Equal(new DateTime(2026, 3, 9).ToShortDateString(), edit.EndOfWarrantyShow);
            Assert.True(edit.Insurance);
            Assert.Equal("PZU", edit.Underwriter);
            Assert.Equal("12", edit.InsurancePeriod);

            edit.NameEquipment = "Pralka X";
            edit.ButtonAdd_Click();

            // Saving updates row 1 in place: there are still two items and one policy, and item 2
            // is untouched.
            Assert.Equal(2L, Scalar("SELECT count(*) FROM TB_EquipmentModel"));
            Assert.Equal("Pralka X", Scalar("SELECT Name FROM TB_EquipmentModel WHERE Id = 1"));
            Assert.Equal("Lodówka", Scalar("SELECT Name FROM TB_EquipmentModel WHERE Id = 2"));
            Assert.Equal(2, Convert.ToInt32(Scalar("SELECT Type FROM TB_EquipmentModel WHERE Id = 1")));
            Assert.Equal(1L, Scalar("SELECT count(*) FROM TB_Insurance"));
            Assert.Equal("PZU", Scalar("SELECT Underwriter FROM TB_Insurance WHERE Id = 1"));
        }

        [Fact]
        public void ClosingWithoutChangesKeepsTheRepairsAndTypes()
        {
            new DataBaseModel(Db).AddNewRepairs(1, 0, "", "ekran", null, Purchase, Purchase.AddDays(3), true, true);
            EditEquipmentViewModel edit = new EditEquipmentViewModel(1);
            // Runs the cancel button's load step before closing is attempted.
            edit.ButtonCancel_Loaded();
            CancelEventArgs closing = new CancelEventArgs();

            edit.Closing(closing);

            // Nothing changed, so closing is not held back and the repair row stays.
            Assert.False(closing.Cancel);
            Assert.Equal(2, edit.Type);
            Assert.Equal(1L, Scalar("SELECT count(*) FROM TB_Repairs"));
        }
    }
}
