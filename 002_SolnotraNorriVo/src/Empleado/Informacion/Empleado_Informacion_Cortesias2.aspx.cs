/*
 * Builds a courtesy-listing page: on the first GET it fills public string fields with HTML
 * fragments (a grid header row with one column per branch, and option lists for extra charges,
 * branches, plans, sales advisors and reasons) for the page markup to emit. A separate static web
 * method takes a JSON filter from client script, runs a stored procedure through listFacturasFecha
 * and returns the rows as JSON. Both paths read the session object stored under "Empleado" for the
 * gym code, branch and user identity, and both stop early when it is missing.
 */
using Solnotra.NorriVo.AppCode;
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Collections.Generic;
using NorriVo.Core.Session;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.Services;
using Newtonsoft.Json;
using System.Data;
using Solnotra.NorriVo.wsMelleTia;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Cortesias2 : System.Web.UI.Page
    {
        /// <summary>
        /// Holds raw HTML for a table header row; branch names are HTML-encoded before being
        /// appended.
        /// </summary>
        public string columnasGrid = "";
        public string simboloMoneda = "$";
        /// <summary>
        /// Holds option markup for the reasons select; the first option "Otro" has value 0.
        /// </summary>
        public string ListMotivos = ""; //Combo de Motivos última modificación 26-03-2018

        /// <summary>
        /// Holds option markup for extra charges, each carrying its amount and tax percentage in
        /// data attributes.
        /// </summary>
        public string incripcionList = "";
        /// <summary>
        /// Branch id compared as text against each branch to choose which branch option is marked
        /// selected; with the default "0", an option is selected only if a branch has id 0.
        /// </summary>
        public string sucActual = "0";
        public string sucursalesList = ""; //variable de sucursales para llenar en el combo
        public string planesList = "";//variable de planes para llenar en el combo
        public string ListComercial = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session nothing is built, so every string field keeps its empty or default
            // value and the page renders with empty selects.
            if (!RegistrarSesion.ValidarSiHaySesion()) { return; }
            ObjSession Objempleado = new ObjSession();
            Objempleado = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                // The currency symbol and all fragments are built only on the first request; on
                // postback the fields keep their initial values.
                simboloMoneda = Objempleado.strSimboloMoneda;
                columnasGrid = "<tr><th class='notranslate'></th><th class='notranslate'>VenderEn</th><th class='notranslate'>Sucursal</th><th>Valor</th><th class='notranslate'>VentaOnLine</th><th class='notranslate'>VentaANuevos</th><th class='notranslate'>VentaAAntiguos</th>"; //última modificación 24-09-2019                
                SucursalesBll objSucursales = new SucursalesBll(Objempleado.cdgimnasio); //Instancia del objeto Sucursales y se le envía la llave que es el cdgimnasio.
                List<gim_sucursales> lista = objSucursales.listaSucursalesByGym(Objempleado.cdgimnasio); //Lista de las sucursales
                foreach (gim_sucursales item in lista)
                {
                    columnasGrid = columnasGrid + "<th class='notranslate'>" + HttpUtility.HtmlEncode(item.suc_strNombre) + "</th>";
                }
                columnasGrid += "</tr>";
                cargarDatosCombos(Objempleado.cdgimnasio);
            }
        }
        /// <summary>
        /// Called from client script; being static, it can reach the session only through
        /// HttpContext.Current.
        /// </summary>
        [WebMethod]
        public static string CargarCortesias(string dato)
        {
            ObjSession Objempleado = new ObjSession();
            Objempleado = (ObjSession)HttpContext.Current.Session["Empleado"];
            // Without a session there is no gym code, so the call fails with the message
            // "DeadSession" before the filter is parsed.
            if (Objempleado == null)
            {
                throw new Exception("DeadSession");
            }

            // The payload is parsed as untyped JSON; listFacturasFecha reads element [0], so the
            // client must send an array whose first object holds the filter fields.
            dynamic datosClientes = JsonConvert.DeserializeObject(dato);
            //--- se llama la función listFacturasFecha
            var json = JsonConvert.SerializeObject(listFacturasFecha(Objempleado.cdgimnasio, Objempleado.IdSucursal, datosClientes));
            return json;
        }

        /// <summary>
        /// Needs the "Empleado" session entry for the permission lookup below; Page_Load only calls
        /// it after checking that a session exists.
        /// </summary>
        private void cargarDatosCombos(int cdGimnasioAct)
        {
            //cargo los tipos de incripciones y lo que necesito para la grilla
            ObjSession Objempleado = new ObjSession();
            Objempleado = (ObjSession)HttpContext.Current.Session["Empleado"];

            CobrosAdicionalesBll objCobrosAdicionales = new CobrosAdicionalesBll(cdGimnasioAct);
            List<gim_cobros_adicionales> listaCobrosAdicionales = objCobrosAdicionales.GetListaCobrosAdicionales(cdGimnasioAct);
            // "Ninguno" with value 0 is always the first option, so a gym with no extra charges
            // still gets a one-option list.
            incripcionList = "<option value='0'>Ninguno</option>";
            foreach (var item in listaCobrosAdicionales)
            {
                incripcionList = incripcionList + "<option value='" + HttpUtility.HtmlEncode(Convert.ToString(item.nro_cobro)) + "' data-valor='" + HttpUtility.HtmlEncode(Convert.ToString(item.valor_cobro)) + "' data-iva='" + HttpUtility.HtmlEncode(Convert.ToString(item.por_iva)) + "'>" + HttpUtility.HtmlEncode(item.detalle_cobro) + "</option>";
            }

            // Header with five fixed columns followed by one column per branch, in the order
            // listSucursalesByGym returns them.
            columnasGrid = "<tr><th>Se vende en</th><th>Sucursal</th><th>Valor</th><th>Venta online</th><th>Venta a nuevos</th>"; //última modificación 04-09-2019
            SucursalesBll objSucursales = new SucursalesBll(cdGimnasioAct);
            List<gim_sucursales> lista = objSucursales.listaSucursalesByGym(cdGimnasioAct);
            foreach (gim_sucursales item in lista)
            {
                columnasGrid = columnasGrid + "<th>" + HttpUtility.HtmlEncode(item.suc_strNombre) + "</th>";
            }
            columnasGrid += "</tr>";
            //cargo las colunas de las sucursales del grid

            //cargo la lista de sucursales para ser seleccionada
            SucursalesBll objSucursales2 = new SucursalesBll(cdGimnasioAct);

            List<gim_sucursales> lista2 = objSucursales2.listaSucursalesByGym(cdGimnasioAct);
            string seleccionado = "selected='selected'";
            foreach (gim_sucursales item in lista2)
            {
                // Branch ids are compared as strings, so sucActual must hold the id exactly as
                // int.ToString prints it.
                if (sucActual == item.suc_intpkIdentificacion.ToString())
                {
                    sucursalesList = sucursalesList + "<option value='" + item.suc_intpkIdentificacion + "' " + seleccionado + " >" + HttpUtility.HtmlEncode(item.suc_strNombre) + "</option>";
                }
                else
                {
                    sucursalesList = sucursalesList + "<option value='" + item.suc_intpkIdentificacion + "' >" + HttpUtility.HtmlEncode(item.suc_strNombre) + "</option>";
                }
            }
            //--- fin cargo la lista de sucursales para ser seleccionada

            using (Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient ws = new Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient())
            {
                // Looks up the logged-in user's permissions by identification and the gym code
                // used by that service; the returned rows decide which plan list is offered.
                DataTable objPer = ws.ConsultarPermisos(0, "ListarPorIdentification", Objempleado.IdentificacionUsuario, Objempleado.cdgimnasio_MSW);

                // With at least one permission row, plans are filtered by that user's role; with
                // none, the list is all gym plans without packages.
                if (objPer.Rows.Count > 0)
                {
                    #region sesion empleado logueado
                    // Only the first row's idRoll is used; a value that is not an integer makes
                    // Convert.ToInt32 throw.
                    int idRollPerfilEmpleadoLogeado = Convert.ToInt32(objPer.Rows[0]["idRoll"].ToString());
                    PlanesBll lstPlanes = new PlanesBll(cdGimnasioAct);
                    List<gim_planes> listPlanes = lstPlanes.ListPlanesByGymAndProfilesAllowCourtesies(cdGimnasioAct, idRollPerfilEmpleadoLogeado);
                    // Both branches start with a preselected "Seleccione" option of value 0, so 0
                    // means no plan chosen.
                    planesList += "<option value='0' selected='selected'>Seleccione</option>";
                    foreach (var item in listPlanes)
                    {
                        planesList = planesList + "<option value='" + HttpUtility.HtmlEncode(Convert.ToString(item.pla_codigo)) + "'>" + HttpUtility.HtmlEncode(item.pla_descripc) + "</option>";
                    }
                    #endregion  
                }
                else
                {
                    PlanesBll listaPlanes = new PlanesBll(cdGimnasioAct);
                    List<gim_planes> listPlanes = listaPlanes.ListaDePlanesByGymSinPaquetes(cdGimnasioAct);
                    planesList += "<option value='0' selected='selected'>Seleccione</option>";
                    foreach (var item in listPlanes)
                    {
                        planesList = planesList + "<option value='" + HttpUtility.HtmlEncode(Convert.ToString(item.pla_codigo)) + "'>" + HttpUtility.HtmlEncode(item.pla_descripc) + "</option>";
                    }
                }
            }

            //---- listado de asesores comerciales
            ListComercial += "<option value='0' selected='selected'>Seleccione</option>";
            EmpleadosBll bllEmpleados = new EmpleadosBll(cdGimnasioAct);
            DataTable listEmpleadosComercial = new DataTable();
            listEmpleadosComercial = bllEmpleados.GetListadoEmpleadosActivos(cdGimnasioAct);
            foreach (DataRow item in listEmpleadosComercial.Rows)
            {
                // Each advisor option uses the employee's identification as its value and the name
                // column as its text.
                ListComercial = ListComercial + "<option value='" + HttpUtility.HtmlEncode(item["identifica"].ToString()) + "'>" + HttpUtility.HtmlEncode(item["nombres"].ToString()) + "</option>";
            }

            //- cargar combo de motivos
            MotivosBLL objmot = new MotivosBLL();
            List<gim_motivos> motivos = objmot.listadoMotivos(cdGimnasioAct);
            ListMotivos += "<option value='0' selected='selected'>Otro</option>";
            foreach (var item in motivos)
            {
                // Every reason option is written with the selected attribute, after the "Otro"
                // option at value 0.
                ListMotivos = ListMotivos + "<option value='" + HttpUtility.HtmlEncode(Convert.ToString(item.mot_Numero)) + "' selected>" + HttpUtility.HtmlEncode(item.mot_Descripcion) + "</option>";
            }
        }

        //se creó una función para el llamado que requiere la tabla de datos en la lógica del negocio
        public static DataTable listFacturasFecha(int cdgimnasio, int idsucursal, dynamic Jsondato)
        {
            // Each filter field that is empty after trimming becomes DBNull so the stored
            // procedure receives SQL NULL instead of an empty string.
            object fecha;
            // Accessing .Value assumes the field exists as a JSON value in the first array
            // element.
            if (Jsondato[0].getFechaDesde.Value.ToString().Trim() != string.Empty)
                {fecha = Jsondato[0].getFechaDesde.Value.ToString().Trim();}
            else
                {fecha = DBNull.Value;}

            object fechaHasta;
            if (Jsondato[0].getFechaHasta.Value.ToString().Trim() != string.Empty)
                {fechaHasta = Jsondato[0].getFechaHasta.Value.ToString().Trim();}
            else
                {fechaHasta = DBNull.Value;}

            object filtro;
            if (Jsondato[0].gettipo.Value.ToString().Trim() != string.Empty)
                {filtro = Jsondato[0].gettipo.Value.ToString().Trim();}
            else
                {filtro = DBNull.Value;}

            // The data context is used only to obtain this gym's connection string; the query runs
            // on its own SqlConnection.
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext(cdgimnasio))
            {
                // DateTime.MinValue is a placeholder only; when the date is missing, the parameter
                // below sends DBNull and never this value.
                DateTime fechadesde = fecha is DBNull ? DateTime.MinValue : Convert.ToDateTime(fecha);
                DateTime fechahasta = fechaHasta is DBNull ? DateTime.MinValue : Convert.ToDateTime(fechaHasta);
                DataTable dt = new DataTable("XD");
                string conn = dc.Connection.ConnectionString;

                using (SqlConnection sqlCon = new SqlConnection(conn))
                {
                    using (SqlCommand sqlCmd = new SqlCommand("[spCortesiasMigracionWeb]", sqlCon))
                    {
                        sqlCmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 makes the command wait without limit for the procedure to
                        // finish.
                        sqlCmd.CommandTimeout = 0;
                        sqlCmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        sqlCmd.Parameters.AddWithValue("@filtro", filtro);
                        sqlCmd.Parameters.AddWithValue("@plusu_sucursal", idsucursal);
                        // Dates are parsed with Convert.ToDateTime under the current culture and
                        // sent as text in yyyy/MM/dd form; the slash in that pattern is replaced
                        // by the culture's date separator.
                        sqlCmd.Parameters.AddWithValue("@fechadesde", fecha is DBNull ? (object)DBNull.Value : fechadesde.ToString("yyyy/MM/dd"));
                        sqlCmd.Parameters.AddWithValue("@fechahasta", fechaHasta is DBNull ? (object)DBNull.Value : fechahasta.ToString("yyyy/MM/dd"));
                        SqlDataAdapter sqlDa = new SqlDataAdapter(sqlCmd);
                        // Fill opens the closed connection itself, loads every result row into dt
                        // and closes the connection again.
                        sqlDa.Fill(dt);
                        sqlCon.Close();
                        return dt;
                    }
                }
            }
        }


    }
}
