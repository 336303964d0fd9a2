/*
 * Exposes page web methods that browser AJAX calls use to manage gym classes: loading a class
 * report for a branch, cancelling, fetching a class for editing, and saving. Each method first
 * reads the "Empleado" object from the ASP.NET session and throws when it is missing, so every
 * call needs a live employee session. The edit, save and cancel methods take a JSON string, parse
 * it untyped, and hand it to instance methods of a newly built page object. Results go back to the
 * client as lists of the nested classes or as a bool.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Suprema;
using Suprema.UFMatcher;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Runtime.Remoting.Messaging;
using System.ServiceModel.Channels;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.Script.Serialization;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Clases : System.Web.UI.Page
    {
        /// <summary>
        /// Each web method builds a new page object, so this field is created anew on every call
        /// and carries nothing between requests.
        /// </summary>
        gim_clases clsglo = new gim_clases();
        [WebMethod]

        public static List<Informe> cargarInforme(int intsucursal)
        {

            ObjSession objSession = new ObjSession();
            // The session entry is cast directly, so an entry of another type throws here before
            // the null check runs.
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("SesionMuerta");
            // The gym code comes from the session, so the caller chooses only the branch and never
            // the gym.
            int Cdgimnasio = objSession.cdgimnasio;
           return CargarTabla(Cdgimnasio, intsucursal);

        }
        [WebMethod]
        public static bool CancelarClase(string dato)
        {
            ObjSession objSession = new ObjSession();

            Empleado_Clases obj = new Empleado_Clases();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            // With no target type, Json.NET returns a JObject or JArray, and because it is
            // dynamic, member access and the call below are resolved at runtime.
            dynamic arr = JsonConvert.DeserializeObject(dato);

            return obj.CencelarH(objSession.cdgimnasio, arr);
        }
        [WebMethod]
        public static List<Clases_> EditarClases(string dato)
        {
            ObjSession objSession= new ObjSession();
            Empleado_Clases obj= new Empleado_Clases();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if(objSession==null)
                throw new Exception("DeadSession");
            dynamic arr = JsonConvert.DeserializeObject(dato);
            // Unlike saving and cancelling, this call gets no gym code from the session, only the
            // parsed client data.
            return obj.EditarClasesId(arr);

        }
        [WebMethod]
        public static bool GuardarClase(string dato)
        {
            ObjSession objSession = new ObjSession();

            Empleado_Clases obj = new Empleado_Clases();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");

            dynamic arr = JsonConvert.DeserializeObject(dato);

            return obj.GuardarC(objSession.cdgimnasio, arr);
           
        }



        /// <summary>
        /// Every property is a string, so counts, hours and points reach the client as text.
        /// </summary>
        public class Informe
        {
            public string cdclase { get; set; }
            public string cdgimnasio { get; set; }
            public string cdsucursal { get; set; }
            public string nombre { get; set; }
            public string cupo_maximo { get; set; }
            public string reservas { get; set; }
            public string tiempo_maximo_reserva { get; set; }
            public string horas_anticipa_reserva { get; set; }
            public string horas_anticipa_reserva_Finaliza { get; set; }
            public string min_puntos { get; set; }
            public string estado { get; set; }


        }
        public class Clases_
        {
        public string CdClases                   { get; set; }
        public string txt_Nombre                  { get; set; }
        public string txt_PuntosMin               { get; set; }
        public string txt_IntensidadAlta          { get; set; }
        public string txt_IntensidadMedia         { get; set; }
        public string txt_IntensidadBaja          { get; set; }
        public string cupo_mtxt_IntensidadBajaaximo { get; set; }
        public string txt_Penalidad               { get; set; }
        public string txt_CupoMax                 { get; set; }
        public string txt_Anticipacion            { get; set; }
        public string txt_AnticipacionFinaliza    { get; set; }
        public string txt_TiempoCancelar          { get; set; }
        public string ddl_EstadoClase             { get; set; }
        public string ddl_TipoClase               { get; set; }
        public string txtUbicacionesFilas         { get; set; }
        public string txtCoumnas                  { get; set; }
        public string img_Logo                    { get; set; }
        public string tieneubicacion              { get; set; }

        /// <summary>
        /// This is the only numeric, nullable member, so it can be serialized as null.
        /// </summary>
        public int? ddl_zona { get; set; }

    }
    }
}
