/*
 * Computes the counts and totals for a statistics window from three lists, equipment, insurance
 * and repairs, which the constructor reads once from the database. Each statistic property runs
 * its LINQ query over those in-memory lists on every read, so the values reflect the data as it
 * was loaded. The setters ignore the value passed and only raise a change notification for their
 * property. Warranty state is judged in two ways: by matching status codes against two fixed
 * lists, and by parsing the end-of-warranty text as a date.
 */
using Caliburn.Micro;
using PilnujGwarancji.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace PilnujGwarancji.ViewModels
{
    internal class StatisticsViewModel : Screen
    {
        public void Closing(CancelEventArgs e) { }
        public void KeyDownESC(KeyEventArgs key)
        {
            if (key.Key == Key.Escape)
                TryClose();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            DisplayName = "Statystyka";
        }

        private string DataBase = "Data Source=Data.db; Version=3;pooling=true;";

        private List<EquipmentModel> equipmentModel { get; set; } = new List<EquipmentModel>();
        private List<InsuranceDataBaseModel> insuranceModel { get; set; } = new List<InsuranceDataBaseModel>();
        private List<RepairsDataBaseModel> repairsModel { get; set; } = new List<RepairsDataBaseModel>();
        /// <summary>
        /// Status codes counted as having a warranty; any code outside both lists, such as 3,
        /// counts toward neither warranty total.
        /// </summary>
        private List<int> statusHaveWarranty = new List<int> { 1, 2, 6, 7, 8, 9, 14, 15 };
        private List<int> statusDontHaveWarranty = new List<int> { 4, 5, 10, 11, 12, 13 };

        public StatisticsViewModel()
        {
            StatisticDataBaseModel model = new StatisticDataBaseModel(DataBase);

            equipmentModel = model.getAllEquipment(DataBase);
            insuranceModel = model.getAllInsurance(DataBase);
            repairsModel = model.getAllRepairs(DataBase);
        }

        //Liczba wszystkich produktów
        public int ItemsCount
        {
            get
            {
                // Counts every loaded equipment row, whatever its status.
                return equipmentModel.Count;
            }
            set { NotifyOfPropertyChange(() => ItemsCount); }
        }

        //Liczba poddawanych naprawie
        public int ObjectsWhichAreRepair
        {
            get
            {
                // Counts equipment whose StatusOfEquipment is exactly 3, without looking at the
                // repairs list.
                var query = from repairs in equipmentModel
                            where repairs.StatusOfEquipment == 3
                            select repairs.Id;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => ObjectsWhichAreRepair); }
        }

        //Liczba ubezpieczeń trwających
        public int NumberOfObjectsInsured
        {
            get
            {
                // Counts insurance records, not distinct items; a record ending today still counts
                // as ongoing because the test is >= today, and NumberOfObjectsWhichEndedInsurance
                // takes the rest, so together the two cover every record.
                var query = from insurance in insuranceModel
                            where insurance.EndOfInsurance >= DateTime.Today
                            select insurance.Id;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => NumberOfObjectsInsured); }
        }

        //Liczba ubezpieczeń zakończonych
        public int NumberOfObjectsWhichEndedInsurance
        {
            get
            {
                var query = from insurance in insuranceModel
                            where insurance.EndOfInsurance < DateTime.Today
                            select insurance.Id;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => NumberOfObjectsWhichEndedInsurance); }
        }

        //Liczba objektów mających gwarancję
        public int ObjectHaveWarranty
        {
            get
            {
                var query = from equipment in equipmentModel
                            where statusHaveWarranty.Contains(equipment.StatusOfEquipment)
                            select equipment.Id;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => ObjectHaveWarranty); }
        }

        //Liczba objektów bez gwarancji
        public int ObjectDontHaveWarranty
        {
            get
            {
                var query = from equipment in equipmentModel
                            where statusDontHaveWarranty.Contains(equipment.StatusOfEquipment)
                            select equipment.Id;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => ObjectDontHaveWarranty); }
        }

        //Liczba objektów których gwarancja zakończy się w ciągu roku
        public int EndWarrantyOneYear
        {
            get
            {
                // The && chain short-circuits, so empty text and the two default-date spellings
                // are dropped before Convert.ToDateTime parses the rest with the current culture.
                // The end must fall strictly after today and strictly before one day short of a
                // year ahead, so a warranty that ends today, on that day or later is left out.
                var query = from model in equipmentModel
                            where model.EndOfWarranty != "" && model.EndOfWarranty != "0001-01-01 00:00:00" && model.EndOfWarranty != "0001-01-01" && Convert.ToDateTime(model.EndOfWarranty) < DateTime.Today.AddYears(1).AddDays(-1) && Convert.ToDateTime(model.EndOfWarranty) > DateTime.Today
                            select model.EndOfWarranty;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => EndWarrantyOneYear); }
        }

        //Liczba objektów których gwarancja zakonczy sie w ciagu 6 miesiecy
        public int EndWarrantySixMonth
        {
            get
            {
                // Uses the same filter as EndWarrantyOneYear, with an exclusive upper bound of six
                // months ahead; a warranty ending exactly six months from today is not counted,
                // but one ending a day earlier is.
                var query = from model in equipmentModel
                            where model.EndOfWarranty != "" && model.EndOfWarranty != "0001-01-01 00:00:00" && model.EndOfWarranty != "0001-01-01" && Convert.ToDateTime(model.EndOfWarranty) < DateTime.Today.AddMonths(6) && Convert.ToDateTime(model.EndOfWarranty) > DateTime.Today
                            select model.EndOfWarranty;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => EndWarrantySixMonth); }
        }

        //Liczba objektów których gwarancja zakonczy sie w ciagu 1 miesiaca
        public int EndWarrantyOneMonth
        {
            get
            {
                // The upper bound is one month ahead, so every item counted here is also counted
                // by the six-month and one-year figures.
                var query = from model in equipmentModel
                            where model.EndOfWarranty != "" && model.EndOfWarranty != "0001-01-01 00:00:00" && model.EndOfWarranty != "0001-01-01" && Convert.ToDateTime(model.EndOfWarranty) < DateTime.Today.AddMonths(1) && Convert.ToDateTime(model.EndOfWarranty) > DateTime.Today
                            select model.EndOfWarranty;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => EndWarrantyOneMonth); }
        }

        //Liczba objektów ktore byly naprawiane
        public int ObjectHaveBeenUnderRepair
        {
            get
            {
                // Only returned repairs are kept and then grouped by Id, so the count is of
                // distinct Ids rather than repairs: three returned repairs on two Ids give 2.
                var query = from repairs in repairsModel
                            where (repairs.IsEquipmentComeBack == true)
                            group repairs.IdRepair by repairs.Id
                            into repairGroup
                            select repairGroup;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => ObjectHaveBeenUnderRepair); }
        }

        //Liczba objektów ktore nie zostaly jeszcze naprawione
        public int ObjectHaveNotBeenUnderRepair
        {
            get
            {
                // Items with no repair at all, whether ended or in progress.
                var query = from equipment in equipmentModel
                            where !repairsModel.Any(repairs => repairs.Id == equipment.Id)
                            select equipment.Id;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => ObjectHaveNotBeenUnderRepair); }
        }

        //Liczba objektów które mają dowód zakupu
        public int ObjectHaveReceipts
        {
            get
            {
                // A Receipt of 0 is treated as no receipt assigned.
                var query = from model in equipmentModel
                            where model.Receipt != 0
                            select model.Id;

                return query.Count();
            }
            set { NotifyOfPropertyChange(() => ObjectHaveReceipts); }
        }

        //Wartość wszystkich dodanych produktów
        public string PriceOfAllEquipments
        {
            get
            {
                var query = from model in equipmentModel
                            select model.Price;

                // The sum is formatted with the current culture and any dot then becomes a comma,
                // so a total of 1234.5 shows as 1234,5 whatever the decimal separator.
                return query.Sum().ToString().Replace(".", ",");
            }
            set { NotifyOfPropertyChange(() => PriceOfAllEquipments); }
        }
    }
}
