/*
 * Turns the results of SQL Server stored procedures into lists of eGeneralReports for reports on
 * annulled invoices, suspended plans, paid and pending credits, obtained or renewed plans and
 * current courtesy plans, and also fetches a discount table. Each public Get method calls a
 * private DataTable method. That method takes the connection string from instanciaOBJCn(), opens
 * its own SqlConnection, runs one named procedure with gym, branch and report filters, and loads
 * the whole result into memory. The public method then maps each row by column name, turning blank
 * or DBNull numbers into 0 and most blank dates into empty strings. It returns null rather than an
 * empty list when no rows came back. Calls share no state beyond the connection string, and the
 * only required order is fetch first, then map.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public partial class InformeBll
    {
        /// <summary>
        /// Runs spRptDiscounts for one gym and branch over a date range, filtered by company and
        /// ddlcomercialEmpleado, and returns the rows as a DataTable. Its columns come from the
        /// procedure's result set, so any code reading them must match those names exactly.
        /// </summary>
        private DataTable GetDiscountsDataTable(int gymId, int branchId, DateTime startDate, DateTime endDate, string company, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // instanciaOBJCn() is used only to read a connection string. The query itself runs on
            // the separate SqlConnection opened below, and the outer using disposes the object
            // once the table has been returned.
            using (var dc = instanciaOBJCn())
            {
                string connectionString = dc.Connection.ConnectionString;
                string nombreProcedimientoAlmacenado = "spRptDiscounts";
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    // The connection is opened before the command is built because ExecuteReader
                    // needs an open connection.
                    con.Open();
                    DataTable dt = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }
                    using (SqlCommand cmd = new SqlCommand(nombreProcedimientoAlmacenado, con))
                    {
                        // With CommandType.StoredProcedure, the command text is a procedure name
                        // and parameters are bound by name. The order of the Add calls therefore
                        // does not matter, but each name must match a parameter the procedure
                        // declares.
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 means no time limit, so a wide date range blocks
                        // the caller until the server finishes. Commands that leave this unset
                        // keep the ADO.NET default of 30 seconds.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        cmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        cmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        cmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        // No size is given for @company, so SqlClient sizes the parameter from the
                        // string passed in.
                        cmd.Parameters.Add("@company", SqlDbType.VarChar).Value = company;
                        // The size of 100 caps what is sent; SqlClient truncates a longer value to
                        // 100 characters before the call.
                        cmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;
                        
                        // ExecuteReader followed by DataTable.Load reads the full result into
                        // memory and builds the table's columns from the reader's schema, so the
                        // table stays usable after the connection closes.
                        SqlDataReader rd = cmd.ExecuteReader();
                        dt.Load(rd);
                        con.Dispose();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the annulled-invoice report with one eGeneralReports per row of
        /// spRptAnnulledInvoices. Each row carries the invoice number, purchase and annulment
        /// dates, value, reason, the selling and annulling users, plan, branch and plan type. It
        /// returns null, not an empty list, when no rows come back, so callers must test for null.
        /// </summary>
        public List<NorriVo.Core.Entidades.eGeneralReports> GetAnnulledInvoices(int gymId, int branchId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            List<NorriVo.Core.Entidades.eGeneralReports> discounts = new List<NorriVo.Core.Entidades.eGeneralReports>();
            DataTable dt = new DataTable();
            dt = GetAnnulledInvoicesDataTable(gymId, branchId, startDate, endDate, ddlcomercialEmpleado, IdentificacionUsuario);
            // A null table or one with no rows skips mapping entirely and yields null.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    NorriVo.Core.Entidades.eGeneralReports dis = new NorriVo.Core.Entidades.eGeneralReports();
                    // DBNull.ToString() gives an empty string, so a null invoice number becomes 0.
                    // A non-empty value that is not a whole number makes Convert.ToInt32 throw,
                    // which aborts the whole report.
                    dis.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                    // Dates become yyyy/MM/dd text. In .NET format strings the slash is the
                    // current culture's date separator, so the output can differ between machines.
                    // A null date stays an empty string instead of becoming a default date.
                    dis.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                    dis.clientId = dr["plusu_identifi_cliente"].ToString();
                    dis.clientName = dr["Nombre"].ToString();
                    dis.invoiceValue = dr["Valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["Valor"].ToString());
                    dis.userName = dr["Usuario"].ToString();
                    dis.reason = dr["plusu_descripc_anulada"].ToString();
                    dis.nulledDate = dr["plusu_fecha_anulada"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_anulada"]).ToString("yyyy/MM/dd");
                    dis.nulledUser = dr["UsrAnula"].ToString();
                    dis.planName = dr["pla_descripc"].ToString();
                    dis.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    dis.branchName = dr["suc_strNombre"].ToString();
                    dis.tipoPlan = dr["tipoPlan"].ToString();

                    discounts.Add(dis);
                }
                if (discounts.Count > 0) { return discounts; }
                else { return null;}
            }
            else { return null;}
        }
        /// <summary>
        /// Runs spRptAnnulledInvoices with gym, branch, date range and the ddlcomercialEmpleado
        /// filter. It sets no CommandTimeout, so the default limit applies.
        /// </summary>
        private DataTable GetAnnulledInvoicesDataTable(int gymId, int branchId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (var dc = instanciaOBJCn())
            {
                string connectionString = dc.Connection.ConnectionString;
                string nombreProcedimientoAlmacenado = "spRptAnnulledInvoices";
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    DataTable dt = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }
                    using (SqlCommand cmd = new SqlCommand(nombreProcedimientoAlmacenado, con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        cmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        cmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        cmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        cmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;

                        SqlDataReader rd = cmd.ExecuteReader();
                        dt.Load(rd);
                        con.Dispose();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the suspended-plan report from spRptSuspendedPlans. Each row carries document
        /// type, invoice number, suspension reason, suspension start and end dates, client, plan,
        /// branch and plan classification. No dates are passed, so the rows returned depend only on
        /// gym, branch, the ddlcomercialEmpleado filter and the procedure itself.
        /// </summary>
        public List<NorriVo.Core.Entidades.eGeneralReports> GetSuspendedPlans(int gymId, int branchId, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            List<NorriVo.Core.Entidades.eGeneralReports> suspendedPlans = new List<NorriVo.Core.Entidades.eGeneralReports>();
            DataTable dt = new DataTable();
            dt = GetSuspendedPlansDataTable(gymId, branchId, ddlcomercialEmpleado, IdentificacionUsuario);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    NorriVo.Core.Entidades.eGeneralReports gnRpt = new NorriVo.Core.Entidades.eGeneralReports();
                    gnRpt.documentType = dr["Tipo"].ToString();
                    gnRpt.invoiceId = dr["num_fac_con"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["num_fac_con"].ToString());
                    gnRpt.reason = dr["desc_mot_cong"].ToString();
                    // The start and end dates are checked separately, so a row with a start date
                    // but no end date gets an empty endDateSuspend.
                    gnRpt.startDateSuspend = dr["fec_ini_con"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["fec_ini_con"]).ToString("yyyy/MM/dd");
                    gnRpt.endDateSuspend = dr["fec_ter_con"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["fec_ter_con"]).ToString("yyyy/MM/dd");
                    gnRpt.clientId = dr["plusu_identifi_cliente"].ToString();
                    gnRpt.clientName = dr["Nombre"].ToString();
                    gnRpt.planName = dr["pla_descripc"].ToString();
                    gnRpt.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    gnRpt.branchName = dr["suc_strNombre"].ToString();
                    gnRpt.planClassification = dr["strClasificacionPlan"].ToString();

                    suspendedPlans.Add(gnRpt);
                }
                if (suspendedPlans.Count > 0) { return suspendedPlans; }
                else { return null; }
            }
            else { return null; }
        }

        /// <summary>
        /// Sends only gym, branch and ddlcomercialEmpleado; this procedure receives no date
        /// parameters.
        /// </summary>
        private DataTable GetSuspendedPlansDataTable(int gymId, int branchId, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (var dc = instanciaOBJCn())
            {
                string connectionString = dc.Connection.ConnectionString;
                string nombreProcedimientoAlmacenado = "spRptSuspendedPlans";
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    DataTable dt = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }
                    using (SqlCommand cmd = new SqlCommand(nombreProcedimientoAlmacenado, con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        cmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        cmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;

                        SqlDataReader rd = cmd.ExecuteReader();
                        dt.Load(rd);
                        con.Dispose();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the paid-credits report from spRptPaidCredits. Each row carries client and phone,
        /// invoice, payment date, amount, branch, user, purchase date, payment description and
        /// cantPagados. An empty or "0" clientId selects all clients through the bounds built in
        /// GetPaidCreditsDataTable. Once rows exist, the list is returned directly.
        /// </summary>
        public List<NorriVo.Core.Entidades.eGeneralReports> GetPaidCredits(int gymId, int branchId, string clientId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            List<NorriVo.Core.Entidades.eGeneralReports> paidCredits = new List<NorriVo.Core.Entidades.eGeneralReports>();
            DataTable dtPaidCredits = new DataTable();
            dtPaidCredits = GetPaidCreditsDataTable(gymId, branchId, clientId, startDate, endDate, ddlcomercialEmpleado, IdentificacionUsuario);
            if (dtPaidCredits != null && dtPaidCredits.Rows.Count > 0)
            {
                foreach (DataRow dr in dtPaidCredits.Rows)
                {
                    NorriVo.Core.Entidades.eGeneralReports gnRpt = new NorriVo.Core.Entidades.eGeneralReports();
                    gnRpt.clientId = dr["cre_identifi"].ToString();
                    gnRpt.clientName = dr["Nombre"].ToString();
                    gnRpt.phone = dr["cli_telefono"].ToString();
                    gnRpt.invoiceId = dr["cre_factura"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["cre_factura"].ToString());
                    gnRpt.creditPaidDate = dr["pag_fecha"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["pag_fecha"]).ToString("yyyy/MM/dd");
                    // creditValue takes det_pag_val_abo for this row; a blank value becomes 0.
                    gnRpt.creditValue = dr["det_pag_val_abo"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["det_pag_val_abo"].ToString());
                    gnRpt.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    gnRpt.branchName = dr["suc_strNombre"].ToString();
                    gnRpt.userName = dr["Usuario"].ToString();
                    // Unlike the other dates, plusu_fecha_compra has no blank check. Every row
                    // from this procedure must therefore carry a purchase date, because
                    // Convert.ToDateTime on DBNull throws InvalidCastException and ends the
                    // mapping.
                    gnRpt.datePurchase = Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                    gnRpt.descPay = dr["pag_descrip"].ToString();
                    // cantPagados is kept as text, exactly as the procedure returns it.
                    gnRpt.cantPay = dr["cantPagados"].ToString();

                    paidCredits.Add(gnRpt);
                }
                return paidCredits;
            }
            else
                return null;
        }

        private DataTable GetPaidCreditsDataTable(int gymId, int branchId, string clientId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (var dc = instanciaOBJCn())
            {
                string connectionString = dc.Connection.ConnectionString;
                string nombreProcedimientoAlmacenado = "spRptPaidCredits";
                string userInit = String.Empty;
                string userEnd = String.Empty;

                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    DataTable dt = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    // A null, empty or "0" clientId widens the bounds to twelve zeros through
                    // twelve nines; any other id is sent as both bounds. For example, clientId
                    // "1034" sends "1034" and "1034", while "0" sends "000000000000" and
                    // "999999999999".
                    if (String.IsNullOrEmpty(clientId) || clientId == "0")
                    {
                        userInit = "000000000000";
                        userEnd = "999999999999";
                    }
                    else
                    {
                        userInit = clientId;
                        userEnd = clientId;
                    }

                    using (SqlCommand cmd = new SqlCommand(nombreProcedimientoAlmacenado, con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        cmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        // Both bounds are VarChar(20). The twelve-character defaults fit, but an
                        // id longer than 20 characters is cut to its first 20.
                        cmd.Parameters.Add("@strUsuarioInicial", SqlDbType.VarChar, 20).Value = userInit;
                        cmd.Parameters.Add("@strUsuarioFinal", SqlDbType.VarChar, 20).Value = userEnd;
                        cmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        cmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        cmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;

                        SqlDataReader rd = cmd.ExecuteReader();
                        dt.Load(rd);
                        con.Dispose();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the pending-credits report from spRptPendingCredits. Each row carries invoice,
        /// value, credit date, the client's phone, cell phone, email and address, and the branch.
        /// The clientId rule matches the paid-credits report, and the method returns null when
        /// nothing comes back.
        /// </summary>
        public List<NorriVo.Core.Entidades.eGeneralReports> GetPendingCredits(int gymId, int branchId, string clientId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            List<NorriVo.Core.Entidades.eGeneralReports> payments = new List<NorriVo.Core.Entidades.eGeneralReports>();
            DataTable dtPendingCredits = new DataTable();
            dtPendingCredits = GetPendingCreditsDataTable(gymId, branchId, clientId, startDate, endDate, ddlcomercialEmpleado, IdentificacionUsuario);
            if (dtPendingCredits != null && dtPendingCredits.Rows.Count > 0)
            {
                foreach (DataRow dr in dtPendingCredits.Rows)
                {
                    NorriVo.Core.Entidades.eGeneralReports gnRpt = new NorriVo.Core.Entidades.eGeneralReports();
                    gnRpt.invoiceId = dr["cre_factura"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["cre_factura"].ToString());
                    // Here creditValue is read from a column named Valor, while the paid report
                    // fills the same field from det_pag_val_abo.
                    gnRpt.creditValue = dr["Valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["Valor"].ToString());
                    gnRpt.clientId = dr["cre_identifi"].ToString();
                    gnRpt.creditDate = dr["cre_fecha"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["cre_fecha"]).ToString("yyyy/MM/dd");
                    gnRpt.clientName = dr["Nombre"].ToString();
                    gnRpt.phone = dr["cli_telefono"].ToString();
                    gnRpt.cellPhone = dr["cli_celular"].ToString();
                    gnRpt.clientEmail = dr["cli_mail"].ToString();
                    gnRpt.address = dr["cli_direccio"].ToString();
                    gnRpt.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    gnRpt.branchName = dr["suc_strNombre"].ToString();

                    payments.Add(gnRpt);
                }
                return payments;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds the same client bounds and parameter set as GetPaidCreditsDataTable, but calls
        /// spRptPendingCredits and keeps the default command timeout.
        /// </summary>
        private DataTable GetPendingCreditsDataTable(int gymId, int branchId, string clientId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (var dc = instanciaOBJCn())
            {
                string connectionString = dc.Connection.ConnectionString;
                string nombreProcedimientoAlmacenado = "spRptPendingCredits";
                string userInit = String.Empty;
                string userEnd = String.Empty;

                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    DataTable dt = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    // A null, empty or "0" id selects the full twelve-digit range; anything else
                    // becomes a one-value range.
                    if (String.IsNullOrEmpty(clientId) || clientId == "0")
                    {
                        userInit = "000000000000";
                        userEnd = "999999999999";
                    }
                    else
                    {
                        userInit = clientId;
                        userEnd = clientId;
                    }

                    using (SqlCommand cmd = new SqlCommand(nombreProcedimientoAlmacenado, con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        cmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        cmd.Parameters.Add("@strUsuarioInicial", SqlDbType.VarChar, 20).Value = userInit;
                        cmd.Parameters.Add("@strUsuarioFinal", SqlDbType.VarChar, 20).Value = userEnd;
                        cmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        cmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        cmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;

                        SqlDataReader rd = cmd.ExecuteReader();
                        dt.Load(rd);
                        con.Dispose();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the report of plans obtained or renewed by clients from
        /// spRptClientObtainedRenewedPlans. Each row carries document type, invoice, client,
        /// purchase, start and expiry dates, plan, classification and branch. The client name is
        /// read from a column named Cliente, not Nombre as in the other reports.
        /// </summary>
        public List<NorriVo.Core.Entidades.eGeneralReports> GetClientObtainedRenewedPlans(int gymId, int branchId, string clientId,
            DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            List<NorriVo.Core.Entidades.eGeneralReports> invoices = new List<NorriVo.Core.Entidades.eGeneralReports>();
            DataTable dtInvoices = new DataTable();
            dtInvoices = GetClientObtainedRenewedPlansDataTable(gymId, branchId, clientId, startDate, endDate, ddlcomercialEmpleado, IdentificacionUsuario);
            if (dtInvoices != null && dtInvoices.Rows.Count > 0)
            {
                foreach (DataRow dr in dtInvoices.Rows)
                {
                    NorriVo.Core.Entidades.eGeneralReports invoice = new NorriVo.Core.Entidades.eGeneralReports();
                    invoice.documentType = dr["Tipo"].ToString();
                    invoice.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                    invoice.clientId = dr["plusu_identifi_cliente"].ToString();
                    invoice.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                    invoice.clientName = dr["Cliente"].ToString();
                    invoice.planName = dr["pla_descripc"].ToString();
                    // plusu_fecha_inicio and plusu_fecha_vcto fill strStartDate and strEndDate,
                    // and each blank date stays empty independently of the other.
                    invoice.strStartDate = dr["plusu_fecha_inicio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_inicio"]).ToString("yyyy/MM/dd");
                    invoice.strEndDate = dr["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_vcto"]).ToString("yyyy/MM/dd");
                    invoice.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    invoice.branchName = dr["suc_strNombre"].ToString();
                    invoice.planClassification = dr["strClasificacionPlan"].ToString();

                    invoices.Add(invoice);
                }
                return invoices;
            }
            else
                return null;
        }

        /// <summary>
        /// Runs spRptClientObtainedRenewedPlans with the same gym, branch, client-bound, date-range
        /// and ddlcomercialEmpleado parameters as the credit queries, and with the default timeout.
        /// </summary>
        private DataTable GetClientObtainedRenewedPlansDataTable(int gymId, int branchId, string clientId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (var dc = instanciaOBJCn())
            {
                string connectionString = dc.Connection.ConnectionString;
                string nombreProcedimientoAlmacenado = "spRptClientObtainedRenewedPlans";
                string userInit = String.Empty;
                string userEnd = String.Empty;

                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    DataTable dt = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    // A blank or "0" clientId covers every id from twelve zeros to twelve nines;
                    // otherwise both bounds equal the given id.
                    if (String.IsNullOrEmpty(clientId) || clientId == "0")
                    {
                        userInit = "000000000000";
                        userEnd = "999999999999";
                    }
                    else
                    {
                        userInit = clientId;
                        userEnd = clientId;
                    }

                    using (SqlCommand cmd = new SqlCommand(nombreProcedimientoAlmacenado, con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        cmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        cmd.Parameters.Add("@strUsuarioInicial", SqlDbType.VarChar, 20).Value = userInit;
                        cmd.Parameters.Add("@strUsuarioFinal", SqlDbType.VarChar, 20).Value = userEnd;
                        cmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        cmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        cmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;

                        SqlDataReader rd = cmd.ExecuteReader();
                        dt.Load(rd);
                        con.Dispose();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the current-courtesy report from spRptClientsVigentCourtesy using only gym,
        /// branch and date range. It maps plan code and name, client, purchase, start and expiry
        /// dates, user, email and branch, and returns null when no rows come back.
        /// </summary>
        public List<NorriVo.Core.Entidades.eGeneralReports> GetClientsVigentCourtesy(int gymId, int branchId, DateTime startDate, DateTime endDate)
        {
            List<NorriVo.Core.Entidades.eGeneralReports> clients = new List<NorriVo.Core.Entidades.eGeneralReports>();
            DataTable dt = new DataTable();
            dt = GetClientsVigentCourtesyDataTable(gymId, branchId, startDate, endDate);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    NorriVo.Core.Entidades.eGeneralReports client = new NorriVo.Core.Entidades.eGeneralReports();
                    // A blank plan code becomes 0, so a caller cannot tell a missing code from a
                    // stored code of 0.
                    client.planId = dr["plusu_codigo_plan"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_codigo_plan"].ToString());
                    client.planName = dr["pla_descripc"].ToString();
                    client.clientId = dr["plusu_identifi_cliente"].ToString();
                    client.clientName = dr["Nombre"].ToString();
                    client.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                    client.strStartDate = dr["plusu_fecha_inicio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_inicio"]).ToString("yyyy/MM/dd");
                    client.strEndDate = dr["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_vcto"]).ToString("yyyy/MM/dd");
                    client.userName = dr["Usuario"].ToString();
                    client.clientEmail = dr["cli_mail"].ToString();
                    client.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    client.branchName = dr["suc_strNombre"].ToString();

                    clients.Add(client);
                }
                if (clients.Count > 0) { return clients; }
                else { return null; }
            }
            else { return null; }
        }

        /// <summary>
        /// Variant of GetClientsVigentCourtesy that also sends a client identifier and the
        /// ddlcomercialEmpleado filter to the same procedure, and additionally reads the cell
        /// phone. Neither identifi nor ddlcomercialEmpleado may be null, because the query method
        /// trims both before sending.
        /// </summary>
        public List<NorriVo.Core.Entidades.eGeneralReports> GetClientsVigentCourtesyClient(int gymId, int branchId, DateTime startDate, DateTime endDate, string identifi, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            List<NorriVo.Core.Entidades.eGeneralReports> clients = new List<NorriVo.Core.Entidades.eGeneralReports>();
            DataTable dt = new DataTable();
            // Calls GetClientsVigentCourtesyDataTable2 rather than the four-parameter method, so
            // the two extra filters reach the procedure.
            dt = GetClientsVigentCourtesyDataTable2(gymId, branchId, startDate, endDate, identifi, ddlcomercialEmpleado, IdentificacionUsuario);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    NorriVo.Core.Entidades.eGeneralReports client = new NorriVo.Core.Entidades.eGeneralReports();
                    client.planId = dr["plusu_codigo_plan"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_codigo_plan"].ToString());
                    client.planName = dr["pla_descripc"].ToString();
                    client.clientId = dr["plusu_identifi_cliente"].ToString();
                    client.clientName = dr["Nombre"].ToString();
                    // Only this variant reads Telefono_Celular, so its result rows must include
                    // that column; the DataRow indexer throws ArgumentException for a missing
                    // column name.
                    client.cellPhone = dr["Telefono_Celular"].ToString();
                    client.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                    client.strStartDate = dr["plusu_fecha_inicio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_inicio"]).ToString("yyyy/MM/dd");
                    client.strEndDate = dr["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_vcto"]).ToString("yyyy/MM/dd");
                    client.userName = dr["Usuario"].ToString();
                    client.clientEmail = dr["cli_mail"].ToString();
                    client.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    client.branchName = dr["suc_strNombre"].ToString();

                    clients.Add(client);
                }
                if (clients.Count > 0) { return clients; }
                else { return null; }
            }
            else { return null; }
        }

        /// <summary>
        /// Sends four parameters to spRptClientsVigentCourtesy: gym, branch and the two dates, with
        /// no client or employee filter.
        /// </summary>
        private DataTable GetClientsVigentCourtesyDataTable(int gymId, int branchId, DateTime startDate, DateTime endDate)
        {
            using (var dc = instanciaOBJCn())
            {
                string connectionString = dc.Connection.ConnectionString;
                string nombreProcedimientoAlmacenado = "spRptClientsVigentCourtesy";
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    DataTable dt = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    using (SqlCommand cmd = new SqlCommand(nombreProcedimientoAlmacenado, con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        cmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        cmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        cmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;

                        SqlDataReader rd = cmd.ExecuteReader();
                        dt.Load(rd);
                        con.Dispose();
                        return dt;
                    }
                }
            }
        }

        private DataTable GetClientsVigentCourtesyDataTable2(int gymId, int branchId, DateTime startDate, DateTime endDate, string identifi, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (var dc = instanciaOBJCn())
            {
                string connectionString = dc.Connection.ConnectionString;
                string nombreProcedimientoAlmacenado = "spRptClientsVigentCourtesy";
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    DataTable dt = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    using (SqlCommand cmd = new SqlCommand(nombreProcedimientoAlmacenado, con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        cmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        cmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        cmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        // Both strings are trimmed before sending, so surrounding spaces do not
                        // reach the procedure. A null value makes Trim throw
                        // NullReferenceException before the query runs. With no size given,
                        // SqlClient sizes each parameter from the trimmed text, so the
                        // 100-character cap used elsewhere does not apply here.
                        cmd.Parameters.Add("@identifi", SqlDbType.VarChar).Value = identifi.Trim();
                        cmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar).Value = ddlcomercialEmpleado.Trim();

                        SqlDataReader rd = cmd.ExecuteReader();
                        dt.Load(rd);
                        con.Dispose();
                        return dt;
                    }
                }
            }
        }
    }
}
