/*
 * Builds one table of programmed-activity rows, one for each client listed in the first JSON
 * element, and inserts the whole table with a single stored procedure call. The table's columns
 * come from reflection over the properties of gim_ModComProgramActividad, minus three excluded
 * names. Each row's values come from what SetInfoBeforeSaveNew returns for that client's
 * identifier. Rows whose activity type is 3 are kept only for clients whose email flag is true.
 * Any exception along the way makes the method return false instead of propagating.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComProgramActividad : System.Web.UI.Page
    {
        //Guardar Actividad
        private bool saveProgramActivitiesNew(dynamic JSONdatos, int intSucursal, int cdgimnasio)
        {
            try
            {
                ModComProgramActividadBll modComProgramActividadBll = new ModComProgramActividadBll(cdgimnasio);
                gim_ModComProgramActividad modComProgramActividad = new gim_ModComProgramActividad();

                int cantidadCliementes = JSONdatos.Count;
                DataTable dtModComProgramActividadFinal = new DataTable();

                // A DataColumn cannot use Nullable<T>, so each property type is reduced to its
                // underlying type; for example, an int? property becomes an int column, and a null
                // value is then stored as DBNull.
                foreach (var propi in typeof(gim_ModComProgramActividad).GetProperties())
                {
                    // The column names must match the keys assigned to each row below, or the
                    // indexer throws and the method returns false. A column that is kept but never
                    // assigned stays DBNull in every row.
                    if (propi.Name != "tbl_MvtoActividad" && propi.Name != "gim_ModCom_campana" && propi.Name != "IntID")
                    {
                        dtModComProgramActividadFinal.Columns.Add(new DataColumn(propi.Name, Nullable.GetUnderlyingType(propi.PropertyType) ?? propi.PropertyType));
                    }
                }
                dtModComProgramActividadFinal.AcceptChanges();

                // Only JSONdatos[0] supplies the client list; an empty list still sends an empty
                // table, while an empty JSONdatos throws here and ends in false.
                foreach (var cli in JSONdatos[0].datosGlobales.jsonClientes)
                {
                    String cliIdentifi = cli.datosCliente.cli_identifi.ToString();
                    // Each call receives the full JSONdatos, so the shared activity settings are
                    // combined with this one client's identifier.
                    modComProgramActividad = SetInfoBeforeSaveNew(JSONdatos, cliIdentifi, intSucursal, cdgimnasio);

                    DataRow drInfoModComProgramActividad = dtModComProgramActividadFinal.NewRow();
                    drInfoModComProgramActividad["bitAutomatico"] = modComProgramActividad.bitAutomatico;
                    drInfoModComProgramActividad["bitenvioAlerta"] = modComProgramActividad.bitenvioAlerta;
                    drInfoModComProgramActividad["bitenvioEmailAutom"] = modComProgramActividad.bitenvioEmailAutom;
                    drInfoModComProgramActividad["bitrenueva"] = modComProgramActividad.bitrenueva;
                    // The campaign, alert date, periodicity and postpone fields are forced to
                    // DBNull whatever the built object holds.
                    drInfoModComProgramActividad["cam_id"] = DBNull.Value;
                    drInfoModComProgramActividad["cdgimnasio"] = modComProgramActividad.cdgimnasio;
                    drInfoModComProgramActividad["cli_identifi"] = modComProgramActividad.cli_identifi;
                    drInfoModComProgramActividad["dtmEnvioAlerta"] = DBNull.Value;
                    drInfoModComProgramActividad["dtmEnvioEmailAutom"] = modComProgramActividad.dtmEnvioEmailAutom;
                    drInfoModComProgramActividad["dtmfechaComprom"] = modComProgramActividad.dtmfechaComprom;
                    drInfoModComProgramActividad["dtmfechaCreacion"] = modComProgramActividad.dtmfechaCreacion;
                    drInfoModComProgramActividad["dtmPosponerAlerta"] = DBNull.Value;
                    drInfoModComProgramActividad["emp_identifi"] = modComProgramActividad.emp_identifi;
                    drInfoModComProgramActividad["estado"] = modComProgramActividad.estado;
                    drInfoModComProgramActividad["intalerta"] = modComProgramActividad.intalerta;
                    drInfoModComProgramActividad["intPeriodicidad"] = DBNull.Value;
                    drInfoModComProgramActividad["intPlantillaAutom"] = modComProgramActividad.intPlantillaAutom;
                    drInfoModComProgramActividad["intposponerAlerta"] = DBNull.Value;
                    drInfoModComProgramActividad["intprioridad"] = modComProgramActividad.intprioridad;
                    drInfoModComProgramActividad["intSucursal"] = modComProgramActividad.intSucursal;
                    drInfoModComProgramActividad["inttiempoActividad"] = modComProgramActividad.inttiempoActividad;
                    drInfoModComProgramActividad["inttipoActividad"] = modComProgramActividad.inttipoActividad;
                    drInfoModComProgramActividad["strNombreActividad"] = modComProgramActividad.strNombreActividad;
                    drInfoModComProgramActividad["strObjetivo"] = modComProgramActividad.strObjetivo;
                    drInfoModComProgramActividad["strrazonRenueva"] = modComProgramActividad.strrazonRenueva;
                    drInfoModComProgramActividad["strresultado"] = modComProgramActividad.strresultado;

                    // For type 3, a row is added only when the client's cli_envioemail converts to
                    // true. A value that Convert.ToBoolean cannot parse throws, which aborts the
                    // whole save.
                    if (modComProgramActividad.inttipoActividad == 3)
                    {
                        if (Convert.ToBoolean(cli.datosCliente.cli_envioemail))
                        {
                            dtModComProgramActividadFinal.Rows.Add(drInfoModComProgramActividad);//Solo agregar si acepta recibir Emails.
                        }
                    }
                    else
                    {
                        dtModComProgramActividadFinal.Rows.Add(drInfoModComProgramActividad);
                    }
                }
                //Guarda en bd
                using (AbstractEntityDataContext db = new AbstractEntityDataContext())
                {
                    using (SqlConnection con = new SqlConnection(db.Connection.ConnectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand("spInsertgim_ModComProgramActividad", con))
                        {
                            // A timeout of 0 removes the limit, so a large table is not cut off
                            // while the procedure runs.
                            cmd.CommandTimeout = 0;
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 0;
                            // AddWithValue with a DataTable sends a table-valued parameter whose
                            // columns map to the procedure's table type by position, so the
                            // reflection column order must match that type.
                            cmd.Parameters.AddWithValue("@tablaProgAct", dtModComProgramActividadFinal);
                            con.Open();
                            cmd.ExecuteNonQuery();
                            con.Close();
                        }
                    }
                }
                // True is returned only after ExecuteNonQuery has finished without throwing.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is discarded, so callers learn only that the save failed, not why.
                return false;
            }
        }
    }
}
