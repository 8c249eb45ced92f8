/*
 * Checks StatisticsViewModel's counts over five items. Three items were bought a month ago and two
 * in 2015 with 12-month warranties, and one item is insured. There are three repairs, one of them
 * still open. Each item's warranty ends the day before its purchase date plus the given months.
 */
using System;
using PilnujGwarancji.Model;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class StatisticsTests : TestFolder
    {
        [Fact]
        public void CountsFollowWarrantiesInsuranceAndRepairs()
        {
            CreateDataBase();
            DateTime recent = DateTime.Today.AddMonths(-1);
            AddItem(1, "Laptop", recent, 24, insurance: true);
            AddItem(2, "Telefon", recent, 24);
            // Two months from a month ago ends within the coming month, giving the one item in
            // EndWarrantyOneMonth.
            AddItem(3, "Rower", recent, 2);
            // These ended long ago. The test expects two items with a warranty, two without and
            // one ending soon: five in all.
            AddItem(4, "Radio", new DateTime(2015, 1, 1), 12);
            AddItem(5, "Pralka", new DateTime(2015, 1, 1), 12);
            DataBaseModel data = new DataBaseModel(Db);
            // Only Laptop has an insurance, running to eleven months ahead.
            data.AddNewInsurance(1, "PZU", "", null, recent, DateTime.Today.AddMonths(11), "", "P-1", 12);
            // Laptop came back from a repair; Telefon came back from one and is away again.
            data.AddNewRepairs(1, 0, "", "ekran", null, recent, recent.AddDays(3), true, true);
            data.AddNewRepairs(2, 1, "", "bateria", null, recent, recent.AddDays(3), true, true);
            // This open repair makes ObjectsWhichAreRepair 1. Laptop and Telefon have both been
            // repaired, giving 2, and the other three give 3.
            data.AddNewRepairs(2, 2, "", "ekran", null, DateTime.Today, DateTime.Today, true, false);
            // Constructed only for what its constructor does to the database before statistics are
            // read; the instance is not kept.
            new PrimaryWindowViewModel();

            StatisticsViewModel statistics = new StatisticsViewModel();

            Assert.Equal(5, statistics.ItemsCount);
            Assert.Equal(1, statistics.ObjectsWhichAreRepair);
            Assert.Equal(1, statistics.NumberOfObjectsInsured);
            Assert.Equal(2, statistics.ObjectHaveWarranty);
            Assert.Equal(2, statistics.ObjectDontHaveWarranty);
            Assert.Equal(2, statistics.ObjectHaveBeenUnderRepair);
            Assert.Equal(3, statistics.ObjectHaveNotBeenUnderRepair);
            Assert.Equal(1, statistics.EndWarrantyOneMonth);
        }
    }
}
