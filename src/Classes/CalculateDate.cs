using System;
using PilnujGwarancji.Model;

namespace PilnujGwarancji.Classes
{
    /// <summary>
    /// Works out the last day of a warranty.
    /// </summary>
    class CalculateDate
    {
        /// <summary>
        /// The warranty runs from start for the given years, months (with the extended months when
        /// the warranty is extended) and days, and ends on the day before, as an insurance period
        /// does: 12 months from 15 May end on 14 May. The days item id spent at repair, counted by
        /// GetDaysWithoutAccessToObject, are added. A zero period ends before it starts, which the
        /// form shows as "Brak gwarancji".
        /// </summary>
        public DateTime CalculateDateEndOfWarranty(DateTime start, bool extendedWarranty, int timeExtendedWarranty,
            int warrantyPeriod, int id, int warrantyPeriodYear, int warrantyPeriodDay)
        {
            int months = warrantyPeriod + (extendedWarranty ? timeExtendedWarranty : 0);
            if (months == 0 && warrantyPeriodYear == 0 && warrantyPeriodDay == 0)
            {
                return start.AddDays(-1);
            }

            DataBaseModel dataBaseModel = new DataBaseModel();
            int daysAtRepair = 0;
            foreach (int idRepair in dataBaseModel.GetListIdOfRepairs(id))
            {
                daysAtRepair += dataBaseModel.GetDaysWithoutAccessToObject(idRepair);
            }

            return start.AddYears(warrantyPeriodYear).AddMonths(months).AddDays(warrantyPeriodDay + daysAtRepair - 1);
        }
    }
}
