/*
 * Reads and writes gym payment transactions, each stored as a header row in PEL_Transaccion and
 * detail rows in PEL_TransaccionDetalle that share the header's reference. Most queries open a
 * short-lived data context, filter by gym code, reference or client identification, the
 * tran_bitUsada flag and exact state strings, and return the first match or null. Writes either
 * insert a header and then its detail, change an existing header through the entity or a stored
 * procedure, or mark a row "EN PROCESO" with one conditional UPDATE. New rows get the modified
 * flag set to 1, the listing methods return rows whose flag is 1, and the RegistroModificarEstado
 * methods set it back to 0 for the references handed to them.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    /// <summary>
    /// Business-logic access to transaction headers and details; every method works through
    /// AbstractEntityDataContext queries or a direct SQL command.
    /// </summary>
    public class PEL_TransaccionesBll
    {
        /// <summary>
        /// Set by the constructors. The methods below each create their own context inside a using
        /// block.
        /// </summary>
        private AbstractEntityDataContext db;

        /// <summary>
        /// Builds the context for the given gym code; any exception from that constructor reaches
        /// the caller.
        /// </summary>
        public PEL_TransaccionesBll(int cdgimnasio)
        {
            try
            {
                db = new AbstractEntityDataContext(cdgimnasio);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Same as the gym constructor but uses the parameterless context.
        /// </summary>
        public PEL_TransaccionesBll()
        {
            try
            {
                db = new AbstractEntityDataContext();

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

         
        /// <summary>
        /// Returns true when the gym has any transaction with payment type "RECURRENTE DC" and
        /// state "PENDIENTE DC" for the client given by clientID.
        /// </summary>
        public bool withTransactionPendingDebitAccount(string clientID, int cdgimnasio)
        {
            using(AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // The join pairs each header with the detail rows carrying its reference, and both
                // sides must belong to the gym. clientID is compared without trimming, so a padded
                // identification does not match.
                var Transaction = (from t in db.PEL_Transaccion
                                   join td in db.PEL_TransaccionDetalle on t.tran_strReferencia equals td.FK_strReferencia
                                   where t.cdgimnasio == cdgimnasio && td.cdgimnasio ==cdgimnasio && td.det_strIdentificacion == clientID && t.tran_strTipoPago ==
                                   "RECURRENTE DC" && t.tran_strEstado == "PENDIENTE DC" 
                                   select t).FirstOrDefault();

                // FirstOrDefault gives null when no header matches, and that is the only way to
                // get false.
                if (Transaction == null)
                {
                    return false;
                }
            }

            return true;
        }
         


        /// <summary>
        /// Both the stored reference and the argument are trimmed, so " ABC12 " matches "ABC12".
        /// Only headers not yet marked used (tran_bitUsada false) qualify, and null is returned
        /// when none does.
        /// </summary>
        public PEL_Transaccion GetTransactionByReferencia(string Referencia, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.PEL_Transaccion.Where(p => p.tran_strReferencia.Trim() == Referencia.Trim() && p.cdgimnasio == cdgimnasio && p.tran_bitUsada==false).FirstOrDefault();
            }

        }
        /// <summary>
        /// Same match on trimmed reference and gym as GetTransactionByReferencia, but only headers
        /// already marked used qualify. This filter is identical to GetTransactionByReferenciaused.
        /// </summary>
        public PEL_Transaccion GetTransactionByReferenciaBIT_EN_TRUE(string Referencia, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.PEL_Transaccion.Where(p => p.tran_strReferencia.Trim() == Referencia.Trim()
                    && p.cdgimnasio == cdgimnasio && p.tran_bitUsada == true).FirstOrDefault();
            }

        }

        /// <summary>
        /// Matches trimmed reference and gym whatever the used flag is, so it finds a header in
        /// either state. This is the same query as Get.
        /// </summary>
        public PEL_Transaccion GetTransactionByReferenciaSIN_BIT(string Referencia, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.PEL_Transaccion.Where(p => p.tran_strReferencia.Trim() == Referencia.Trim() && p.cdgimnasio == cdgimnasio).FirstOrDefault();
            }

        }


        /// <summary>
        /// Returns the used header for the trimmed reference and gym, or null.
        /// </summary>
        public PEL_Transaccion GetTransactionByReferenciaused(string Referencia, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.PEL_Transaccion.Where(p => p.tran_strReferencia.Trim() == Referencia.Trim() && p.cdgimnasio == cdgimnasio && p.tran_bitUsada == true).FirstOrDefault();
            }

        }


        /// <summary>
        /// Trimmed reference and gym, no used filter; null when nothing matches.
        /// </summary>
        public PEL_Transaccion Get(string Referencia, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.PEL_Transaccion.Where(p => p.tran_strReferencia.Trim() == Referencia.Trim() && p.cdgimnasio == cdgimnasio).FirstOrDefault();
            }

        }
        /// <summary>
        /// Returns the first detail row for the trimmed reference and gym. With several detail rows
        /// for one reference, the query sets no order that decides which one comes back.
        /// </summary>
        public PEL_TransaccionDetalle GetTransactionDetalleByReferencia(string Referencia, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.PEL_TransaccionDetalle.Where(p => p.FK_strReferencia.Trim() == Referencia.Trim() && p.cdgimnasio == cdgimnasio).FirstOrDefault();
            }

        }

        /// <summary>
        /// Finds an unused header in the given state that has a detail row for the client at the
        /// gym. The state must match exactly, and with no ordering any qualifying header may be
        /// returned.
        /// </summary>
        public PEL_Transaccion GetTransactionByClientGymAndState(string idClient, int cdgimnasio, string state)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {


                var Transaction = (from t in db.PEL_Transaccion
                                   join td in db.PEL_TransaccionDetalle on t.tran_strReferencia equals td.FK_strReferencia
                                   where t.cdgimnasio == cdgimnasio && t.tran_strEstado == state && td.cdgimnasio == cdgimnasio
                                   && td.det_strIdentificacion == idClient && t.tran_bitUsada == false
                                   select t).FirstOrDefault();

                return Transaction;
            }

        }
        /// <summary>
        /// Same as GetTransactionByClientGymAndState, with payment type also required to equal
        /// "SUBSCRIPCIÓN" (accented spelling).
        /// </summary>
        public PEL_Transaccion GetTransactionByClientGymAndStateSuscripcionMP(string idClient, int cdgimnasio, string state)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {


                var Transaction = (from t in db.PEL_Transaccion
                                   join td in db.PEL_TransaccionDetalle on t.tran_strReferencia equals td.FK_strReferencia
                                   where t.cdgimnasio == cdgimnasio && t.tran_strEstado == state && td.cdgimnasio == cdgimnasio
                                   && td.det_strIdentificacion == idClient && t.tran_bitUsada == false
                                   && t.tran_strTipoPago == "SUBSCRIPCIÓN"
                                   select t).FirstOrDefault();

                return Transaction;
            }

        }
        /// <summary>
        /// Newest unused transaction for the client at the gym, by tran_dtmFecha descending,
        /// skipping state "PENDIENTE REC". It returns the detail row, not the header.
        /// </summary>
        public PEL_TransaccionDetalle GetDetalleUltimaTransaction(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {

                return (from trandet in db.PEL_TransaccionDetalle
                        join tran in db.PEL_Transaccion on trandet.FK_strReferencia equals tran.tran_strReferencia
                        where trandet.det_strIdentificacion.Trim() == Identificacion.Trim() && trandet.cdgimnasio == cdgimnasio && tran.cdgimnasio == cdgimnasio
                        && tran.tran_bitUsada == false && tran.tran_strEstado != "PENDIENTE REC"
                        orderby tran.tran_dtmFecha descending
                        select trandet).FirstOrDefault();
            }

        }

        /// <summary>
        /// The client's online payments at the gym (each transaction with its detail), newest
        /// first: reference, date, plan, branch, payment method, state and value with tax.
        /// </summary>
        public List<eDetallesTransaccionUsuario> GetHistorialTransacciones(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // There is no used or state filter, so pending and rejected payments appear too.
                // The join yields one entry per detail row, so a reference with two detail rows
                // shows up twice. When the client has no rows the result is an empty list, not
                // null.
                return (from trandet in db.PEL_TransaccionDetalle
                        join tran in db.PEL_Transaccion on trandet.FK_strReferencia equals tran.tran_strReferencia
                        where trandet.det_strIdentificacion.Trim() == Identificacion.Trim() && trandet.cdgimnasio == cdgimnasio && tran.cdgimnasio == cdgimnasio
                        orderby tran.tran_dtmFecha descending
                        select new eDetallesTransaccionUsuario
                        {
                            Referencia = tran.tran_strReferencia,
                            Fecha = tran.tran_dtmFecha,
                            Plan = trandet.det_strNombrePlan,
                            Sucursal = trandet.det_strNombreSucursal,
                            MedioPago = tran.tran_strMedioPago,
                            Estado = tran.tran_strEstado,
                            Valor = trandet.det_dcmValor_CI
                        }).ToList();
            }
        }

        /// <summary>
        /// Detail row for the client and reference, restricted to unused headers that are not
        /// "PENDIENTE REC". The argument reference is trimmed but the stored FK_strReferencia is
        /// not, so a stored value with padding does not match.
        /// </summary>
        public PEL_TransaccionDetalle getTransactionByRefernceAndIdClient(string idClient, int cdgimnasio, string reference)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {

                return (from trandet in db.PEL_TransaccionDetalle
                        join tran in db.PEL_Transaccion on trandet.FK_strReferencia equals tran.tran_strReferencia
                        where trandet.det_strIdentificacion.Trim() == idClient.Trim()
                        && trandet.cdgimnasio == cdgimnasio && tran.cdgimnasio == cdgimnasio
                        && tran.tran_bitUsada == false && trandet.FK_strReferencia == reference.Trim()
                        && tran.tran_strEstado != "PENDIENTE REC"
                        orderby tran.tran_dtmFecha descending
                        select trandet).FirstOrDefault();
            }

        }
        /// <summary>
        /// Newest detail for the client other than "PENDIENTE REC", whether used or not. Only the
        /// detail row's gym is checked, not the header's.
        /// </summary>
        public PEL_TransaccionDetalle GetDetalleUltimaTransactionAll(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {

                return (from trandet in db.PEL_TransaccionDetalle
                        join tran in db.PEL_Transaccion on trandet.FK_strReferencia equals tran.tran_strReferencia
                        where trandet.det_strIdentificacion.Trim() == Identificacion.Trim() && trandet.cdgimnasio == cdgimnasio 
                        && tran.tran_strEstado != "PENDIENTE REC"
                        orderby tran.tran_dtmFecha descending
                        select trandet).FirstOrDefault();
            }

        }
        /// <summary>
        /// Newest detail whose header state is exactly "APROBADA", used or not. The gym is checked
        /// on the detail row only.
        /// </summary>
        public PEL_TransaccionDetalle GetDetalleUltimaTransaccionExitosa(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {

                return (from trandet in db.PEL_TransaccionDetalle
                        join tran in db.PEL_Transaccion on trandet.FK_strReferencia equals tran.tran_strReferencia
                        where trandet.det_strIdentificacion.Trim() == Identificacion.Trim() && trandet.cdgimnasio == cdgimnasio 
                        && tran.tran_strEstado == "APROBADA"
                        orderby tran.tran_dtmFecha descending
                        select trandet).FirstOrDefault();
            }

        }
        /// <summary>
        /// Newest approved transaction for the client at the gym whose header is still unused.
        /// </summary>
        public PEL_TransaccionDetalle GetDetalleUltimaTransactionExitosaNoUsada(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {

                return (from trandet in db.PEL_TransaccionDetalle
                        join tran in db.PEL_Transaccion on trandet.FK_strReferencia equals tran.tran_strReferencia
                        where trandet.det_strIdentificacion.Trim() == Identificacion.Trim() 
                        && trandet.cdgimnasio == cdgimnasio && tran.tran_bitUsada == false && tran.tran_strEstado == "APROBADA"
                        orderby tran.tran_dtmFecha descending
                        select trandet).FirstOrDefault();
            }

        }
        /// <summary>
        /// Unlike the method above, this one requires tran_bitUsada true, so it returns the newest
        /// approved transaction that has already been used.
        /// </summary>
        public PEL_TransaccionDetalle GetDetalleUltimaTransactionExitosaNoUsada1(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {

                return (from trandet in db.PEL_TransaccionDetalle
                        join tran in db.PEL_Transaccion on trandet.FK_strReferencia equals tran.tran_strReferencia
                        where trandet.det_strIdentificacion.Trim() == Identificacion.Trim() 
                        && trandet.cdgimnasio == cdgimnasio && tran.tran_bitUsada == true && tran.tran_strEstado == "APROBADA"
                        orderby tran.tran_dtmFecha descending
                        select trandet).FirstOrDefault();
            }

        }

        //esta consulta verifica cuando fue la ultima transaccion pagada por un cliente en un gimnasio en especifico
        public PEL_Transaccion getDateTimeLastTransactionPay(string clientID, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Counts only headers whose payment type is "RECURRENTE" or "UNICO" and whose
                // state is "APROBADA". Ordering by date descending makes the first row the latest
                // one, and the whole header is returned so the caller reads its date. clientID is
                // not trimmed here.
                var Transaction = (from t in db.PEL_Transaccion
                                   join td in db.PEL_TransaccionDetalle on t.tran_strReferencia equals td.FK_strReferencia
                                   where t.cdgimnasio == td.cdgimnasio && t.cdgimnasio == cdgimnasio && (t.tran_strTipoPago == "RECURRENTE"
                                   || t.tran_strTipoPago == "UNICO") && t.tran_strEstado == "APROBADA" && td.det_strIdentificacion == clientID
                                   orderby t.tran_dtmFecha descending
                                   select t).FirstOrDefault();
                return Transaction;
            }
        }

        public PEL_Transaccion getDateTransactionQuiosco(string clientID, int cdgimnasio)
        {
            // This query opens the gym-specific context. It takes the latest header in state
            // "PENDIENTE" for the trimmed client identification.
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                var Transaction = (from t in db.PEL_Transaccion
                                   join td in db.PEL_TransaccionDetalle on t.tran_strReferencia equals td.FK_strReferencia
                                   where t.cdgimnasio == td.cdgimnasio && t.cdgimnasio == cdgimnasio && t.tran_strEstado == "PENDIENTE"
                                   && td.det_strIdentificacion == clientID.Trim()
                                   orderby t.tran_dtmFecha descending
                                   select t).FirstOrDefault();
                return Transaction;
            }
        }
    



        /// <summary>
        /// Metodo para insertar la transaccion en la tabla transaccion y la tabla transaccion detalle
        /// </summary>
        public bool InsertTransaction(PEL_Transaccion Transaction, PEL_TransaccionDetalle TransactionDet)
        {
            try
            {
                // The context is built for the header's own gym code, so the header must carry
                // cdgimnasio before the call.
                using (AbstractEntityDataContext db = new AbstractEntityDataContext(Transaction.cdgimnasio))
                {
                   
                    // A CommandTimeout of 0 lets commands run with no time limit.
                    db.CommandTimeout = 0;
                    //Encuentro la tabla a la que quiero insertar la informacion 
                    // y mando por parametro el objeto que quiero insertar
                    Transaction.tran_modificado = 1;
                    // Together with tran_modificado = 1 above, this marks the new header for the
                    // listing methods, which return rows whose flag is 1.
                    Transaction.bits_replica = "111111111111111111111111111111";
                    // The header is submitted first and on its own, so the detail that references
                    // it goes in after the header row exists.
                    db.PEL_Transaccion.InsertOnSubmit(Transaction);
                    // guardo los cambios en la base de datos
                    db.SubmitChanges();

                    // Sets the detail's modified flag to 1 so listaPelDetalleTransaccion picks it
                    // up.
                    TransactionDet.det_modificado = 1;
                    TransactionDet.bits_replica = "111111111111111111111111111111";
                    db.PEL_TransaccionDetalle.InsertOnSubmit(TransactionDet);
                    // This is a second, separate submit. If it fails, the header saved by the
                    // first submit stays in the table and the method throws.
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Every failure comes back as a new Exception carrying the reference and the inner
                // message; the method never returns false.
                throw new Exception("No se pudo insertar la transacción " +
                            Transaction.tran_strReferencia + " ex: " + ex.Message);

            }
        }


        public bool UpdateTransaccion(PEL_Transaccion NewTran)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {

                // Opens a plain SqlConnection with the context's connection string so the stored
                // procedure can be called through ADO.NET.
                using (SqlConnection conn = new SqlConnection(db.Connection.ConnectionString.ToString()))
                {

                    conn.Open();


                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "dbo.spActualizaTransaccion";
                        cmd.CommandType = CommandType.StoredProcedure;
                        // Parameter sizes of -1 below declare varchar(max) or nvarchar(max). Only
                        // the reference is limited, to 32 characters.
                        SqlParameter Referencia = new SqlParameter("@tstrReferencia", SqlDbType.VarChar, 32);
                        Referencia.Value = NewTran.tran_strReferencia;
                        cmd.Parameters.Add(Referencia);

                        SqlParameter TransactionId = new SqlParameter("@tintTransactionId", SqlDbType.Int);
                        TransactionId.Value = NewTran.tran_intTransactionId;
                        cmd.Parameters.Add(TransactionId);
                        SqlParameter AutorizacionCUS = new SqlParameter("@tstrAutorizacion_CUS", SqlDbType.VarChar, -1);
                        AutorizacionCUS.Value = NewTran.tran_strAutorizacion_CUS;
                        cmd.Parameters.Add(AutorizacionCUS);

                        SqlParameter Franquicia = new SqlParameter("@tstrCodigoFranquicia", SqlDbType.VarChar, -1);
                        Franquicia.Value = NewTran.tran_strCodigoFranquicia;
                        cmd.Parameters.Add(Franquicia);

                        SqlParameter Codigo = new SqlParameter("@tstrReasonCode", SqlDbType.VarChar, -1);
                        Codigo.Value = NewTran.tran_strReasonCode;
                        cmd.Parameters.Add(Codigo);

                        SqlParameter Text = new SqlParameter("@tstrReasonText", SqlDbType.VarChar, -1);
                        Text.Value = NewTran.tran_strReasonText;
                        cmd.Parameters.Add(Text);

                        SqlParameter Banco = new SqlParameter("@tstrNombreBanco", SqlDbType.VarChar, -1);
                        // Only the bank name is replaced with an empty string when null; every
                        // other value is passed to the procedure as given.
                        Banco.Value = NewTran.tran_strNombreBanco == null ? "" : NewTran.tran_strNombreBanco;
                        cmd.Parameters.Add(Banco);

                        SqlParameter Money = new SqlParameter("@tstrTipoMoneda", SqlDbType.NVarChar, -1);
                        Money.Value = NewTran.tran_strTipoMoneda;
                        cmd.Parameters.Add(Money);

                        SqlParameter Token = new SqlParameter("@tstrTokenUtilizado", SqlDbType.NVarChar, -1);
                        Token.Value = NewTran.tran_strTokenUtilizado;
                        cmd.Parameters.Add(Token);

                        SqlParameter Payment = new SqlParameter("@tstrMedioPago", SqlDbType.VarChar, -1);
                        Payment.Value = NewTran.tran_strMedioPago;
                        cmd.Parameters.Add(Payment);

                        SqlParameter PaymentType = new SqlParameter("@tstrTipoPago", SqlDbType.VarChar, -1);
                        PaymentType.Value = NewTran.tran_strTipoPago;
                        cmd.Parameters.Add(PaymentType);

                        SqlParameter Date = new SqlParameter("@tdtmFecha", SqlDbType.DateTime);
                        Date.Value = NewTran.tran_dtmFecha;
                        cmd.Parameters.Add(Date);

                        SqlParameter State = new SqlParameter("@tstrEstado", SqlDbType.VarChar, -1);
                        State.Value = NewTran.tran_strEstado;
                        cmd.Parameters.Add(State);

                        SqlParameter Used = new SqlParameter("@tbitUsada", SqlDbType.Bit);
                        Used.Value = NewTran.tran_bitUsada;
                        cmd.Parameters.Add(Used);

                        SqlParameter IdGimnasio = new SqlParameter("@tcdgimnasio", SqlDbType.Int);
                        IdGimnasio.Value = NewTran.cdgimnasio;
                        cmd.Parameters.Add(IdGimnasio);

                        // The procedure's result set is read into a DataTable so its first cell
                        // can be checked.
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        DataTable dt = new DataTable();
                        da.Fill(dt);
                        conn.Close();
                        // The procedure is expected to return at least one row. A first cell of
                        // "1" means success.
                        if (dt.Rows[0][0].ToString() == "1")
                        {
                            return true;
                        }
                        else
                        {
                            // Any other result becomes an exception whose message is meant for the
                            // end user.
                            throw new Exception("Ocurrió un error al actualizar su transaccion, por favor contacte su gimnasio");
                        }


                    }
                }
            }

        }

        public bool updateTransaction(PEL_Transaccion tran)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                PEL_Transaccion transaction = new PEL_Transaccion();
                // Loads the header by trimmed reference and the gym code taken from the argument.
                // Because the entity comes from this context, changing its properties is enough
                // for SubmitChanges to write them.
                transaction = db.PEL_Transaccion.Where(p => p.tran_strReferencia.Trim() == tran.tran_strReferencia.Trim() && p.cdgimnasio == tran.cdgimnasio).FirstOrDefault();

                // No matching header means nothing to update, and the call throws instead of
                // returning false.
                if (transaction == null)
                {
                    throw new Exception("Ocurrió un error al actualizar su transaccion, por favor contacte su gimnasio");
                }

                transaction.tran_bitUsada = tran.tran_bitUsada;
                transaction.tran_dtmFecha = tran.tran_dtmFecha;
                transaction.tran_intTransactionId = tran.tran_intTransactionId;
                // Most string fields are stored as an empty string when the incoming value is
                // null. State, payment method, reason text and token are copied as given.
                transaction.tran_strAutorizacion_CUS = tran.tran_strAutorizacion_CUS == null ? "" : tran.tran_strAutorizacion_CUS;
                transaction.tran_strCodigoFranquicia = tran.tran_strCodigoFranquicia == null ? "" : tran.tran_strCodigoFranquicia;
                transaction.tran_strEstado = tran.tran_strEstado;
                transaction.tran_strMedioPago = tran.tran_strMedioPago;
                transaction.tran_strNombreBanco = tran.tran_strNombreBanco == null ? "" : tran.tran_strNombreBanco;
                transaction.tran_strReasonCode = tran.tran_strReasonCode == null ? "" : tran.tran_strReasonCode;
                transaction.tran_strReasonText = tran.tran_strReasonText;
                transaction.tran_strTipoMoneda = tran.tran_strTipoMoneda == null ? "" : tran.tran_strTipoMoneda;
                transaction.tran_strTipoPago = tran.tran_strTipoPago == null ? "" : tran.tran_strTipoPago;
                transaction.tran_strTokenUtilizado = tran.tran_strTokenUtilizado;
                // Updates mark the replica field as well. The modified flag is not touched here.
                transaction.bits_replica = "11111111111111111111111111111";
                // A null Quote is stored as 0.
                transaction.Quote = (tran.Quote == null) ? 0 : tran.Quote;
                transaction.MonthExpirate = tran.MonthExpirate == null ? "" : tran.MonthExpirate;
                transaction.YearExpirate = tran.YearExpirate == null ? "" : tran.YearExpirate;
                transaction.sessionID = tran.sessionID == null ? "" : tran.sessionID;
                transaction.cokie = tran.cokie == null ? "" : tran.cokie;
                transaction.LastDigits = tran.LastDigits == null ? "" : tran.LastDigits;
                transaction.ReferenceCollcet = tran.ReferenceCollcet == null ? "" : tran.ReferenceCollcet;
                transaction.CodigoPasarela = tran.CodigoPasarela == null ? "" : tran.CodigoPasarela;
                transaction.strTransaccionProcesada = tran.strTransaccionProcesada == null ? "" : tran.strTransaccionProcesada;

                // All copied values are written in one submit for this single row.
                db.SubmitChanges();

                return true;

            }


        }

        /// <summary>
        /// Marks the unused transaction of the reference and gym "EN PROCESO" in one statement, only
        /// while it is neither "EN PROCESO" nor "FACTURA GENERADA"; true when this call marked it, so
        /// of two calls at once only one gets true.
        /// </summary>
        public bool MarcarEnProceso(string Referencia, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // ExecuteCommand turns {0} and {1} into SQL parameters. The column is trimmed in
                // SQL to match the trimmed argument, and UPPER makes the state check ignore case,
                // so "en proceso" also blocks the update. A row whose strTransaccionProcesada is
                // NULL qualifies. The method returns true only when at least one row was changed.
                // For example, a second call after the first one succeeded finds 'EN PROCESO' and
                // changes 0 rows, so it gets false.
                return db.ExecuteCommand("UPDATE PEL_Transaccion SET strTransaccionProcesada = 'EN PROCESO' WHERE LTRIM(RTRIM(tran_strReferencia)) = {0} AND cdgimnasio = {1} AND tran_bitUsada = 0" +
                    " AND (strTransaccionProcesada IS NULL OR UPPER(strTransaccionProcesada) NOT IN ('EN PROCESO', 'FACTURA GENERADA'))", Referencia.Trim(), cdgimnasio) > 0;
            }
        }

        public bool updateTransactionWompi(PEL_Transaccion tran)
        {
            // Uses the gym-specific context, matched by trimmed reference and gym.
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(tran.cdgimnasio))
            {
                PEL_Transaccion transaction = new PEL_Transaccion();
                transaction = db.PEL_Transaccion.Where(p => p.tran_strReferencia.Trim() == tran.tran_strReferencia.Trim() && p.cdgimnasio == tran.cdgimnasio).FirstOrDefault();

                if (transaction == null)
                {
                    throw new Exception("Ocurrió un error al actualizar su transaccion, por favor contacte su gimnasio");
                }
                // Only the used flag, date, state and reason code and text are copied; reason
                // values are stored as given, nulls included. The replica field is left unchanged.
                transaction.tran_bitUsada = tran.tran_bitUsada;
                transaction.tran_dtmFecha = tran.tran_dtmFecha;
                transaction.tran_strEstado = tran.tran_strEstado;
                transaction.tran_strReasonCode = tran.tran_strReasonCode;
                transaction.tran_strReasonText = tran.tran_strReasonText;
                db.SubmitChanges();

                return true;

            }
        }

        public bool updateTransactionOpenPay(PEL_Transaccion tran)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                PEL_Transaccion transaction = new PEL_Transaccion();
                // Matches the header by trimmed reference and gym, and throws when there is none.
                transaction = db.PEL_Transaccion.Where(p => p.tran_strReferencia.Trim() == tran.tran_strReferencia.Trim() && p.cdgimnasio == tran.cdgimnasio).FirstOrDefault();

                if (transaction == null)
                {
                    throw new Exception("Ocurrió un error al actualizar su transaccion, por favor contacte su gimnasio");
                }
                // Only the authorization value is copied, as given, and the replica field is
                // marked.
                transaction.tran_strAutorizacion_CUS = tran.tran_strAutorizacion_CUS; 
                transaction.bits_replica = "11111111111111111111111111111";
                db.SubmitChanges();

                return true;

            }
        }

        public bool updateTransaccionDet_DA_CodigosPromo(PEL_TransaccionDetalle tranDet, eDebitAccount debitAccount)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                PEL_TransaccionDetalle tran = new PEL_TransaccionDetalle();
                // The reference is compared exactly, without trimming, and the first detail row
                // for it at the detail's gym is taken.
                tran = db.PEL_TransaccionDetalle.Where(det => det.FK_strReferencia == tranDet.FK_strReferencia && det.cdgimnasio == tranDet.cdgimnasio).FirstOrDefault();

                if (tran == null)
                {
                    throw new Exception("Ocurrió un error al actualizar su transaccion de detalle, por favor contacte su gimnasio");
                }

                // At most one promo code is written, by priority: activity code, then agreement
                // code, then campaign code. For example, an empty activity code and an agreement
                // code "X" store "X" in det_strCodigoConvenio and leave the other two columns as
                // they were.
                if (debitAccount.strCodigoPromoActividad != null && debitAccount.strCodigoPromoActividad != "")
                {
                    tran.det_strCodigoPromoActividad = debitAccount.strCodigoPromoActividad;
                }
                else if (debitAccount.strCodigoPromoConvenio != null && debitAccount.strCodigoPromoConvenio != "")
                {
                    tran.det_strCodigoConvenio = debitAccount.strCodigoPromoConvenio;
                }
                else if (debitAccount.strCodigoPromoCampana != null && debitAccount.strCodigoPromoCampana != "")
                {
                    tran.det_strCodigoPromoCampana = debitAccount.strCodigoPromoCampana;
                }
                else
                {
                    // Only when all three codes are null or empty are all three columns cleared.
                    tran.det_strCodigoPromoActividad = "";
                    tran.det_strCodigoConvenio = "";
                    tran.det_strCodigoPromoCampana = "";
                }

                // The gym code is then replaced with the debit account's, so the row moves to that
                // gym if the two differ.
                tran.cdgimnasio = debitAccount.cdgimnasio;
                db.SubmitChanges();

                return true;

            }


        }


        public bool TieneTransaccionPendiente(string Identificacion)
        {
            try
            {
                using (var db = new AbstractEntityDataContext())
                {
                   
                    // Pairs detail and header by reference through a cross join with a where
                    // clause. No gym is filtered, so a pending payment at any gym counts.
                    var trans = from trandet in db.PEL_TransaccionDetalle
                                       from tran in db.PEL_Transaccion
                                       where trandet.det_strIdentificacion.Trim() == Identificacion.Trim()
                                       && trandet.FK_strReferencia == tran.tran_strReferencia
                                       && tran.tran_strEstado == "PENDIENTE"
                                       select trandet;

                    // The state must equal "PENDIENTE" exactly; "PENDIENTE DC" or "PENDIENTE REC"
                    // do not count.
                    if (trans.Any())
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception, a database failure included, is reported as no pending
                // transaction.
                return false;
            }

        }

        public List<PEL_Transaccion> listaPelTransaccion(int cdgimnasio, int idsucursal)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // A branch id of 0 means all branches. Any other value filters through the detail
                // rows' branch.
                if (idsucursal != 0)
                {

                    // The join yields one header per matching detail row, so a reference with two
                    // detail rows at the branch appears twice.
                    return (from trandet in db.PEL_TransaccionDetalle
                            join PelTransaccion in db.PEL_Transaccion on trandet.FK_strReferencia equals PelTransaccion.tran_strReferencia
                            where PelTransaccion.cdgimnasio == cdgimnasio && PelTransaccion.tran_modificado == 1 && trandet.det_intIdSucursal == idsucursal
                            select PelTransaccion).ToList();
                }
                else
                {
                    // Every header of the gym whose modified flag is still 1.
                    return (db.PEL_Transaccion.Where(PelTransaccion =>
                                        PelTransaccion.cdgimnasio == cdgimnasio && PelTransaccion.tran_modificado == 1)).ToList();
                }
            }

        }

        public List<PEL_TransaccionDetalle> listaPelDetalleTransaccion(int idGimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Detail rows of the gym whose modified flag is still 1; there is no branch filter
                // here.
                return (db.PEL_TransaccionDetalle.Where(PelDetalleTransaccion =>
                   PelDetalleTransaccion.cdgimnasio == idGimnasio && PelDetalleTransaccion.det_modificado == 1)).ToList();
            }

        }



        public bool listaPelTransaccionRegistroModificarEstado(DataTable dtPelTransaccion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                foreach (DataRow item in dtPelTransaccion.Rows)
                {
                    // Each row of the table must have a tran_strReferencia column. The reference
                    // is matched exactly, without trimming.
                    var transaccion = db.PEL_Transaccion.Where(PelTransaccion =>
                                      PelTransaccion.tran_strReferencia == item["tran_strReferencia"].ToString() && PelTransaccion.cdgimnasio == cdgimnasio).FirstOrDefault();
                    // A reference with no header leaves transaccion null, and this line throws.
                    transaccion.tran_modificado = 0;
                    // Each row is submitted on its own, so rows handled before a failure stay
                    // reset to 0.
                    db.SubmitChanges();

                }
                return true;
            }

        }

        public bool listaPelDetalleTransaccionRegistroModificarEstado(DataTable dtPelDetalleTransaccion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                foreach (DataRow item in dtPelDetalleTransaccion.Rows)
                {
                    // Takes the first detail row for the exact FK_strReferencia of each table row
                    // at the gym.
                    var detalle = db.PEL_TransaccionDetalle.Where(PelTransaccionDetalle =>
                                       PelTransaccionDetalle.FK_strReferencia == item["FK_strReferencia"].ToString() && PelTransaccionDetalle.cdgimnasio == cdgimnasio).FirstOrDefault();
                    // Rows without a match throw here; the details reset before that stay saved,
                    // since each row is submitted separately.
                    detalle.det_modificado = 0;
                    db.SubmitChanges();
                }
                return true;
            }
        }
    }
}
