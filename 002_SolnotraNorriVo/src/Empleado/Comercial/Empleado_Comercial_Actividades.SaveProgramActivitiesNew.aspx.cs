/*
 * Builds one activity-program row per client listed in the incoming JSON and saves every kept row
 * in a single stored-procedure call. Each row's values come from SetInfoBeforeSaveNew, using the
 * shared JSON plus that client's identification. Rows are filtered by activity type: type 3 needs
 * the client's email flag from the JSON, and type 4 needs the SMS flag stored in the database.
 * Rows of all other types are always kept.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using MSCaptcha;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Empleado_Comercial_Actividades : Page
    {
        /// <summary>
        /// Returns true once the insert has run; any failure while building rows or executing the
        /// procedure surfaces as an exception instead.
        /// </summary>
        private static bool saveProgramActivitiesNew(dynamic JSONdatos, int intSucursal,int cdgimnasio)
        {
            ModComProgramActividadBll registro = new ModComProgramActividadBll(cdgimnasio);
            gim_ModComProgramActividad objProgramActividad = new gim_ModComProgramActividad();

            int Filas = JSONdatos.Count;
            DataTable tablaProgAct = new DataTable();
            // The table schema is derived by reflection from the entity's properties, minus three
            // excluded names. A table-valued parameter maps columns by position, so this order
            // must line up with the procedure's table type.
            var columnas = typeof(gim_ModComProgramActividad).GetProperties();
            foreach (var column in columnas)
            {                
                if (column.Name!= "tbl_MvtoActividad" && column.Name!= "gim_ModCom_campana" && column.Name!="IntID")
                {
                    // Nullable property types are unwrapped to their underlying type because a
                    // DataColumn cannot be typed as Nullable<T>.
                    tablaProgAct.Columns.Add(new DataColumn(column.Name, Nullable.GetUnderlyingType(column.PropertyType) ?? column.PropertyType));
                }
            }
            tablaProgAct.AcceptChanges();

            // Only the first JSON element's client list is iterated, though the whole JSON is
            // still passed on for each client.
            foreach (var itemCliente in JSONdatos[0].datosGlobales.jsonClientes)
            {
                string idetentificacion = itemCliente.datosCliente.cli_identifi.ToString();

                objProgramActividad = SetInfoBeforeSaveNew(JSONdatos,idetentificacion,intSucursal,cdgimnasio);

                DataRow drg = tablaProgAct.NewRow();
                drg["bitAutomatico"] = objProgramActividad.bitAutomatico;
                drg["bitenvioAlerta"] = objProgramActividad.bitenvioAlerta;
                drg["bitenvioEmailAutom"] = objProgramActividad.bitenvioEmailAutom;
                drg["bitrenueva"] = objProgramActividad.bitrenueva;
                drg["cdgimnasio"] = objProgramActividad.cdgimnasio;
                drg["cli_identifi"] = objProgramActividad.cli_identifi;
                drg["dtmEnvioEmailAutom"] = objProgramActividad.dtmEnvioEmailAutom;
                drg["dtmfechaComprom"] = objProgramActividad.dtmfechaComprom;
                drg["dtmfechaCreacion"] = objProgramActividad.dtmfechaCreacion;
                drg["emp_identifi"] = objProgramActividad.emp_identifi;
                drg["estado"] = objProgramActividad.estado;
                drg["intalerta"] = objProgramActividad.intalerta;
                drg["intPlantillaAutom"] = objProgramActividad.intPlantillaAutom;
                drg["intprioridad"] = objProgramActividad.intprioridad;
                drg["intSucursal"] = objProgramActividad.intSucursal;
                drg["inttiempoActividad"] = objProgramActividad.inttiempoActividad;
                drg["inttipoActividad"] = objProgramActividad.inttipoActividad;
                drg["strNombreActividad"] = objProgramActividad.strNombreActividad;
                drg["strObjetivo"] = objProgramActividad.strObjetivo;
                drg["strrazonRenueva"] = objProgramActividad.strrazonRenueva;
                drg["strresultado"] = objProgramActividad.strresultado;

                // Type 3 rows are kept only when the client's JSON email flag converts to true.
                if (objProgramActividad.inttipoActividad == 3)
                {
                    if (Convert.ToBoolean(itemCliente.datosCliente.cli_envioemail))
                    {
                        tablaProgAct.Rows.Add(drg);
                    }
                }
                else if (objProgramActividad.inttipoActividad == 4)
                {
                    // For type 4 the SMS preference is read from the stored client record, not the
                    // JSON. If no record is found, the row is still kept.
                    gim_clientes objDatacliente = new gim_clientes();
                    ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                    objDatacliente = clienteBll.GetClienteByIdentificacionYGym(idetentificacion, cdgimnasio);
                    if (objDatacliente != null)
                    {
                        // A null SMS flag counts as false, so the row is dropped.
                        if (Convert.ToBoolean(objDatacliente.cli_envioSMS == null ? false : objDatacliente.cli_envioSMS))
                        {
                            tablaProgAct.Rows.Add(drg);
                        }
                    }
                    else
                    {
                        tablaProgAct.Rows.Add(drg);
                    }                    
                }
                else
                {
                    // Any other activity type is added without a preference check.
                    tablaProgAct.Rows.Add(drg);
                }                
            }
            // The data context is used only to supply the connection string for a plain ADO.NET
            // connection.
            using (AbstractEntityDataContext data = new AbstractEntityDataContext(cdgimnasio))
            {
                using (SqlConnection conexion = new SqlConnection(data.Connection.ConnectionString))
                {
                    using (SqlCommand comando = new SqlCommand("spInsertgim_ModComProgramActividad", conexion))
                    {
                        // A timeout of 0 lets the command run without a time limit.
                        comando.CommandTimeout = 0;
                        comando.CommandType = CommandType.StoredProcedure;
                        comando.CommandTimeout = 0;
                        // Passing a DataTable makes ADO.NET send it as a structured table-valued
                        // parameter, so all rows go to the server in one round trip.
                        comando.Parameters.AddWithValue("@tablaProgAct", tablaProgAct);
                        conexion.Open();
                        comando.ExecuteNonQuery();
                        conexion.Close();
                    }
                }
            }
            return true;
        }       
    }
}
