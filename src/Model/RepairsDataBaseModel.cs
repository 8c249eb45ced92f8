/*
 * Holds one TB_Repairs row as filled by StatisticDataBaseModel.getAllRepairs: the reason, name,
 * two dates and two flags, with no logic of its own.
 */
using System;


namespace PilnujGwarancji.Model
{
    internal class RepairsDataBaseModel
    {
        //kolumny
        public int Id { get; set; }
        public int IdRepair { get; set; }
        public string WhyItWasUnderRepair { get; set; }
        public string Name { get; set; }
        public DateTime DateDispatchToGuarantor { get; set; }
        public DateTime DateOfRepairsByOwner { get; set; }
        public bool CalculateTimeWithoutAccessToObject { get; set; }
        public bool IsEquipmentComeBack { get; set; }
    }
}
