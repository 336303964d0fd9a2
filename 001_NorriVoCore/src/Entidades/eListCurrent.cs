/*
 * Holds one plan line for a client: names, dates and ticket counts are kept as strings, the
 * invoice number is a double, and the branch, DIAN code and plan ids are ints. Because the dates
 * are strings, comparing them needs parsing. infoSucursal can carry a DAL.gim_sucursales object.
 */
using ClosedXML.Excel;

namespace NorriVo.Core.Entidades
{
    public class eListCurrent
    {
        public string PlanName { get; set; }
        public string SaleDate { get; set; }
        public string StartDate { get; set; }
        public string ExpirantionDate { get; set; }
        public string StateAnulled { get; set; }
        public string Branch { get; set; }
        public string Classtickets { get; set; }
        public string Entriestickets { get; set; }
        public string ClientName { get; set; }
        public double NumFact { get; set; }
        public int codDian { get; set; }
        public int idSuc { get; set; }
        public bool academyAccess { get; set; }
        public int iDPlan { get; set; }
        public string tipoPlan { get; set; }
        public int diasDisponibles { get; set; }
        public string fechaFinal { get; set; }
        public bool Vigente { get; set; }
        public int sucursalPlan { get; set; }
        public DAL.gim_sucursales infoSucursal { get; set; }
    }
}
