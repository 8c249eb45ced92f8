namespace PilnujGwarancji.Model
{
    /// <summary>
    /// One TB_Firm row as built by GetFullListOfFirm. IdFirm carries the table key.
    /// </summary>
    class FirmModel
    {
        public int IdFirm { get; set; }          //id podmiotu
        public string Name { get; set; }        //nazwa
        public string Address { get; set; }     //ulica+numer budynku+numer mieszkania
        public string PostalCode { get; set; }  //kod pocztowy
        public string City { get; set; }        //miasto
    }
}
