/*
 * Checks that the settings window adds and deletes equipment and warranty types, and what stays
 * stored for an item whose list changes. It also checks that DataBaseModel finds an existing type
 * name however it is padded with spaces.
 */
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

            // The trailing space is dropped: the list then holds "Rowery".
            settings.AddTypeButtonClick("Rowery ");
            settings.AddTypeButtonClick("Skutery");
            settings.AddTypeOfWarrantyButtonClick("Rozszerzona");
            Assert.Contains("Rowery", settings.TypeOfEquipmentList);
            Assert.Contains("Rozszerzona", settings.TypeOfWarrantyList);
            // The item gets type 13, the first number past the 12 seeded types.
            AddItem(1, "Skuter", System.DateTime.Today, 24, type: 13);
            settings.DeleteTypeButtonClick("Rowery");
            settings.DeleteTypeOfWarrantyButtonClick("Rozszerzona");
            Assert.DoesNotContain("Rowery", settings.TypeOfEquipmentList);
            Assert.DoesNotContain("Rozszerzona", settings.TypeOfWarrantyList);
            // The form stores and shows a type as its place in the list.
            Assert.Equal(settings.TypeOfEquipmentList.IndexOf("Skutery"), System.Convert.ToInt32(Scalar("SELECT Type FROM TB_EquipmentModel")));
            // The stored number is also the IdType of "Skutery", so once "Rowery" is gone the item
            // still joins to a named row.
            Assert.Equal("Skutery", Scalar("SELECT sl.Type FROM TB_EquipmentModel tb JOIN SL_Type sl ON sl.IdType = tb.Type"));

            // The add and rename buttons refuse, with a message, what these find.
            DataBaseModel data = new DataBaseModel(Db);
            // Surrounding spaces are ignored, but a longer name that only starts with an existing
            // one is not found.
            Assert.True(data.ItIsAType("AGD "));
            Assert.True(data.ItIsATypeOfWarranty(" Sprzedawcy"));
            Assert.False(data.ItIsAType("AGD duże"));
        }
    }
}
