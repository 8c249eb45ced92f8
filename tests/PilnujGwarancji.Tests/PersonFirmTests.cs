/*
 * Walks the person and firm windows through add, edit and delete, checking the lists they show as
 * "id. name" and what reaches the database. A postal code longer than six characters is refused,
 * and the field keeps its last accepted value, which is then saved.
 */
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class PersonFirmTests : TestFolder
    {
        public PersonFirmTests()
        {
            CreateDataBase();
        }

        [Fact]
        public void PersonIsAddedEditedAndDeletedAndARefusedPostalCodeKeepsTheField()
        {
            AddItem(1, "Laptop", System.DateTime.Today, 24);
            // Points the item at person 1 before that person exists, so the delete below has an
            // item to clear.
            Scalar("UPDATE TB_EquipmentModel SET Person = 1");
            PersonWindowViewModel persons = new PersonWindowViewModel();
            persons.AddNewPerson();
            persons.NamePerson = "Jan";
            persons.Surname = "Kowalski";
            persons.ApplyPerson();
            Assert.Equal(new[] { "1. Jan Kowalski" }, persons.PersonList);

            persons.PersonListSelectedChanged("1. Jan Kowalski");
            persons.PostalCode = "00-950";
            // Seven characters, so the value is refused.
            persons.PostalCode = "00-9501";
            Assert.Equal("00-950", persons.PostalCode);
            persons.Surname = "Nowak";
            persons.ApplyPerson();
            Assert.Equal(new[] { "1. Jan Nowak" }, persons.PersonList);
            // The saved code is the accepted one.
            Assert.Equal("00-950", Scalar("SELECT PostalCode FROM TB_Person WHERE IdPerson = 1"));

            persons.PersonListSelectedChanged("1. Jan Nowak");
            persons.DeletePerson();
            Assert.Empty(persons.PersonList);
            // The item that had the deleted person has none, not the next one given its id.
            Assert.Equal(0, System.Convert.ToInt32(Scalar("SELECT Person FROM TB_EquipmentModel")));
        }

        [Fact]
        public void FirmIsAddedEditedAndDeletedAndARefusedPostalCodeKeepsTheField()
        {
            FirmViewModel firms = new FirmViewModel();
            firms.AddNewFirm();
            firms.NameFirm = "Sklep";
            firms.ApplyFirm();
            Assert.Equal(new[] { "1. Sklep" }, firms.FirmList);

            firms.FirmListSelectedChanged("1. Sklep");
            firms.PostalCodeFirm = "00-950";
            // One character too many, so the field keeps 00-950.
            firms.PostalCodeFirm = "00-9501";
            Assert.Equal("00-950", firms.PostalCodeFirm);
            firms.NameFirm = "Sklep AGD";
            firms.ApplyFirm();
            Assert.Equal(new[] { "1. Sklep AGD" }, firms.FirmList);
            Assert.Equal("00-950", Scalar("SELECT PostalCode FROM TB_Firm WHERE IdFirm = 1"));

            firms.FirmListSelectedChanged("1. Sklep AGD");
            firms.DeleteFirm();
            // Deleting the only firm empties the list.
            Assert.Empty(firms.FirmList);
        }
    }
}
