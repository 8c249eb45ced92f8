using System;
using System.Data.SQLite;
using System.Windows;
using PilnujGwarancji.Classes;

namespace PilnujGwarancji.Model
{
    /// <summary>
    /// Only holds values and never opens a connection. EndOfInsurance is set on its own, so nothing
    /// here keeps it in line with StartDateInsurance and InsurancePeriod.
    /// </summary>
    class InsuranceDataBaseModel
    {
        public int Id { get; set; }  //id

        public string Underwriter { get; set; }          //Nazwa

        public DateTime StartDateInsurance { get; set; }           //Data rozpoczęcia ubezpieczenia

        public int InsurancePeriod { get; set; }           //Okres ubezpieczenia

        public DateTime EndOfInsurance { get; set; } //Data zakończenia ubezpieczenia

        public string AdditionalInformation { get; set; }       // Dodatkowe informacje

        public string InsuranceCoverage { get; set; }         //Zakres ubezpieczenia

        public string PolicyNumber { get; set; }              //nr polisy
    }
}
