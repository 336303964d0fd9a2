/*
 * Holds a full plan definition as one flat object of read-write properties: schedule limits,
 * weekday flags, pricing, age ranges, suspension, cancellation and prorating settings, package
 * membership and accounting codes. It also refers to a list of ePlanesPaquete and to a
 * tblDiasSinVigenciaPlan object. Both references stay null until the code that builds the object
 * assigns them. Nothing in the class checks one property against another, so any rules between
 * them are left to its callers.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePlansComplete
    {
        public int cdPlan { get; set; }
        public int gymId { get; set; }
        public int Id { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public int Quantity { get; set; }
        public int Validity { get; set; }
        public double value { get; set; }
        /// <summary>
        /// Start and end times are split into fromHour with fromMinutes and toHour with toMinutes.
        /// Nothing here checks that hours fall in 0 to 23, that minutes fall in 0 to 59, or that
        /// the start comes before the end.
        /// </summary>
        public int fromHour { get; set; }
        public int toHour { get; set; }
        /// <summary>
        /// Set and read the weekday flags by name, because the declaration order lists thursday
        /// before wednesday.
        /// </summary>
        public bool sunday { get; set; }
        public bool monday { get; set; }
        public bool tuesday { get; set; }
        public bool thursday { get; set; }
        public bool wednesday { get; set; }
        public bool friday { get; set; }
        public bool saturday { get; set; }
        public bool tiqueteraMes { get; set; }
        public bool tiqueteraDias { get; set; }
        public bool festive { get; set; }
        public int branchId { get; set; }
        public bool additionals { get; set; }
        public bool onlyCashing { get; set; }
        public bool admitDate { get; set; }
        /// <summary>
        /// endDate and dateEndSell are strings, not DateTime values, so parsing and date format are
        /// left to the code that fills and reads them.
        /// </summary>
        public string endDate { get; set; }
        public bool inactive { get; set; }
        public int fromMinutes { get; set; }
        public int toMinutes { get; set; }
        public int personsQuantity { get; set; }
        /// <summary>
        /// The class has two tax properties of different types: percentageIVA as a double and iva
        /// further down as an int. Nothing here keeps them in step.
        /// </summary>
        public double percentageIVA { get; set; }
        public int ticketsSpinning { get; set; }
        public int maxDaysSuspend { get; set; }
        public double suspendValue { get; set; }
        public string accountId { get; set; }
        public bool courtesy { get; set; }
        public bool membership { get; set; }
        public bool monthly { get; set; }
        public bool activeValidateAge { get; set; }
        /// <summary>
        /// No check here keeps startAge at or below endAge. Both ages read 0 on a new instance.
        /// </summary>
        public int startAge { get; set; }
        public int endAge { get; set; }
        public int classification { get; set; }
        public bool sellOtherBranchs { get; set; }
        public bool pointsDiagram { get; set; }
        public int points { get; set; }
        public string rate { get; set; }
        public bool rateChange { get; set; }
        public int fineDelay { get; set; }
        public int prerequisitePlan { get; set; }
        public int maxSuspend { get; set; }
        public string dateEndSell { get; set; }
        public bool recognizeDateEndSell { get; set; }
        public bool bitFechaFinProrrateo { get; set; }
        public string planType { get; set; }
        public int entriesByCourtesy { get; set; }
        public int deductVideoTickets { get; set; }
        public int deductSaunaTickets { get; set; }
        /// <summary>
        /// The four planValueByAge amounts are separate doubles rather than a list, so adding
        /// another age band means adding another property.
        /// </summary>
        public double planValueByAge1 { get; set; }
        public double planValueByAge2 { get; set; }
        public double planValueByAge3 { get; set; }
        public double planValueByAge4 { get; set; }
        public int referringPoints { get; set; }
        public string accountAccounting { get; set; }
        public string monthlyType { get; set; }
        public int membershipId { get; set; }
        public int membershipDays { get; set; }
        public bool share { get; set; }
        public bool onlineSell { get; set; }
        public int administrationId { get; set; }
        public int maintenanceMonth { get; set; }
        public int order { get; set; }
        public string contract { get; set; }
        public bool applyTerm { get; set; }
        public int termTime { get; set; }
        /// <summary>
        /// percentFineCancellation is a double with no stated scale or range. Whether a value such
        /// as 10 means ten percent or a fraction is left to the code that uses it.
        /// </summary>
        public double percentFineCancellation { get; set; }
        public bool applyRemainingMonths { get; set; }
        public bool applyMembershipCredit { get; set; }
        public int quantityFee { get; set; }
        public bool applyAdministration { get; set; }
        public int addCashCancellation { get; set; }
        public int iva { get; set; }
        public int mora { get; set; }
        /// <summary>
        /// cuentacontab, accountAccounting and accountId are three separate strings, and nothing
        /// here keeps them in step.
        /// </summary>
        public string cuentacontab { get; set; }
        public string interfaz { get; set; }
        public int nunDiasReferido { get; set; }
        public string pla_solicitacontrato { get; set; }
        public string tipo { get; set; }
        public int puntosreferidos { get; set; }
        public bool allowMovePlan { get; set; }
        public int numberOfAllowedMoves { get; set; }
        public bool pla_permitir_simultaneos { get; set; }
        /// <summary>
        /// lsPlanesPaqueta has no initializer, so it is null on a new instance, and a caller must
        /// create the list before adding package plans to it.
        /// </summary>
        public List<ePlanesPaquete> lsPlanesPaqueta { get; set; }
        public bool bitReactivation { get; set; }
        public bool bitPaquete { get; set; }
        public bool bitPlanContenidoEnPaquete { get; set; }
        public string NombrePlanPaquete { get; set; }
        public bool bitAvoidSignature { get; set; }
        public bool bitAccesoAcademiaVirtual { get; set; }
        public bool bitApportionmentRate { get; set; }
        public bool bitProrrateoXPeriodo { get; set; }
        /// <summary>
        /// intProrrateoPeriodo is the only nullable value property in this class. It can record
        /// that no prorating period was set, whereas every other int reads 0 when unset.
        /// </summary>
        public int? intProrrateoPeriodo { get; set; }
        public bool bitProrrateoPeriodo_X_Clases { get; set; }
        public string strCentroCostos1 { get; set; }
        public string strCentroCostos2 { get; set; }
        public string strCentroCostos3 { get; set; }
        public string strClaveProductosServicios { get; set; }
        public string UnidadMedicion { get; set; }
        public bool bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente { get; set; }
        /// <summary>
        /// This holds a LINQ to SQL type from NorriVo.Core.DAL, so the entity depends on the data
        /// layer. If it is read after its DataContext is disposed, lazy loads from it can fail.
        /// </summary>
        public tblDiasSinVigenciaPlan objDiasSinVigenciaPlan { get; set; }
    }
}
