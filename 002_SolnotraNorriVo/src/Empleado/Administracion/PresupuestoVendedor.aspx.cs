/*
 * Backs a page where budget values are loaded and saved for each sales advisor, branch, year and
 * month, through static page methods that the client calls. cargarVariablesPresupuesto supplies
 * the master list of budget variables, and cargarPresupuestoAsesor returns the stored values for
 * one advisor and period. guardarPresupuestoAsesor turns the header and detail JSON into
 * DataTables and passes them to guardarPresupuesto, which replaces the detail rows and records the
 * change. Every page method takes the gym code from the "Empleado" session object, never from the
 * client, and returns null or "false" when there is no session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.Services;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Administracion_PresupuestoVendedor : System.Web.UI.Page
    {
        private bool CargandoDatos = false;
        DataTable dtVariables;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    if (!RegistrarSesion.ValidarSiHaySesion()) return;
                    ObjSession sesion = new ObjSession();
                    sesion = (ObjSession)Session["Empleado"];
                }
            }
            catch (Exception ex)
            {
                // Errors on first load go to the client through the hidden field, with the same
                // "Error," prefix that the save result strings use.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Returns the master variables exactly as VariablePresupuestoBll gives them;
        /// cargarVariablesPresupuesto adjusts the currency symbols afterwards.
        /// </summary>
        private static List<tblMaestroVariablePresupuesto> listaVariables()
        {
            List<tblMaestroVariablePresupuesto> lista = new List<tblMaestroVariablePresupuesto>();
            VariablePresupuestoBll negVariable = new VariablePresupuestoBll();
            lista = negVariable.getVariables();
            return lista;
        }

        /// <summary>
        /// Shape sent back to the client for each stored value: the variable id, and the value as
        /// the text read from the row.
        /// </summary>
        public class VariablePresupuesto
        {
            public int idVariable { get; set; }
            public string valorVariable { get; set; }
        }

        /// <summary>
        /// Builds one VariablePresupuesto from each row of the budget query; an empty result gives
        /// an empty list, not null.
        /// </summary>
        private static List<VariablePresupuesto> listaPresupuestoAsesor(string identificacion, int cdgimnasio, int mes, int ano, int sucursal)
        {
            List<VariablePresupuesto> lista = new List<VariablePresupuesto>();
            PresupuestoVendedorBll negPresupuesto = new PresupuestoVendedorBll();
            DataTable dt = new DataTable();
            dt = negPresupuesto.consultarPresupuestoVentas(cdgimnasio, sucursal, identificacion, ano, mes);
            foreach (DataRow row in dt.Rows)
            {
                VariablePresupuesto var = new VariablePresupuesto();
                var.idVariable = Convert.ToInt32(row["intIdVariable"].ToString());
                var.valorVariable = row["fltValorVariable"].ToString();
                lista.Add(var);
            }
            return lista;
        }
        
       

        /// <summary>
        /// Reads only the first header row, so the header must hold at least one row with
        /// idSucursal, idAsesor, ano and mes columns; an empty table throws here, and the exception
        /// reaches the caller of the page method.
        /// </summary>
        private static Boolean guardarPresupuesto(DataTable dtencabezado, DataTable dtdetalle, int cdgimnasio)
        {
            int idPresupuesto = 0;
            PresupuestoVendedorBll negPresupuesto = new PresupuestoVendedorBll();
            int sucursal = Convert.ToInt32(dtencabezado.Rows[0]["idSucursal"].ToString());
            string identificacion = dtencabezado.Rows[0]["idAsesor"].ToString();
            int ano = Convert.ToInt32(dtencabezado.Rows[0]["ano"].ToString());
            int mes = Convert.ToInt32(dtencabezado.Rows[0]["mes"].ToString());

            tblPresupuestoEmpleado presupuesto = negPresupuesto.getPresupuestoEmpleado(cdgimnasio, sucursal, identificacion, ano, mes);
            List<tblVariablePresupuesto> listOld = new List<tblVariablePresupuesto>();
            if (presupuesto != null)
            {
                // The old detail rows are read before they are deleted so that InsertMovement can
                // compare them with the new ones; swapping these two calls would pass it an empty
                // old list.
                listOld = negPresupuesto.listaVariablePresupuestoByPresupuesto(Convert.ToInt32(presupuesto.intpkIdPresupuesto));
                negPresupuesto.deleteDetallePresupuesto(Convert.ToInt32(presupuesto.intpkIdPresupuesto));
                idPresupuesto = Convert.ToInt32(presupuesto.intpkIdPresupuesto);
            }
            else
            {
                presupuesto = new tblPresupuestoEmpleado();
                presupuesto.intAnoPresupuesto = ano;
                presupuesto.cdGimnasio = cdgimnasio;
                presupuesto.IntMesPresupuesto = mes;
                presupuesto.intSucursal = sucursal;
                presupuesto.strfkEmp_identifi = identificacion;
                // A header is created only when none exists for this gym, branch, advisor, year
                // and month, so saving the same period again reuses the same header id.
                idPresupuesto = negPresupuesto.insertarPresupuestoReturnId(presupuesto);
            }
            // When the insert returns 0, no details are written and the method still returns true.
            if (idPresupuesto != 0)
            {
                List<tblVariablePresupuesto> lista = new List<tblVariablePresupuesto>();
                //Recorrido del cuerpo
                foreach (DataRow rowdet in dtdetalle.Rows)
                {
                    tblVariablePresupuesto variablePre = new tblVariablePresupuesto();
                    variablePre.fltValorVariable = Convert.ToDouble(rowdet["valVariable"].ToString() == "" ? "0" : rowdet["valVariable"].ToString());
                    variablePre.intfkIdPresupuesto = idPresupuesto;
                    variablePre.intIdVariable = Convert.ToInt32(rowdet["idVariable"].ToString());
                    lista.Add(variablePre);
                }
                // When the detail insert fails, the method returns false before InsertMovement
                // runs, so no movement is recorded for that attempt.
                if (!negPresupuesto.insertarDetalleVariablesPresupuesto(lista))
                    return false;
                negPresupuesto.InsertMovement(cdgimnasio, listOld, lista);
            }

            return true;
        }

        [WebMethod]
        public static List<tblMaestroVariablePresupuesto> cargarVariablesPresupuesto()
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null) return null;
            List<tblMaestroVariablePresupuesto> lista = listaVariables();
            foreach (tblMaestroVariablePresupuesto item in lista)
            {
                // Only these three symbols are replaced with the session's currency symbol; any
                // other symbol passes through unchanged, and the items are edited in place in the
                // list from the Bll.
                if (item.strSimbolo == "$" || item.strSimbolo == "USD$" || item.strSimbolo == "€")
                {
                    //Hay q cambiarle el signo ya que la moneda que esta en variables no es la correcta.
                    item.strSimbolo = sesion.strSimboloMoneda;
                }
            }
            return lista;
        }


        [WebMethod]
        public static List<VariablePresupuesto> cargarPresupuestoAsesor(string identificacion, int mes, int ano, int sucursal)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null) return null;
            // The gym code comes from the session, so the client chooses only the advisor, branch
            // and period.
            return listaPresupuestoAsesor(identificacion, sesion.cdgimnasio, mes, ano, sucursal);
        }

        [WebMethod]
        public static string guardarPresupuestoAsesor(string encabezado, string detalle)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null) return null;
            int cdgimnasio = sesion.cdgimnasio;
            DataTable dt = new DataTable();
            // Json.NET turns a JSON array of objects into a DataTable whose columns follow the
            // object properties; the detail array must carry valVariable and idVariable.
            dt = (DataTable)Newtonsoft.Json.JsonConvert.DeserializeObject(encabezado, (typeof(DataTable)));
            DataTable dt2 = new DataTable();
            dt2 = (DataTable)Newtonsoft.Json.JsonConvert.DeserializeObject(detalle, (typeof(DataTable)));

            // The reply is a status word, a comma and a message, in the same form as the page's
            // error field.
            if (guardarPresupuesto(dt,dt2, cdgimnasio))
                return "Exitoso,Presupuesto guardado exitosamente";
            else
                return "Error,Ocurrio un error al guardar presupuesto, comuniquese con el administrador del sistema";
        }
        [WebMethod]
        public static string getTipoEmpleado()
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            // The session object is read above before validation, but it is used only after
            // ValidarSiHaySesion succeeds.
            if (RegistrarSesion.ValidarSiHaySesion())
            {
                EmpleadosBll negEmpleado = new EmpleadosBll();
                gim_empleados emp = new gim_empleados();
                emp = negEmpleado.GetEmpleadoPorCedulaYGimnasio(sesion.cdgimnasio, sesion.IdentificacionUsuario);
                if (emp == null)
                {
    
                    return "false";
                }
                else { if (emp.bitEsGerente == true) return "true"; else return "false"; }
            }
            else return "false";
        }
    }
}
