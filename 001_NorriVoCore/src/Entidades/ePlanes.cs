/*
 * Groups several plan shapes: respuestaPlanes wraps DAL plan and branch rows with a nullable date
 * and a Vigente flag, ePlan and ePlan2 give a plan in full or brief form, and the rest carry
 * packages, online sale flags, dates, client purchases and consolidated counts.
 */
using System;
using System.Collections.Generic;
namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Vigente is a separate bool; nothing here derives it from fechaVencimiento, which may be
    /// null.
    /// </summary>
    public  class respuestaPlanes
    {
        public NorriVo.Core.DAL.gim_planes planes { get; set; }
        public DateTime? fechaVencimiento { get; set; }
        public bool Vigente { get; set; }
        public int sucursal { get; set; }
        public NorriVo.Core.DAL.gim_sucursales infoSucursal { get; set; }

    }
    public class ePlan
    {
        public int intCodigo { get; set; }
        public string strNombre { get; set; }
        /// <summary>
        /// Amounts here are eValores objects, whereas ePlan2 holds a single double.
        /// </summary>
        public eValores ValorPlan { get; set; }
        public eValores ValorInscripcion { get; set; }
        public int intCantidad { get; set; }
        public List<eBeneficios> beneficios { get; set; }
        public eValores ValorAdmin { get; set; }
        public bool bitPermanencia { get; set; }
        public int intMesMtto { get; set; }
        public int intMesesPermanencia { get; set; }
        public string strTipoPlan { get; set; }
        public string strTipoMensualidad { get; set; }
        /// <summary>
        /// Error text travels in the same object as the plan values.
        /// </summary>
        public string strError { get; set; }
    }
   
    public class ePlan2
    {
        public int intCodigo { get; set; }
        public string strNombre { get; set; }
        /// <summary>
        /// A double is binary floating point, so decimal amounts may not be stored exactly.
        /// </summary>
        public double ValorPlan { get; set; }
    }
   
    /// <summary>
    /// Links two plan codes, pla_codigo_ppal and pla_codigo_paquete, with an extra id, a name, a
    /// type, and day and ticket counts.
    /// </summary>
    public class ePlanesPaquete
    {
        public int intpkIdPaquete { get; set; }

        public int pla_codigo_ppal { get; set; }

        public int pla_codigo_paquete { get; set; }

        public int cdgimnasio { get; set; }

        public int id { get; set; }

        public string nombre { get; set; }

        public string tipo { get; set; }

        public int dias { get; set; }

        public int tiquetes { get; set; }
    }
    public class ePlanVentaOnline
    {
        public int idPlan { get; set; }

        public bool bitVentaOnline { get; set; }
    }
    /// <summary>
    /// Two non-nullable dates, so unset values read as DateTime.MinValue.
    /// </summary>
    public class ePlanActualInscripcion 
    {
        public DateTime fecha_vcto_ins { get; set; }

        public DateTime fecha_vcto { get; set; }
    }
    public class ePlanAndBranch
    {
        public int idPlan { get; set; }

        public int idBranch { get; set; }
    }
    /// <summary>
    /// Every member is a string, including value and the three dates, so nothing here checks their
    /// format.
    /// </summary>
    public class ePlanesUsuario
    {
        public string clientID { get; set; }

        public string clientName { get; set; }

        public string planName { get; set; }

        public string branchName { get; set; }

        public string invoiceNumber { get; set; }

        public string value { get; set; }

        public string buyDate { get; set; }

        public string initialDate { get; set; }

        public string expiredDate { get; set; }

        public string state { get; set; }
    }
    public class ePlanClient
    {
        public int numberInvoice { get; set; }

        public string planName { get; set; }

        public string dateExpired { get; set; }
    }
    /// <summary>
    /// A total quantity plus four split counts; nothing here checks that the splits add up to
    /// quantity.
    /// </summary>
    public class ePlanConsolidado
    {
        public int planId { get; set; }

         public string planName { get; set; }

        public int quantity { get; set; }

        public int quantityDA { get; set; }

        public int quantityPU { get; set; }

        public int quantityCO { get; set; }

        public int quantityDAN { get; set; }

        public string permanence { get; set; }
    }
}
