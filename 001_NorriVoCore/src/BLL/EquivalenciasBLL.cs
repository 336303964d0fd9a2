/*
 * Reads and writes rows of gim_Equivalencias, each tying a record of a named table, by its id and
 * within a gym, to an equivalence string of a given type, optionally narrowed by a department or
 * country code. Lookups run both ways: from the record id to the equivalence, or from the
 * equivalence string back to the row. Two list methods call the spEquivalencias stored procedure
 * and map its DataTable by hand. Insert and Update save through a fresh data context, then log
 * JSON before and after snapshots through MovementsBll when the session has a login.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class EquivalenciasBLL
    {
        
        /// <summary>
        /// Returns the first row that matches table name, record id, gym and equivalence type, or
        /// null when none matches. A codDptoPais of 0 drops the department/country filter, so a row
        /// with any code matches.
        /// </summary>
        public gim_Equivalencias GetEquivalencia(string nombreTabla, int idTabla, int cdgimnasio, int codTipoEquivalencia, int codDptoPais)
        {
            using (var db = new AbstractEntityDataContext())
            {
                if (codDptoPais == 0)
                {
                    return db.gim_Equivalencias.FirstOrDefault(e => e.equi_strNombreTabla == nombreTabla && e.equi_intIdTabla == idTabla && e.cdgimnasio == cdgimnasio
                                                               && e.equi_intTipoEquivalencia == codTipoEquivalencia);
                }
                else
                {
                    return db.gim_Equivalencias.FirstOrDefault(e => e.equi_strNombreTabla == nombreTabla && e.equi_intIdTabla == idTabla && e.cdgimnasio == cdgimnasio
                                                               && e.equi_intTipoEquivalencia == codTipoEquivalencia && e.equi_intCodDptoPais == codDptoPais);
                }
            }
        }

        /// <summary>
        /// Works in the opposite direction to GetEquivalencia: it matches on the equivalence string
        /// instead of the record id, so the caller can read equi_intIdTabla from the result. It
        /// returns null when nothing matches, and a codDptoPais of 0 again drops that filter.
        /// </summary>
        public gim_Equivalencias GetIdReal(string nombreTabla, string strEquivalencia, int cdGimnasio, int codTipoEquivalencia, int codDptoPais)
        {
            using (var db = new AbstractEntityDataContext())
            {
                if (codDptoPais == 0)
                {
                    return db.gim_Equivalencias.FirstOrDefault(e => e.equi_strNombreTabla == nombreTabla && e.equi_strEquivalencia == strEquivalencia && e.cdgimnasio == cdGimnasio
                                                               && e.equi_intTipoEquivalencia == codTipoEquivalencia);
                }
                else
                {

                    return db.gim_Equivalencias.FirstOrDefault(e => e.equi_strNombreTabla == nombreTabla && e.equi_strEquivalencia == strEquivalencia && e.cdgimnasio == cdGimnasio
                                                               && e.equi_intTipoEquivalencia == codTipoEquivalencia && e.equi_intCodDptoPais == codDptoPais);
                }
            }
        }

        /// <summary>
        /// Resolves a department's country row in two lookups: first the gim_departamentos row for
        /// idDepartamento, then the tblPaises row whose record id equals that row's
        /// equi_intCodDptoPais. For example, if department 5 carries equi_intCodDptoPais 57, the
        /// tblPaises row with equi_intIdTabla 57 is returned. Unlike the other lookups, it throws
        /// rather than returning null when either step finds nothing.
        /// </summary>
        public gim_Equivalencias getEquivalenciaPaisByDepartamento(int cdGimnasio, int codTipoEquivalencia, int idDepartamento)
        {
            using (var db = new AbstractEntityDataContext())
            {

                gim_Equivalencias equidep = db.gim_Equivalencias.FirstOrDefault(e => e.equi_strNombreTabla == "gim_departamentos" && e.equi_intIdTabla == idDepartamento && e.cdgimnasio == cdGimnasio
                                                   && e.equi_intTipoEquivalencia == codTipoEquivalencia);

                if (equidep == null)
                {
                    throw new Exception("No existe departamento(equivalencia) asociado a la sucursal.");

                }

                // The department row's equi_intCodDptoPais is used as the country's record id
                // here.
                gim_Equivalencias equipais = db.gim_Equivalencias.FirstOrDefault(e => e.equi_strNombreTabla == "tblPaises" && e.equi_intIdTabla == equidep.equi_intCodDptoPais && e.cdgimnasio == cdGimnasio
                                                   && e.equi_intTipoEquivalencia == codTipoEquivalencia);

                if (equipais == null)
                {
                    throw new Exception("No existe pais(equivalencia) asociado a la sucursal.");

                }

                return equipais;

            }
        }

        /// <summary>
        /// Returns every equivalence usage type, sorted by description.
        /// </summary>
        public List<gim_TiposDeUsoEquivalencias> getTiposEquivalencia()
        {
            using (var db = new AbstractEntityDataContext())
            {
                return db.gim_TiposDeUsoEquivalencias.OrderBy(cp => cp.tipEqui_strDescripcion).ToList();

            }
        }


        /// <summary>
        /// Runs spEquivalencias with nombreTabla as the action parameter, over a raw SqlConnection
        /// opened on the context's connection string. The result set is read into a DataTable
        /// instead of going through the context's entities.
        /// </summary>
        public List<eEquivalencias> getListEquivalencias(string nombreTabla, int idGimnasio, int codTipoEquivalencia, int codDptoPais)
        {

            var result = new List<eEquivalencias>();
            DataTable dt = new DataTable();

            // This context is built with the gym id and is used only to obtain a connection
            // string.
            using (var conexion = new AbstractEntityDataContext(idGimnasio))
            {

                using (var sqlConn = new System.Data.SqlClient.SqlConnection(conexion.Connection.ConnectionString))
                {
                    sqlConn.Open();

                    using (var cmd = new System.Data.SqlClient.SqlCommand("[spEquivalencias]", sqlConn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@strTipoAccion", nombreTabla);
                        cmd.Parameters.AddWithValue("@codTipoEquivalencia", codTipoEquivalencia);
                        cmd.Parameters.AddWithValue("@intCodPaisDespt", codDptoPais);
                        cmd.Parameters.AddWithValue("@cdgimnasio", idGimnasio);

                        // A timeout of 0 lets the procedure run with no time limit.
                        cmd.CommandTimeout = 0;
                        using (var adapter = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            adapter.Fill(dt);
                        }

                    }
                }
            }
            // A DBNull cell gives an empty string from ToString, so each NULL column becomes 0 or
            // an empty string. For example, a row whose equi_intPKCodEquivalencia is NULL yields 0
            // for that field while its other columns are still read.
            foreach (DataRow dr in dt.Rows)
            {
                result.Add(new eEquivalencias
                {
                    intIDMaestro = string.IsNullOrEmpty(dr["intIDMaestro"].ToString()) ? 0 : Convert.ToInt32(dr["intIDMaestro"]),
                    strDescripcion = string.IsNullOrEmpty(dr["strDescripcion"].ToString()) ? "" : dr["strDescripcion"].ToString(),
                    equi_intPKCodEquivalencia = string.IsNullOrEmpty(dr["equi_intPKCodEquivalencia"].ToString()) ? 0 : Convert.ToInt32(dr["equi_intPKCodEquivalencia"]),
                    equi_strNombreTabla = string.IsNullOrEmpty(dr["equi_strNombreTabla"].ToString()) ? "" : dr["equi_strNombreTabla"].ToString(),
                    equi_intIdTabla = string.IsNullOrEmpty(dr["equi_intIdTabla"].ToString()) ? 0 : Convert.ToInt32(dr["equi_intIdTabla"]),
                    equi_intTipoEquivalencia = string.IsNullOrEmpty(dr["equi_intTipoEquivalencia"].ToString()) ? 0 : Convert.ToInt32(dr["equi_intTipoEquivalencia"]),
                    equi_strEquivalencia = string.IsNullOrEmpty(dr["equi_strEquivalencia"].ToString()) ? "" : dr["equi_strEquivalencia"].ToString(),
                    equi_intCodDptoPais = string.IsNullOrEmpty(dr["equi_intCodDptoPais"].ToString()) ? 0 : Convert.ToInt32(dr["equi_intCodDptoPais"]),
                    intId = string.IsNullOrEmpty(dr["intId"].ToString()) ? 0 : Convert.ToInt32(dr["intId"])
                });
            }

            return result;
        }

        /// <summary>
        /// Makes the same procedure call as getListEquivalencias with the department/country filter
        /// fixed at 0, but keeps only the master id, as intId, and the description.
        /// </summary>
        public List<eGenericaMaestros> obtenerTodosSelect(string nombreTabla, int idGimnasio, int codTipoEquivalencia)
        {
            var result = new List<eGenericaMaestros>();
            DataTable dt = new DataTable();

            // Unlike the one in getListEquivalencias, this context is created without the gym id.
            using (var conexion = new AbstractEntityDataContext())
            {

                using (var sqlConn = new System.Data.SqlClient.SqlConnection(conexion.Connection.ConnectionString))
                {
                    sqlConn.Open();

                    using (var cmd = new System.Data.SqlClient.SqlCommand("[spEquivalencias]", sqlConn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@strTipoAccion", nombreTabla);
                        cmd.Parameters.AddWithValue("@codTipoEquivalencia", codTipoEquivalencia);
                        cmd.Parameters.AddWithValue("@intCodPaisDespt", 0);
                        cmd.Parameters.AddWithValue("@cdgimnasio", idGimnasio);

                        cmd.CommandTimeout = 0;
                        using (var adapter = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            adapter.Fill(dt);
                        }

                    }
                }
            }
            foreach (DataRow dr in dt.Rows)
            {
                result.Add(new eGenericaMaestros
                {
                    intId = string.IsNullOrEmpty(dr["intIDMaestro"].ToString()) ? 0 : Convert.ToInt32(dr["intIDMaestro"]),
                    strDescripcion = string.IsNullOrEmpty(dr["strDescripcion"].ToString()) ? "" : dr["strDescripcion"].ToString()
                });
            }

            return result;
        }
        /// <summary>
        /// Loads every equivalence row of one gym into memory; getIdConsecutivo builds on this
        /// list.
        /// </summary>
        public List<gim_Equivalencias> getListEquivalenciasbyGym(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext())
            {
                return db.gim_Equivalencias.Where(cp => cp.cdgimnasio == cdgimnasio).ToList();

            }
        }

        /// <summary>
        /// Looks up by intId, the same key Update uses; returns null when no row has that value.
        /// </summary>
        public gim_Equivalencias getEquivalencias(int Codigo)
        {
            using (var db = new AbstractEntityDataContext())
            {
                return db.gim_Equivalencias.FirstOrDefault(p => p.intId == Codigo);

            }
        }

      


        /// <summary>
        /// Computes the next equi_intPKCodEquivalencia for a gym as the highest existing value plus
        /// one, or 1 when the gym has no rows; for example, existing codes 3 and 7 give 8. It reads
        /// the whole gym list through its own context, separate from the caller's.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_Equivalencias> lista = new List<gim_Equivalencias>();
            lista = getListEquivalenciasbyGym(cdgimnasio);
            int codigo = 1;
            if (lista != null && lista.Count > 0)
                codigo = lista.Max(p => p.equi_intPKCodEquivalencia) + 1;
            return codigo;
        }

        public void Insert(gim_Equivalencias equivalencias)
        {
            using (var db = new AbstractEntityDataContext())
            {
                // The code is set before the insert; Convert.ToInt16 throws OverflowException once
                // the next value passes 32767.
                equivalencias.equi_intPKCodEquivalencia = Convert.ToInt16(getIdConsecutivo(equivalencias.cdgimnasio));
                db.gim_Equivalencias.InsertOnSubmit(equivalencias);
                db.SubmitChanges();
                // The audit entry is built after SubmitChanges, so RegisterAfter serializes the
                // row as it was saved.
                MovementsBll lMovementsBLL = new MovementsBll(equivalencias.cdgimnasio);
                string loginModify = lMovementsBLL.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_Equivalencias> Convertir = new ConvertEntityToJSON<gim_Equivalencias>();
                var lMovements = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_Equivalencias",
                    TableNameShow = "Equivalencias",
                    TypeMovemnt = "I",
                    cdgimnasio = equivalencias.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = Convertir.GetJSONFromEntity(equivalencias)
                };
                // Without a user identification in the session, no movement is logged, but the row
                // is already committed.
                if (!string.IsNullOrEmpty(loginModify))
                { lMovementsBLL.Insert(lMovements); }
            }
        }

      

        /// <summary>
        /// Finds the stored row by intId and copies only equi_strEquivalencia, bits_replica and
        /// equi_modificado onto it; the argument's other fields are ignored. It throws when no row
        /// has that intId.
        /// </summary>
        public void Update(gim_Equivalencias equivalencias)
        {
            using (var db = new AbstractEntityDataContext())
            {
                var result = new gim_Equivalencias();

                result = db.gim_Equivalencias.FirstOrDefault(p => p.intId == equivalencias.intId);

                if (result == null) throw new Exception("No se encontró el Servicio a modificar.");
                MovementsBll lMovementsBLL = new MovementsBll(result.cdgimnasio);
                string loginModify = lMovementsBLL.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_Equivalencias> Convertir = new ConvertEntityToJSON<gim_Equivalencias>();
                // RegisterBefore is serialized here, before the assignments below, so the entry
                // keeps the old values; building it after them would record the new values twice.
                var lMovements = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_Equivalencias",
                    TableNameShow = "Equivalencias",
                    TypeMovemnt = "U",
                    cdgimnasio = result.cdgimnasio,
                    RegisterBefore = Convertir.GetJSONFromEntity(result)
                };
                result.equi_strEquivalencia = equivalencias.equi_strEquivalencia;
                result.bits_replica = equivalencias.bits_replica;
                result.equi_modificado = equivalencias.equi_modificado;
                db.SubmitChanges();

                lMovements.RegisterAfter = Convertir.GetJSONFromEntity(result);
                if (!string.IsNullOrEmpty(loginModify))
                { lMovementsBLL.Insert(lMovements); }
            }
        }

    }
}
