/*
 * Static page methods let an employee's browser script load and save reservation calendar data.
 * Each one reads the employee session stored under "Empleado" and throws an Exception with message
 * "DeadSession" when it is missing. It then parses the JSON string argument into a dynamic token
 * and hands it, with the session's cdgimnasio, to an Empleado_Calendario method.
 * cargarDatosReserva also fetches the client's active plans through ClientesBll and attaches them
 * to the returned rows. GuardarDatosReserva additionally passes the session's
 * IdentificacionUsuario.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        #region "WEBMETHODS"

        [System.Web.Services.WebMethod]
        public static List<ReservaClientes> cargarDatosReserva(string dato)
        {

            ObjSession ses = new ObjSession();
            Empleado_Calendario calendarioIn = new Empleado_Calendario();

            ses = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ses == null)
                throw new Exception("DeadSession");

            // Newtonsoft returns a JToken here, so member access such as
            // deserialized[0].getIdCliente is resolved at run time and fails only when executed.
            dynamic deserialized = JsonConvert.DeserializeObject(dato);

            // The payload must be an array whose first element has getIdCliente; the value is
            // trimmed, so " 42 " becomes "42", while a blank or whitespace-only value becomes
            // DBNull.
            object idCliente = (deserialized[0].getIdCliente.Value.ToString().Trim() != string.Empty ? deserialized[0].getIdCliente.Value.ToString().Trim() : (object)System.DBNull.Value);


            // The whole parsed token, not just the client id, is passed to listDatosReserva.
            List<ReservaClientes> CalenData = calendarioIn.listDatosReserva(ses.cdgimnasio, deserialized);
            ClientesBll objCliente = new ClientesBll(ses.cdgimnasio);
            List<eActivePlanUser> lsplanesActuales = new List<eActivePlanUser>();
            // The as string cast turns the DBNull case into null, so a blank client id reaches
            // GetActivePlansByClient as null.
            lsplanesActuales = objCliente.GetActivePlansByClient(idCliente as string, ses.cdgimnasio);

            if (lsplanesActuales != null && CalenData != null)
            {
                // Plans attach only to the first reservation row; if listDatosReserva returns an
                // empty list (null) no plans are attached.
                CalenData[0].lsplanesActuales = lsplanesActuales;
            }


            return CalenData;
        }


        [System.Web.Services.WebMethod]
        public static List<Ubicaciones> cargarDatosUbicaciones(string dato)
        {
            ObjSession ses = new ObjSession();
            Empleado_Calendario calendarioIn = new Empleado_Calendario();

            ses = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ses == null)
                throw new Exception("DeadSession");

            dynamic deserialized = JsonConvert.DeserializeObject(dato);

            return calendarioIn.listDatosUbicaciones(ses.cdgimnasio, deserialized);
        }




        [System.Web.Services.WebMethod]
        public static bool GuardarDatosAsit(string dato)
        {

            ObjSession ses = new ObjSession();
            Empleado_Calendario calendarioIn = new Empleado_Calendario();

            ses = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ses == null)
                throw new Exception("DeadSession");

            dynamic deserialized = JsonConvert.DeserializeObject(dato);
         
            // The boolean result of GuardarAsist is returned to the caller unchanged.
            return calendarioIn.GuardarAsist(ses.cdgimnasio, deserialized);
        }


        [System.Web.Services.WebMethod]
        public static Anwser GuardarDatosReserva(string dato)
        {

            ObjSession ses = new ObjSession();
            Empleado_Calendario calendarioIn = new Empleado_Calendario();

            ses = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ses == null)
                throw new Exception("DeadSession");

            dynamic deserialized = JsonConvert.DeserializeObject(dato);

            // The Anwser built by GuardarReserva is returned as is.
            Anwser CalenGuar = calendarioIn.GuardarReserva(ses.cdgimnasio, deserialized, ses.IdentificacionUsuario);

            return CalenGuar;

        }
        #endregion

    }
}
