/*
 * Serves a report page whose browser script can call two page web methods: one for the clients of
 * the signed-in employee's gym and one for that gym's code. Both read the ObjSession stored under
 * the "Empleado" session key and throw "SesionMuerta" when it is missing, while Page_Load only
 * checks that a session exists.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes
{
    public partial class InfNotificaciones : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // When RegistrarSesion.ValidarSiHaySesion returns false, the load stops here.
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession objSession = new ObjSession();
            objSession = ((ObjSession)Session["Empleado"]);

           
        }

        /// <summary>
        /// One entry per client row, as returned by cargarClientes.
        /// </summary>
        public class Cliente
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
        }

        /// <summary>
        /// Maps each row of the gym's client table to a Cliente, copying the identificacion and
        /// nombre_cliente columns as strings; an empty table yields an empty list.
        /// </summary>
        private static List<Cliente> listaClientes(int cdgimnasio)
        {
            List<Cliente> l = new List<Cliente>();
            ClientesBll clienteBll = new ClientesBll();
            DataTable dt = new DataTable();
            dt = clienteBll.getClienteByGym(cdgimnasio);

            foreach (DataRow row in dt.Rows)
            {
                Cliente c = new Cliente();
                c.identificacion = row["identificacion"].ToString();
                c.nombre = row["nombre_cliente"].ToString();
                l.Add(c);
            }

            return l;
        }

        [WebMethod]
        public static List<Cliente> cargarClientes()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // The gym code comes only from the session and never from the caller, so a missing
            // session ends the call with SesionMuerta.
            if (objSession == null)
                throw new Exception("SesionMuerta");


            return listaClientes(objSession.cdgimnasio);
        }
        [WebMethod]
        public static int getCdGimnasio() {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("SesionMuerta");

            return objSession.cdgimnasio;
        }
    }
}
