/*
 * Reads and writes gim_detalle_factura rows, which are the payment lines of an invoice. Every
 * public method opens its own data context through instanciaOBJCn and disposes it before
 * returning, so the only state shared between calls is the gym code passed to the constructor. The
 * LINQ methods number new lines as the highest det_numero plus one, and look up payment lines by
 * voucher, by invoice key or by client, joining to payment methods or user plans scoped to one
 * gym. The sync methods reuse the context's connection string to call stored procedures, sending
 * DataTables as table-valued parameters.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class DetalleFacturaBll
    {
        /// <summary>
        /// Gym code fixed at construction; zero makes instanciaOBJCn use the parameterless context,
        /// any other value is passed to the context constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public DetalleFacturaBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public DetalleFacturaBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Builds a fresh context on every call; each caller wraps it in using, so no context
        /// outlives a single method.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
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
        /// Loads every detail row into memory, then takes the largest det_numero; the query itself
        /// has no cdgimnasio filter. An empty table gives 1, and a maximum of 41 gives 42.
        /// </summary>
        public int GetConsecutivo()
        {
            using (var cnLocal = instanciaOBJCn())
            {
                int number = 0;
                List<gim_detalle_factura> listRevert = new List<gim_detalle_factura>();
                listRevert = cnLocal.gim_detalle_factura.Select(detalle => detalle).ToList();

                // The guard is needed because Max on an empty sequence throws
                // InvalidOperationException.
                if (listRevert != null && listRevert.Count > 0)
                    number = listRevert.Max(p => p.det_numero);

                return number + 1;
            }
        }

        /// <summary>
        /// Gives the same result as GetConsecutivo, but sorts by det_numero descending and reads
        /// only the first row, so a single record is fetched; an empty table still yields 1.
        /// </summary>
        public int GetConsecutivo2()
        {
            using (var cnLocal = instanciaOBJCn())
            {
                int number = 0;
                gim_detalle_factura lastRecord = cnLocal.gim_detalle_factura
                    .OrderByDescending(detalle => detalle.det_numero)
                    .FirstOrDefault();

                if (lastRecord != null)
                    number = lastRecord.det_numero;

                return number + 1;
            }

        }

        public gim_detalle_factura GetNumeroFactbyComprobante(string referencia)
        {
            using (var cnLocal = instanciaOBJCn())
            {
                // Returns the first row whose det_comprobante_fp equals the reference, or null;
                // with no ordering, which of several matches is returned is not defined.
                gim_detalle_factura queryResult = cnLocal.gim_detalle_factura
                    .FirstOrDefault(p => p.det_comprobante_fp == referencia);
                return queryResult;
            }
        }

        /// <summary>
        /// Retorna el número de factura según un comprobante 
        /// </summary>
        /// <param name="fK_strReferencia">número de comprobante</param>
        /// <param name="gymId">Identificador del gimnasio</param>
        /// <param name="clientId">Identificador del cliente</param>
        /// <returns></returns>
        public int GetLastInvoice(string fK_strReferencia, int gymId, string clientId)
        {
            using (var cnLocal = instanciaOBJCn())
            {
                gim_detalle_factura queryResult = new gim_detalle_factura();

                // Details are joined to user plans on invoice number; both sides must belong to
                // gymId, the plan must belong to the client, and the detail must carry the
                // voucher.
                queryResult = (from df in cnLocal.gim_detalle_factura
                               join pu in cnLocal.gim_planes_usuario on df.det_factura equals pu.plusu_numero_fact
                               where df.cdgimnasio == gymId && pu.cdgimnasio == gymId && pu.plusu_identifi_cliente == clientId
                               && df.det_comprobante_fp == fK_strReferencia
                               select df)
                               .FirstOrDefault();

                // Zero doubles as the not-found result, so callers must treat 0 as no invoice.
                if (queryResult != null)
                    return Convert.ToInt32(queryResult.det_factura);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Retorna la forma de pago de una factura seleccionada
        /// </summary>
        /// <returns></returns>
        public string GetPaymentMethod(int invoiceId, int branchId, int dianId, int gymId)
        {
            using (var cnLocal = instanciaOBJCn())
            {
                string strPayment = string.Empty;
                List<string> lstPayment = new List<string>();
                if (!string.IsNullOrEmpty(invoiceId.ToString()) && !string.IsNullOrEmpty(branchId.ToString()) && !string.IsNullOrEmpty(dianId.ToString()) && !string.IsNullOrEmpty(gymId.ToString()))
                {
                    // Each detail row is joined to its payment method by code, with both tables
                    // scoped to the gym, giving one description per payment line; two cash lines
                    // give the same description twice.
                    lstPayment = (from id in cnLocal.gim_detalle_factura
                                  join pm in cnLocal.gim_formas_pago on id.det_codigo_pago equals pm.pag_codigo
                                  where id.det_factura == invoiceId && id.det_sucursal == branchId && id.det_fkdia_codigo == dianId && id.cdgimnasio == gymId && pm.cdgimnasio == gymId
                                  select pm.pag_descrip
                               ).ToList();
                }


                if (lstPayment != null && lstPayment.Count > 0)
                {
                    // Descriptions are trimmed, blank ones are skipped and the rest are joined
                    // with ", "; for example " Cash ", "" and "Card" become "Cash, Card", and no
                    // rows give an empty string.
                    foreach (string item in lstPayment)
                    {
                        if (!string.IsNullOrEmpty(item.Trim()))
                        {
                            if (string.IsNullOrEmpty(strPayment))
                            {
                                strPayment = item.Trim();
                            }
                            else
                            {
                                strPayment += ", " + item.Trim();
                            }
                        }
                    }
                }

                return strPayment;
            }
        }

        /// <summary>
        /// Trae las formas de pago de una factura seleccionada
        /// </summary>
        /// <returns></returns>
        public List<gim_detalle_factura> GetFormasPagoPorFactura(int invoiceId, int branchId, int dianId, int gymId)
        {
            using (var cnLocal = instanciaOBJCn())
            {
                List<gim_detalle_factura> lstPayment = new List<gim_detalle_factura>();
                if (!string.IsNullOrEmpty(invoiceId.ToString()) && !string.IsNullOrEmpty(branchId.ToString()) && !string.IsNullOrEmpty(dianId.ToString()) && !string.IsNullOrEmpty(gymId.ToString()))
                {
                    // An invoice is identified by number, branch, dianId and gym together; the
                    // result is every payment line of that invoice, or an empty list.
                    lstPayment = cnLocal.gim_detalle_factura.Where(id => id.det_factura == invoiceId && id.det_sucursal == branchId && id.det_fkdia_codigo == dianId && id.cdgimnasio == gymId)
                                   .ToList();
                }
                return lstPayment;
            }
        }

        /// <summary>
        /// Insertar detalle Factura
        /// </summary>
        /// <returns></returns>
        public bool InsertDetalleFactura(gim_detalle_factura detalle)
        {
            using (var cnLocal = instanciaOBJCn())
            {
                // Overwrites whatever bits_replica the caller set, and the passed object itself is
                // changed.
                detalle.bits_replica = "111111111111111111111111111111";
                cnLocal.gim_detalle_factura.InsertOnSubmit(detalle);
                // SubmitChanges writes at once; any database error propagates as an exception, so
                // reaching the return means the insert succeeded.
                cnLocal.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Guardar Detalle Factura.
        /// </summary>
        /// <param name="ListaDetalleFactura"></param>        
        /// <returns></returns>
        public bool mGuardarDetalleFactura(List<gim_detalle_factura> ListaDetalleFactura)
        {

            using (var cnLocal = instanciaOBJCn())
            {
                List<gim_detalle_factura> listNewDetalles = new List<gim_detalle_factura>();

                // Each item is matched on det_numero, det_factura and det_sucursal; matches are
                // updated in place, and the rest are collected for one batch insert.
                foreach (var item in ListaDetalleFactura)
                {
                    gim_detalle_factura oDetalle = new gim_detalle_factura();
                    oDetalle = cnLocal.gim_detalle_factura.Where(p => p.det_numero == item.det_numero && p.det_factura == item.det_factura
                        && p.det_sucursal == item.det_sucursal).FirstOrDefault();

                    if (oDetalle != null)
                    {
                        // The {n} placeholders are sent by ExecuteCommand as parameters, and each
                        // value is concatenated with "" so it travels as a string. det_modificado
                        // and bool_modificado_replica are reset to 0. The statement runs
                        // immediately, outside the context's change tracking.
                        cnLocal.ExecuteCommand("UPDATE gim_detalle_factura " +
                            "SET det_codigo_pago={0}, " +
                            "det_valor_pago={1}, " +
                            "det_numero_documento={2}, " +
                            "det_numero_documento_uno={3}, " +
                            "det_modificado='" + 0 + "', " +
                            "det_sede={4}, " +
                            "bool_modificado_replica='" + 0 + "' " +
                            "WHERE det_numero={5} " +
                            "AND det_factura={6} " +
                            "AND det_sucursal={7}",
                            item.det_codigo_pago + "",
                            item.det_valor_pago + "",
                            item.det_numero_documento + "",
                            item.det_numero_documento_uno + "",
                            item.det_sede + "",
                            item.det_numero + "",
                            item.det_factura + "",
                            item.det_sucursal + "");
                    }
                    else
                        listNewDetalles.Add(item);
                }

                // Unlike InsertDetalleFactura, bits_replica is left as the caller set it. Updates
                // have already run by this point, so a failure in this insert does not undo them.
                if (listNewDetalles.Count > 0)
                {
                    cnLocal.gim_detalle_factura.InsertAllOnSubmit(listNewDetalles);
                    cnLocal.SubmitChanges();
                }

                // Always true when reached; failures surface only as exceptions.
                return true;
            }
        }

        public DataTable mGuardarDetalleFactura(DataTable ListaDetalleFactura, int idGimnasio)
        {
            using (var cnLocal = instanciaOBJCn())
            {
                DataTable dtResponse = new DataTable();
                List<DetalleFacturaModificado> listaDetallesModificados = new List<DetalleFacturaModificado>();
                // Opens a separate SqlConnection on the context's connection string, so the
                // procedure runs apart from the context.
                string connectionString = cnLocal.Connection.ConnectionString.ToString();

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "dbo.spActualizarDetalleFactura";
                        cmd.CommandType = CommandType.StoredProcedure;

                        // The DataTable goes as a structured parameter of type dbo.DetalleFactura,
                        // so its columns must match that table type.
                        SqlParameter param = cmd.Parameters.AddWithValue("@dtDetalleFactura", ListaDetalleFactura);
                        param.SqlDbType = SqlDbType.Structured;
                        param.TypeName = "dbo.DetalleFactura";

                        param = cmd.Parameters.AddWithValue("@idGimnasio", idGimnasio);
                        param.SqlDbType = SqlDbType.Int;

                        // Whatever result set the procedure returns is loaded into dtResponse,
                        // which is empty if no rows come back.
                        SqlDataReader result = cmd.ExecuteReader();
                        dtResponse.Load(result);
                        conn.Close();
                        dtResponse.TableName = "gim_detalle_factura";
                    }


                }

                return dtResponse;
            }
        }

        /// <summary>
        /// lee los detalles de factura de SYLATO
        /// </summary>
        /// <param name="idGimnasio"></param>
        /// <returns></returns>
        public DataTable getDetalleFacturaFromSYLATO(int idGimnasio)
        {
            using (var cnLocal = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                // Follows the same pattern as the DataTable overload of mGuardarDetalleFactura: a
                // separate connection, one procedure call and one result set.
                string connectionString = cnLocal.Connection.ConnectionString.ToString();

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "dbo.spObtenerDetallesFacturaSYLATO";
                        cmd.CommandType = CommandType.StoredProcedure;

                        // SQL Server binds procedure parameters by name, so this spelling must
                        // match the name the procedure declares.
                        SqlParameter param = cmd.Parameters.AddWithValue("@idGimansio", idGimnasio);
                        param.SqlDbType = SqlDbType.Int;

                        SqlDataReader result = cmd.ExecuteReader();

                        // Load reads the reader to the end before the connection is closed, which
                        // is why it must come first.
                        dt.Load(result);
                        conn.Close();
                        dt.TableName = "gim_detalle_factura";
                    }
                }

                return dt;
            }
        }

        /// <summary>
        /// Actualiza los detalles de factura modificados
        /// </summary>
        public bool actualizarDetalleFacturaModificadosRALTERO(DataTable dtModificadosEnNet, int idGimnasio)
        {
            using (var cnLocal = instanciaOBJCn())
            {
                // Same separate-connection pattern as the other procedure calls, but this one
                // returns no rows.
                string connectionString = cnLocal.Connection.ConnectionString.ToString();

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "dbo.spActualizarModificadoDetalleFacturaSYLATO";
                        cmd.CommandType = CommandType.StoredProcedure;

                        // The rows of dtModificadosEnNet are sent as a structured parameter; the
                        // table type name is not set.
                        SqlParameter sqlPrm = cmd.Parameters.AddWithValue("@DTModificados", dtModificadosEnNet);
                        sqlPrm.SqlDbType = SqlDbType.Structured;

                        sqlPrm = cmd.Parameters.AddWithValue("@idGimnasio", idGimnasio);
                        sqlPrm.SqlDbType = SqlDbType.Int;

                        // Only the execution is awaited; true is returned whenever no exception
                        // was raised, whatever the row count.
                        cmd.ExecuteNonQuery();

                        conn.Close();
                        return true;
                    }
                }

            }
        }

        public class DetalleFacturaModificado
        {
            public string Accion { get; set; }
            public int Numero { get; set; }
            public int Factura { get; set; }
            public int Sucursal { get; set; }
            public int DiaCodigo { get; set; }
        }

        #region PagoCuotas

        /// <summary>
        /// Trae las formas de pago de una factura según la identificación de un cliente
        /// </summary>
        /// <returns></returns>
        public List<gim_detalle_factura> GetFormasPagoPorIdentificacion(string identificacion, int gymId)
        {
            using (var cnLocal = instanciaOBJCn())
            {
                List<gim_detalle_factura> lstPayment = new List<gim_detalle_factura>();

                // The two from clauses with equality conditions act as an inner join on invoice
                // number, branch, day code and gym. A payment line appears once for each matching
                // plan row, so an invoice tied to two plans repeats its lines. The result is an
                // empty list when the client has none.
                lstPayment = (from id in cnLocal.gim_detalle_factura
                              from fact in cnLocal.gim_planes_usuario
                              where id.det_factura == fact.plusu_numero_fact
                                  && id.det_sucursal == fact.plusu_sucursal
                                  && id.det_fkdia_codigo == fact.plusu_fkdia_codigo
                                  && id.cdgimnasio == fact.cdgimnasio
                                  && id.cdgimnasio == gymId
                                  && fact.plusu_identifi_cliente == identificacion
                              select id).ToList()
                              ;


                return lstPayment;
            }

        }

        #endregion
    }
}
