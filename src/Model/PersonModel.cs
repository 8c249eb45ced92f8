namespace PilnujGwarancji.Model
{
    /// <summary>
    /// One TB_Person row as built by GetFullListOfPerson. Id carries the IdPerson column.
    /// </summary>
    class PersonModel
    {
        public int Id { get; set; }         //Id
        public string Name { get; set; }        //nazwa
        public string Surname { get; set; }     //nazwisko
        public string Address { get; set; }     //ulica+numer budynku+numer mieszkania
        public string PostalCode { get; set; }  //kod pocztowy
        public string City { get; set; }        //miasto
        public string Email { get; set; }       //e-mail
        public string PhoneNumber { get; set; } //telefon
    }
}
