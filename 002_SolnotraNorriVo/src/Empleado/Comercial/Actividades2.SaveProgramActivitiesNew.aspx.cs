/*
 * Saves one program activity per client listed in the first element of the JSON payload. A
 * DataTable is built with columns mirroring the activity entity's properties, minus three. Each
 * row is filled by SetInfoBeforeSaveNew and kept or dropped based on the activity type and the
 * client's email or SMS flags. The whole table is then sent to a stored procedure in a single
 * call.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Actividades2 : System.Web.UI.Page
    {
        /// <summary>
        /// Returns true once the procedure call completes; any failure along the way surfaces as an
        /// exception instead.
        /// </summary>
        private static bool saveProgramActivitiesNew(dynamic JSONdatos, int intSucursal,int cdgimnasio)
        {
            #region nuevoCodigo
            var actividadesBll = new ModComProgramActividadBll(cdgimnasio);
            var programActividad = new gim_ModComProgramActividad();
            var totalDatos = Convert.ToInt32(JSONdatos.Count);
            //Preparamos los datatables
            DataTable dt = new DataTable();

            // Column names come from the entity's properties, so the row assignments below only
            // succeed for properties that survive this filter; assigning to a missing column name
            // throws.
            foreach (var prop in programActividad.GetType().GetProperties())
            {
                if (prop.Name != "tbl_MvtoActividad" && prop.Name != "gim_ModCom_campana" && prop.Name != "IntID")
                {
                    var propType = prop.PropertyType;
                    // DataTable columns cannot be declared as Nullable<T>, so a type such as int?
                    // is unwrapped to int here.
                    dt.Columns.Add(
                    new DataColumn(prop.Name, Nullable.GetUnderlyingType(propType) ?? propType));
                }
            }
            dt.AcceptChanges();
            //Insertamos los datos
            foreach (var ls in JSONdatos[0].datosGlobales.jsonClientes)
            {
                //inicializamos las variables
                string cli_identifi = ls.datosCliente.cli_identifi.ToString();
                // Replaces the template instance with a fully populated activity for this client,
                // so each row reflects per-client values.
                programActividad = SetInfoBeforeSaveNew(JSONdatos,cli_identifi,intSucursal,cdgimnasio);
                DataRow CMD = dt.NewRow();
                CMD["bitAutomatico"] = programActividad.bitAutomatico;
                CMD["bitenvioAlerta"] = programActividad.bitenvioAlerta;
                CMD["bitenvioEmailAutom"] = programActividad.bitenvioEmailAutom;
                CMD["bitrenueva"] = programActividad.bitrenueva;
                CMD["cdgimnasio"] = programActividad.cdgimnasio;
                CMD["cli_identifi"] = programActividad.cli_identifi;
                CMD["dtmEnvioEmailAutom"] = programActividad.dtmEnvioEmailAutom;
                CMD["dtmfechaComprom"] = programActividad.dtmfechaComprom;
                CMD["dtmfechaCreacion"] = programActividad.dtmfechaCreacion;
                CMD["emp_identifi"] = programActividad.emp_identifi;
                CMD["estado"] = programActividad.estado;
                CMD["intalerta"] = programActividad.intalerta;
                CMD["intPlantillaAutom"] = programActividad.intPlantillaAutom;
                CMD["intprioridad"] = programActividad.intprioridad;
                CMD["intSucursal"] = programActividad.intSucursal;
                CMD["inttiempoActividad"] = programActividad.inttiempoActividad;
                CMD["inttipoActividad"] = programActividad.inttipoActividad;
                CMD["strNombreActividad"] = programActividad.strNombreActividad;
                CMD["strObjetivo"] = programActividad.strObjetivo;
                CMD["strrazonRenueva"] = programActividad.strrazonRenueva;
                CMD["strresultado"] = programActividad.strresultado;
                // Type 3 rows are kept only when the client's JSON data has cli_envioemail true;
                // otherwise the row is built but never added.
                if (programActividad.inttipoActividad == 3)
                {
                    if (Convert.ToBoolean(ls.datosCliente.cli_envioemail))
                        dt.Rows.Add(CMD);
                }
                //Buscar si cliente tiene envio sms habilitado
                else if (programActividad.inttipoActividad == 4)
                {
                    gim_clientes cliente = new gim_clientes();
                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);
                    // The client is looked up in the database because the SMS flag is not read
                    // from the JSON.
                    cliente = clientesBll.GetClienteByIdentificacionYGym(cli_identifi, cdgimnasio);
                    if (cliente != null)
                    {
                        // A null cli_envioSMS counts as false, so the row is skipped.
                        if (Convert.ToBoolean((cliente.cli_envioSMS == null ? false : cliente.cli_envioSMS)))
                            dt.Rows.Add(CMD);
                    }
                    else
                    {
                        // A client not found in the database still gets a type 4 row.
                        dt.Rows.Add(CMD);
                    }

                }
                else
                    dt.Rows.Add(CMD);
            }
            // The data context is used only to obtain the connection string for a plain
            // SqlConnection.
            using (var dc = new AbstractEntityDataContext(cdgimnasio))
            {
                using (var cnn = new System.Data.SqlClient.SqlConnection(dc.Connection.ConnectionString))
                {
                    using (var cmd = new System.Data.SqlClient.SqlCommand("spInsertgim_ModComProgramActividad", cnn))
                    {
                        // A CommandTimeout of 0 makes the call wait indefinitely, so a large batch
                        // is not cut off.
                        cmd.CommandTimeout = 0; cmd.CommandType = CommandType.StoredProcedure; cmd.CommandTimeout = 0;
                        // The DataTable is passed as a single table-valued parameter, so all rows
                        // are inserted in one round trip, even when every row was filtered out and
                        // the table is empty.
                        cmd.Parameters.AddWithValue("@tablaProgAct", dt);
                        cnn.Open(); cmd.ExecuteNonQuery(); cnn.Close();
                    }
                }
            }
            return true;
            #endregion
        }
    }
}
