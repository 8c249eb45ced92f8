/*
 * Checks the main window's browsing, deletion and letter-pattern steps through its view model.
 * Browsing covers filtering by a column, the notice naming the item whose warranty ends first, and
 * the days left for a selected item. Deletion uses the data-model calls the button makes. The
 * pattern test checks which inputs allow a price-reduction statement to be generated.
 */
using System;
using PilnujGwarancji.Model;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class PrimaryWindowTests : TestFolder
    {
        public PrimaryWindowTests()
        {
            CreateDataBase();
        }

        [Fact]
        public void BrowsingFiltersByAColumnAndShowsTheNearestEndAndTheDaysLeft()
        {
            DateTime purchase = DateTime.Today.AddMonths(-1);
            AddItem(1, "Laptop", purchase, 3);
            AddItem(2, "Telefon", purchase, 24);
            AddItem(3, "Laptop stary", new DateTime(2015, 1, 1), 12);
            // Item 1 ends one month back plus 3 months, less a day, which is about two months from
            // today.
            int days = (purchase.AddMonths(3).AddDays(-1) - DateTime.Today).Days;
            PrimaryWindowViewModel primary = new PrimaryWindowViewModel();

            primary.FilterTypeSelectedChanged("Nazwa");
            // The filter ignores case: "lap" matches both Laptop items but not Telefon.
            primary.FilterTextBox = "lap";
            primary.Filter_TextChanged("lap");
            Assert.Equal(2, primary.View.Count);
            primary.ClearSearch();
            Assert.Equal(3, primary.View.Count);

            // Item 1 ends first among the items still under warranty, so the notice names it along
            // with its days left.
            Assert.Equal("Laptop utraci gwarancję za " + days + " dni.", primary.Notice);
            // Selecting item 2, at position 1, shows that item's own days left.
            primary.EquipmentModelsSelectionChanged(2, 1);
            Assert.Equal((purchase.AddMonths(24).AddDays(-1) - DateTime.Today).Days.ToString(), primary.DaysToEndWarrantySelectedItem);
            Assert.Equal("Telefon", primary.NameObjectOfDayToEndWarranty);
        }

        [Fact]
        public void DeletingAnItemTakesItsPolicyAndRepairsAndLeavesTheRest()
        {
            DataBaseModel data = new DataBaseModel(Db);
            foreach (int id in new[] { 1, 2 })
            {
                AddItem(id, "Laptop", DateTime.Today, 24, insurance: true);
                data.AddNewInsurance(id, "PZU", "", null, DateTime.Today, DateTime.Today.AddMonths(12), "", "P", 12);
                // Each item gets a policy and a repair, and the repair's id equals the item's id.
                data.AddNewRepairs(id, id, "", "ekran", null, DateTime.Today, DateTime.Today, true, false);
            }

            // The calls ButtonDeleteClick makes once its question is answered yes.
            data.DeleteRow(1);
            data.DeleteRepairsWithEq(1);
            data.DeleteInsurance(1);
            // Runs last, after all three deletes.
            data.RebuildDataBase();

            foreach (string table in new[] { "TB_EquipmentModel", "TB_Insurance", "TB_Repairs" })
            {
                // group_concat lists the ids left, and only 2 remains in each table.
                Assert.Equal("2", Scalar("SELECT group_concat(Id) FROM " + table));
            }
        }

        [Fact]
        public void PurchaseOnTheDayTheActTookEffectGetsTheNewLawPriceReduction()
        {
            // The purchase date is the boundary that the test name refers to.
            AddItem(1, "Laptop", new DateTime(2014, 12, 25), 24);
            new PersonDataBaseModel(Db).AddNewPerson("Jan", "Kowalski", "", "", "", "", "");
            new FirmDataBaseModel(Db).AddNewFirm("Sklep", "", "", "");
            PrimaryWindowViewModel primary = new PrimaryWindowViewModel();

            primary.PatternsListSelectedChanged("Reklamacja\\Oświadczenie - obniżenie ceny towaru");
            primary.EquipmentListSelectedChanged("1. Laptop");
            primary.PersonListPatternsSelectedChanged("1. Jan Kowalski");
            primary.FirmListPatternsSelectedChanged("1. Sklep");
            primary.CityPatterns = "Kraków";
            primary.IncompatibilityWithAgreementLoweringCommodityPrice = "Pęknięta obudowa";
            primary.CommodityPriceOn = "100";
            primary.InWords = "sto";
            primary.AccountNumber = "61 1090 1014 0000 0712 1981 2874";

            // For this purchase date and pattern, the inconveniences field stays hidden.
            Assert.False(primary.InconveniencesVisibility);
            // With every needed field filled, generating is allowed.
            Assert.True(primary.GeneratePatternIsEnabled);
            // The firm box emptied, as for an item without a firm.
            primary.FirmListPatternsSelectedChanged(null);
            // Without a firm, generating is refused again.
            Assert.False(primary.GeneratePatternIsEnabled);
        }
    }
}
