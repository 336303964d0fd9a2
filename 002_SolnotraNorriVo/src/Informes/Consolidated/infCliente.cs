/*
 * Holds one client row of a consolidated report as settable properties with no behaviour. It
 * carries identity and contact data, the branch, an end date kept as text, fee amounts and a total
 * as doubles, the plan id and name, and the payment type.
 */
using ClosedXML.Excel;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;
using System.Web.UI;
using System.Web.Services;

namespace Solnotra.NorriVo.Informes.Consolidated
{
    public class infCliente
    {

        public string identificacion { get; set; }
        public string nombre { get; set; }
        public string telefono { get; set; }

        public string celular { get; set; }
        public string correo { get; set; }
        public string sucursal { get; set; }
        public string endDate { get; set; }
        
        public double planFee { get; set; }
        public double registrationFee { get; set; }
        public double adminFee { get; set; }
        public double fine { get; set; }
        /// <summary>
        /// total is stored separately; nothing here derives it from planFee, registrationFee,
        /// adminFee or fine.
        /// </summary>
        public double total { get; set; }

        public string address { get; set; }

        public int planId { get; set; }
        public string planName { get; set; }

        public string paymentType { get; set; }


    }
}
