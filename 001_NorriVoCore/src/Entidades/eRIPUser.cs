/*
 * One user row for the RIP export. Names, residence codes and age are all strings.
 */
namespace NorriVo.Core.Entidades
{
    public class eRIPUser
    {
        public string typeID { get; set; }
        public string ID { get; set; }
        public string healthAdministratorEntityCode { get; set; }
        public string userType { get; set; }
        public string firstLastName { get; set; }
        public string secondLastName { get; set; }
        public string firstName { get; set; }
        public string secondName { get; set; }
        /// <summary>
        /// Read together with unitMeasureAge, since the number alone does not give the unit.
        /// </summary>
        public string age { get; set; }
        public string unitMeasureAge { get; set; }
        public string gender { get; set; }
        public string departmentCodeHabitualResidence { get; set; }
        public string cityCodeHabitualResidence { get; set; }
        public string areaHabitualResidence { get; set; }
    }
}
