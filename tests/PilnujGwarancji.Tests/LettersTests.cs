using System;
using PilnujGwarancji.Model;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class LettersTests : TestFolder
    {
        [Fact]
        public void PurchaseOnTheDayTheActTookEffectGetsTheNewLawPriceReduction()
        {
            CreateDataBase();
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

            Assert.False(primary.InconveniencesVisibility);
            Assert.True(primary.GeneratePatternIsEnabled);
        }
    }
}
