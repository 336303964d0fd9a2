/*
 * Builds four client reports: identification changes, clients with a current plan, clients without
 * one, and plans near or past expiration. Each public method calls its private DataTable helper.
 * The helper takes the connection string from the data context returned by instanciaOBJCn, opens
 * its own SqlConnection, runs one stored procedure with typed parameters and loads the result into
 * a DataTable. The public method then maps every row into an eGeneralReports object, turning blank
 * numbers into 0 and blank dates into "", and returns null instead of an empty list when nothing
 * is left. The current-plan report also asks CongelacionesBLL and ContratoBll about each row and
 * filters rows by contract signature state in memory.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Data.Linq;
using System.Data;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public partial class InformeBll
    {
        #region 1. Clientes con IDS cambiados

        /// <summary>
        /// Returns one entity per row of spRptIdChanges for the gym, branch and date range, or null
        /// when the procedure yields no rows, so callers must test for null rather than for an
        /// empty list. Columns are read by name, so a column renamed or dropped in the procedure
        /// makes the DataRow indexer throw and ends the whole report.
        /// </summary>
        public List<eGeneralReports> GetIdChanges(int gymId, int branchId, DateTime startDate, DateTime endDate)
        {
            List<eGeneralReports> list = new List<eGeneralReports>();

            DataTable dt = new DataTable();

            // The empty table created just above is replaced by the helper's result, which carries
            // the columns the procedure returns.
            dt = GetIdChangesDataTable(gymId, branchId, startDate, endDate);

            //pasar los datatable a las entidades
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    eGeneralReports entity = new eGeneralReports();

                    // Plain text columns go through ToString(), so a database NULL (DBNull)
                    // becomes "" instead of null.
                    entity.previousClientId = dr["cambio_id_anterior"].ToString();
                    entity.clientId = dr["cambio_id_actual"].ToString();
                    entity.clientName = dr["nombre"].ToString();
                    // A blank or NULL change date gives "". Otherwise the value is converted and
                    // formatted as year/month/day with no time part, unlike the hour-and-minute
                    // format used by the current-plan report.
                    entity.changeDate = dr["cambio_fecha_cambio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["cambio_fecha_cambio"]).ToString("yyyy/MM/dd");
                    entity.employeeId = dr["cambio_usuario"].ToString();
                    entity.employeeName = dr["Usuario"].ToString();
                    // Blank branch ids become 0 and text such as "12" becomes 12. Non-numeric text
                    // makes Convert.ToInt32 throw a FormatException that is not caught, so one bad
                    // row stops the whole report.
                    entity.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    entity.branchName = dr["suc_strNombre"].ToString();

                    list.Add(entity);
                }

                if (list.Count > 0)
                {
                    return list;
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
        /// Runs spRptIdChanges and returns every row it produces. The data context from
        /// instanciaOBJCn is used only for its connection string. The query runs on a separate
        /// SqlConnection, and the using blocks release the connection and the context even when the
        /// procedure throws.
        /// </summary>
        private DataTable GetIdChangesDataTable(int gymId, int branchId, DateTime startDate, DateTime endDate)
        {
            using (NorriVo.Core.DAL.AbstractEntityDataContext clase = instanciaOBJCn())
            {
                string connectionString = clase.Connection.ConnectionString;
                // The text is a stored procedure name, not SQL. It works only together with
                // CommandType.StoredProcedure, set below.
                string selectSQL = "spRptIdChanges";

                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    sqlConn.Open();
                    DataTable objTable = new DataTable();
                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    using (SqlCommand selCmd = new SqlCommand(selectSQL, sqlConn))
                    {
                        //prepare the stored procedure command
                        selCmd.CommandType = CommandType.StoredProcedure;
                        // Each value is sent as a typed parameter, not spliced into SQL text. The
                        // names must match the procedure's own parameter names, or SQL Server
                        // rejects the call.
                        selCmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        selCmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        selCmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        selCmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;

                        // execute the procedure and loads into a table
                        SqlDataReader dr = selCmd.ExecuteReader();
                        // Load reads the result set into objTable and takes column names from the
                        // reader, which is why the mapping code can index rows by the procedure's
                        // column names.
                        objTable.Load(dr);
                        sqlConn.Dispose();
                        // The table holds its rows in memory, so it stays usable after the
                        // connection is closed by the surrounding using blocks.
                        return objTable;
                    }
                }
            }
        }

        #endregion

        #region 2. Clientes con plan vigente

        //2. Clientes con plan vigente
        public List<eGeneralReports> GetClientsWithVigentPlan(int gymId, int branchId, int epsId, DateTime startDate, DateTime endDate, bool includeInvoices, bool includeCourtesy, string company, bool BitUnificarPlanesVigentesPorCliente, string ddlcomercialEmpleado, string IdentificacionUsuario, int tipoContrato, int estadoFirmaContrato)
        {
            // Maps spRptClientsWithVigentPlan rows, then adds a freeze flag and a contract type
            // and status to each row. A row is kept only when its signature status matches
            // estadoFirmaContrato. tipoContrato and estadoFirmaContrato act here, after the query,
            // not inside the procedure.
            List<eGeneralReports> list = new List<eGeneralReports>();

            DataTable dt = new DataTable();

            // The filters go on to the procedure helper; tipoContrato and estadoFirmaContrato are
            // not among them.
            dt = GetClientsWithVigentPlanDataTable(gymId, branchId, epsId, startDate, endDate, includeInvoices, includeCourtesy, company, BitUnificarPlanesVigentesPorCliente, ddlcomercialEmpleado, IdentificacionUsuario);

            //pasar los datatable a las entidades
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    eGeneralReports entity = new eGeneralReports();

                    // Numeric columns follow one pattern: trimmed blank text gives 0, and anything
                    // else is parsed. For example, a plan code of "25" becomes 25.
                    entity.planId = dr["plusu_codigo_plan"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_codigo_plan"].ToString());
                    entity.planName = dr["pla_descripc"].ToString();
                    entity.planType = dr["pla_tipo"].ToString();
                    entity.quantity = dr["pla_cantidad"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["pla_cantidad"].ToString());
                    entity.quantityAvailableTickets = dr["plusu_tiq_disponible"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_tiq_disponible"].ToString());
                    entity.usePercent = dr["consumo"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["consumo"].ToString());
                    entity.planValue = dr["pla_valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["pla_valor"].ToString());
                    entity.documentType = dr["Tipo"].ToString();
                    entity.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                    // Purchase, start, end and last-entry dates keep hour and minute ("yyyy/MM/dd
                    // HH:mm"). A blank value gives "" instead of a conversion error.
                    entity.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd HH:mm");
                    entity.clientId = dr["plusu_identifi_cliente"].ToString();
                    entity.clientName = dr["nombre"].ToString();
                    entity.invoiceDiscount = dr["plusu_descuento"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["plusu_descuento"].ToString());
                    entity.phone = dr["cli_telefono"].ToString();
                    entity.cellPhone = dr["cli_celular"].ToString();
                    entity.invoiceIVAValue = dr["plusu_valor_iva"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["plusu_valor_iva"].ToString());
                    entity.invoiceValue = dr["valor"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dr["valor"].ToString());
                    entity.modePayment = dr["plusu_forma_pago"].ToString();
                    entity.strEndDate = dr["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_vcto"]).ToString("yyyy/MM/dd HH:mm");
                    entity.clientAge = dr["Edad"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Edad"].ToString());
                    entity.address = dr["cli_direccio"].ToString();
                    entity.strStartDate = dr["plusu_fecha_inicio"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_inicio"]).ToString("yyyy/MM/dd HH:mm");
                    entity.clientEmail = dr["cli_mail"].ToString();
                    entity.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    entity.branchName = dr["suc_strNombre"].ToString();
                    entity.authorization = dr["plusu_strAutorizacion"].ToString();
                    entity.epsName = dr["eps_nombre"].ToString();
                    entity.groupName = dr["gim_descripcion_grupo"].ToString();
                    entity.dateLastEntry = dr["UltimoIngreso"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["UltimoIngreso"]).ToString("yyyy/MM/dd HH:mm");
                    // A blank birth date gives "". Otherwise it is formatted like the other dates
                    // of this report.
                    if (dr["cli_fecha_nacimien"].ToString() != "" && dr["cli_fecha_nacimien"] != null)
                    {
                        entity.fecha_nacimientoCliente = Convert.ToDateTime(dr["cli_fecha_nacimien"]).ToString("yyyy/MM/dd HH:mm");
                    }
                    else
                    {
                        entity.fecha_nacimientoCliente = "";
                    }
                    // Day and month are copied as the procedure's text, with no conversion.
                    entity.Dia = dr["Dia"].ToString();
                    entity.Mes = dr["MES"].ToString();
                    //Sacar el estado de la solicitiud de congelamiento
                    string ti;
                    string codigo;
                    string factura;
                    string sucursal;
                    // The document type picks the freeze lookup below. "F" uses the lookup by
                    // invoice, plan code and branch; any other value uses the special lookup by
                    // invoice and gym only.
                    ti = dr["Tipo"].ToString();
                    // Blank code, invoice and branch default to "0" so the later Convert.ToInt32
                    // calls get a number. These checks do not trim, so text of only spaces reaches
                    // the conversion, which throws inside the try blocks and is treated as no
                    // freeze.
                    codigo = dr["plusu_fkdia_codigo"].ToString() == "" ? "0" : dr["plusu_fkdia_codigo"].ToString();
                    factura = dr["plusu_numero_fact"].ToString() == "" ? "0" : dr["plusu_numero_fact"].ToString();
                    sucursal = dr["plusu_sucursal"].ToString() == "" ? "0" : dr["plusu_sucursal"].ToString();

                    // A new CongelacionesBLL is built for every row, and each row also makes
                    // several ContratoBll calls. The report's run time therefore grows with its
                    // row count.
                    CongelacionesBLL busquedaEstadoCongelado = new CongelacionesBLL(gymId);

                    if (ti == "F")
                    {
                        gim_con_fac plan = new gim_con_fac();

                        // Any exception from the conversions or the lookup is swallowed and
                        // counted as no freeze, so a failing lookup shows "No" instead of stopping
                        // the report.
                        try
                        {
                            plan = busquedaEstadoCongelado.GetCongelacionesEstadoSuc(Convert.ToInt32(factura), gymId, Convert.ToInt32(codigo), Convert.ToInt32(sucursal));
                        }
                        catch
                        {
                            plan = null;
                        }
                        bool valAprobacion = false;
                        if (plan != null)
                        {
                            // The plan counts as frozen ("Si") while today's date is on or before
                            // the date part of fec_ter_con. A freeze ending today gives "Si"; one
                            // that ended yesterday gives "No".
                            DateTime fechaPlan = Convert.ToDateTime(plan.fec_ter_con);
                            if (DateTime.Now.Date <= fechaPlan.Date)
                            {
                                valAprobacion = true;
                            }
                        }

                        if (!valAprobacion)
                        {
                            entity.plancongelado = "No";
                        }
                        else
                        {
                            entity.plancongelado = "Si";
                        }
                    }
                    else
                    {
                        // Same rule as the "F" branch, using the special freeze record found by
                        // invoice and gym.
                        gim_con_fac_esp plan = new gim_con_fac_esp();

                        try
                        {
                            plan = busquedaEstadoCongelado.GetCongelacionesEstadoEsp(Convert.ToInt32(factura), gymId);
                        }
                        catch
                        {
                            plan = null;
                        }
                        bool valAprobacion = false;
                        if (plan != null)
                        {
                            DateTime fechaPlan = Convert.ToDateTime(plan.fec_ter_con);
                            if (DateTime.Now.Date <= fechaPlan.Date)
                            {
                                valAprobacion = true;
                            }
                        }

                        if (!valAprobacion)
                        {
                            entity.plancongelado = "No";
                        }
                        else
                        {
                            entity.plancongelado = "Si";
                        }
                    }


                    // One ContratoBll per row. Every row first gets the gym's latest contract type
                    // and the status "No firmado" as defaults.
                    ContratoBll contrato = new ContratoBll();

                    gim_detalle_contrato detalleGimContratoFirmadoPorCliente = new gim_detalle_contrato();

                    // The null-conditional operator leaves tipoContrato null when
                    // getUltimoTipoContrato returns null, instead of throwing.
                    entity.tipoContrato = contrato.getUltimoTipoContrato(gymId)?.gim_descripcion;
                    entity.estadoFirmaContrato = "No firmado";

                    // A value of 0 means any contract type. It searches for the client's last
                    // signed contract; if one exists, the row shows that contract's type and
                    // "Firmado", otherwise the defaults stay.
                    if (tipoContrato == 0) //Todos los tipos de contrato
                    {
                        //consultar si ya firmó un contrato
                        detalleGimContratoFirmadoPorCliente = contrato.UltimoContratoFirmadosPorCliente(gymId, dr["plusu_identifi_cliente"].ToString());

                        //tiene contrato firmado??
                        if (detalleGimContratoFirmadoPorCliente != null)
                        {
                            entity.tipoContrato = contrato.getTipoContratosCod(gymId, detalleGimContratoFirmadoPorCliente.dtcont_FKcontrato).gim_descripcion;
                            entity.estadoFirmaContrato = "Firmado";
                        }
                    }
                    else
                    {
                        //consultar si ya firmó el tipo de contrato seleccionado
                        detalleGimContratoFirmadoPorCliente = contrato.ConsultaContratoCliente(gymId, dr["plusu_identifi_cliente"].ToString(), tipoContrato);

                        //tiene contrato firmado??
                        if (detalleGimContratoFirmadoPorCliente != null)
                        {
                            entity.tipoContrato = contrato.getTipoContratosCod(gymId, detalleGimContratoFirmadoPorCliente.dtcont_FKcontrato).gim_descripcion;
                            entity.estadoFirmaContrato = "Firmado";
                        }
                        else
                        {
                            entity.tipoContrato = contrato.getTipoContratosCod(gymId, tipoContrato).gim_descripcion;
                            entity.estadoFirmaContrato = "No firmado";
                        }
                    }

                    // estadoFirmaContrato works as a filter: 0 keeps every row, 1 keeps only
                    // "Firmado", 2 keeps only "No firmado", and any other value keeps none. For
                    // example, with 2, a client who signed is left out.
                    if (estadoFirmaContrato == 0 || (estadoFirmaContrato == 1 && entity.estadoFirmaContrato == "Firmado") || (estadoFirmaContrato == 2 && entity.estadoFirmaContrato == "No firmado"))
                    {
                        list.Add(entity);
                    }
                }
                // Because rows can be dropped by the signature filter, the procedure may return
                // rows and the method still return null.
                if (list.Count > 0 && list != null)
                {
                    return list;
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
        /// Runs spRptClientsWithVigentPlan with every filter except IdentificacionUsuario, which
        /// this helper receives but does not send.
        /// </summary>
        private DataTable GetClientsWithVigentPlanDataTable(int gymId, int branchId, int epsId, DateTime startDate, DateTime endDate, bool includeInvoices, bool includeCourtesy, string company, bool BitUnificarPlanesVigentesPorCliente, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (NorriVo.Core.DAL.AbstractEntityDataContext clase = instanciaOBJCn())
            {
                string connectionString = clase.Connection.ConnectionString;
                string selectSQL = "spRptClientsWithVigentPlan";

                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    sqlConn.Open();
                    DataTable objTable = new DataTable();
                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }
                    if (string.IsNullOrEmpty(epsId.ToString()))
                    {
                        epsId = 0;
                    }
                    using (SqlCommand selCmd = new SqlCommand(selectSQL, sqlConn))
                    {
                        //prepare the stored procedure command
                        selCmd.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 means no time limit, so a slow procedure blocks
                        // this call until it finishes.
                        selCmd.CommandTimeout = 0;
                        selCmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        selCmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        selCmd.Parameters.Add("@intEPS", SqlDbType.Int).Value = epsId;
                        selCmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        selCmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        // The bool flags go out as SQL bit values, 1 for true and 0 for false.
                        selCmd.Parameters.Add("@bitIncluirFacturas", SqlDbType.Bit).Value = includeInvoices;
                        selCmd.Parameters.Add("@bitIncluircortesias", SqlDbType.Bit).Value = includeCourtesy;
                        // VarChar parameters without an explicit size take their size from the
                        // value assigned.
                        selCmd.Parameters.Add("@company", SqlDbType.VarChar).Value = company;
                        selCmd.Parameters.Add("@BitUnificarPlanesVigentesPorCliente", SqlDbType.Bit).Value = BitUnificarPlanesVigentesPorCliente;
                        selCmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar).Value = ddlcomercialEmpleado;

                        // execute the procedure and loads into a table
                        SqlDataReader dr = selCmd.ExecuteReader();
                        // All rows are loaded before the explicit dispose and close calls that
                        // follow, so the returned table no longer depends on the connection.
                        objTable.Load(dr);
                        selCmd.Dispose();
                        sqlConn.Close();
                        sqlConn.Dispose();
                        return objTable;
                    }
                }
            }
        }

        #endregion

        #region 3. Clientes sin plan vigente

        //3. Clientes sin plan vigente
        public List<eGeneralReports> GetClientsWithoutVigentPlan(int gymId, int branchId, DateTime startDate, bool teleMarketing, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // Maps spRptClientsWithoutVigentPlan rows one to one with no extra lookups. It returns
            // null when the procedure gives no rows.
            List<eGeneralReports> list = new List<eGeneralReports>();

            DataTable dt = new DataTable();

            dt = GetClientsWithoutVigentPlanDataTable(gymId, branchId, startDate, teleMarketing, ddlcomercialEmpleado, IdentificacionUsuario);

            //pasar los datatable a las entidades
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    eGeneralReports entity = new eGeneralReports();

                    // The group number comes from the "Nro" column; blank gives 0.
                    entity.groupId = dr["Nro"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Nro"].ToString());
                    entity.groupName = dr["Grupo"].ToString();
                    entity.clientId = dr["cli_identifi"].ToString();
                    entity.phone = dr["cli_telefono"].ToString();
                    entity.address = dr["cli_direccio"].ToString();
                    entity.clientEmail = dr["cli_mail"].ToString();
                    entity.cellPhone = dr["cli_celular"].ToString();
                    entity.officePhone = dr["cli_telefono_oficina"].ToString();
                    entity.clientName = dr["Nombre"].ToString();
                    entity.clientAge = dr["Edad"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Edad"].ToString());
                    entity.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                    entity.branchName = dr["suc_strNombre"].ToString();
                    // planName receives the plan code column as text, not a plan description as in
                    // the current-plan report.
                    entity.planName = dr["plusu_codigo_plan"].ToString();
                    // The expiration date is formatted as date only; blank gives "".
                    entity.strEndDate = dr["Vencimiento"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["Vencimiento"]).ToString("yyyy/MM/dd");
                    entity.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                    // employeeName holds the "Comercial" column from the procedure.
                    entity.employeeName = dr["Comercial"].ToString();

                    list.Add(entity);
                }

                if (list.Count > 0)
                {
                    return list;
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
        /// Runs spRptClientsWithoutVigentPlan with only a start date, no end date.
        /// IdentificacionUsuario is received but not sent as a parameter.
        /// </summary>
        private DataTable GetClientsWithoutVigentPlanDataTable(int gymId, int branchId, DateTime startDate, bool teleMarketing, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (NorriVo.Core.DAL.AbstractEntityDataContext clase = instanciaOBJCn())
            {
                string connectionString = clase.Connection.ConnectionString;
                string selectSQL = "spRptClientsWithoutVigentPlan";

                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    sqlConn.Open();
                    DataTable objTable = new DataTable();
                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }
                    using (SqlCommand selCmd = new SqlCommand(selectSQL, sqlConn))
                    {
                        //prepare the stored procedure command
                        selCmd.CommandType = CommandType.StoredProcedure;
                        selCmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        selCmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        selCmd.Parameters.Add("@dtmFechaInicio", SqlDbType.DateTime).Value = startDate;

                        // The telemarketing flag is sent as a bit.
                        selCmd.Parameters.Add("@swtelemercadeo", SqlDbType.Bit).Value = teleMarketing;
                        // The size of 100 limits the sent value: longer text is cut to 100
                        // characters before it reaches the procedure.
                        selCmd.Parameters.Add("@ddlcomercialEmpleado", SqlDbType.VarChar, 100).Value = ddlcomercialEmpleado;

                        // Setting the timeout after the parameters still works, because it only
                        // has to be set before ExecuteReader. 0 removes the limit.
                        selCmd.CommandTimeout = 0;
                        // execute the procedure and loads into a table
                        SqlDataReader dr = selCmd.ExecuteReader();
                        objTable.Load(dr);
                        sqlConn.Dispose();
                        sqlConn.Close();
                        return objTable;
                    }
                }
            }
        }

        #endregion

        #region 4. Clientes próximos a vencer.

        //4. Clientes próximos a vencer.
        public List<eGeneralReports> GetExpiration(int gymId, int branchId, int epsId, DateTime startDate, DateTime endDate, bool includeCourtesy, bool onlyExpirated, bool expiratedByClient, string plan, string nit, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            // Maps spRptExpiration rows. When includeCourtesy is true, the flag goes to the
            // procedure and also filters rows here, keeping only rows whose trimmed "Grupo" is
            // "Co". When it is false, every row is kept. It returns null when nothing is kept.
            List<eGeneralReports> list = new List<eGeneralReports>();

            DataTable dt = new DataTable();

            dt = GetExpirationDataTable(gymId, branchId, epsId, startDate, endDate, includeCourtesy, onlyExpirated, expiratedByClient, plan, nit, ddlcomercialEmpleado, IdentificacionUsuario);

            //pasar los datatable a las entidades
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (includeCourtesy == true)
                    {
                        // Only the exact text "Co" after trimming passes; "co" or "CO" would be
                        // dropped.
                        if (dr["Grupo"].ToString().Trim() == "Co")
                        {
                            eGeneralReports entity = new eGeneralReports();

                            // Grupo is stored as documentType, so courtesy rows carry "Co" there.
                            entity.documentType = dr["Grupo"].ToString();
                            entity.clientId = dr["plusu_identifi_cliente"].ToString();
                            entity.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                            entity.clientName = dr["Nombre"].ToString();
                            entity.phone = dr["cli_telefono"].ToString();
                            entity.cellPhone = dr["cli_celular"].ToString();
                            entity.clientEmail = dr["cli_mail"].ToString();
                            entity.quantityAvailableTickets = dr["plusu_tiq_disponible"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_tiq_disponible"].ToString());
                            // Dates in this report are date only ("yyyy/MM/dd"); blank gives "".
                            entity.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                            entity.strEndDate = dr["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_vcto"]).ToString("yyyy/MM/dd");
                            entity.planId = dr["pla_codigo"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["pla_codigo"].ToString());
                            entity.planName = dr["pla_descripc"].ToString();
                            entity.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                            entity.branchName = dr["suc_strNombre"].ToString();
                            entity.employeeName = dr["Asesor"].ToString();
                            entity.employeeId = dr["Doc_Asesor"].ToString();
                            entity.authorization = dr["plusu_strAutorizacion"].ToString();
                            // The "_vig" columns describe the client's current plan: invoice,
                            // purchase date and plan code. Blank values give 0 or "".
                            entity.vigentInvoiceId = dr["plusu_numero_fact_vig"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact_vig"].ToString());
                            entity.vigentInvoiceBuyDate = dr["plusu_fecha_compra_vig"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra_vig"]).ToString("yyyy/MM/dd");
                            entity.vigentPlanId = dr["plusu_codigo_plan_vig"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_codigo_plan_vig"].ToString());
                            entity.epsName = dr["eps_nombre"].ToString();
                            // The column name contains spaces and must match the procedure's
                            // column alias exactly.
                            entity.commercialAdviser = dr["Comercial del Cliente"].ToString();
                            // The total plan value is kept as the procedure's text, with no
                            // numeric conversion.
                            entity.ValorTotalPlan = dr["ValorTotalPlan"].ToString();
                            list.Add(entity);
                        }
                    }
                    else
                    {
                        // This branch maps the same columns as the courtesy branch, so a change to
                        // one mapping must be repeated in the other.
                        eGeneralReports entity = new eGeneralReports();

                        entity.documentType = dr["Grupo"].ToString();
                        entity.clientId = dr["plusu_identifi_cliente"].ToString();
                        entity.invoiceId = dr["plusu_numero_fact"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact"].ToString());
                        entity.clientName = dr["Nombre"].ToString();
                        entity.phone = dr["cli_telefono"].ToString();
                        entity.cellPhone = dr["cli_celular"].ToString();
                        entity.clientEmail = dr["cli_mail"].ToString();
                        entity.quantityAvailableTickets = dr["plusu_tiq_disponible"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_tiq_disponible"].ToString());
                        entity.strInvoiceBuyDate = dr["plusu_fecha_compra"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra"]).ToString("yyyy/MM/dd");
                        entity.strEndDate = dr["plusu_fecha_vcto"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_vcto"]).ToString("yyyy/MM/dd");
                        entity.planId = dr["pla_codigo"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["pla_codigo"].ToString());
                        entity.planName = dr["pla_descripc"].ToString();
                        entity.branchId = dr["suc_intpkIdentificacion"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["suc_intpkIdentificacion"].ToString());
                        entity.branchName = dr["suc_strNombre"].ToString();
                        entity.employeeName = dr["Asesor"].ToString();
                        entity.employeeId = dr["Doc_Asesor"].ToString();
                        entity.authorization = dr["plusu_strAutorizacion"].ToString();
                        entity.vigentInvoiceId = dr["plusu_numero_fact_vig"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_numero_fact_vig"].ToString());
                        entity.vigentInvoiceBuyDate = dr["plusu_fecha_compra_vig"].ToString().Trim() == "" ? "" : Convert.ToDateTime(dr["plusu_fecha_compra_vig"]).ToString("yyyy/MM/dd");
                        entity.vigentPlanId = dr["plusu_codigo_plan_vig"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["plusu_codigo_plan_vig"].ToString());
                        entity.epsName = dr["eps_nombre"].ToString();
                        entity.commercialAdviser = dr["Comercial del Cliente"].ToString();
                        entity.ValorTotalPlan = dr["ValorTotalPlan"].ToString();

                        list.Add(entity);
                    }
                }

                if (list.Count > 0)
                {
                    return list;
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
        /// Runs spRptExpiration. Blank nit and plan inputs are replaced with neutral values before
        /// they are sent. IdentificacionUsuario is received but not sent.
        /// </summary>
        private DataTable GetExpirationDataTable(int gymId, int branchId, int epsId, DateTime startDate, DateTime endDate, bool includeCourtesy, bool onlyExpirated, bool expiratedByClient, string plan, string nit, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (NorriVo.Core.DAL.AbstractEntityDataContext clase = instanciaOBJCn())
            {
                string connectionString = clase.Connection.ConnectionString;
                string selectSQL = "spRptExpiration";

                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    sqlConn.Open();
                    DataTable objTable = new DataTable();
                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }
                    if (string.IsNullOrEmpty(epsId.ToString()))
                    {
                        epsId = 0;
                    }
                    // A null or empty nit is sent as "0".
                    if (string.IsNullOrEmpty(nit))
                    {
                        nit = "0";
                    }
                    using (SqlCommand selCmd = new SqlCommand(selectSQL, sqlConn))
                    {
                        //prepare the stored procedure command
                        selCmd.CommandType = CommandType.StoredProcedure;
                        selCmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = gymId;
                        selCmd.Parameters.Add("@intSucursal", SqlDbType.Int).Value = branchId;
                        selCmd.Parameters.Add("@dtmFechaInicial", SqlDbType.DateTime).Value = startDate;
                        selCmd.Parameters.Add("@dtmFechaFinal", SqlDbType.DateTime).Value = endDate;
                        selCmd.Parameters.Add("@nit", SqlDbType.VarChar, 500).Value = nit;

                        // The selected commercial adviser is sent as @comercialSeleccionado,
                        // unlike the @ddlcomercialEmpleado name used by the other procedures.
                        selCmd.Parameters.Add("@comercialSeleccionado", SqlDbType.VarChar, 500).Value = ddlcomercialEmpleado;


                        // With no plan, "" is sent together with the range 0 to 99999999. With a
                        // plan, only @plan is sent, so @planInicial and @planFinal are left out,
                        // and the call works only if the procedure declares defaults for them.
                        if (string.IsNullOrEmpty(plan))
                        {
                            selCmd.Parameters.Add("@plan", SqlDbType.VarChar, 500).Value = "";
                            selCmd.Parameters.Add("@planInicial", SqlDbType.Int).Value = 0;
                            selCmd.Parameters.Add("@planFinal", SqlDbType.Int).Value = 99999999;
                        }
                        else
                        {
                            selCmd.Parameters.Add("@plan", SqlDbType.VarChar, 500).Value = plan;
                        }
                        selCmd.Parameters.Add("@bitIncluircortesias", SqlDbType.Bit).Value = includeCourtesy;
                        // Both expiration flags are sent as bits, and the procedure applies them;
                        // no code here filters on them.
                        selCmd.Parameters.Add("@bitSolovencidos", SqlDbType.Bit).Value = onlyExpirated;
                        selCmd.Parameters.Add("@VencidosPorCliente", SqlDbType.Bit).Value = expiratedByClient;
                        selCmd.Parameters.Add("@intEPS", SqlDbType.Int).Value = epsId;
                        // No time limit applies to this procedure either.
                        selCmd.CommandTimeout = 0;
                        // execute the procedure and loads into a table
                        SqlDataReader dr = selCmd.ExecuteReader();
                        objTable.Load(dr);
                        // No explicit close here: returning from inside the using blocks disposes
                        // the command, the connection and the data context.
                        return objTable;
                    }
                }
            }
        }

        #endregion

    }
}
