using PilnujGwarancji.Model;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class SettingsTests : TestFolder
    {
        [Fact]
        public void TypesAreAddedAndDeletedAndAnExistingOneIsFoundAsTyped()
        {
            CreateDataBase();
            SettingsWindowViewModel settings = new SettingsWindowViewModel();

            settings.AddTypeButtonClick("Rowery ");
            settings.AddTypeOfWarrantyButtonClick("Rozszerzona");
            Assert.Contains("Rowery", settings.TypeOfEquipmentList);
            Assert.Contains("Rozszerzona", settings.TypeOfWarrantyList);
            settings.DeleteTypeButtonClick("Rowery");
            settings.DeleteTypeOfWarrantyButtonClick("Rozszerzona");
            Assert.DoesNotContain("Rowery", settings.TypeOfEquipmentList);
            Assert.DoesNotContain("Rozszerzona", settings.TypeOfWarrantyList);

            // The add and rename buttons refuse, with a message, what these find.
            DataBaseModel data = new DataBaseModel(Db);
            Assert.True(data.ItIsAType("AGD "));
            Assert.True(data.ItIsATypeOfWarranty(" Sprzedawcy"));
            Assert.False(data.ItIsAType("AGD duże"));
        }
    }
}
