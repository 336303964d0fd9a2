/*
 * Turns stored-procedure result tables into invoice and automatic-debit entity lists, and reads
 * and writes DebitAccount rows through a data context obtained from instanciaOBJCn. The list
 * queries use that context only for its connection string. They run a stored procedure on their
 * own SqlConnection with no command timeout, fill a DataTable and pass it to a converter. The
 * write methods change or add one DebitAccount row and submit it. They then log a movement through
 * MovementsBll with JSON snapshots of the row taken from eDebitAccountMovement. The deleteByClient
 * methods deactivate a client's accounts by sending each one through the matching Update method,
 * so they share its not-found exception and its logging.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        #region Start Methods

        /// <summary>
        /// Crear una lista del objecto==> eInvoiceClient con la informacion del DataTable como parametro.
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<eInvoiceClient> convertDtToListInvoices(DataTable dt)
        {
            // Builds one eInvoiceClient per DataRow, in the table's row order. An empty table
            // gives an empty list, not null. Every column named below must exist in the table,
            // because indexing a DataRow by a missing column name throws ArgumentException.
            List<eInvoiceClient> list = new List<eInvoiceClient>();
            foreach (DataRow row in dt.Rows)
            {
                eInvoiceClient client = new eInvoiceClient();
                // Every field below follows the same pattern. DBNull, or a value whose ToString is
                // empty, falls back to a default; anything else is converted. Text columns fall
                // back to string.Empty, so callers never receive null for them.
                if (Convert.IsDBNull(row["accountNumber"]) || row["accountNumber"].ToString() == string.Empty)
                {
                    client.accountNumber = string.Empty;
                }
                else
                {
                    client.accountNumber = row["accountNumber"].ToString();
                }

                // A missing account type falls back to 1, not 0. Convert.ToInt32 throws
                // FormatException when the column holds non-numeric text such as "abc", and that
                // aborts the whole conversion.
                if (Convert.IsDBNull(row["accountType"]) || row["accountType"].ToString() == string.Empty)
                {
                    client.accountType = 1;
                }
                else
                {
                    client.accountType = Convert.ToInt32(row["accountType"]);
                }

                // This is a nullable int, so null (no value in the row) stays distinct from a
                // stored 0.
                if (Convert.IsDBNull(row["addCashingAdmin"]) || row["addCashingAdmin"].ToString() == string.Empty)
                {
                    client.addCashingAdmin = null;
                }
                else
                {
                    client.addCashingAdmin = Convert.ToInt32(row["addCashingAdmin"]);
                }

                // Amounts go through Convert.ToDecimal, so a SQL numeric such as 12500.50 keeps
                // its exact scale. A missing amount becomes 0.
                if (Convert.IsDBNull(row["administration"]) || row["administration"].ToString() == string.Empty)
                {
                    client.administration = 0;
                }
                else
                {
                    client.administration = Convert.ToDecimal(row["administration"]);
                }

                if (Convert.IsDBNull(row["administrationCode"]) || row["administrationCode"].ToString() == string.Empty)
                {
                    client.administrationCode = null;
                }
                else
                {
                    client.administrationCode = Convert.ToInt32(row["administrationCode"]);
                }

                // Convert.ToBoolean accepts a bit or bool value directly. If the column arrives as
                // text, only "True" or "False" (in any case) parse; "1" throws FormatException.
                if (Convert.IsDBNull(row["applyAdmin"]) || row["applyAdmin"].ToString() == string.Empty)
                {
                    client.applyAdmin = false;
                }
                else
                {
                    client.applyAdmin = Convert.ToBoolean(row["applyAdmin"]);
                }

                if (Convert.IsDBNull(row["bankCode"]) || row["bankCode"].ToString() == string.Empty)
                {
                    client.bankCode = string.Empty;
                }
                else
                {
                    client.bankCode = row["bankCode"].ToString();
                }

                if (Convert.IsDBNull(row["clientID"]) || row["clientID"].ToString() == string.Empty)
                {
                    client.clientID = string.Empty;
                }
                else
                {
                    client.clientID = row["clientID"].ToString();
                }

                if (Convert.IsDBNull(row["codeSubGroup"]) || row["codeSubGroup"].ToString() == string.Empty)
                {
                    client.codeSubGroup = null;
                }
                else
                {
                    client.codeSubGroup = Convert.ToInt32(row["codeSubGroup"]);
                }

                // Date columns become null when absent. When the value comes back as text,
                // Convert.ToDateTime parses it with the current culture.
                if (Convert.IsDBNull(row["dateCollectAdmin"]) || row["dateCollectAdmin"].ToString() == string.Empty)
                {
                    client.dateCollectAdmin = null;
                }
                else
                {
                    client.dateCollectAdmin = Convert.ToDateTime(row["dateCollectAdmin"]);
                }

                // Both ids fall back to 0 rather than null, so callers cannot tell a missing id
                // from a stored 0.
                if (Convert.IsDBNull(row["debitAccountID"]) || row["debitAccountID"].ToString() == string.Empty)
                {
                    client.debitAccountID = 0;
                }
                else
                {
                    client.debitAccountID = Convert.ToInt32(row["debitAccountID"]);
                }

                if (Convert.IsDBNull(row["AccountDebitAccountID"]) || row["AccountDebitAccountID"].ToString() == string.Empty)
                {
                    client.AccountDebitAccountID = 0;
                }
                else
                {
                    client.AccountDebitAccountID = Convert.ToInt32(row["AccountDebitAccountID"]);
                }

                if (Convert.IsDBNull(row["facAdmin"]) || row["facAdmin"].ToString() == string.Empty)
                {
                    client.facAdmin = false;
                }
                else
                {
                    client.facAdmin = Convert.ToBoolean(row["facAdmin"]);
                }

                // Numeric amount columns fall back to 0 when the value is DBNull or empty.
                if (Convert.IsDBNull(row["inscription"]) || row["inscription"].ToString() == string.Empty)
                {
                    client.inscription = 0;
                }
                else
                {
                    client.inscription = Convert.ToDecimal(row["inscription"]);
                }


                // IVA amounts are decimals that fall back to 0, like the other amounts.
                if (Convert.IsDBNull(row["ivaAdministration"]) || row["ivaAdministration"].ToString() == string.Empty)
                {
                    client.ivaAdministration = 0;
                }
                else
                {
                    client.ivaAdministration = Convert.ToDecimal(row["ivaAdministration"]);
                }

                if (Convert.IsDBNull(row["ivaInscription"]) || row["ivaInscription"].ToString() == string.Empty)
                {
                    client.ivaInscription = 0;
                }
                else
                {
                    client.ivaInscription = Convert.ToDecimal(row["ivaInscription"]);
                }

                if (Convert.IsDBNull(row["ivaPlan"]) || row["ivaPlan"].ToString() == string.Empty)
                {
                    client.ivaPlan = 0;
                }
                else
                {
                    client.ivaPlan = Convert.ToDecimal(row["ivaPlan"]);
                }


                if (Convert.IsDBNull(row["ivaPlan"]) || row["ivaPlan"].ToString() == "")
                {
                    client.ivaPlan = 0;
                }
                else
                {
                    client.ivaPlan = Convert.ToDecimal(row["ivaPlan"]);
                }


                if (Convert.IsDBNull(row["payerName"]) || row["payerName"].ToString() == string.Empty)
                {
                    client.payerName = string.Empty;
                }
                else
                {
                    client.payerName = row["payerName"].ToString();
                }

                if (Convert.IsDBNull(row["payerNit"]) || row["payerNit"].ToString() == string.Empty)
                {
                    client.payerNit = string.Empty;
                }
                else
                {
                    client.payerNit = row["payerNit"].ToString();
                }

                // A nullable int: an empty or DBNull period stays null.
                if (Convert.IsDBNull(row["period"]) || row["period"].ToString() == string.Empty)
                {
                    client.period = null;
                }
                else
                {
                    client.period = Convert.ToInt32(row["period"]);
                }

                // The date column maps to a nullable DateTime and the next column to a nullable
                // int; both stay null when empty.
                if (Convert.IsDBNull(row["plusu_fecha_vcto"]) || row["plusu_fecha_vcto"].ToString() == string.Empty)
                {
                    client.plusu_fecha_vcto = null;
                }
                else
                {
                    client.plusu_fecha_vcto = Convert.ToDateTime(row["plusu_fecha_vcto"]);
                }

                if (Convert.IsDBNull(row["plusu_numero_fact"]) || row["plusu_numero_fact"].ToString() == string.Empty)
                {
                    client.plusu_numero_fact = null;
                }
                else
                {
                    client.plusu_numero_fact = Convert.ToInt32(row["plusu_numero_fact"]);
                }

                // Boolean flags fall back to false, so a row without a value reads the same as an
                // explicit false.
                if (Convert.IsDBNull(row["transactionPending"]) || row["transactionPending"].ToString() == string.Empty)
                {
                    client.transactionPending = false;
                }
                else
                {
                    client.transactionPending = Convert.ToBoolean(row["transactionPending"]);
                }

                if (Convert.IsDBNull(row["typeIva"]) || row["typeIva"].ToString() == string.Empty)
                {
                    client.typeIva = false;
                }
                else
                {
                    client.typeIva = Convert.ToBoolean(row["typeIva"]);
                }

                if (Convert.IsDBNull(row["valuePlan"]) || row["valuePlan"].ToString() == string.Empty)
                {
                    client.valuePlan = 0;
                }
                else
                {
                    client.valuePlan = Convert.ToDecimal(row["valuePlan"]);
                }

                if (Convert.IsDBNull(row["vctoWithDayInscription"]) || row["vctoWithDayInscription"].ToString() == string.Empty)
                {
                    client.vctoWithDayInscription = null;
                }
                else
                {
                    client.vctoWithDayInscription = Convert.ToDateTime(row["vctoWithDayInscription"]);
                }

                // The disccount column maps to the property of the same spelling; a missing value
                // gives 0.
                if (Convert.IsDBNull(row["disccount"]) || row["disccount"].ToString() == string.Empty)
                {
                    client.disccount = 0;
                }
                else
                {
                    client.disccount = Convert.ToDecimal(row["disccount"]);
                }

                //--> Inicio Aplicar Comision Dabitos Automaticos
                if (Convert.IsDBNull(row["applyCommission"]) || row["applyCommission"].ToString() == String.Empty)
                {
                    // Source column names and target property names differ in this block.
                    // applyCommission maps to applyCommissionDA, commissionId to commissionDAId
                    // and ivaCommission to commissionIVA. A rename on either side must keep these
                    // pairs aligned.
                    client.applyCommissionDA = false;
                }
                else
                {
                    client.applyCommissionDA = Convert.ToBoolean(row["applyCommission"]);
                }

                if (Convert.IsDBNull(row["commissionId"]) || row["commissionId"].ToString() == String.Empty)
                {
                    client.commissionDAId = null;
                }
                else
                {
                    // commissionDAId stays null when the procedure returns no commission id.
                    client.commissionDAId = Convert.ToInt32(row["commissionId"]);
                }

                if (Convert.IsDBNull(row["commissionValue"]) || row["commissionValue"].ToString() == String.Empty)
                {
                    client.commissionValue = 0;
                }
                else
                {
                    client.commissionValue = Convert.ToDouble(row["commissionValue"]);
                }

                if (Convert.IsDBNull(row["ivaCommission"]) || row["ivaCommission"].ToString() == String.Empty)
                {
                    client.commissionIVA = 0;
                }
                else
                {
                    client.commissionIVA = Convert.ToDouble(row["ivaCommission"]);
                }

                if (Convert.IsDBNull(row["holderIdType"]) || row["holderIdType"].ToString() == String.Empty)
                {
                    // As with accountType, a missing holder id type falls back to 1.
                    client.holderIdType = 1;
                }
                else
                {
                    client.holderIdType = Convert.ToInt32(row["holderIdType"]);
                }

                if (Convert.IsDBNull(row["mail"]) || row["mail"].ToString() == String.Empty)
                {
                    // mail and nit fall back to "", which equals string.Empty, matching the other
                    // text columns.
                    client.mail = "";
                }
                else
                {
                    client.mail = row["mail"].ToString();
                }

                if (Convert.IsDBNull(row["nit"]) || row["nit"].ToString() == String.Empty)
                {
                    client.nit = "";
                }
                else
                {
                    client.nit = row["nit"].ToString();
                }
                //--> Fin Aplicar Comision Dabitos Automaticos

                if (Convert.IsDBNull(row["strCodigoPromoActividad"]) || row["strCodigoPromoActividad"].ToString() == string.Empty)
                {
                    // The three promo-code columns are read with Convert.ToString and fall back to
                    // "". They are the same three values that Insert copies onto a new
                    // DebitAccount.
                    client.strCodigoPromoActividad = "";
                }
                else
                {
                    client.strCodigoPromoActividad = Convert.ToString(row["strCodigoPromoActividad"]);
                }

                if (Convert.IsDBNull(row["strCodigoPromoConvenio"]) || row["strCodigoPromoConvenio"].ToString() == string.Empty)
                {
                    client.strCodigoPromoConvenio = "";
                }
                else
                {
                    client.strCodigoPromoConvenio = Convert.ToString(row["strCodigoPromoConvenio"]);
                }

                if (Convert.IsDBNull(row["strCodigoPromoCampana"]) || row["strCodigoPromoCampana"].ToString() == string.Empty)
                {
                    client.strCodigoPromoCampana = "";
                }
                else
                {
                    client.strCodigoPromoCampana = Convert.ToString(row["strCodigoPromoCampana"]);
                }


                // A client is added only after all its fields are set. An exception in any row
                // ends the method with no partial list.
                list.Add(client);
            }
            // The list keeps row order, and getListCollect receives it that way when called from
            // forCollectBancolombia.
            return list;
        }

        /// <summary>
        /// Builds a PEL_TransaccionesBll for the given gym and returns its
        /// withTransactionPendingDebitAccount result for the client unchanged.
        /// </summary>
        private bool withTransaction(string clientID, int cdgimnasio)
        {
            PEL_TransaccionesBll pel = new PEL_TransaccionesBll(cdgimnasio);
            return pel.withTransactionPendingDebitAccount(clientID, cdgimnasio);
        }

        #endregion

        /// <summary>
        /// Retorna lista cuentas debito automatico
        /// </summary>
        /// <param name="gymId"></param>
        /// <param name="registrationState"></param>
        /// <returns></returns>
        public List<eDebitoAutomatico> GetListDebitAccount(int gymId, int registrationState)
        {
            // The data context is opened only to read its connection string; the query itself runs
            // on a separate SqlConnection. The using blocks dispose the context, connection,
            // command and adapter in reverse order.
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                string conexion = dbLocal.Connection.ConnectionString;
                using (SqlConnection con = new SqlConnection(conexion))
                {
                    using (SqlCommand cmd = new SqlCommand("spDebitAccount", con))
                    {
                        // In ADO.NET, a CommandTimeout of 0 means the command waits indefinitely
                        // for the procedure to finish.
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        // @action selects the "GetListDebitAccount" action on the shared
                        // spDebitAccount procedure. GetListDebitAccountClient sends the same
                        // action plus @identifi.
                        cmd.Parameters.AddWithValue("@action", "GetListDebitAccount");
                        cmd.Parameters.AddWithValue("@gymId", gymId);
                        cmd.Parameters.AddWithValue("@registrationState", registrationState);

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            // SqlDataAdapter.Fill opens a closed connection itself and closes it
                            // again when done, so no explicit Open is needed.
                            da.Fill(dt);
                            // These explicit Dispose and Close calls run before the return. The
                            // enclosing using blocks dispose the same objects again, which these
                            // ADO.NET types tolerate.
                            da.Dispose();
                            cmd.Dispose();
                            con.Close();
                            con.Dispose();
                            // The filled table goes to ConvertToEntityAutomaticDebit, and that
                            // method's list is returned as is.
                            return ConvertToEntityAutomaticDebit(dt);
                        }

                    }
                }
            }
        }


        /// <summary>
        /// Retorna lista de cuentas debito automatico por cliente
        /// </summary>
        /// <param name="gymId"></param>
        /// <param name="registrationState"></param>
        /// <returns></returns>
        public List<eDebitoAutomatico> GetListDebitAccountClient(int gymId, int registrationState, string client)
        {

            // Same call as GetListDebitAccount with the same @action, plus the client identifier
            // in @identifi. Disposal here is left entirely to the using blocks.
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                string conexion = dbLocal.Connection.ConnectionString;
                using (SqlConnection con = new SqlConnection(conexion))
                {
                    using (SqlCommand cmd = new SqlCommand("spDebitAccount", con))
                    {
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@action", "GetListDebitAccount");
                        cmd.Parameters.AddWithValue("@gymId", gymId);
                        cmd.Parameters.AddWithValue("@identifi", client);
                        cmd.Parameters.AddWithValue("@registrationState", registrationState);

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            // The result columns of spDebitAccount must match what
                            // ConvertToEntityAutomaticDebit reads, for both list methods.
                            return ConvertToEntityAutomaticDebit(dt);
                        }

                    }
                }
            }
        }




        /// <summary>
        /// Retorna la ultima cuenta inactiva de la fact si esta inactiva
        /// </summary>
        public eDebitAccount getByAccountWithoutState(int accountDebitAccountID, int gymId, string clientId)
        {
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                // Matches only inactive rows with State "FAILED" for this account, gym and client,
                // created on today's date. For example, a failure recorded yesterday gives null.
                // Rows are ordered newest first, and FirstOrDefault returns the latest match or
                // null.
                var n = (from a in dbLocal.DebitAccount
                         where a.AccountDebitAccountID == accountDebitAccountID
                         && a.cdgimnasio == gymId && a.Active == false && a.State == "FAILED" && a.ClientID == clientId && a.CreationDate.Date == DateTime.Today.Date
                         orderby a.CreationDate descending
                         select new eDebitAccount
                         {
                             // The projection copies only these nine fields. Members of
                             // eDebitAccount such as modifyUser, creationUser and the promo codes
                             // keep their defaults in the result.
                             accountDebitAccountID = a.AccountDebitAccountID,
                             active = a.Active,
                             branchID = a.BranchID,
                             cdgimnasio = a.cdgimnasio,
                             clientID = a.ClientID,
                             debitAccountID = a.DebitAccountID,
                             planID = a.PlanID,
                             referenceCollect = a.ReferenceCollect,
                             state = a.State
                         }).FirstOrDefault();

                return n;
            }
        }
        /// <summary>
        /// Consulta si esta inscrita a debito automatico 
        /// </summary>
        public bool checkAutomaticDebit(int cdgimnasio, int idPlan, string idClient)
        {
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                // Count() > 0 becomes a count query. Any active DebitAccount row for this gym and
                // client yields true, and none yields false.
                var n = dbLocal.DebitAccount.Where(a => a.cdgimnasio == cdgimnasio && a.ClientID == idClient && a.Active == true);
                if (n.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        //Consulta lo datos para la sección de suscripciones por cliente
        public List<eDebitoAutomatico> GetSuscripcionPorCliente(int gymId, string client)
        {

            // Runs spSuscripcionesMP with gym and client identifier and reuses
            // ConvertToEntityAutomaticDebit. That procedure's columns must therefore fit the same
            // converter as spDebitAccount.
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                string conexion = dbLocal.Connection.ConnectionString;
                using (SqlConnection con = new SqlConnection(conexion))
                {
                    using (SqlCommand cmd = new SqlCommand("spSuscripcionesMP", con))
                    {
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@gymId", gymId);
                        cmd.Parameters.AddWithValue("@identifi", client);

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            return ConvertToEntityAutomaticDebit(dt);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Retorna una lista de objecto => eInvoiceClient con la informacion de la facturas
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <param name="code"></param>
        /// <param name="dateCollect"></param>
        /// <returns></returns>
        private List<object> forCollectBancolombia(int cdgimnasio, DateTime dateFrom, DateTime dateTo, string code, DateTime dateCollect)
        {
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                // Widens the range to whole days. dateFrom moves to midnight, and a dateTo at
                // 10:30 becomes that day at 23:59:59. Ticks after 23:59:59.000 on the end day fall
                // outside the range.
                var C = new TimeSpan(0, 0, 0);
                var C2 = new TimeSpan(23, 59, 59);

                dateFrom = dateFrom.Date + C;
                dateTo = dateTo.Date + C2;

                string conexion = dbLocal.Connection.ConnectionString;
                using (SqlConnection con = new SqlConnection(conexion))
                {
                    using (SqlCommand cmd = new SqlCommand("spDebitAccountCollectBancolombia", con))
                    {
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        // Only the gym and the widened dates go to the procedure. code and
                        // dateCollect are used afterwards, on the mapped list.
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@initialDate", dateFrom);
                        cmd.Parameters.AddWithValue("@endDate", dateTo);

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            List<eInvoiceClient> lstInvoice = new List<eInvoiceClient>();
                            // Rows are mapped by convertDtToListInvoices, so this procedure must
                            // return every column that method indexes. The list, code, gym and
                            // collect date then go to getListCollect, whose List<object> is
                            // returned.
                            lstInvoice = convertDtToListInvoices(dt);
                            return getListCollect(lstInvoice, code, cdgimnasio, dateCollect);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Actualiza un DebitAccount
        /// </summary>
        /// <param name="DebitAccount"></param>
        public void Update(eDebitAccount debitAccount)
        {
            // The argument's debitAccountID selects the row. Its other listed fields replace the
            // stored values, and the change is then logged as movement type "U" through
            // InsertMovement.
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                DAL.DebitAccount UpdateDebitAccount = new DebitAccount();
                // FirstOrDefault yields null when no row has that id, and the throw below stops
                // the method before any field is written.
                UpdateDebitAccount = dbLocal.DebitAccount.Where(_Cuenta => _Cuenta.DebitAccountID == debitAccount.debitAccountID).FirstOrDefault();

                if (UpdateDebitAccount == null)
                {
                    //no se encontró cuenta actualizar
                    throw new Exception("No se encontró cuenta actualizar");
                }

                eDebitAccountMovement eDebitAccountMovement = new eDebitAccountMovement();
                // movementsBll is built with the gym stored before the update. InsertMovement
                // later receives UpdateDebitAccount.cdgimnasio after it has been overwritten, so
                // the two differ only when the caller changes the gym.
                MovementsBll movementsBll = new MovementsBll(UpdateDebitAccount.cdgimnasio);
                ConvertEntityToJSON<eDebitAccountMovement> _convertJSON = new ConvertEntityToJSON<eDebitAccountMovement>();
                string oldValue = "";
                // Takes the pre-update snapshot inside a try. If getEntityWithoutFK throws,
                // eDebitAccountMovement stays a fresh empty instance.
                try
                {
                    eDebitAccountMovement = eDebitAccountMovement.getEntityWithoutFK(UpdateDebitAccount);
                    oldValue = _convertJSON.GetJSONFromEntity(eDebitAccountMovement);
                }
                catch
                {
                }
                // This serialization sits outside the try, so an exception here propagates before
                // any field changes or SubmitChanges.
                oldValue = _convertJSON.GetJSONFromEntity(eDebitAccountMovement);

                // Each listed field is overwritten from the argument, nulls included.
                // CreationDate, CreationUser and the promo codes keep their stored values, and
                // ModifyDate is set to the local server time.
                UpdateDebitAccount.cdgimnasio = debitAccount.cdgimnasio;
                UpdateDebitAccount.ClientID = debitAccount.clientID;
                UpdateDebitAccount.PlanID = debitAccount.planID;
                UpdateDebitAccount.BranchID = debitAccount.branchID;
                UpdateDebitAccount.State = debitAccount.state;
                UpdateDebitAccount.AccountDebitAccountID = debitAccount.accountDebitAccountID;
                UpdateDebitAccount.ModifyDate = DateTime.Now;
                UpdateDebitAccount.ModifyUser = debitAccount.modifyUser;
                UpdateDebitAccount.Active = debitAccount.active;
                UpdateDebitAccount.ReferenceCollect = debitAccount.referenceCollect;

                // Changes are persisted before the movement is logged, so a logging failure
                // afterwards cannot undo the update.
                dbLocal.SubmitChanges();

                // The post-update snapshot and movement insert run in a try with an empty catch.
                // The update therefore counts as done even when no movement is recorded.
                try
                {
                    eDebitAccountMovement = eDebitAccountMovement.getEntityWithoutFK(UpdateDebitAccount);
                    string newValue = _convertJSON.GetJSONFromEntity(eDebitAccountMovement);
                    movementsBll.InsertMovement("DebitAccount", "Débito a tu cuenta", "U", UpdateDebitAccount.cdgimnasio, oldValue, newValue);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same steps and field rules as Update. The only difference is that the movement is
        /// written with InsertMovement_cliente instead of InsertMovement.
        /// </summary>
        public void Update_SesionCliente(eDebitAccount debitAccount)
        {
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                DAL.DebitAccount UpdateDebitAccount = new DebitAccount();
                UpdateDebitAccount = dbLocal.DebitAccount.Where(_Cuenta => _Cuenta.DebitAccountID == debitAccount.debitAccountID).FirstOrDefault();

                if (UpdateDebitAccount == null)
                {
                    //no se encontró cuenta actualizar
                    throw new Exception("No se encontró cuenta actualizar");
                }

                eDebitAccountMovement eDebitAccountMovement = new eDebitAccountMovement();
                MovementsBll movementsBll = new MovementsBll(UpdateDebitAccount.cdgimnasio);
                ConvertEntityToJSON<eDebitAccountMovement> _convertJSON = new ConvertEntityToJSON<eDebitAccountMovement>();
                string oldValue = "";
                try
                {
                    eDebitAccountMovement = eDebitAccountMovement.getEntityWithoutFK(UpdateDebitAccount);
                    oldValue = _convertJSON.GetJSONFromEntity(eDebitAccountMovement);
                }
                catch
                {
                }
                oldValue = _convertJSON.GetJSONFromEntity(eDebitAccountMovement);

                UpdateDebitAccount.cdgimnasio = debitAccount.cdgimnasio;
                UpdateDebitAccount.ClientID = debitAccount.clientID;
                UpdateDebitAccount.PlanID = debitAccount.planID;
                UpdateDebitAccount.BranchID = debitAccount.branchID;
                UpdateDebitAccount.State = debitAccount.state;
                UpdateDebitAccount.AccountDebitAccountID = debitAccount.accountDebitAccountID;
                UpdateDebitAccount.ModifyDate = DateTime.Now;
                UpdateDebitAccount.ModifyUser = debitAccount.modifyUser;
                UpdateDebitAccount.Active = debitAccount.active;
                UpdateDebitAccount.ReferenceCollect = debitAccount.referenceCollect;

                dbLocal.SubmitChanges();

                try
                {
                    eDebitAccountMovement = eDebitAccountMovement.getEntityWithoutFK(UpdateDebitAccount);
                    string newValue = _convertJSON.GetJSONFromEntity(eDebitAccountMovement);
                    movementsBll.InsertMovement_cliente("DebitAccount", "Débito a tu cuenta", "U", UpdateDebitAccount.cdgimnasio, oldValue, newValue);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same steps and field rules as Update, including InsertMovement with type "U". It also
        /// throws when no row matches debitAccountID.
        /// </summary>
        public void Update_DebitAccount_DebitosAutomaticos(eDebitAccount debitAccount)
        {
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                DebitAccount UpdateDebitAccount = new DebitAccount();
                UpdateDebitAccount = dbLocal.DebitAccount.Where(_Cuenta => _Cuenta.DebitAccountID == debitAccount.debitAccountID).FirstOrDefault();

                if (UpdateDebitAccount == null)
                {
                    //no se encontró cuenta actualizar
                    throw new Exception("No se encontró cuenta actualizar");
                }

                eDebitAccountMovement eDebitAccountMovement = new eDebitAccountMovement();
                MovementsBll movementsBll = new MovementsBll(UpdateDebitAccount.cdgimnasio);
                ConvertEntityToJSON<eDebitAccountMovement> _convertJSON = new ConvertEntityToJSON<eDebitAccountMovement>();
                string oldValue = "";
                try
                {
                    eDebitAccountMovement = eDebitAccountMovement.getEntityWithoutFK(UpdateDebitAccount);
                    oldValue = _convertJSON.GetJSONFromEntity(eDebitAccountMovement);
                }
                catch
                {
                }
                oldValue = _convertJSON.GetJSONFromEntity(eDebitAccountMovement);

                UpdateDebitAccount.cdgimnasio = debitAccount.cdgimnasio;
                UpdateDebitAccount.ClientID = debitAccount.clientID;
                UpdateDebitAccount.PlanID = debitAccount.planID;
                UpdateDebitAccount.BranchID = debitAccount.branchID;
                UpdateDebitAccount.State = debitAccount.state;
                UpdateDebitAccount.AccountDebitAccountID = debitAccount.accountDebitAccountID;
                UpdateDebitAccount.ModifyDate = DateTime.Now;
                UpdateDebitAccount.ModifyUser = debitAccount.modifyUser;
                UpdateDebitAccount.Active = debitAccount.active;
                UpdateDebitAccount.ReferenceCollect = debitAccount.referenceCollect;

                dbLocal.SubmitChanges();

                try
                {
                    eDebitAccountMovement = eDebitAccountMovement.getEntityWithoutFK(UpdateDebitAccount);
                    string newValue = _convertJSON.GetJSONFromEntity(eDebitAccountMovement);
                    movementsBll.InsertMovement("DebitAccount", "Débito a tu cuenta", "U", UpdateDebitAccount.cdgimnasio, oldValue, newValue);
                }
                catch
                {
                }
            }
        }




        /// <summary>
        /// Inserta un DebitAccount
        /// </summary>
        /// <param name="DebitAccount"></param>
        public void Insert(eDebitAccount debitAccount)
        {
            // Creates a DebitAccount from the argument with CreationDate set to the local time.
            // ModifyDate, ModifyUser and ReferenceCollect are not set here.
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                DAL.DebitAccount NewDebitAccount = new DebitAccount();
                NewDebitAccount.cdgimnasio = debitAccount.cdgimnasio;
                NewDebitAccount.ClientID = debitAccount.clientID;
                NewDebitAccount.PlanID = debitAccount.planID;
                NewDebitAccount.BranchID = debitAccount.branchID;
                NewDebitAccount.State = debitAccount.state;
                NewDebitAccount.AccountDebitAccountID = debitAccount.accountDebitAccountID;
                NewDebitAccount.CreationDate = DateTime.Now;
                NewDebitAccount.CreationUser = debitAccount.creationUser;
                NewDebitAccount.Active = debitAccount.active;
                NewDebitAccount.strCodigoPromoActividad = debitAccount.strCodigoPromoActividad;
                NewDebitAccount.strCodigoPromoConvenio = debitAccount.strCodigoPromoConvenio;
                NewDebitAccount.strCodigoPromoCampana = debitAccount.strCodigoPromoCampana;

                dbLocal.DebitAccount.InsertOnSubmit(NewDebitAccount);
                // The row is persisted first, and the movement below is written only after this
                // SubmitChanges succeeds.
                dbLocal.SubmitChanges();

                eDebitAccountMovement eFacturaMora = new eDebitAccountMovement();
                eFacturaMora = eFacturaMora.getEntityWithoutFK(NewDebitAccount);
                MovementsBll movementsBll = new MovementsBll(NewDebitAccount.cdgimnasio);
                ConvertEntityToJSON<eDebitAccountMovement> _convertJSON = new ConvertEntityToJSON<eDebitAccountMovement>();
                // oldValue and newValue both come from the same inserted row, so for an insert the
                // two snapshots are equal. No try surrounds this logging, so a failure throws
                // after the row is already saved.
                string oldValue = _convertJSON.GetJSONFromEntity(eFacturaMora);
                eFacturaMora = eFacturaMora.getEntityWithoutFK(NewDebitAccount);
                string newValue = _convertJSON.GetJSONFromEntity(eFacturaMora);
                movementsBll.InsertMovement("DebitAccount", "Débito a tu cuenta", "I", NewDebitAccount.cdgimnasio, oldValue, newValue);
            }
        }

        /// <summary>
        /// Same as Insert, except the "I" movement is written through InsertMovement_cliente.
        /// </summary>
        public void Insert_SesionClientes(eDebitAccount debitAccount)
        {
            using (AbstractEntityDataContext dbLocal = instanciaOBJCn())
            {
                DAL.DebitAccount NewDebitAccount = new DebitAccount();
                NewDebitAccount.cdgimnasio = debitAccount.cdgimnasio;
                NewDebitAccount.ClientID = debitAccount.clientID;
                NewDebitAccount.PlanID = debitAccount.planID;
                NewDebitAccount.BranchID = debitAccount.branchID;
                NewDebitAccount.State = debitAccount.state;
                NewDebitAccount.AccountDebitAccountID = debitAccount.accountDebitAccountID;
                NewDebitAccount.CreationDate = DateTime.Now;
                NewDebitAccount.CreationUser = debitAccount.creationUser;
                NewDebitAccount.Active = debitAccount.active;
                NewDebitAccount.strCodigoPromoActividad = debitAccount.strCodigoPromoActividad;
                NewDebitAccount.strCodigoPromoConvenio = debitAccount.strCodigoPromoConvenio;
                NewDebitAccount.strCodigoPromoCampana = debitAccount.strCodigoPromoCampana;

                dbLocal.DebitAccount.InsertOnSubmit(NewDebitAccount);
                dbLocal.SubmitChanges();

                eDebitAccountMovement eFacturaMora = new eDebitAccountMovement();
                eFacturaMora = eFacturaMora.getEntityWithoutFK(NewDebitAccount);
                MovementsBll movementsBll = new MovementsBll(NewDebitAccount.cdgimnasio);
                ConvertEntityToJSON<eDebitAccountMovement> _convertJSON = new ConvertEntityToJSON<eDebitAccountMovement>();
                string oldValue = _convertJSON.GetJSONFromEntity(eFacturaMora);
                eFacturaMora = eFacturaMora.getEntityWithoutFK(NewDebitAccount);
                string newValue = _convertJSON.GetJSONFromEntity(eFacturaMora);
                movementsBll.InsertMovement_cliente("DebitAccount", "Débito a tu cuenta", "I", NewDebitAccount.cdgimnasio, oldValue, newValue);
            }
        }

        /// <summary>
        /// Deactivates every account that getAccountsByClient returns for the client and gym, with
        /// modifyUser set to the client id, and saves each one through Update. Each Update opens
        /// its own context and SubmitChanges, so an exception partway leaves earlier accounts
        /// already deactivated. An empty list does nothing.
        /// </summary>
        public void deleteByClient(string clientID, int cdgimnasio)
        {
            List<eDebitAccount> listDebitAccounts = new List<eDebitAccount>();
            listDebitAccounts = getAccountsByClient(clientID, cdgimnasio);
            foreach (eDebitAccount debit in listDebitAccounts)
            {
                // Each account is deactivated rather than deleted. Update copies all of its listed
                // fields back, so the row's other values stay as getAccountsByClient returned
                // them.
                debit.modifyUser = clientID;
                debit.active = false;
                Update(debit);
            }

        }



        /// <summary>
        /// Same soft delete as deleteByClient, but each account goes through Update_SesionCliente,
        /// so its movements are written with InsertMovement_cliente.
        /// </summary>
        public void deleteByClient_SesionCliente(string clientID, int cdgimnasio)
        {
            List<eDebitAccount> listDebitAccounts = new List<eDebitAccount>();
            listDebitAccounts = getAccountsByClient(clientID, cdgimnasio);
            foreach (eDebitAccount debit in listDebitAccounts)
            {
                debit.modifyUser = clientID;
                debit.active = false;
                Update_SesionCliente(debit);
            }

        }

    }
}
