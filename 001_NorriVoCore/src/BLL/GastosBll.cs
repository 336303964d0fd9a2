/*
 * Reads, reports on, adds and changes expense records (gim_gastos), always scoped to one gym code.
 * Simple lists use LINQ over the data context, while the active and cancelled listings run raw SQL
 * on a SqlConnection built from that context's connection string, and the report calls the stored
 * procedure sp_InformeGastos. Insert numbers each new expense as the highest existing number for
 * the gym plus one. Insert and Update both record a movement through MovementsBll, holding JSON
 * snapshots of the row before and after the change. Every public method opens and disposes its own
 * data context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class GastosBll
    {

        /// <summary>
        /// Returns every expense of the gym in ascending egreso number order.
        /// </summary>
        public List<gim_gastos> listadoGastoByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // ToList runs the query while the context is still open; returning the deferred
                // query instead would be enumerated after the using block has disposed the
                // context.
                return db.gim_gastos.Where(gas => gas.cdgimnasio == cdgimnasio).OrderBy(gas => gas.g_intNumeroEgreso).ToList();
            }
        }

        public List<gim_gastos> listadoGastoByGroup(int cdgimnasio, int codgrupo)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // The group code is matched against the expense type, so every expense of that
                // group is returned in ascending number order.
                return db.gim_gastos.Where(gas => gas.cdgimnasio == cdgimnasio && gas.g_intIdTipoGasto == codgrupo).OrderBy(gas => gas.g_intNumeroEgreso).ToList();
            }
        }

        /// <summary>
        /// Loads the gym's expenses through the caller's context and returns the highest
        /// g_intNumeroEgreso plus one, or 1 when the gym has none. Example: existing numbers 3, 7
        /// and 5 give 8. Gaps left by missing numbers are never reused.
        /// </summary>
        private long getIdConsecutivo(int cdgimnasio,AbstractEntityDataContext db)
        {
            List<gim_gastos> _lista = new List<gim_gastos>();
            _lista = db.gim_gastos.Where(gas => gas.cdgimnasio == cdgimnasio ).OrderBy(gas => gas.g_intNumeroEgreso).ToList();
            long id = 1;
            // ToList never returns null, so the Count test is what decides; an empty list keeps
            // the starting value 1.
            if (_lista != null && _lista.Count > 0)
                id = _lista.Max(p => p.g_intNumeroEgreso) + 1;
            return id;
        }
        /// <summary>
        /// Looks up one expense by its number within the gym; returns null when no row matches.
        /// </summary>
        public gim_gastos GetGastos(long Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.gim_gastos.FirstOrDefault(p => p.g_intNumeroEgreso == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Returns the gym's expenses with state 'Activo' as a DataTable whose columns are named by
        /// the SQL aliases.
        /// </summary>
        public DataTable listadotodosLosGastoByGym(int cdgimnasio)
        { 
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                String strSQLConnection = db.Connection.ConnectionString;
                using (SqlConnection connection = new SqlConnection(strSQLConnection))
                {
                    // The LEFT JOIN keeps expenses with no matching provider and shows 'NINGUNO'.
                    // The INNER JOINs drop any expense whose type, subtype or branch has no row
                    // for the same gym. ID and N_EGRESO carry the same column, and rows come
                    // newest number first.
                    string slqQuery = @"SELECT GG.g_intNumeroEgreso AS ID,GG.g_intNumeroEgreso AS N_EGRESO, 
                                            TG.tg_descripcion AS TIPO_DE_GASTO,GG.g_floValor AS VALOR, GG.g_strFormaPago AS FORMA_PAGO,
                                            ISNULL(PRO.pro_descripcion,'NINGUNO') AS PROVEEDOR, SBTG.subtg_descripcion AS SUB_TIPO_GASTO, SBTG.subtg_tipo_gasto AS TIPO_GASTO,
                                            ISNULL(GG.g_strNota,'') AS NOTA, GG.g_dtmFechaCreacion AS FECHA, GG.dtmFechaGasto AS dtmFechaGasto, SUC.suc_strNombre AS SUCURSAL,
                                            GG.g_estado as ESTADO
                                            FROM gim_gastos AS GG
                                            LEFT JOIN gim_proveedores AS PRO ON GG.g_intIdProveedor =PRO.pro_codigo AND GG.cdgimnasio = PRO.cdgimnasio
                                            INNER JOIN gim_tipo_gasto AS TG ON GG.g_intIdTipoGasto =  TG.tg_codigo AND GG.cdgimnasio = TG.cdgimnasio 
                                            INNER JOIN gim_sub_tipo_gasto AS SBTG ON GG.g_intIdSubGrupoTipoGasto = SBTG.subtg_codigo AND SBTG.cdgimnasio = GG.cdgimnasio
                                            INNER JOIN gim_sucursales AS SUC ON GG.cdgimnasio = SUC.cdgimnasio AND GG.g_intIdSucursal = SUC.suc_strCodigo
                                            WHERE GG.cdgimnasio = @cdgimnasio AND GG.g_estado = 'Activo'
                                            ORDER BY ID DESC";

                    using (SqlCommand command = new SqlCommand(slqQuery, connection))
                    {
                        // The gym code is sent as a parameter and never concatenated into the SQL
                        // text.
                        command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        using (SqlDataAdapter ad = new SqlDataAdapter(command))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                // The connection is never opened here, because Fill opens a closed
                                // connection for the query and closes it again afterwards.
                                ad.Fill(ds);
                                DataTable dt = ds.Tables[0];
                                return dt;
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Same query and joins as the active listing, but it keeps only rows in state 'Anulado'
        /// and adds the cancellation reason as MOTIVO.
        /// </summary>
        public DataTable listadoGastosAnuByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                String strSQLConnection = db.Connection.ConnectionString;
                using (SqlConnection connection = new SqlConnection(strSQLConnection))
                {
                    string slqQuery = @"SELECT GG.g_intNumeroEgreso AS ID,GG.g_intNumeroEgreso AS N_EGRESO, 
                                            TG.tg_descripcion AS TIPO_DE_GASTO,GG.g_floValor AS VALOR, GG.g_strFormaPago AS FORMA_PAGO,
                                            ISNULL(PRO.pro_descripcion,'NINGUNO') AS PROVEEDOR, SBTG.subtg_descripcion AS SUB_TIPO_GASTO, SBTG.subtg_tipo_gasto AS TIPO_GASTO,
                                            ISNULL(GG.g_strNota,'') AS NOTA, GG.g_dtmFechaCreacion AS FECHA, GG.dtmFechaGasto AS dtmFechaGasto, SUC.suc_strNombre AS SUCURSAL,
                                            GG.g_estado as ESTADO,GG.g_motivo_anulacion AS MOTIVO
                                            FROM gim_gastos AS GG
                                            LEFT JOIN gim_proveedores AS PRO ON GG.g_intIdProveedor =PRO.pro_codigo AND GG.cdgimnasio = PRO.cdgimnasio
                                            INNER JOIN gim_tipo_gasto AS TG ON GG.g_intIdTipoGasto =  TG.tg_codigo AND GG.cdgimnasio = TG.cdgimnasio 
                                            INNER JOIN gim_sub_tipo_gasto AS SBTG ON GG.g_intIdSubGrupoTipoGasto = SBTG.subtg_codigo  AND SBTG.cdgimnasio = GG.cdgimnasio
                                            INNER JOIN gim_sucursales AS SUC ON GG.cdgimnasio = SUC.cdgimnasio AND GG.g_intIdSucursal = SUC.suc_strCodigo
                                            WHERE GG.cdgimnasio = @cdgimnasio AND GG.g_estado = 'Anulado'
                                            ORDER BY ID DESC";

                    using (SqlCommand command = new SqlCommand(slqQuery, connection))
                    {
                        command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        using (SqlDataAdapter ad = new SqlDataAdapter(command))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                ad.Fill(ds);
                                DataTable dt = ds.Tables[0];
                                return dt;
                            }
                        }
                    }

                }
            }
        }
        
        /// <summary>
        /// Runs sp_InformeGastos and returns its first result set. JSON_Datos must expose
        /// fechadesde, fechahasta, idsucursal, idTipoGasto and idSubGrupo, each with a Value.
        /// Unlike the other methods, this one passes the gym code to the data context constructor.
        /// </summary>
        public DataTable selectReport(int cdgimnasio, dynamic JSON_Datos)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                String strSQLConnection = db.Connection.ConnectionString;


                using (SqlConnection connection = new SqlConnection(strSQLConnection))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                       command.Connection = connection;
                       command.CommandText = "sp_InformeGastos";
                       command.CommandType = CommandType.StoredProcedure;
                       // Both dates are converted before any parameter is added, so a value that
                       // cannot be read as a date throws here and the procedure never runs.
                       DateTime Fdesde = Convert.ToDateTime(JSON_Datos.fechadesde.Value);
                       DateTime Fhasta = Convert.ToDateTime(JSON_Datos.fechahasta.Value);
                       // A timeout of 0 lets the procedure run with no time limit.
                       command.CommandTimeout = 0;
                       command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio); 
                       command.Parameters.AddWithValue("@FechaDesde", Convert.ToDateTime(Fdesde));
                       command.Parameters.AddWithValue("@FechaHasta",Convert.ToDateTime(Fhasta));
                       // An empty string for a filter is sent as SQL NULL, and any other value is
                       // passed through unchanged. Example: idsucursal "" becomes NULL, while "3"
                       // is sent as "3". The same rule applies to the type and subgroup filters
                       // below.
                       command.Parameters.AddWithValue("@idsucursal", ( (JSON_Datos.idsucursal.Value != "")? JSON_Datos.idsucursal.Value : DBNull.Value));
                       command.Parameters.AddWithValue("@idTipoGasto", (( JSON_Datos.idTipoGasto.Value != "") ? JSON_Datos.idTipoGasto.Value : DBNull.Value));
                       command.Parameters.AddWithValue("@idSubGrupo", (( JSON_Datos.idSubGrupo.Value != "") ? JSON_Datos.idSubGrupo.Value : DBNull.Value));



                        using (SqlDataAdapter ad = new SqlDataAdapter(command))
                        {
                            using (DataSet ds = new DataSet())
                            {
                                ad.Fill(ds);
                                DataTable dt = ds.Tables[0];
                                return dt;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Gives the expense the next consecutive number, saves it, logs an "I" movement and
        /// returns that number as a string. Any number already set on the incoming entity is
        /// overwritten.
        /// </summary>
        public string Insert(gim_gastos gasto)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                gasto.g_intNumeroEgreso = getIdConsecutivo(gasto.cdgimnasio,db);
                // The second call runs before the insert, so it sees the same maximum and yields
                // the same number. Example: a highest number of 7 gives 8 to the entity and "8" as
                // the return value.
                string _retorno = getIdConsecutivo(gasto.cdgimnasio,db).ToString();
                db.gim_gastos.InsertOnSubmit(gasto);
                // The row is saved before the movement is written, so the logged JSON is the
                // stored entity. If saving fails, no movement is recorded.
                db.SubmitChanges();

                MovementsBll movBll = new MovementsBll(gasto.cdgimnasio);
                ConvertEntityToJSON<gim_gastos> jsonToEntity = new ConvertEntityToJSON<gim_gastos>();
                String oldJSON = String.Empty;
                String newJSON = jsonToEntity.GetJSONFromEntity(gasto);
                // For an insert the old snapshot is the empty string and the new one is the full
                // entity.
                movBll.InsertMovement("gim_gastos", "Gastos","I",gasto.cdgimnasio, oldJSON, newJSON);
                return _retorno;
            }
        }
        /// <summary>
        /// Finds the expense by number and gym and changes only its cancellation reason and state.
        /// It logs a "U" movement with before and after JSON. A missing row throws, so the method
        /// returns only true.
        /// </summary>
        public bool Update(gim_gastos _objGastos)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                gim_gastos EGRESO = new gim_gastos();
                EGRESO = db.gim_gastos.FirstOrDefault(p => p.g_intNumeroEgreso == _objGastos.g_intNumeroEgreso && p.cdgimnasio == _objGastos.cdgimnasio);
                if (EGRESO == null) throw new Exception("No se encontró el tipo gasto a modificar.");

                MovementsBll movBll = new MovementsBll(_objGastos.cdgimnasio);
                ConvertEntityToJSON<gim_gastos> jsonToEntity = new ConvertEntityToJSON<gim_gastos>();
                // The old snapshot is taken before any field changes; taking it afterwards would
                // make both JSON values the same.
                String oldJSON = jsonToEntity.GetJSONFromEntity(EGRESO);

                EGRESO.g_motivo_anulacion = _objGastos.g_motivo_anulacion;
                EGRESO.g_estado = _objGastos.g_estado;
                // These two lines assign the same number and gym the lookup matched on, so the
                // record keeps its identity.
                EGRESO.g_intNumeroEgreso = _objGastos.g_intNumeroEgreso;
                EGRESO.cdgimnasio = _objGastos.cdgimnasio;
                db.SubmitChanges();

                // The new snapshot is taken after SubmitChanges, so it reflects the saved state
                // and reason.
                String newJSON = jsonToEntity.GetJSONFromEntity(EGRESO);
                movBll.InsertMovement("gim_gastos", "Gastos", "U", _objGastos.cdgimnasio, oldJSON, newJSON);
                return true;

                
            }
        }

        


        }
}
