/*
 * Serves the additional-charges information page. On first load it reads the employee session to
 * set the currency symbol and to build an HTML option list of measurement units. Its static web
 * methods answer client calls for a dropdown list, a filtered listing and one charge's detail.
 * Each web method first reads the same "Empleado" session object and throws "DeadSession" when it
 * is absent, then passes that session's cdgimnasio value on, returning the listing and detail as
 * JSON strings.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_CobrosAdicionales : System.Web.UI.Page
    {
        #region Eventos de Página
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the initial request, so postbacks do not rebuild the values set here.
            if (!IsPostBack)
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Empleado"];
                // With no session stored, the currency symbol and unit list are left unset.
                if (objSession != null)
                {
                    simboloMoneda = objSession.strSimboloMoneda;
                    PlanesBll objPlanesBLL = new PlanesBll(objSession.cdgimnasio);
                    List<tbl_Maestro_Unidad_Medida> lst = objPlanesBLL.Lista_UnidadMedicion(objSession.cdgimnasio);
                    // The list always begins with a "0" entry labelled Ninguno, so an empty unit
                    // list still yields one option.
                    ListUnidadesMedicion = "<option value='0'>Ninguno</option>";
                    foreach (var unidad in lst)
                    {
                        // Line breaks and both quote characters are removed so each option's text
                        // stays on one line with no quotes; for example " Kilo's\r\n" trims to
                        // "Kilo's" and ends as "Kilos".
                        ListUnidadesMedicion += "<option value='" + unidad.intPkIdUnidadMedida + "'>" + unidad.strDescipcion.Trim().Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("'", string.Empty).Replace("\"", string.Empty) + "</option>";
                    }
                }
            }
        }
        #endregion

        #region Métodos Web
        /// <summary>
        /// Servicio que retorna una lista de los drop drown dependiendo del nombre enviado
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            #region validar sesion
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // A missing session reaches the client as an exception whose message is "DeadSession".
            if (objSession == null) throw new Exception("DeadSession");
            #endregion
            // Only "ClassificationCA" is recognised; any other name, null included, falls to the
            // default and returns null.
            switch (ddlName)
            {
                case "ClassificationCA": return GetlistClassificationCA(objSession.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Servicio que listar los registros que contiene la base de datos, de acuerdo al filtro enviado.
        /// </summary>
        [WebMethod]
        public static string WM_ConsultaPrincipalCobrosAdicionales(string codigoCobro, string descripcionCobro)
        {
            #region validar sesion
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            #endregion
            // The gym and branch come from the session, so only the code and description filters
            // are supplied by the caller.
            return JsonConvert.SerializeObject(ConsultaPrincipalCobrosAdicionales(objSession.cdgimnasio, objSession.IdSucursal, codigoCobro, descripcionCobro));
        }

        #endregion
        /// <summary>
        /// Servicio que retorna el detalle del cobro adicional enviado.
        /// </summary>
        [WebMethod]
        public static string ConsultaDetalleCobro(int nrcobro)
        {
            #region validar sesion
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            #endregion
            // The charge number is passed together with the session's cdgimnasio value, and the
            // result is returned serialized as JSON.
            return JsonConvert.SerializeObject(ConsultaDetalle(nrcobro, objSession.cdgimnasio));
        }

    }
}
