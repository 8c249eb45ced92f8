/*
 * Checks the warranty end worked out from a start date and the parts of a period, and that days an
 * item spent at repair push that end later.
 */
using System;
using PilnujGwarancji.Classes;
using PilnujGwarancji.Model;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class CalculateDateTests : TestFolder
    {
        static readonly DateTime Start = new DateTime(2024, 5, 15);

        [Fact]
        public void PeriodEndsTheDayBeforeAndZeroPeriodEndsBeforeStart()
        {
            CreateDataBase();
            CalculateDate calculate = new CalculateDate();

            // 12 months on from 15 May 2024, less one day, gives 14 May 2025.
            Assert.Equal(new DateTime(2025, 5, 14), calculate.CalculateDateEndOfWarranty(Start, false, 0, 12, 1, 0, 0));
            // The last two numbers add 2 years and 10 days, reaching 25 May 2026, and one day less
            // is 24 May.
            Assert.Equal(new DateTime(2026, 5, 24), calculate.CalculateDateEndOfWarranty(Start, false, 0, 0, 1, 2, 10));
            // With the flag true the 6 adds to the 12, giving 18 months, while the next line shows
            // the same 6 ignored when the flag is false.
            Assert.Equal(new DateTime(2025, 11, 14), calculate.CalculateDateEndOfWarranty(Start, true, 6, 12, 1, 0, 0));
            Assert.Equal(new DateTime(2025, 5, 14), calculate.CalculateDateEndOfWarranty(Start, false, 6, 12, 1, 0, 0));
            Assert.True(calculate.CalculateDateEndOfWarranty(Start, false, 0, 0, 1, 0, 0) < Start);
        }

        [Fact]
        public void DaysAwayAtRepairAreAddedOnlyWhenTheRepairCountsThem()
        {
            CreateDataBase();
            DataBaseModel data = new DataBaseModel(Db);
            data.AddNewRepairs(1, 0, "", "ekran", null, new DateTime(2025, 1, 1), new DateTime(2025, 1, 15), true, true);
            data.AddNewRepairs(1, 1, "", "bateria", null, new DateTime(2025, 2, 1), new DateTime(2025, 2, 11), false, true);
            data.AddNewRepairs(2, 2, "", "obudowa", null, new DateTime(2025, 3, 1), new DateTime(2025, 3, 31), true, true);

            // Only the 14 days of item 1's January repair count, because the February repair has
            // its flag false and the 30-day repair is filed under id 2, so 14 May 2025 moves to 28
            // May.
            Assert.Equal(new DateTime(2025, 5, 28), new CalculateDate().CalculateDateEndOfWarranty(Start, false, 0, 12, 1, 0, 0));
        }
    }
}
