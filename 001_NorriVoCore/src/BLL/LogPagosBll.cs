/*
 * Reads and writes payment logs in a SQL Server database. The LINQ to SQL context is used in two
 * ways: as a query source, and only for its connection string when a stored procedure is called
 * over a new SqlConnection. GetAllLogs runs sp_LogPagos and maps each row to a ListLogPagos. The
 * two detail readers produce the same ListLogDetallePagos shape from different tables.
 * InsertLogPago returns the log id, which InsertLogPagoDetalle takes as its LogId, so a header can
 * be written before its detail rows.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class LogPagosBll
    {
        /// <summary>
        /// Runs sp_LogPagos with the gym, branch, payment method and transaction state filters and
        /// widens the dates to whole days. simbolo is never sent to the database; it is copied into
        /// every result row.
        /// </summary>
        public List<ListLogPagos> GetAllLogs(int cdgimnasio, int idSucu, DateTime fDesde, DateTime fHasta, int paymentMethodId, int transactionState, string simbolo)
        {
            using (var contex = new AbstractEntityDataContext())
            {
                // Drops the time of day by formatting the short date and appending a fixed time,
                // then parsing it back with the current culture. Any time on fDesde becomes 00:00
                // of that day, and any time on fHasta becomes 23:59 of that day.
                DateTime _desde = Convert.ToDateTime(fDesde.ToShortDateString() + ' ' + "00:00");
                DateTime _hasta = Convert.ToDateTime(fHasta.ToShortDateString() + ' ' + "23:59");
                // The context is opened only to borrow its connection string; the query itself
                // goes through plain ADO.NET.
                string cns = contex.Connection.ConnectionString;
                using (SqlConnection con = new SqlConnection(cns))
                {
                    using (SqlCommand cmd = new SqlCommand("sp_LogPagos", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // Zero removes the command time limit, so a long report query waits until
                        // the procedure finishes.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@cdsucursal", idSucu);
                        cmd.Parameters.AddWithValue("@FechaDesde", _desde);
                        cmd.Parameters.AddWithValue("@FechaHasta", _hasta);
                        cmd.Parameters.AddWithValue("@paymentMethod", paymentMethodId);
                        cmd.Parameters.AddWithValue("@transactionState", transactionState);
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            // Fill opens and closes the connection itself, which is why no
                            // explicit Open appears here.
                            da.Fill(dt);
                            List<ListLogPagos> lst = new List<ListLogPagos>();
                            foreach (DataRow row in dt.Rows)
                            {
                                // Id and TransaccionId both come from tran_intTransactionId, one
                                // as an int and one as text. Fecha and Hora split tran_dtmFecha
                                // into the culture's short date and a 24-hour "HH:mm" time. Every
                                // other column is copied as text, so DBNull values become empty
                                // strings.
                                lst.Add(new ListLogPagos()
                                {
                                    Id = Convert.ToInt32(row["tran_intTransactionId"]),
                                    Nombre = row["NOMBRE"].ToString(),
                                    Fecha = Convert.ToDateTime(row["tran_dtmFecha"]).ToShortDateString(),
                                    Hora = Convert.ToDateTime(row["tran_dtmFecha"]).ToString("HH:mm"),
                                    MetodoPago = row["tran_strTipoPago"].ToString(),
                                    MedioPago = row["tran_strMedioPago"].ToString(),
                                    Banco = row["tran_strNombreBanco"].ToString(),
                                    TransaccionId = row["tran_intTransactionId"].ToString(),
                                    Referencia = row["tran_strReferencia"].ToString(),
                                    Plan = row["det_intIdPlan"].ToString(),
                                    CodigoSucursal = row["det_intIdSucursal"].ToString(),
                                    Sucursal = row["suc_strNombre"].ToString(),
                                    Factura = row["N_FACTURA"].ToString(),
                                    Identificacion = row["det_strIdentificacion"].ToString(),
                                    ValorC = row["det_dcmValor_CI"].ToString(),
                                    ValorAC = row["det_dcmValorAdi_CI"].ToString(),
                                    Estado = row["Estado"].ToString(),
                                    rpta = row["rpta"].ToString(),
                                    Telefono = row["Telefono"].ToString(),
                                    Email = row["Email"].ToString(),
                                    address = row["cli_direccio"].ToString(),
                                    phone = row["cli_telefono"].ToString(),
                                    planName = row["pla_descripc"].ToString(),
                                    simboloMoneda = simbolo,
                                    ESTADO_DEBITO_AUTOMATICO = row["ESTADO_DEBITO_AUTOMATICO"].ToString()
                                }
                                    );
                            }
                            return lst;
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Returns the detail entries stored in LogPagosDetalle under one payment log id, with the
        /// date reduced to its short-date form.
        /// </summary>
        public List<ListLogDetallePagos> GetAllDetailLogs(int Id)
        {
            using (var contex = new AbstractEntityDataContext())
            {
                // ToList runs the query before the context is disposed; returning the deferred
                // query would leave it bound to a disposed context.
                return (from log in contex.LogPagosDetalle
                        where log.LogPagos_LogId == Id
                        select new ListLogDetallePagos
                        {
                            // FechaMto goes to text and back to a DateTime under the current
                            // culture before being formatted as a short date.
                            Fecha = Convert.ToDateTime(log.FechaMto.ToString()).ToShortDateString(),
                            Estado = log.Estado,
                            Descripcion = log.Descripcion
                        }).ToList();
            }
        }
        /// <summary>
        /// Builds the same detail shape as GetAllDetailLogs, but from the PEL_Transaccion row with
        /// that transaction id in the given gym. Estado and Descripcion come from the transaction's
        /// state and reason text.
        /// </summary>
        public List<ListLogDetallePagos> GetAllDetailLogsDet(int Id, int cdgimnasio)
        {
            using (var contex = new AbstractEntityDataContext())
            {
                // Both filters must match, so an id that belongs to another gym gives an empty
                // list.
                var result = (from t in contex.PEL_Transaccion
                         where t.cdgimnasio == cdgimnasio
                         && t.tran_intTransactionId == Id
                         select new ListLogDetallePagos
                         {
                             Fecha = Convert.ToDateTime(t.tran_dtmFecha).ToShortDateString(),
                             Estado = t.tran_strEstado,
                             Descripcion = t.tran_strReasonText
                         }).ToList();
                return result;

            }
        }
        /// <summary>
        /// Calls spInsertLogPago and returns the id read from the first cell of the result. Null
        /// cdgimnasio or numFac values are passed as they are; estado, razon and numFac may be left out.
        /// </summary>
        public int InsertLogPago(string transaccionId, int? cdgimnasio, string estado = null, string razon = null, int? numFac = null)
        {
            using (var contex = new AbstractEntityDataContext())
            {
                using (SqlConnection con = new SqlConnection(contex.Connection.ConnectionString.ToString()))
                {
                    // The connection is opened explicitly, so Fill leaves it open and the
                    // enclosing using block closes it.
                    con.Open();
                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "dbo.spInsertLogPago";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        // Each parameter is declared with an explicit SQL type and size, unlike
                        // GetAllLogs, which lets AddWithValue infer them.
                        SqlParameter paramReferencia = new SqlParameter("@referenciatran", SqlDbType.VarChar, 35);
                        paramReferencia.Value = transaccionId;
                        cmd.Parameters.Add(paramReferencia);
                        SqlParameter paramGimnasio = new SqlParameter("@cdgimnasio", SqlDbType.Int);
                        paramGimnasio.Value = cdgimnasio;
                        cmd.Parameters.Add(paramGimnasio);
                        SqlParameter paramEstado = new SqlParameter("@estado", SqlDbType.VarChar, 50);
                        paramEstado.Value = estado;
                        cmd.Parameters.Add(paramEstado);
                        SqlParameter paramDescripcion = new SqlParameter("@descripcion", SqlDbType.VarChar, 200);
                        paramDescripcion.Value = razon;
                        cmd.Parameters.Add(paramDescripcion);
                        SqlParameter paramFactura = new SqlParameter("@factura", SqlDbType.Int);
                        paramFactura.Value = numFac;
                        cmd.Parameters.Add(paramFactura);
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            // The new id is read from the first column of the first row. A cell
                            // holding "57" returns 57, and an empty cell (including DBNull) raises
                            // the exception below. If the procedure returns no row at all, Rows[0]
                            // throws before this check.
                            if (dt.Rows[0][0].ToString() != "")
                            {
                                return Convert.ToInt32(dt.Rows[0][0].ToString());
                            }
                            else
                            {
                                throw new Exception("Ocurrió un error al insertar el log del pago");
                            }
                        }

                    }
                }

            }
        }
        /// <summary>
        /// Adds one detail entry to an existing payment log, normally the id returned by
        /// InsertLogPago.
        /// </summary>
        public bool InsertLogPagoDetalle(int LogId, DateTime FechaMto, int Estado, string Descripcion)
        {
            using (var contex = new AbstractEntityDataContext())
            {
                using (SqlConnection con = new SqlConnection(contex.Connection.ConnectionString.ToString()))
                {
                    con.Open();
                    using (SqlCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "dbo.spInsertLogPagoDetalle";
                        // No CommandTimeout is set here, so this call keeps SqlCommand's default
                        // limit of 30 seconds.
                        cmd.CommandType = CommandType.StoredProcedure;
                        SqlParameter paramLogId = new SqlParameter("@logId", SqlDbType.Int);
                        paramLogId.Value = LogId;
                        cmd.Parameters.Add(paramLogId);
                        SqlParameter paramFechaMto = new SqlParameter("@FechaMto", SqlDbType.DateTime);
                        paramFechaMto.Value = FechaMto;
                        cmd.Parameters.Add(paramFechaMto);
                        SqlParameter paramEstado = new SqlParameter("@estado", SqlDbType.Int);
                        paramEstado.Value = Estado;
                        cmd.Parameters.Add(paramEstado);
                        SqlParameter paramDescripcion = new SqlParameter("@descripcion", SqlDbType.VarChar, 50);
                        paramDescripcion.Value = Descripcion;
                        cmd.Parameters.Add(paramDescripcion);
                        // ExecuteReader only runs the procedure; no result is read.
                        cmd.ExecuteReader();
                        con.Close();
                    }
                    // true is the only value returned; any database failure reaches the caller as
                    // an exception from Open or ExecuteReader.
                    return true;
                }

            }
        }
    }
}
