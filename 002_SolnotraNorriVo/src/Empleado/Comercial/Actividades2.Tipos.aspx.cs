/*
 * Holds the data shapes and two static helpers behind an employee activities page. The nested
 * classes carry rows, counters, follow-up input, report headers, combo items and mail payload
 * parts between server and client. ConsultarInformeDeMedicion turns the campaign IDs in a JSON
 * request into a comma-separated list, runs a stored procedure against the gym-specific connection
 * and maps each result row to a report header. SimboloMoneda is exposed as a page web method and
 * reads the currency symbol from the employee object kept in session state.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Actividades2 : Page
    {
        /// <summary>
        /// Being static, these values live for the whole application domain, so every request and
        /// every user of the page sees the same values.
        /// </summary>
        public static string siboloMoneda = "";
        public static bool filtroPlanVigente = false;
        public static bool filtroUltimaActividad = false;
        public static bool filtroHijos = false;
        public static bool filtroIngreso = false;

        /// <summary>
        /// One row of the filtered activity list, with client contact data, scheduling, state and
        /// promotional-code details all carried as display strings.
        /// </summary>
        [Serializable]
        public class datosFiltrados
        {
            public int intID { get; set; }
            public int IDEnc { get; set; }
            public string strIdentificacion { get; set; }
            public string strCodigo { get; set; }
            public string strActividad { get; set; }
            public string strCliente { get; set; }
            public string strTelefono { get; set; }
            public string strCelular { get; set; }
            public string strEmail { get; set; }
            public string strFecha { get; set; }
            public string strFechaCreacion { get; set; }
            public string strObjetivo { get; set; }
            public string strResponsable { get; set; }
            public string strResultado { get; set; }
            public string strEstado { get; set; }
            public string strTipoCliente { get; set; }
            public string strColorFila { get; set; }
            public int inttipoActividad { get; set; }
            public int intIDResponsable { get; set; }
            public bool boolHistorial { get; set; }
            public string strNombreActividad { get; set; }
            public string CodigoPromocional_CodPro { get; set; }
            public string PorcentajeDescuento_CodPro { get; set; }
            public string ValorDescuento_CodPro { get; set; }
            public string FechaInicia_CodPro { get; set; }
            public string FechaFinal_CodPro { get; set; }
            public string Estado_CodPro { get; set; }
        }

        /// <summary>
        /// Two counts: activities already overdue and activities about to fall due.
        /// </summary>
        [Serializable]
        public class datosInfo
        {
            public int intActVencidas { get; set; }
            public int intActPorVencer { get; set; }
        }

        /// <summary>
        /// Header for one activity definition, with a count of its activities in each state such as
        /// pending, done, missed, postponed, cancelled, overdue, send error and in progress.
        /// </summary>
        [Serializable]
        public class encabezadoActividades
        {
            public int intID { get; set; }
            public string tipoActividad { get; set; }
            public string actividad { get; set; }
            public string fecha { get; set; }
            public string hora { get; set; }
            public string tiempo { get; set; }
            public string alertar { get; set; }
            public string plantilla { get; set; }
            public string responsable { get; set; }
            public int pendientes { get; set; }
            public int realizadas { get; set; }
            public int incumplidas { get; set; }
            public int pospuestas { get; set; }
            public int anuladas { get; set; }
            public int vencidas { get; set; }
            public int porVencer { get; set; }

            public int errorEnvio { get; set; }
            public int enProceso { get; set; }
        }

        /// <summary>
        /// Follow-up input for one activity: the new state, the result and reason text, and the
        /// date and time as strings when it is postponed.
        /// </summary>
        [Serializable]
        public class seguimientoAct
        {
            public int intEstado { get; set; }
            public int intIdActividad { get; set; }
            public string strResultado { get; set; }
            public string strPorque { get; set; }
            public string chkRenueva { get; set; }
            public string dtmfechaPosp { get; set; }
            public string dtmHoraPosp { get; set; }
            public string empIdentifi { get; set; }
        }

        /// <summary>
        /// One line of the measurement report for a campaign. Every value is text, copied as
        /// formatted from the query result.
        /// </summary>
        [Serializable]
        public class encabezadoInformeDeMedicion
        {
            public string NombreDeLaCampana { get; set; }
            public string FechaDeCreacionDeLaCampaNa { get; set; }
            public string CantidadDeContactos { get; set; }
            public string VentasFinalizadas { get; set; }
            public string PorcentajeDeCierre { get; set; }
            public string PlanAdquirido { get; set; }
            public string ValorTotal { get; set; }
            public string NumeroDelPlan { get; set; }
            public string TipoDePlan { get; set; }

        }

        /// <summary>
        /// Id and description pair used to fill a drop-down list.
        /// </summary>
        [Serializable]
        public class CombosMaestros
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
        }

        [Serializable]
        public class ClientesFiltrados
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
        }

        #region ACTIVIDADES DE MERCADEO (AUTOMÁTICAS Y MANUALES)
        /// <summary>
        /// One client row for the marketing-activity lists, with contact details, current plan data
        /// and the client's most recent plan with its date, seller, branch and state.
        /// </summary>
        [Serializable]
        public class datosFiltradosProgramacion
        {
            public string strNombres { get; set; }
            public string cli_direccio { get; set; }
            public string strTelefonos { get; set; }
            public string cli_mail { get; set; }
            public string cli_estado { get; set; }
            public string cli_sucursal_desc { get; set; }
            public string cli_numero_hijos { get; set; }
            public string cli_fecha_ingreso { get; set; }
            public string cli_identifi { get; set; }
            public string pro_descripc { get; set; }
            public string plusu_tieneT { get; set; }
            public string pla_descripT { get; set; }
            public string plusu_fecha_vctoT { get; set; }
            public string tipo_cv { get; set; }
            public string cli_envioemail { get; set; }
            public string last_plan { get; set; }
            public string last_date_plan { get; set; }
            public string last_vendor_plan { get; set; }
            public string last_branch_plan { get; set; }
            public string last_state_plan { get; set; }
            public string NumeroDePlan { get; set; }
            public string TipoDePlan { get; set; }
        }

        /// <summary>
        /// A named filter with its list of key/value choices.
        /// </summary>
        public class eFiltersActivity
        {
            public string name { get; set; }
            public List<EKeyValue> values { get; set; }
        }
        #endregion

        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();

        #region ACTIVIDADES DE MERCADEO (AUTOMÁTICAS Y MANUALES)

        /// <summary>
        /// Nested shape of a mail request: personalizations holding recipients and a subject, one
        /// sender, and content blocks that each have a type and a value.
        /// </summary>
        private class mail
        {
            public List<personalization> personalizations;
            public From from;
            public List<content> content;
        }

        private class personalization
        {
            public List<to> To;
            public string Subject;
        }

        private class content
        {
            public string type;
            public string value;
        }

        private class to
        {
            public string email;
        }

        private class From
        {
            public string email;
            public string name;
        }

        #endregion

        #region TIPOS DE ACTIVIDAD -TAB18
        /// <summary>
        /// Returns null rather than an empty list when the procedure yields no rows, so callers
        /// must check for null. cdgimnasio picks the database through AbstractEntityDataContext.
        /// </summary>
        private static List<encabezadoInformeDeMedicion> ConsultarInformeDeMedicion(int cdgimnasio, dynamic JSONdatos)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            #region CON LISTA
            // Collects the selected campaign IDs into one string, because the stored procedure
            // takes them all in a single varchar parameter.
            string campanas = "";

            //GET CAMPANAS TRAIDAS EN ARRAY 
            foreach (var atrCampanas in JSONdatos[0].datosGlobales.jsonCampanas)
            {
                // Each element must expose datosCampana.intID. The dynamic access throws at
                // runtime if that path is missing.
                campanas = campanas + atrCampanas.datosCampana.intID.ToString() + ",";
            }

            // Drops the trailing comma: IDs 3 and 7 build "3,7," and become "3,7". With no
            // campaigns the parameter is an empty string.
            campanas = campanas.TrimEnd(',');

            DataTable dtConsulta = new DataTable();
            // The data context is used only to read the connection string. The command gets its
            // own new SqlConnection built from it.
            using (AbstractEntityDataContext objEntityConn = new AbstractEntityDataContext(cdgimnasio))
            {
                using (SqlCommand cmd = new SqlConnection(objEntityConn.Connection.ConnectionString).CreateCommand())
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "spInformeDeMedicion";
                    // A timeout of 0 lets the procedure run without any time limit.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.Add("@intID", SqlDbType.VarChar).Value = campanas;
                    // Fill opens the closed connection itself, runs the procedure and closes the
                    // connection again afterwards.
                    new SqlDataAdapter(cmd).Fill(dtConsulta);
                    cmd.Connection.Close();
                }
            }
            #endregion

            List<encabezadoInformeDeMedicion> items = new List<encabezadoInformeDeMedicion>();

            //VALIDACION DE SI LA CONSULTA NO TIENE REGISTROS
            if (dtConsulta.Rows.Count == 0)
            {
                // An empty result yields null, not an empty list.
                return null;
            }
            else
            {
                foreach (DataRow dr in dtConsulta.Rows)
                {
                    // Columns are read by their exact Spanish header text. If the procedure
                    // renames a column, the DataRow indexer throws.
                    items.Add(new encabezadoInformeDeMedicion()
                    {
                        NombreDeLaCampana = dr["Nombre de la Campaña"].ToString(),
                        FechaDeCreacionDeLaCampaNa = dr["Fecha de creación de la Campaña"].ToString(),
                        CantidadDeContactos = dr["Cantidad de contactos"].ToString(),
                        VentasFinalizadas = dr["Ventas finalizadas"].ToString(),
                        PorcentajeDeCierre = dr["Porcentaje de cierre"].ToString(),
                        PlanAdquirido = dr["Plan adquirido"].ToString(),
                        ValorTotal = dr["Valor total"].ToString()
                    });
                }

                return items;
            }
        }
        #endregion

        /// <summary>
        /// Callable from page script. Client code must handle the "DeadSession" error to detect
        /// that the session has expired.
        /// </summary>
        [WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // A missing employee session surfaces as an exception with the message "DeadSession"
            // instead of a null symbol.
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            // The symbol comes from the logged-in employee's session object, so it follows that
            // session rather than the static siboloMoneda field.
            return objSession.strSimboloMoneda;
        }
    }
}
