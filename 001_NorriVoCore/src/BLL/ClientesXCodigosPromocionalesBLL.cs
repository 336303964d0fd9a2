/*
 * Reads and maintains the records that link clients to promotional codes in a gym's database.
 * Insert, Update, Delete and Get work on tblClientesXCodigopromocional through a data context and
 * locate a row by company number plus record ID. The two listing methods instead take the
 * context's connection string and run a stored procedure over a separate SqlConnection. They load
 * the result into a DataTable and copy each row into an eClientesXCodigopromocional by column
 * name. Every method opens and disposes its own context, so calls share no state beyond the gym
 * number chosen at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class ClientesXCodigosPromocionalesBll
    {
        /// <summary>
        /// Only chooses which context constructor instanciaOBJCn calls: 0 picks the parameterless
        /// one, and any other value picks the gym-specific one. The methods filter by the
        /// cdgimnasio they receive, not by this field.
        /// </summary>
        int _cdgimnasio = 0;
        public ClientesXCodigosPromocionalesBll()
        {
            this._cdgimnasio = 0;
        }
        public ClientesXCodigosPromocionalesBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Returns null when no row matches both the company number and the ID. The filter uses the
        /// argument, not the value given to the constructor.
        /// </summary>
        public tblClientesXCodigopromocional Get(int clientesXCodigopromocionalID, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                var result = cn.tblClientesXCodigopromocional.Where(x => x.intEmpresa == cdgimnasio && x.ClientesXCodigopromocionalID == clientesXCodigopromocionalID).FirstOrDefault();
                return result;
            }
        }

        /// <summary>
        /// Runs spConsultaCodigosPromocionalesReporte with the seven values set below and maps each
        /// result row to an entity. It returns null, not an empty list, when the procedure yields
        /// no rows, so callers must check for null before iterating.
        /// </summary>
        public List<eClientesXCodigopromocional> GetByTipoCodigoSucursalFechasCodigoGimnasio2(int cdgimnasio, int tipoCodigo, int sucursal, DateTime fechaInicio, DateTime fechaFin,string codigo,string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            List<eClientesXCodigopromocional> lista = new List<eClientesXCodigopromocional>();
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Here the context only supplies the connection string. The procedure runs through
                // plain ADO.NET on a new connection built from it.
                string c = cn.Connection.ConnectionString;
                using (SqlConnection conexion = new SqlConnection(c))
                {
                    conexion.Open();

                    using (SqlCommand command = new SqlCommand("spConsultaCodigosPromocionalesReporte", conexion))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the command wait without limit, so a slow report
                        // blocks the caller instead of failing with a timeout.
                        command.CommandTimeout = 0;
                        command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        command.Parameters.AddWithValue("@tipoCodigo", tipoCodigo);
                        command.Parameters.AddWithValue("@sucursal", sucursal);
                        command.Parameters.AddWithValue("@fechaInicio", fechaInicio);
                        command.Parameters.AddWithValue("@fechaFin", fechaFin);
                        command.Parameters.AddWithValue("@codigo", codigo);
                        command.Parameters.AddWithValue("@ddlcomercialEmpleado", ddlcomercialEmpleado);
                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            // Fill has already copied every row into dt, so the adapter, command
                            // and connection can be released before mapping. The enclosing using
                            // blocks dispose them again, which these ADO.NET types allow.
                            da.Dispose();
                            command.Dispose();

                            conexion.Close();
                            conexion.Dispose();

                            if (dt.Rows.Count > 0)
                            {


                                // Integer columns go through ToString and Convert.ToInt32. A NULL
                                // in any of them becomes an empty string and throws
                                // FormatException, which aborts the whole read. fechaCreacion
                                // keeps the column's ToString text, so a date column comes out in
                                // the current culture's format.
                                foreach (DataRow row in dt.Rows)
                                {
                                    eClientesXCodigopromocional entidad = new eClientesXCodigopromocional();
                                    entidad.identificacionCliente = row["identificacionCliente"].ToString();
                                    entidad.idSucursal = Convert.ToInt32(row["idSucursal"].ToString());
                                    entidad.nombreCliente = row["nombreCliente"].ToString();
                                    entidad.nombreCodigoPromocional = row["nombreCodigoPromocional"].ToString();
                                    entidad.numeroFact = Convert.ToInt32(row["numeroFact"].ToString());
                                    entidad.sucursal = row["sucursal"].ToString();
                                    entidad.cdgimnasio = Convert.ToInt32(row["cdgimnasio"].ToString());
                                    entidad.celular = row["celular"].ToString();
                                    entidad.clientesXCodigopromocionalID = Convert.ToInt32(row["clientesXCodigopromocionalID"].ToString());
                                    entidad.descripcionCodigo = row["descripcionCodigo"].ToString();
                                    entidad.email = row["email"].ToString();
                                    entidad.fechaCreacion = row["fechaCreacion"].ToString();
                                    entidad.fKCodigopromocionalID = Convert.ToInt32(row["fKCodigopromocionalID"].ToString());

                                    if (entidad != null)
                                        lista.Add(entidad);
                                }
                                return lista;
                            }
                            else { return null; }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the promotional codes held by one client by running
        /// spConsultaCodigosPromocionalesCliente with the gym number and the identification CC.
        /// Connection handling, unlimited timeout and a null result on zero rows work as in the
        /// report method above.
        /// </summary>
        public List<eClientesXCodigopromocional> GetCodigosPromocionalesCliente(int cdgimnasio, string CC)
        {
            List<eClientesXCodigopromocional> lista = new List<eClientesXCodigopromocional>();
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                string c = cn.Connection.ConnectionString;
                using (SqlConnection conexion = new SqlConnection(c))
                {
                    conexion.Open();

                    using (SqlCommand command = new SqlCommand("spConsultaCodigosPromocionalesCliente", conexion))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        command.Parameters.AddWithValue("@CC", CC);
                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);

                            da.Dispose();
                            command.Dispose();

                            conexion.Close();
                            conexion.Dispose();

                            if (dt.Rows.Count > 0)
                            {


                                // Uses the same mapping as the report, plus FechaVigencia, Estado
                                // and Descuento, all three copied as text. A NULL integer column
                                // throws here in the same way.
                                foreach (DataRow row in dt.Rows)
                                {
                                    eClientesXCodigopromocional entidad = new eClientesXCodigopromocional();
                                    entidad.identificacionCliente = row["identificacionCliente"].ToString();
                                    entidad.idSucursal = Convert.ToInt32(row["idSucursal"].ToString());
                                    entidad.nombreCliente = row["nombreCliente"].ToString();
                                    entidad.nombreCodigoPromocional = row["nombreCodigoPromocional"].ToString();
                                    entidad.numeroFact = Convert.ToInt32(row["numeroFact"].ToString());
                                    entidad.sucursal = row["sucursal"].ToString();
                                    entidad.cdgimnasio = Convert.ToInt32(row["cdgimnasio"].ToString());
                                    entidad.celular = row["celular"].ToString();
                                    entidad.clientesXCodigopromocionalID = Convert.ToInt32(row["clientesXCodigopromocionalID"].ToString());
                                    entidad.descripcionCodigo = row["descripcionCodigo"].ToString();
                                    entidad.email = row["email"].ToString();
                                    entidad.fechaCreacion = row["fechaCreacion"].ToString();
                                    entidad.fKCodigopromocionalID = Convert.ToInt32(row["fKCodigopromocionalID"].ToString());
                                    entidad.FechaVigencia = row["FechaVigencia"].ToString();
                                    entidad.Estado = row["Estado"].ToString();
                                    entidad.Descuento = row["Descuento"].ToString();
                                    if (entidad != null)
                                        lista.Add(entidad);
                                }
                                return lista;
                            }
                            else { return null; }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Loads the stored row that matches the argument's company and ID, overwrites its fields
        /// with the argument's values, then submits. It throws when no row matches, so it never
        /// inserts.
        /// </summary>
        public bool Update(tblClientesXCodigopromocional clientesXCodigopromocional)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                tblClientesXCodigopromocional entidadClientesXCodigopromocional = new tblClientesXCodigopromocional();
                entidadClientesXCodigopromocional = cn.tblClientesXCodigopromocional.Where(x => x.intEmpresa == clientesXCodigopromocional.intEmpresa && x.ClientesXCodigopromocionalID == clientesXCodigopromocional.ClientesXCodigopromocionalID).FirstOrDefault();

                if (entidadClientesXCodigopromocional == null) throw new Exception("No se encontró un Codigo promocional");
                // The row was found by these same ID and company values, so this assignment and
                // the intEmpresa one leave them unchanged. Only the description, creation date,
                // code link, client identification and branch can actually differ.
                entidadClientesXCodigopromocional.ClientesXCodigopromocionalID = clientesXCodigopromocional.ClientesXCodigopromocionalID;
                entidadClientesXCodigopromocional.DescripcionCodigo = clientesXCodigopromocional.DescripcionCodigo;
                entidadClientesXCodigopromocional.FechaCreacion = clientesXCodigopromocional.FechaCreacion;
                entidadClientesXCodigopromocional.FKCodigopromocionalID = clientesXCodigopromocional.FKCodigopromocionalID;
                entidadClientesXCodigopromocional.IdentificacionCliente = clientesXCodigopromocional.IdentificacionCliente;
                entidadClientesXCodigopromocional.intEmpresa = clientesXCodigopromocional.intEmpresa;
                entidadClientesXCodigopromocional.intSucursal = clientesXCodigopromocional.intSucursal;

                cn.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Queues the entity exactly as given and commits. The key and all fields come from the
        /// caller, and there is no lookup for an existing row.
        /// </summary>
        public bool Insert(tblClientesXCodigopromocional clientesXCodigopromocional)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                cn.tblClientesXCodigopromocional.InsertOnSubmit(clientesXCodigopromocional);
                cn.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Removes the row with company cdgimnasio and ID idMaestro and throws when none matches.
        /// On success it returns true, so false is never returned.
        /// </summary>
        public Boolean Delete(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                tblClientesXCodigopromocional clientesXCodigopromocional = new tblClientesXCodigopromocional();
                clientesXCodigopromocional = cn.tblClientesXCodigopromocional.Where(x => x.intEmpresa == cdgimnasio && x.ClientesXCodigopromocionalID == idMaestro).FirstOrDefault();

                if (clientesXCodigopromocional == null)
                    throw new Exception("No se encontró un pliegue");

                cn.tblClientesXCodigopromocional.DeleteOnSubmit(clientesXCodigopromocional);
                cn.SubmitChanges();
                return true;
            }
        }
    }
}
