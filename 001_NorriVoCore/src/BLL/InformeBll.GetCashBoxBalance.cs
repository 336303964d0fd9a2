/*
 * Builds gym report objects from SQL Server stored procedures. Each public method calls a
 * companion method, which opens its own SqlConnection from the connection string of the context
 * returned by instanciaOBJCn, runs one named procedure with gym, branch, date and filter
 * parameters, and returns the raw rows. The public method then copies each row, column by column,
 * into entity objects. Blank cells become 0, "" or today's date, and a result with no rows gives
 * null instead of an empty list. GetCashBoxBalance differs: it fills one eRptCashBoxBalance from
 * several result sets, telling them apart by the default table names the adapter assigns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public partial class InformeBll
    {
        #region UC_013_InformeCortesiasPorPlanPorEmpleado_RF_016  
        /// <summary>
        /// A09: Presenta el reporte de cortesías por plan por empleado en pantalla.
        /// </summary>
        /// <param name="gymId">Cedena asigndado al gimnasio.</param>
        /// <param name="branchId">Código de la Sucursal.</param>
        /// <param name="employeeId">Número de identificación del empleado.</param>
        /// <param name="startDate">Fecha de inicio de consulta.</param>
        /// <param name="endDate">Fecha de finalización de consulta.</param>
        /// <returns></returns>
        public List<eGeneralReports> GetCourtesyByPlanByEmployee(int gymId, int branchId, string employeeId, DateTime startDate, DateTime endDate, string ckPrimeraCortesia, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // The context returned by instanciaOBJCn is disposed when this block ends, but the
            // rows come from GetCourtesyByPlanByEmployeeDataTable, which creates its own context
            // and its own SqlConnection.
            using (this.instanciaOBJCn())
            {
                List<eGeneralReports> lstCourtesyByPlanByEmployee = new List<eGeneralReports>();
                DataTable dtCourtesyByPlanByEmployee = new DataTable();
                dtCourtesyByPlanByEmployee = this.GetCourtesyByPlanByEmployeeDataTable(gymId, branchId, employeeId, startDate, endDate, ckPrimeraCortesia, ddlcomercialEmpleado, IdentificacionUsuario);

                // A null table and a table with zero rows both make the method return null, not an
                // empty list, so callers must check for null before iterating.
                if (dtCourtesyByPlanByEmployee != null && dtCourtesyByPlanByEmployee.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtCourtesyByPlanByEmployee.Rows)
                    {
                        eGeneralReports oeCourtesyByPlanByEmployee = new eGeneralReports();
                        // This is the pattern for every numeric column: the cell is read as text
                        // and trimmed. An empty result, which is also what a DBNull cell gives
                        // through ToString, becomes 0. Otherwise the text is parsed with
                        // Convert.ToInt32, which throws FormatException on non-numeric text.
                        // Example: "  " gives 0 and "12" gives 12.
                        oeCourtesyByPlanByEmployee.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                        oeCourtesyByPlanByEmployee.branchName = dr["suc_strNombre"].ToString();
                        oeCourtesyByPlanByEmployee.clientId = dr["plusu_identifi_cliente"].ToString();
                        oeCourtesyByPlanByEmployee.clientName = dr["Nombre"].ToString();
                        oeCourtesyByPlanByEmployee.employeeId = dr["emp_identifi"].ToString();
                        oeCourtesyByPlanByEmployee.employeeName = dr["Empleado"].ToString();
                        // With no purchase date, the DateTime field falls back to DateTime.Today,
                        // while the text fields built from the same column fall back to "". Such a
                        // row therefore carries today's date here but an empty date string in
                        // strInvoiceBuyDate and hour.
                        oeCourtesyByPlanByEmployee.invoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? DateTime.Today : Convert.ToDateTime(dr["plusu_fecha_compra"].ToString());
                        // In the custom format "yyyy/MM/dd", each "/" is replaced by the current
                        // culture's date separator, so a culture that uses "-" renders the same
                        // value with dashes.
                        oeCourtesyByPlanByEmployee.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"].ToString()).ToString("yyyy/MM/dd");
                        oeCourtesyByPlanByEmployee.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                        oeCourtesyByPlanByEmployee.planId = dr["plusu_codigo_plan"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_codigo_plan"].ToString());
                        oeCourtesyByPlanByEmployee.planName = dr["pla_descripc"].ToString();
                        oeCourtesyByPlanByEmployee.planValue = dr["pla_valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["pla_valor"].ToString());
                        oeCourtesyByPlanByEmployee.strStartDate = dr["plusu_fecha_inicio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_inicio"].ToString()).ToString("yyyy/MM/dd");
                        oeCourtesyByPlanByEmployee.strEndDate = dr["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_vcto"].ToString()).ToString("yyyy/MM/dd");
                        oeCourtesyByPlanByEmployee.description = dr["Descripcion"].ToString();
                        // hour is the time-of-day part of the purchase date in 24-hour form, so a
                        // purchase at a quarter past two in the afternoon gives "14:15".
                        oeCourtesyByPlanByEmployee.hour = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"].ToString()).ToString("HH:mm");

                        oeCourtesyByPlanByEmployee.tipoPersona = dr["tipoPersona"].ToString();
                        oeCourtesyByPlanByEmployee.fueVisitante = dr["fueVisitante"].ToString();
                        // These three fields start as "NO", "" and "", and they change only when
                        // the comproPlan column holds text.
                        oeCourtesyByPlanByEmployee.comproPlan = "NO";
                        oeCourtesyByPlanByEmployee.fechaCompraPlanVisitante = "";
                        oeCourtesyByPlanByEmployee.PlanPrimeraCompraVisitante = "";

                        if (!string.IsNullOrEmpty(dr["comproPlan"].ToString()))
                        {
                            // The column packs three values separated by '|', read by position:
                            // index 0 goes to comproPlan, 1 to fechaCompraPlanVisitante and 2 to
                            // PlanPrimeraCompraVisitante. Example: "A|B|C" gives A, B and C. Text
                            // with fewer than two separators makes temp[1] or temp[2] throw
                            // IndexOutOfRangeException, and parts after the third are ignored.
                            string[] temp = dr["comproPlan"].ToString().Split('|');
                            oeCourtesyByPlanByEmployee.comproPlan = temp[0];
                            oeCourtesyByPlanByEmployee.fechaCompraPlanVisitante = temp[1];
                            oeCourtesyByPlanByEmployee.PlanPrimeraCompraVisitante = temp[2];
                        }

                        lstCourtesyByPlanByEmployee.Add(oeCourtesyByPlanByEmployee);
                    }

                    return lstCourtesyByPlanByEmployee;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Only the connection string is taken from the context. A separate SqlConnection is
        /// opened, spRptCourtesyXPlanXEmployee runs as a stored procedure, and its whole first
        /// result set is loaded into a DataTable for the caller to map.
        /// </summary>
        private DataTable GetCourtesyByPlanByEmployeeDataTable(int gymId, int branchId, string employeeId, DateTime startDate, DateTime endDate, string ckPrimeraCortesia,string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (AbstractEntityDataContext entityStore = this.instanciaOBJCn())
            {
                string strElementConnection = entityStore.Connection.ConnectionString;
                string strElementName = "spRptCourtesyXPlanXEmployee";
                string usrInicial=string.Empty;
                string usrFinal = string.Empty;
                using (SqlConnection connection = new SqlConnection(strElementConnection))
                {
                    connection.Open();
                    DataTable dtCourtesyByPlanByEmployee = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    // The employee filter is sent as a pair of bounds. Null, empty or "0" sends
                    // the all-zero and all-nine 11-character strings so that no single employee is
                    // picked out. Any other value is sent as both bounds: employeeId "123" sends
                    // "123" and "123".
                    if (String.IsNullOrEmpty(employeeId) || employeeId =="0")
                    {
                        usrInicial = "00000000000";
                        usrFinal = "99999999999";
                    } 
                    else
                    {
                        usrInicial = employeeId;
                        usrFinal = employeeId;
                    }
                    // sentencia select a ejecutar
                    using (SqlCommand command = new SqlCommand(strElementName, connection))
                    {
                        // A CommandTimeout of 0 removes the client-side time limit, so a slow
                        // report waits for the procedure to finish instead of failing after the
                        // default 30 seconds.
                        command.CommandTimeout = 0;
                        command.CommandType = CommandType.StoredProcedure;
                        // The names and types here must match the procedure's declared parameters.
                        // For the VarChar parameters with a size, SqlClient sends at most that
                        // many characters, so an id longer than 20 characters is cut to 20.
                        command.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        command.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        command.Parameters.Add("@strUsuarioInicial", SqlDbType.VarChar, 20).Value = usrInicial;
                        command.Parameters.Add("@strUsuarioFinal", SqlDbType.VarChar, 20).Value = usrFinal;
                        command.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        command.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        command.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;

                        // The first-courtesy flag is added only when it equals "SI" exactly
                        // (ordinal, case-sensitive). For any other value, including null or "si",
                        // the parameter is left out of the call entirely.
                        if (ckPrimeraCortesia == "SI")
                        command.Parameters.Add("@ckPrimeraCortesia", SqlDbType.VarChar, 20).Value = ckPrimeraCortesia; 

                        // DataTable.Load reads every row into memory before the table is returned,
                        // so the caller works on a copy that no longer depends on the connection.
                        SqlDataReader reader = command.ExecuteReader();
                        dtCourtesyByPlanByEmployee.Load(reader);
                        connection.Dispose();
                        return dtCourtesyByPlanByEmployee;
                    }
                }
            }
        }

        #endregion

        #region UC_019_InformeBalanceFormasPago_RF_019  
        /// <summary>
        /// Rpt - Balance por formas de pago
        /// Presenta el reporte de Balance por formas de pago en pantalla.
        /// </summary>
        /// <param name="gymId">Cedena asigndado al gimnasio.</param>
        /// <param name="branchId">Código de la Sucursal.</param>
        /// <param name="employeeId">Número de identificación del empleado.</param>
        /// <param name="startDate">Fecha de inicio de consulta.</param>
        /// <param name="endDate">Fecha de finalización de consulta.</param>
        /// <returns></returns>
        public eRptCashBoxBalance GetCashBoxBalance(int gymId, int branchId, string employeeId, DateTime startDate, DateTime endDate, string Company, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // Sections of the result are gathered into these lists and attached to oeCashBox by
            // the switch below. Sections whose result set never appears keep the entity's default
            // values.
            eRptCashBoxBalance oeCashBox = new eRptCashBoxBalance();
            List<eGeneralReports> lstInvoices = new List<eGeneralReports>();
            List<eTotalByMethodPayment> lstTotalByMethodPayment = new List<eTotalByMethodPayment>();
            List<eTotalByMethodPayment> lstTotalByMethodPaymentextra = new List<eTotalByMethodPayment>();
            List<eTotalByMethodPayment> lstmethodPaymentbyinvoice = new List<eTotalByMethodPayment>();
            List<eTotalEgresosIngresosCaja> lstegresosingresoscaja = new List<eTotalEgresosIngresosCaja>();
            List<eCredit> lstCredits = new List<eCredit>();

            DataSet dsCashBalance = new DataSet();
            // The DataSet holds every result set of spRptCashBoxBalance. The mapping below depends
            // on their order, not on any column shared between them.
            dsCashBalance = this.GetCashBoxBalanceDataSet(gymId, branchId, employeeId, startDate, endDate, Company, ddlcomercialEmpleado, IdentificacionUsuario);

            // A null DataSet makes the method return null. Otherwise an eRptCashBoxBalance is
            // returned even when some or all sections had no rows.
            if (dsCashBalance != null && dsCashBalance.Tables != null)
            {
                foreach (DataTable tblCashBalance in dsCashBalance.Tables)
                {
                    // SqlDataAdapter.Fill names the result sets "Table", "Table1", "Table2" and so
                    // on, in the order the procedure returns them, so each case is tied to a
                    // position. Adding or reordering SELECTs in the procedure would pour data into
                    // the wrong fields, and any name not listed here is ignored.
                    switch (tblCashBalance.TableName)
                    {
                        case "Table":
                            //Transaccion
                            foreach (DataRow drRow in tblCashBalance.Rows)
                            {
                                // Rows whose invoice number is blank or the text "0" are skipped,
                                // so only rows carrying a nonzero invoice number become entries in
                                // invoices.
                                if (!string.IsNullOrEmpty(drRow["plusu_numero_fact"].ToString()) && drRow["plusu_numero_fact"].ToString() != "0")
                                {
                                    eGeneralReports oeInvoices = new eGeneralReports();
                                    oeInvoices.invoiceId = drRow["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRow["plusu_numero_fact"].ToString());
                                    // Convert.ToDateTime receives the cell object itself here, so
                                    // a DateTime column converts directly without a round trip
                                    // through text.
                                    oeInvoices.strInvoiceBuyDate = drRow["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(drRow["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                                    oeInvoices.clientId = drRow["plusu_identifi_cliente"].ToString();
                                    oeInvoices.invoiceIVAValue = drRow["plusu_valor_iva"].ToString().Trim() == "" ? 0 : Convert.ToDouble(drRow["plusu_valor_iva"].ToString());
                                    oeInvoices.quantity = drRow["plusu_Cantidad"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRow["plusu_Cantidad"].ToString());
                                    oeInvoices.planName = drRow["pla_descripc"].ToString();
                                    oeInvoices.clientName = drRow["Cliente"].ToString();
                                    oeInvoices.invoiceValue = drRow["plusu_valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(drRow["plusu_valor"].ToString());
                                    oeInvoices.employeeId = drRow["IdEmpleado"].ToString();
                                    oeInvoices.employeeName = drRow["Empleado"].ToString();
                                    oeInvoices.commercialAdviser = drRow["Comercial"].ToString();
                                    oeInvoices.employeeId = drRow["IdEmpleado"].ToString();
                                    oeInvoices.state = drRow["Estado"].ToString();
                                    oeInvoices.branchName = drRow["DescrSucursal"].ToString();
                                    oeInvoices.branchId = drRow["CodigoSucursal"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRow["CodigoSucursal"].ToString());
                                    oeInvoices.grossValue = drRow["ValorBruto"].ToString().Trim() == "" ? 0 : Convert.ToDouble(drRow["ValorBruto"].ToString());
                                    oeInvoices.companyClient = drRow["plusu_empresasclientes"].ToString();
                                    oeInvoices.dianId = drRow["plusu_fkdia_codigo"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRow["plusu_fkdia_codigo"].ToString());
                                    oeInvoices.invoiceDiscount = drRow["plusu_descuento"].ToString().Trim() == "" ? 0 : Convert.ToDouble(drRow["plusu_descuento"].ToString());
                                    oeInvoices.Transation = drRow["Transaccion"].ToString();
                                    oeInvoices.TransationValue = drRow["TransValor"].ToString();
                                    lstInvoices.Add(oeInvoices);
                                }
                            }
                            // invoices is assigned only when at least one row passed the filter.
                            // With no qualifying rows, the field keeps whatever value the entity
                            // gives it by default.
                            if (lstInvoices.Count > 0)
                            {
                                oeCashBox.invoices = lstInvoices;
                            }
                            break;
                        case "Table1":
                            oeCashBox.totalPaid = Convert.ToDouble(tblCashBalance.Rows[0].ItemArray[0].ToString());
                            break;
                        case "Table2":
                            // Table2 carries two totals in one row, IVA in the first column and
                            // discount in the second. Swapping their order in the procedure would
                            // swap the two fields.
                            oeCashBox.totalIVA = Convert.ToDouble(tblCashBalance.Rows[0].ItemArray[0].ToString());
                            oeCashBox.totalDiscount = Convert.ToDouble(tblCashBalance.Rows[0].ItemArray[1].ToString());
                            break;
                        case "Table3":
                            // Table3 gives the total paid on credits, read the same way as Table1,
                            // with the same failure on an empty or NULL result.
                            oeCashBox.creditsPaid = Convert.ToDouble(tblCashBalance.Rows[0].ItemArray[0].ToString());
                            break;
                        case "Table4":
                            //TOTALES FORMAS DE PAGO
                            foreach (DataRow drRow in tblCashBalance.Rows)
                            {
                                eTotalByMethodPayment oeTotalbyMethodPayment = new eTotalByMethodPayment();
                                oeTotalbyMethodPayment.methodPaymentId = drRow["det_codigo_pago"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRow["det_codigo_pago"].ToString());
                                oeTotalbyMethodPayment.methodPaymentTotalValue = drRow["TOTALPAGO"].ToString().Trim() == "" ? 0 : Convert.ToDouble(drRow["TOTALPAGO"].ToString());
                                oeTotalbyMethodPayment.methodPaymentName = drRow["pag_descrip"].ToString();
                                lstTotalByMethodPayment.Add(oeTotalbyMethodPayment);
                            }

                            oeCashBox.methodPayment = lstTotalByMethodPayment;
                            break;

                        case "Table5":
                            //Ingresos y egresos

                            foreach (DataRow drRow in tblCashBalance.Rows)
                            {
                                eTotalByMethodPayment oeTotalbyMethodPayment = new eTotalByMethodPayment();
                                oeTotalbyMethodPayment.methodPaymentId = drRow["det_codigo_pago"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRow["det_codigo_pago"].ToString());
                                oeTotalbyMethodPayment.methodPaymentName = drRow["DescripcionPago"].ToString();
                                oeTotalbyMethodPayment.methodPaymentTotalValue = drRow["Valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(drRow["Valor"].ToString());
                                lstTotalByMethodPaymentextra.Add(oeTotalbyMethodPayment);
                            }

                            oeCashBox.methodPaymentExtra = lstTotalByMethodPaymentextra;
                            break;

                        case "Table6":
                            //Abonos
                            foreach (DataRow drRow in tblCashBalance.Rows)
                            {
                                eCredit oeCredit = new eCredit();
                                oeCredit.clientId = drRow["cre_identifi"].ToString();
                                oeCredit.clientName = drRow["Nombre"].ToString();
                                oeCredit.clientPhone = drRow["cli_telefono"].ToString();
                                oeCredit.invoiceId = drRow["cre_factura"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRow["cre_factura"].ToString());
                                oeCredit.payDate = drRow["pag_fecha"].ToString().Trim() == "" ? "" : Convert.ToDateTime(drRow["pag_fecha"]).ToString("yyyy/MM/dd HH:mm");
                                oeCredit.payValue = drRow["det_pag_val_abo"].ToString().Trim() == "" ? 0 : Convert.ToDouble(drRow["det_pag_val_abo"].ToString());
                                oeCredit.userName = drRow["Usuario"].ToString();
                                oeCredit.methodPayment = drRow["FormaPago"].ToString();
                                lstCredits.Add(oeCredit);
                            }
                            // Like invoices, credits is assigned only when at least one row
                            // exists.
                            if (lstCredits.Count > 0)
                            {
                                oeCashBox.credits = lstCredits;
                            }
                            break;
                        case "Table7":
                            //Realacion de Factura Con Formas de Pago

                            foreach (DataRow drRow in tblCashBalance.Rows)
                            {
                                eTotalByMethodPayment oeTotalbyMethodPayment = new eTotalByMethodPayment();
                                oeTotalbyMethodPayment.invoiceId = drRow["Factura"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRow["Factura"].ToString());
                                oeTotalbyMethodPayment.methodPaymentName = drRow["FormaPago"].ToString();
                                oeTotalbyMethodPayment.methodPaymentTotalValue = drRow["ValFormaPag"].ToString().Trim() == "" ? 0 : Convert.ToDouble(drRow["ValFormaPag"].ToString());
                                oeTotalbyMethodPayment.dianId = drRow["CodigoDian"].ToString().Trim() == "" ? 0 : Convert.ToInt32(drRow["CodigoDian"].ToString());
                                lstmethodPaymentbyinvoice.Add(oeTotalbyMethodPayment);
                            }

                            oeCashBox.methodPaymentByInvoice = lstmethodPaymentbyinvoice;
                            break;
                        case "Table8":
                            //Otros ingresos y egresos
                            foreach (DataRow drRow in tblCashBalance.Rows)
                            {
                                eTotalEgresosIngresosCaja otrosingresos = new eTotalEgresosIngresosCaja();
                                otrosingresos.methodPaymentName = drRow["pag_descrip"].ToString();
                                otrosingresos.valor = drRow["suma"].ToString().Trim() == "" ? 0 : Convert.ToDouble(drRow["suma"].ToString());
                                otrosingresos.tipo = drRow["tipo"].ToString();
                                lstegresosingresoscaja.Add(otrosingresos);
                            }
                            oeCashBox.EgresosIngresos = lstegresosingresoscaja;
                            break;
                    }
                }
                // All result sets have been visited by now, so the object holds every section the
                // procedure returned.
                return oeCashBox;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The setup matches the other companion methods, but this one fills a DataSet through
        /// SqlDataAdapter so that every result set of spRptCashBoxBalance is kept, not just the
        /// first.
        /// </summary>
        private DataSet GetCashBoxBalanceDataSet(int gymId, int branchId, string employeeId, DateTime startDate, DateTime endDate, string Company, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (AbstractEntityDataContext entityStore = this.instanciaOBJCn())
            {
                string strElementConnection = entityStore.Connection.ConnectionString;
                string strElementName = "spRptCashBoxBalance";
                string usrInicial = string.Empty;
                string usrFinal = string.Empty;

                using (SqlConnection connection = new SqlConnection(strElementConnection))
                {
                    connection.Open();
                    DataSet dsCashBox = new DataSet();
                    List<eRptCashBoxBalance> lstCashBox = new List<eRptCashBoxBalance>();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }
                    // The same bound-pair rule as in the courtesy report applies: no employee, or
                    // "0", sends the widest pair of 11-character strings, and a given id is sent
                    // as both bounds.
                    if (String.IsNullOrEmpty(employeeId) || employeeId =="0")
                    {
                        usrInicial = "00000000000";
                        usrFinal = "99999999999";
                    }
                    else
                    {
                        usrInicial = employeeId;
                        usrFinal = employeeId;
                    }
                    // sentencia select a ejecutar
                    using (SqlCommand command = new SqlCommand(strElementName, connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        command.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        command.Parameters.Add("@strUsuarioInicial", SqlDbType.VarChar, 20).Value = usrInicial;
                        command.Parameters.Add("@strUsuarioFinal", SqlDbType.VarChar, 20).Value = usrFinal;
                        command.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        command.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        // No size is given for @Company, so SqlClient infers the parameter size
                        // from the string passed in.
                        command.Parameters.Add("@Company", SqlDbType.VarChar).Value = Company;
                        command.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            // The connection is already open, so Fill runs the command and leaves
                            // it open. The surrounding using blocks close it after the DataSet is
                            // returned.
                            adapter.Fill(dsCashBox);
                            return dsCashBox;
                        }
                    }
                }
            }
        }
        #endregion

        #region UC_043_RF_041_Informe_Clientes_Históricos_por_Plan_RF_041
        /// <summary>
        /// A09: Presenta el reporte de Clientes con planes con fecha inferior a la fecha actual y sin reingreso.
        /// </summary>
        /// <param name="gymId">Cedena asigndado al gimnasio.</param>
        /// <param name="branchId">Código de la Sucursal.</param>
        /// <param name="employeeId">Número de identificación del empleado.</param>
        /// <returns></returns>
        public List<eGeneralReports> GetHistoricClientsByPlan(int gymId, int branchId, string employeeId)
        {
            // As in the courtesy report, this context is only disposed at the end. The rows come
            // from GetHistoricClientsByPlanDataTable and its own connection.
            using (this.instanciaOBJCn())
            {
                List<eGeneralReports> lstGetHistoricClientsByPlan = new List<eGeneralReports>();
                DataTable dtGetHistoricClientsByPlan = new DataTable();
                // This report takes no date range. Only gym, branch and the employee bounds reach
                // the procedure.
                dtGetHistoricClientsByPlan = this.GetHistoricClientsByPlanDataTable(gymId, branchId, employeeId);

                // An empty or null table gives null, not an empty list.
                if (dtGetHistoricClientsByPlan != null && dtGetHistoricClientsByPlan.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtGetHistoricClientsByPlan.Rows)
                    {
                        eGeneralReports oeGetHistoricClientsByPlan = new eGeneralReports();
                        oeGetHistoricClientsByPlan.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                        oeGetHistoricClientsByPlan.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                        oeGetHistoricClientsByPlan.clientId = dr["plusu_identifi_cliente"].ToString();
                        oeGetHistoricClientsByPlan.clientName = dr["Nombre"].ToString();
                        // The due date keeps hours and minutes, while the purchase, start and
                        // annulment dates are cut to "yyyy/MM/dd". Changing one format does not
                        // change the others.
                        oeGetHistoricClientsByPlan.strEndDate = dr["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_vcto"]).ToString("yyyy/MM/dd HH:mm");
                        oeGetHistoricClientsByPlan.strStartDate = dr["plusu_fecha_inicio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_inicio"]).ToString("yyyy/MM/dd");
                        oeGetHistoricClientsByPlan.planName = dr["pla_descripc"].ToString();
                        oeGetHistoricClientsByPlan.strNulledDate = dr["plusu_fecha_anulada"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_anulada"]).ToString("yyyy/MM/dd");
                        oeGetHistoricClientsByPlan.planType = dr["pla_tipo"].ToString();
                        // state holds the plusu_est_anulada column as text, alongside the
                        // annulment date mapped above.
                        oeGetHistoricClientsByPlan.state = dr["plusu_est_anulada"].ToString();
                        oeGetHistoricClientsByPlan.invoiceType = dr["TipoFactura"].ToString();
                        oeGetHistoricClientsByPlan.branchId = dr["plusu_sucursal"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_sucursal"].ToString());
                        oeGetHistoricClientsByPlan.branchName = dr["Sucursal"].ToString();
                        oeGetHistoricClientsByPlan.planClassification = dr["strClasificacionPlan"].ToString();
                        oeGetHistoricClientsByPlan.planId = dr["plusu_codigo_plan"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_codigo_plan"].ToString());
                        lstGetHistoricClientsByPlan.Add(oeGetHistoricClientsByPlan);
                    }

                    return lstGetHistoricClientsByPlan;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// It runs spRptHistoricClientsByPlan with four parameters and loads the first result set
        /// into a DataTable. Its employee bounds follow the same rule as the other reports.
        /// </summary>
        private DataTable GetHistoricClientsByPlanDataTable(int gymId, int branchId, string employeeId)
        {
            using (AbstractEntityDataContext entityStore = this.instanciaOBJCn())
            {
                string strElementConnection = entityStore.Connection.ConnectionString;
                string strElementName = "spRptHistoricClientsByPlan";
                string usrInicial = string.Empty;
                string usrFinal = string.Empty;

                using (SqlConnection connection = new SqlConnection(strElementConnection))
                {
                    connection.Open();
                    DataTable dtGetHistoricClientsByPlan = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    // Null, empty or "0" sends the widest pair of bounds, and any other id is sent
                    // as both bounds.
                    if (String.IsNullOrEmpty(employeeId) || employeeId =="0" )
                    {
                        usrInicial = "00000000000";
                        usrFinal = "99999999999";
                    }
                    else
                    {
                        usrInicial = employeeId;
                        usrFinal = employeeId;
                    }
                    // sentencia select a ejecutar
                    using (SqlCommand command = new SqlCommand(strElementName, connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        command.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        command.Parameters.Add("@strUsuarioInicial", SqlDbType.VarChar, 20).Value = usrInicial;
                        command.Parameters.Add("@strUsuarioFinal", SqlDbType.VarChar, 20).Value = usrFinal;
                        SqlDataReader reader = command.ExecuteReader();
                        dtGetHistoricClientsByPlan.Load(reader);
                        connection.Dispose();
                        return dtGetHistoricClientsByPlan;
                    }
                }
            }
        }
        #endregion

        #region UC_054_INFORMES_planes_usuario_no_asistieron_RF_054  

        /// <summary>
        /// A09: Presenta el reporte de clientes con planes vigentes que no han asistido al gimnasio.
        /// </summary>
        /// <param name="gymId">Cedena asigndado al gimnasio.</param>
        /// <param name="branchId">Código de la Sucursal.</param>
        /// <param name="epsId">EPS</param>
        /// <param name="startDate">Fecha de inicio de consulta.</param>
        /// <param name="endDate">Fecha de finalización de consulta.</param>
        /// <returns></returns>
        public List<eGeneralReports> GetClientsWithPlanWithoutAttend(int gymId, int branchId, int epsId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // Unlike the two reports above, this method does not wrap its work in a context from
            // instanciaOBJCn. Only the companion method creates one.
            List<eGeneralReports> lstGetClientsWithPlanWithoutAttend = new List<eGeneralReports>();
            DataTable dtGetClientsWithPlanWithoutAttend = new DataTable();
            // The rows are filtered by EPS and date range, and by the commercial selection passed
            // through as text. No employee bounds are sent for this report.
            dtGetClientsWithPlanWithoutAttend = this.GetClientsWithPlanWithoutAttendDataTable(gymId, branchId, epsId, startDate, endDate, ddlcomercialEmpleado, IdentificacionUsuario);

            if (dtGetClientsWithPlanWithoutAttend != null && dtGetClientsWithPlanWithoutAttend.Rows.Count > 0)
            {
                foreach (DataRow dr in dtGetClientsWithPlanWithoutAttend.Rows)
                {
                    eGeneralReports oeGetClientsWithPlanWithoutAttend = new eGeneralReports();
                    oeGetClientsWithPlanWithoutAttend.clientId = dr["cli_identifi"].ToString();
                    oeGetClientsWithPlanWithoutAttend.clientName = dr["Nombre"].ToString();
                    // Birth, entry, due, purchase and last-entry dates all use "yyyy/MM/dd HH:mm",
                    // and a blank cell becomes "".
                    oeGetClientsWithPlanWithoutAttend.dateBorn = dr["cli_fecha_nacimien"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["cli_fecha_nacimien"]).ToString("yyyy/MM/dd HH:mm");
                    oeGetClientsWithPlanWithoutAttend.dateEntry = dr["cli_fecha_ingreso"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["cli_fecha_ingreso"]).ToString("yyyy/MM/dd HH:mm");
                    oeGetClientsWithPlanWithoutAttend.clientEmail = dr["cli_mail"].ToString();
                    oeGetClientsWithPlanWithoutAttend.phone = dr["cli_telefono"].ToString();
                    oeGetClientsWithPlanWithoutAttend.cellPhone = dr["cli_celular"].ToString();
                    oeGetClientsWithPlanWithoutAttend.invoiceId = dr["Factura"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Factura"].ToString());
                    oeGetClientsWithPlanWithoutAttend.planName = dr["pla_descripc"].ToString();
                    oeGetClientsWithPlanWithoutAttend.strEndDate = dr["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_vcto"]).ToString("yyyy/MM/dd HH:mm");
                    oeGetClientsWithPlanWithoutAttend.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd HH:mm");
                    oeGetClientsWithPlanWithoutAttend.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    oeGetClientsWithPlanWithoutAttend.branchName = dr["suc_strNombre"].ToString();
                    // A client with no recorded entry gets "" in dateLastEntry rather than a
                    // default date.
                    oeGetClientsWithPlanWithoutAttend.dateLastEntry = dr["UltimoIngreso"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["UltimoIngreso"]).ToString("yyyy/MM/dd HH:mm");
                    oeGetClientsWithPlanWithoutAttend.authorization = dr["plusu_strAutorizacion"].ToString();
                    oeGetClientsWithPlanWithoutAttend.epsName = dr["eps_nombre"].ToString();
                    // epsId follows the blank-to-0 rule, so a client with no EPS value shows 0
                    // next to whatever text eps_nombre holds.
                    oeGetClientsWithPlanWithoutAttend.epsId = dr["cli_intepsc"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["cli_intepsc"].ToString());
                    lstGetClientsWithPlanWithoutAttend.Add(oeGetClientsWithPlanWithoutAttend);
                }

                if (lstGetClientsWithPlanWithoutAttend.Count > 0)
                {
                    return lstGetClientsWithPlanWithoutAttend;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// It runs spRptClientsWithPlanWithoutAttend with gym, branch, EPS, date range and the
        /// commercial selection, and loads the first result set into a DataTable.
        /// </summary>
        private DataTable GetClientsWithPlanWithoutAttendDataTable(int gymId, int branchId, int epsId, DateTime startDate, DateTime endDate, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (AbstractEntityDataContext entityStore = this.instanciaOBJCn())
            {
                string strElementConnection = entityStore.Connection.ConnectionString;
                string strElementName = "spRptClientsWithPlanWithoutAttend";
                string usrInicial = string.Empty;
                string usrFinal = string.Empty;

                using (SqlConnection connection = new SqlConnection(strElementConnection))
                {
                    connection.Open();
                    DataTable dtGetClientsWithPlanWithoutAttend = new DataTable();

                    if (String.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    if (String.IsNullOrEmpty(epsId.ToString()))
                    {
                        epsId = 0;
                    }
                    // sentencia select a ejecutar
                    using (SqlCommand command = new SqlCommand(strElementName, connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        command.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        // The EPS value is sent as given, and 0 is passed through unchanged.
                        command.Parameters.Add("@intEPS", SqlDbType.Int).Value = epsId;
                        command.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        command.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        command.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;
                        SqlDataReader reader = command.ExecuteReader();
                        dtGetClientsWithPlanWithoutAttend.Load(reader);
                        connection.Dispose();
                        return dtGetClientsWithPlanWithoutAttend;
                    }
                }
            }
        }
        #endregion


        #region UC_133_Informe_Descuentos_RF_056
        /// <summary>
        /// RF_056 Presenta los descuentos realizados.
        /// </summary>
        /// <param name="gymId">Cedena asigndado al gimnasio.</param>
        /// <param name="branchId">Código de la Sucursal.</param>
        /// <param name="startDate">Fecha de inicio de consulta.</param>
        /// <param name="endDate">Fecha de finalización de consulta.</param>
        /// <returns></returns>
        public List<eGeneralReports> GetDiscounts(int gymId, int branchId, DateTime startDate, DateTime endDate, string company, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // GetDiscountsDataTable supplies the rows, and each row becomes one discount entry
            // with client contact data, plan, branch and reason.
            List<eGeneralReports> lstGetDiscount = new List<eGeneralReports>();
            DataTable dtGetDiscount = new DataTable();
            dtGetDiscount = this.GetDiscountsDataTable(gymId, branchId, startDate, endDate, company, ddlcomercialEmpleado, IdentificacionUsuario);

            // An empty or null table gives null, like the other list reports.
            if (dtGetDiscount != null && dtGetDiscount.Rows.Count > 0)
            {
                foreach (DataRow dr in dtGetDiscount.Rows)
                {
                    eGeneralReports oeGetDiscount = new eGeneralReports();
                    oeGetDiscount.clientId = dr["plusu_identifi_cliente"].ToString();
                    oeGetDiscount.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                    oeGetDiscount.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                    // discount is parsed as a double under the current culture, and a blank value
                    // reads as 0.
                    oeGetDiscount.discount = dr["plusu_descuento"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["plusu_descuento"].ToString());
                    oeGetDiscount.clientName = dr["Nombre"].ToString();
                    oeGetDiscount.phone = dr["cli_telefono"].ToString();
                    oeGetDiscount.cellPhone = dr["cli_celular"].ToString();
                    oeGetDiscount.clientEmail = dr["cli_mail"].ToString();
                    oeGetDiscount.planName = dr["pla_descripc"].ToString();
                    // employeeDiscountId holds the plusu_identifi_desc column as text, unparsed,
                    // so leading zeros and letters are kept.
                    oeGetDiscount.employeeDiscountId = dr["plusu_identifi_desc"].ToString();
                    oeGetDiscount.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    oeGetDiscount.branchName = dr["suc_strNombre"].ToString();
                    // reason is the mot_Descripcion text as the procedure returns it; it is empty
                    // when the cell is NULL.
                    oeGetDiscount.reason = dr["mot_Descripcion"].ToString();
                    lstGetDiscount.Add(oeGetDiscount);
                }

                if (lstGetDiscount.Count > 0)
                {
                    return lstGetDiscount;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
