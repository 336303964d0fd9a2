/*
 * Reads and writes zone records, picking the data context from the gym id given to the
 * constructor. The three list methods share one path. Each opens a context only to borrow its
 * connection string, runs the spZonas stored procedure on a fresh SqlConnection with an @action
 * selector, and maps any rows to objZonas through ConvertDataTableToList. The single-record read,
 * the insert and the update use the LINQ table tbl_Maestro_Zonas instead. Insert and Update report
 * any failure as false rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Linq;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
public class ZonaBll
    {
        /// <summary>
        /// Set only by the constructors. 0 makes instanciaOBJCn use the parameterless context, and
        /// any other value selects the gym-specific one.
        /// </summary>
        private int _cdgimnasio = 0;
        public ZonaBll(int gymId)
        {
            _cdgimnasio = gymId;
        }

        public ZonaBll()
        {
            _cdgimnasio = 0;
        }


        /// <summary>
        /// Returns a new context that the caller must dispose. For example, new ZonaBll(5) yields
        /// AbstractEntityDataContext(5), while new ZonaBll() or new ZonaBll(0) yields the
        /// parameterless one.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(this._cdgimnasio);
            }
        }

        /// <summary>
        /// The gymId argument is only sent to the stored procedure. Which database is reached still
        /// depends on the constructor's gym id.
        /// </summary>
        public List<eZonas.objZonas> GetZonas(int gymId)
        {

            List<eZonas.objZonas> ls = new List<eZonas.objZonas>();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Only the context's connection string is reused. The command runs on its own
                // connection, which starts closed, so SqlDataAdapter.Fill opens and closes it.
                using (SqlConnection conn = new SqlConnection(db.Connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = "spZonas";
                        // A timeout of 0 lets the procedure run with no time limit.
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@gymId", gymId);
                        // @action chooses the branch of spZonas. GetZonasActivas and
                        // GetZonasPlanesNuevo differ from this method only in this value and, for
                        // the latter, an extra @branchId.
                        cmd.Parameters.AddWithValue("@action", "GetZonas");

                        DataTable dt = new DataTable();
                        using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                        {
                            sda.Fill(dt);
                            // With no rows, the empty list created above is returned, so callers
                            // get an empty list rather than null.
                            if(dt != null && dt.Rows.Count > 0) {
                                ConvertDataTableToList<eZonas.objZonas> converter = new ConvertDataTableToList<eZonas.objZonas>();
                                ls = converter.DataTableToList(dt);
                            }
                            
                        }
                    }
                }
            }
            return ls;
        }

        /// <summary>
        /// Same path as GetZonas, but with the GetZonasActivas action.
        /// </summary>
        public List<eZonas.objZonas> GetZonasActivas(int gymId)
        {

            List<eZonas.objZonas> ls = new List<eZonas.objZonas>();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                using (SqlConnection conn = new SqlConnection(db.Connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = "spZonas";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@gymId", gymId);
                        cmd.Parameters.AddWithValue("@action", "GetZonasActivas");

                        DataTable dt = new DataTable();
                        using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                        {
                            sda.Fill(dt);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                ConvertDataTableToList<eZonas.objZonas> converter = new ConvertDataTableToList<eZonas.objZonas>();
                                ls = converter.DataTableToList(dt);
                            }

                        }
                    }
                }
            }
            return ls;
        }

        public List<eZonas.objZonas> GetZonasPlanesNuevo(int gymId, int branchId)
        {

            List<eZonas.objZonas> ls = new List<eZonas.objZonas>();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                using (SqlConnection conn = new SqlConnection(db.Connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = "spZonas";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@gymId", gymId);
                        cmd.Parameters.AddWithValue("@branchId", branchId);
                        cmd.Parameters.AddWithValue("@action", "GetZonasPlanesNuevo");

                        DataTable dt = new DataTable();
                        using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                        {
                            sda.Fill(dt);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                ConvertDataTableToList<eZonas.objZonas> converter = new ConvertDataTableToList<eZonas.objZonas>();
                                ls = converter.DataTableToList(dt);
                            }

                        }
                    }
                }
            }
            return ls;
        }

        /// <summary>
        /// Returns null when no zone matches both gymId and Id, because FirstOrDefault runs on the
        /// projected query.
        /// </summary>
        public eZonas GetZonaListasRegistro(int gymId, int branchId, int Id)
        {
            eZonas objgrupo = new eZonas();
                using (AbstractEntityDataContext db = instanciaOBJCn())
                {
                    // A null bitEstado is read as false. updateState is set true on every record
                    // loaded here.
                    objgrupo = db.tbl_Maestro_Zonas.Where(t => t.cdgimnasio == gymId && t.id == Id).Select(t => new eZonas
                    {
                        id = t.id,
                        zonalId = t.codigo_string,
                        branchId = t.intSucursal,
                        idterminal = t.Terminales,
                        name = t.nombre_zona,
                        descripcion = t.descripcion,
                        state = t.bitEstado ?? false,
                        updateState = true
                    }).FirstOrDefault();
                }

                return objgrupo;
        }


        /// <summary>
        /// Insertar una nueva zona
        /// </summary>
        /// <param name="zonas"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool Insert(eZonas zonas, int cdgimnasio)
        {
            // Any exception, including one from SubmitChanges, is caught and returned as false, so
            // the caller never sees the cause.
            try
            {
                tbl_Maestro_Zonas zona = new tbl_Maestro_Zonas();
                zona.codigo_string = zonas.zonalId;
                zona.nombre_zona = zonas.name;
                zona.descripcion = zonas.descripcion;
                // The creation time comes from the local server clock.
                zona.fechacreacion = DateTime.Now;
                zona.intSucursal = zonas.branchId;
                zona.Terminales = zonas.idterminal;
                zona.bitEstado = zonas.state;
                // The gym id comes from the argument, not from _cdgimnasio, which only selects the
                // context.
                zona.cdgimnasio = cdgimnasio;

                using (var db = instanciaOBJCn())
                {
                    if (zona != null)
                    {
                        db.tbl_Maestro_Zonas.InsertOnSubmit(zona);
                        db.SubmitChanges();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Modificar una zona existente
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="gymId"></param>
        /// <returns></returns>
        public bool Update(eZonas terminal, int gymId)
        {
            // Edits the row matching gymId and terminal.id. A missing row throws, and the catch
            // turns that into false, so callers cannot tell a missing zone apart from a database
            // error.
            try
            {
                using (var db = instanciaOBJCn())
                {
                    var zona = db.tbl_Maestro_Zonas.FirstOrDefault(t => t.cdgimnasio == gymId && t.id == terminal.id);

                    if (zona == null)
                    {
                        throw new Exception("No se puede actualizar la terminal porque no existe. Por favor intente nuevamente");
                    }

                    zona.codigo_string = terminal.zonalId;
                    zona.descripcion = terminal.descripcion;
                    zona.nombre_zona = terminal.name;
                    zona.intSucursal = terminal.branchId;
                    zona.Terminales = terminal.idterminal;
                    zona.bitEstado = terminal.state;
                    // Only the properties assigned above are written. fechacreacion and cdgimnasio
                    // keep their stored values.
                    db.SubmitChanges();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
