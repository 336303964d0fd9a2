/*
 * Imports debit enrollments from an uploaded Excel workbook, parses charge sheets, cancels debits
 * and queries collections, all as partial methods of DebitAccountBll. CargaMasiva decodes a base64
 * workbook, checks the header row and copies each data row into an eight-column text table.
 * validacionMasivaDebitos then checks that table and either returns per-line errors or hands every
 * row to GuardarActualizarDebitos, which updates or creates the debit, its account link and a
 * login user for each client. Callers must tell the outcomes apart by shape: a one-column Error
 * table, an error table with NumeroLinea/Identificacion/Nombre/Error, or a rpta/cantidad result
 * table. CargaMasivaCobros parses a different sheet layout into a four-column table, and
 * deleteByID and its session variant deactivate a debit and log a cancellation trace.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        /// <summary>
        /// Cancels one automatic debit in three ordered steps: deactivate the debit record, delete
        /// its account link, then insert a cancellation trace that stores the plan, branch, client,
        /// action text and reason id.
        /// </summary>
        public bool deleteByID(string clientID, int idPlan, int idSuc, int cdgimnasio, string accion, int debitID, int motivoId, string comentarios)
        {
            eDebitAccount objeto = new eDebitAccount();
            // The account link id used below is read from this record, so the debit must be loaded
            // before anything is deleted. A debitID with no matching record fails on the next
            // line.
            objeto = get(debitID);
            objeto.active = false;
            objeto.modifyUser = clientID;
            // The debit is saved as inactive, with the client as modifying user, before its
            // account link is removed.
            Update(objeto);

            AccountDebitAccountBll objetoBD = new AccountDebitAccountBll(cdgimnasio);
            objetoBD.deleteByID(objeto.accountDebitAccountID);

            //Traza de cancelacion
            CancelacionPlanBll objCancelacion = new CancelacionPlanBll(cdgimnasio);
            // The trace row uses the current local time and the debitID as the recurrence id, so
            // the cancellation can be matched back to the debit.
            gim_CancelacionPlan itm = new gim_CancelacionPlan();
            itm.can_dtmFechaCancelacion = DateTime.Now;
            itm.can_intIdPlanCancelado = idPlan; // necesito en el renderizado de la info de cancelar debito el codigo de plan
            itm.can_intIdSucursal = idSuc;
            itm.can_strIdentificacionCliente = clientID;
            // accion is trimmed before it is stored, so a null accion throws here, after the debit
            // and link have already been changed.
            itm.can_strTipoCancelacion = accion.Trim();
            itm.cdgimnasio = cdgimnasio;
            itm.can_id_recurrencia = debitID;
            itm.can_intIdMotivoCancel = motivoId;
            // Every cancellation recorded through this method and its session variant uses type 3.
            itm.can_intCancelationType = 3;
            objCancelacion.InsertCancelacionPlan(itm);

            // Always returns true; any failure in the steps above surfaces as an exception
            // instead.
            return true;
        }

        /// <summary>
        /// Same three steps as deleteByID, but the debit update and the link delete go through the
        /// _SesionCliente variants of those calls.
        /// </summary>
        public bool deleteByID_SesionCliente(string clientID, int idPlan, int idSuc, int cdgimnasio, string accion, int debitID, int motivoId, string comentarios)
        {
            eDebitAccount objeto = new eDebitAccount();
            objeto = get(debitID);
            objeto.active = false;
            objeto.modifyUser = clientID;
            Update_SesionCliente(objeto);

            AccountDebitAccountBll objetoBD = new AccountDebitAccountBll(cdgimnasio);
            objetoBD.deleteByID_SesionClientes(objeto.accountDebitAccountID);

            //Traza de cancelacion
            CancelacionPlanBll objCancelacion = new CancelacionPlanBll(cdgimnasio);
            gim_CancelacionPlan itm = new gim_CancelacionPlan();
            itm.can_dtmFechaCancelacion = DateTime.Now;
            itm.can_intIdPlanCancelado = idPlan; // necesito en el renderizado de la info de cancelar debito el codigo de plan
            itm.can_intIdSucursal = idSuc;
            itm.can_strIdentificacionCliente = clientID;
            itm.can_strTipoCancelacion = accion.Trim();
            itm.cdgimnasio = cdgimnasio;
            itm.can_id_recurrencia = debitID;
            itm.can_intIdMotivoCancel = motivoId;
            itm.can_intCancelationType = 3;
            objCancelacion.InsertCancelacionPlan(itm);

            return true;
        }

        /// <summary>
        /// Maps a debit listing DataTable to eDebitoAutomatico objects by column name. A null or
        /// empty table yields an empty list, never null.
        /// </summary>
        private List<eDebitoAutomatico> ConvertToEntityAutomaticDebit(DataTable dt)
        {
            List<eDebitoAutomatico> lstEnitty = new List<eDebitoAutomatico>();
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        eDebitoAutomatico entity = new eDebitoAutomatico();
                        // Active and DebitAccountID are converted, so a DBNull in either throws;
                        // every other column goes through ToString, which turns DBNull into an
                        // empty string.
                        entity.bitestado = Convert.ToBoolean(row["Active"]);
                        entity.clientAddress = row["clientAddress"].ToString();
                        entity.codigoPlan = row["pla_codigo"].ToString();
                        entity.estado = row["registrationState"].ToString();
                        // Next pay, last retry and creation dates stay text in the form the query
                        // returned them; they are not parsed.
                        entity.fechaSiguientePago = row["nextPay"].ToString();
                        entity.fechaUltimoReintento = row["lastRetry"].ToString();
                        entity.idDebitoAutomatico = Convert.ToInt32(row["DebitAccountID"]);
                        entity.identificacionCliente = row["cli_identifi"].ToString();
                        entity.idTipo = row["AccountType"].ToString();
                        entity.nombreCliente = row["name"].ToString();
                        entity.nombrePlan = row["planName"].ToString();
                        entity.numeroReintentos = row["retry"].ToString();
                        entity.numeroTarjeta = row["cardNumber"].ToString();
                        entity.phone = row["phone"].ToString();
                        entity.registrationDate = row["CreationDate"].ToString();
                        entity.state = row["ActiveState"].ToString();
                        entity.sucursal = row["suc_strNombre"].ToString();
                        entity.tipo = row["methodType"].ToString();
                        lstEnitty.Add(entity);
                    }
                }
            }
            return lstEnitty;
        }

        /// <summary>
        /// Entry point for the bulk debit upload: BaseEncoding carries the xlsx bytes as base64.
        /// Only the first worksheet is read; its second row must hold exactly eight used cells, and
        /// rows after it are data. An invalid base64 string or a file that is not a workbook throws
        /// rather than returning an error table.
        /// </summary>
        public DataTable CargaMasiva(string BaseEncoding, int cdgimnasio, string IdentUsuario, int idSucursal)
        {
            byte[] base64EncodedBytes = Convert.FromBase64String(BaseEncoding);

            DataTable dt = new DataTable();
            dt.Columns.Add("Error");
            using (var stream = new MemoryStream(base64EncodedBytes))
            {
                using (var workbook = new ClosedXML.Excel.XLWorkbook(stream))
                {
                    // Worksheet(1) is the first sheet; other sheets in the file are ignored.
                    var worksheet = workbook.Worksheet(1);

                    DataTable dtNew = new DataTable();

                    // x is the zero-based index of the row in the enumeration: 0 is skipped, 1 is
                    // the header, 2 and up are data.
                    int x = 0;
                    dtNew = columnasCargaMasiva();
                    var totalrows = worksheet.Rows().Count();
                    foreach (var row in worksheet.Rows())
                    {
                        int total = 0;
                        total = row.CellsUsed().Count();
                        // CellsUsed counts only non-empty cells, so a header with one blank title
                        // cell counts 7 and the whole file is rejected.
                        if ((x) == 1)
                        {
                            if (total != 8)
                            {
                                dt.Rows.Add();
                                dt.Rows[0]["Error"] = "El archivo no contiene las columnas del archivo de muestra";
                                // This early return gives a table with only the Error column and
                                // one row, which differs from the shape validacionMasivaDebitos
                                // returns.
                                return dt;
                            }
                        }

                        // Data begins at index 2, the third sheet row, which is why
                        // validacionMasivaDebitos reports line numbers as its row index plus 3.
                        if ((x) > 1)//los de datos empiezan mucho antes los de muestra
                        {
                            DataRow newRow = dtNew.NewRow();
                            // Cells 1 to 8 are copied by position into the columns built by
                            // columnasCargaMasiva, trimmed, so the sheet order must match that
                            // column order.
                            newRow["Tipo de identificación del cliente"] = String.IsNullOrEmpty(row.Cell(1).Value.ToString()) ? "" : row.Cell(1).Value.ToString().Trim();
                            newRow["Identificación del cliente"] = String.IsNullOrEmpty(row.Cell(2).Value.ToString()) ? "" : row.Cell(2).Value.ToString().Trim();
                            newRow["Tipo de identificación del titular"] = String.IsNullOrEmpty(row.Cell(3).Value.ToString()) ? "" : row.Cell(3).Value.ToString().Trim();
                            newRow["Identificación del titular"] = String.IsNullOrEmpty(row.Cell(4).Value.ToString()) ? "" : row.Cell(4).Value.ToString().Trim();
                            newRow["Nombre del titular"] = String.IsNullOrEmpty(row.Cell(5).Value.ToString()) ? "" : row.Cell(5).Value.ToString().Trim();
                            newRow["Codigo del plan"] = String.IsNullOrEmpty(row.Cell(6).Value.ToString()) ? "" : row.Cell(6).Value.ToString().Trim();
                            newRow["Nombre del plan"] = String.IsNullOrEmpty(row.Cell(7).Value.ToString()) ? "" : row.Cell(7).Value.ToString().Trim();
                            newRow["Estado"] = String.IsNullOrEmpty(row.Cell(8).Value.ToString()) ? "" : row.Cell(8).Value.ToString().Trim();
                            // A row is kept unless every cell is blank, except that the very first
                            // data row is kept even when blank. That keeps the table non-empty
                            // whenever the sheet has data rows, and lets validacionMasivaDebitos
                            // detect an all-blank first row as an empty upload.
                            if (validarDataRow(newRow) || dtNew.Rows.Count == 0)
                            {
                                dtNew.Rows.Add(newRow);
                            }
                        }
                        x++;
                    }
                    // Validation and saving run inside the using blocks; the workbook is disposed
                    // when this call returns.
                    return validacionMasivaDebitos(dtNew, cdgimnasio, IdentUsuario, idSucursal);
                }
            }
        }

        /// <summary>
        /// Builds the empty eight-column string table used by CargaMasiva; the column names are the
        /// keys read by the validation and save methods, so renaming one here breaks those lookups.
        /// </summary>
        private DataTable columnasCargaMasiva()
        {
            DataTable dtcol = new DataTable();
            dtcol.Columns.Add("Tipo de identificación del cliente", typeof(string));
            dtcol.Columns.Add("Identificación del cliente", typeof(string));
            dtcol.Columns.Add("Tipo de identificación del titular", typeof(string));
            dtcol.Columns.Add("Identificación del titular", typeof(string));
            dtcol.Columns.Add("Nombre del titular", typeof(string));
            dtcol.Columns.Add("Codigo del plan", typeof(string));
            dtcol.Columns.Add("Nombre del plan", typeof(string));
            dtcol.Columns.Add("Estado", typeof(string));
            return dtcol;
        }

        /// <summary>
        /// Returns false only when every value in the row has empty text; one filled cell makes it
        /// true. A null row also counts as true. Example: eight empty strings give cont 8 equal to
        /// 8, so the row is dropped by callers.
        /// </summary>
        public bool validarDataRow(DataRow row)
        {
            int cont = 0;
            if (row != null)
            {
                foreach (var i in row.ItemArray)
                {
                    if (String.IsNullOrEmpty(i.ToString())) { cont++; }
                }
                if (cont == row.ItemArray.Count())
                {
                    return false;
                }
                else
                    return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Checks every imported row and saves nothing unless all rows pass. Each row gets format
        /// checks first, then table lookups for the client identification type, the client and the
        /// plan, only if the format checks left no error. Returns an error table with one line per
        /// bad row, or the result of GuardarActualizarDebitos.
        /// </summary>
        public DataTable validacionMasivaDebitos(DataTable dtDebitos, int cdgimnasio, string IdentUsuario, int idSucursal)
        {
            DataTable dtTipoIdentificacion = new DataTable();
            DataTable dtTipoIdentificacionTitular = new DataTable();
            DataTable dtNoExisteCliente = new DataTable();
            DataTable dtNoExistePlan = new DataTable();
            DataTable dtCiudad = new DataTable();
            DataTable dtDepartamento = new DataTable();
            DataTable dtPais = new DataTable();
            DataTable dtTipoCodigo = new DataTable();

            TipoIdentificacionBll objIdentificacion = new TipoIdentificacionBll(cdgimnasio);
            PlanesBll objplan = new PlanesBll(cdgimnasio);
            gim_clientes objcliente = new gim_clientes();
            ClientesBll objClientes = new ClientesBll(cdgimnasio);
            NorriVo.Core.DAL.tblConfiguracion objFunctionality = new tblConfiguracion();
            ConfiguracionBll objBllFunctionality = new ConfiguracionBll(cdgimnasio);
            objFunctionality = objBllFunctionality.GetConfiguration(cdgimnasio);

            // Identification types and plans for the gym are loaded once and then filtered per row
            // through DefaultView, rather than queried for every row.
            dtTipoIdentificacion = objIdentificacion.GetAllTIByGym(cdgimnasio);
            dtNoExistePlan = objplan.getAllPlanByGym(cdgimnasio);

            DataTable dtErrores = new DataTable();
            dtErrores.Columns.Add("NumeroLinea");
            dtErrores.Columns.Add("Identificacion");
            dtErrores.Columns.Add("Nombre");
            dtErrores.Columns.Add("Error");
            // i counts processed rows so each error can be reported with its spreadsheet line.
            int i = 0;

            // An empty table means the sheet had no data rows at all, answered with a single
            // message and no line number.
            if (dtDebitos.Rows.Count == 0)
            {
                dtErrores.Rows.Add();
                dtErrores.Rows[(dtErrores.Rows.Count - 1)]["Error"] = "Recuerde ingresar registros para poder crear los débitos del cliente";
                return dtErrores;
            }

            if (dtDebitos.Rows.Count > 0)
            {
                // Because CargaMasiva always keeps the first data row, an all-blank first row here
                // means the sheet had only blank data rows.
                if (dtDebitos.Rows[0]["Tipo de identificación del cliente"].ToString() == "" &&
                    dtDebitos.Rows[0]["Identificación del cliente"].ToString() == "" &&
                    dtDebitos.Rows[0]["Tipo de identificación del titular"].ToString() == "" &&
                    dtDebitos.Rows[0]["Identificación del titular"].ToString() == "" &&
                    dtDebitos.Rows[0]["Nombre del titular"].ToString() == "" &&
                    dtDebitos.Rows[0]["Codigo del plan"].ToString() == "" &&
                    dtDebitos.Rows[0]["Nombre del plan"].ToString() == "" &&
                    dtDebitos.Rows[0]["Estado"].ToString() == "")
                {
                    dtErrores.Rows.Add();
                    dtErrores.Rows[(dtErrores.Rows.Count - 1)]["Error"] = "Recuerde ingresar registros para poder crear los débitos del cliente";
                    return dtErrores;
                }
            }


            foreach (DataRow row in dtDebitos.Rows)
            {
                string Error = "";
                // Flags the row when any of the six key fields or Estado is empty. Nombre del plan
                // is never required.
                if (!(!String.IsNullOrEmpty(row["Tipo de identificación del cliente"].ToString()) &&
                    !String.IsNullOrEmpty(row["Identificación del cliente"].ToString()) &&
                    !String.IsNullOrEmpty(row["Tipo de identificación del titular"].ToString()) &&
                    !String.IsNullOrEmpty(row["Identificación del titular"].ToString()) &&
                    !String.IsNullOrEmpty(row["Nombre del titular"].ToString()) && 
                    !String.IsNullOrEmpty(row["Codigo del plan"].ToString())) || 
                    (String.IsNullOrEmpty(row["Estado"].ToString()))
                   )
                {
                    Error = "Hay campos obligatorios sin llenar. ";
                }
                // validarTipoDatos adds its own per-field messages, so an empty field produces
                // both the generic message above and a specific one.
                Error = Error + validarTipoDatos(row);
                // Lookups run only for rows with no format errors, so for example a non-numeric
                // plan code never reaches the plan filter.
                if (nullOrEmpty(Error))
                {
                    //se valida que exista en la tabla parametrica
                    if (dtTipoIdentificacion != null && dtTipoIdentificacion.Rows.Count > 0)
                    {
                        if (!nullOrEmpty(row["Tipo de identificación del cliente"].ToString()))
                        {
                            // A type code of "0" is accepted without any lookup.
                            if (row["Tipo de identificación del cliente"].ToString() != "0")
                            {
                                // Single quotes are doubled so a quote in the cell cannot break
                                // the RowFilter expression.
                                dtTipoIdentificacion.DefaultView.RowFilter = string.Format("tipoiden_codigo = '{0}'", row["Tipo de identificación del cliente"].ToString().Replace("'", "''"));
                                if (dtTipoIdentificacion.DefaultView.Count == 0)
                                {
                                    Error = Error + "No existe el tipo de identificacion asociado al código dado. ";
                                }
                            }
                        }
                    }
                    string Identificacion = "";
                    Identificacion = row["Identificación del cliente"].ToString().Trim();
                    // Looks the client up by identification first, then falls back to a second
                    // lookup by identification and gym when the first finds nothing.
                    objcliente = objClientes.GetClienteByIdentificacion(Identificacion, cdgimnasio);
                    if (objcliente == null)
                    {
                        objcliente = objClientes.GetClienteByIdentificacionStringYGym(Identificacion, cdgimnasio);
                    }
                    if (objcliente != null)
                    {
                        // A client found with an empty or "0" identification is treated as
                        // missing, with its own message.
                        if (!(objcliente.cli_identifi != null && objcliente.cli_identifi != "") || objcliente.cli_identifi == "0")
                        {
                            Error = Error + "No existe la identificacion del cliente que se esta ingresando en el archivo. Identificacion del cliente: " + row["Identificación del cliente"].ToString();
                        }
                    }
                    else
                    {
                        Error = Error + "No existe el cliente que se esta ingresando en el archivo. Identificacion del cliente: " + row["Identificación del cliente"].ToString() + " ";
                    }

                    //se valida que exista en la tabla parametrica
                    if (dtNoExistePlan != null && dtNoExistePlan.Rows.Count > 0)
                    {
                        if (!nullOrEmpty(row["Codigo del plan"].ToString()))
                        {
                            if (row["Codigo del plan"].ToString() != "0")
                            {
                                // No quote escaping is applied here; by this point
                                // validarTipoDatos has accepted the code through int.TryParse, so
                                // it holds only an optional sign, digits and spacing.
                                dtNoExistePlan.DefaultView.RowFilter = string.Format("pla_codigo = '{0}'", row["Codigo del plan"]);
                                if (dtNoExistePlan.DefaultView.Count == 0)
                                {
                                    Error = Error + "No existe el código del plan: " + row["Codigo del plan"].ToString() + " ";
                                }
                            }
                        }
                    }
                }

                //Formato def error
                if (!nullOrEmpty(Error))
                {
                    dtErrores.Rows.Add();
                    dtErrores.Rows[(dtErrores.Rows.Count - 1)]["NumeroLinea"] = (i + 3).ToString();
                    // DataTable column lookup falls back to a case-insensitive match, so this
                    // writes into the Identificacion column.
                    dtErrores.Rows[(dtErrores.Rows.Count - 1)]["identificacion"] = row["Identificación del cliente"].ToString();
                    dtErrores.Rows[(dtErrores.Rows.Count - 1)]["Nombre"] = row["Nombre del titular"].ToString();
                    dtErrores.Rows[(dtErrores.Rows.Count - 1)]["Error"] = Error;
                }
                i++;
            }
            // All or nothing: a single bad row returns the errors for every bad row and no debit
            // is saved.
            if (dtErrores.Rows.Count > 0)
            {
                return dtErrores;
            }
            else
            {

                return GuardarActualizarDebitos(dtDebitos, IdentUsuario, cdgimnasio, idSucursal);
            }
        }

        /// <summary>
        /// Returns the concatenated format messages for one row, or an empty string when it passes.
        /// Values arrive already trimmed by CargaMasiva, so lengths are measured without outer
        /// spaces.
        /// </summary>
        public string validarTipoDatos(DataRow filaClient)
        {
            string error = "";
            if (nullOrEmpty(filaClient["Tipo de identificación del cliente"].ToString()))
            {
                error = error + "El campo tipo de identificación del cliente es obligatorio. ";
            }

            if (nullOrEmpty(filaClient["Identificación del cliente"].ToString()))
            {
                error = error + "El campo identificación de el cliente es obligatorio. ";
            }
            // Identifications are limited to 16 characters and must be digits only. An empty value
            // passes the digit test, since All is true on an empty string, so it is reported only
            // by the required-field message.
            if (filaClient["Identificación del cliente"].ToString().Length > 16)
            {
                error = error + "La identificación de el cliente tiene un tamaño mayor a lo permitido. ";
            }
            if (!digitsOnly(filaClient["Identificación del cliente"].ToString()))
            {
                error = error + "La identificación de el cliente debe ser numérica. ";
            }


            if (nullOrEmpty(filaClient["Tipo de identificación del titular"].ToString()))
            {
                error = error + "El campo tipo de identificación de el titular es obligatorio. ";
            }

            if (nullOrEmpty(filaClient["Identificación del titular"].ToString()))
            {
                error = error + "El campo identificación de el titular es obligatorio. ";
            }
            if (filaClient["Identificación del titular"].ToString().Length > 16)
            {
                error = error + "La identificación de el titular tiene un tamaño mayor a lo permitido. ";
            }
            if (!digitsOnly(filaClient["Identificación del titular"].ToString()))
            {
                error = error + "La identificación de el titular debe ser numérica. ";
            }

            if (nullOrEmpty(filaClient["Nombre del titular"].ToString()))
            {
                error = error + "El campo nombre de el titular es obligatorio. ";
            }
            // Holder name may be at most 51 characters.
            if (filaClient["Nombre del titular"].ToString().Length > 51)
            {
                error = error + "El nombre de el tiene un tamaño mayor a lo permitido. ";
            }

            if (nullOrEmpty(filaClient["Codigo del plan"].ToString()))
            {
                error = error + "No existe el codigo del plan. ";
            }

            // The plan code must parse as a 32-bit int; an empty code is already reported above
            // and is not checked again here.
            if (!nullOrEmpty(filaClient["Codigo del plan"].ToString()) && !IsNumeric(filaClient["Codigo del plan"].ToString()))
            {
                error = error + "El campo plan debe de ser numérica. ";
            }

            if (nullOrEmpty(filaClient["Estado"].ToString()))
            {
                error = error + "El campo Estado (Activo/Inactivo) es obligatorio. ";
            }

            // Estado is compared in upper case, so "activo" and "Inactivo" pass. An empty Estado
            // gets both the required message and the invalid-value message.
            string Estado = (filaClient["Estado"].ToString()).ToUpper();

            if (Estado != "ACTIVO" && Estado != "INACTIVO")
            {
                error = error + "Los datos ingresados en el campo (Estado) no son correctos ";
            }

            return error;
        }

        private bool nullOrEmpty(String campo)
        {
            return String.IsNullOrEmpty(campo);
        }
        /// <summary>
        /// True only for text int.TryParse accepts, which allows surrounding spaces and a sign:
        /// "12" and "-3" pass, "3000000000" fails as out of range.
        /// </summary>
        public bool IsNumeric(string valor)
        {
            int output;
            return int.TryParse(valor, out output);
        }

        /// <summary>
        /// Char.IsDigit accepts any Unicode decimal digit, not only 0-9, and an empty string
        /// returns true.
        /// </summary>
        public bool digitsOnly(string valor)
        {
            return valor.All(Char.IsDigit);
        }

        /// <summary>
        /// Uses Convert.ToDateTime with the current culture and reports failure as false. A null
        /// string is converted to DateTime.MinValue, so null returns true.
        /// </summary>
        public bool isDatetime(string valor)
        {
            try
            {
                DateTime dTime;
                dTime = Convert.ToDateTime(valor);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// double.TryParse uses the current culture, so the accepted decimal separator follows the
        /// thread culture.
        /// </summary>
        public bool isDouble(string valor)
        {
            double output;
            return double.TryParse(valor, out output);
        }
        /// <summary>
        /// Tells whether the text is a yes/no answer, not its value: "SI", "si", "No" all return
        /// true; anything else, including "true", returns false.
        /// </summary>
        public bool isBoolean(string valor)
        {
            bool esBool = false;

            if (valor.ToUpper() == "SI")
            {
                esBool = true;
            }

            if (valor.ToUpper() == "NO")
            {
                esBool = true;
            }

            return esBool;
        }

        /// <summary>
        /// Saves each validated row and returns one row with a message and a count. For a client
        /// who already has a debit, only its active flag and state change; the plan code in the row
        /// is not applied on that path. For a client without one, a placeholder account link and a
        /// new debit for the row's plan are created. In both cases a login user is created when
        /// none exists for the client identification.
        /// </summary>
        public DataTable GuardarActualizarDebitos(DataTable dtDebitos, string IdentUsuario, int cdgimnasio, int idSucursal)
        {
            DataTable dtResultado = new DataTable();
            dtResultado.Columns.Add("rpta", typeof(string));
            dtResultado.Columns.Add("cantidad", typeof(string));

            eConfiguration objConfig = new eConfiguration();
            ConfiguracionBll objBllConfig = new ConfiguracionBll(cdgimnasio);
            objConfig = objBllConfig.getConfiguration(cdgimnasio);

            string rpta = "";
            int cantidad = 0;
            // Rows whose client cannot be found are skipped silently and are not counted.
            if (dtDebitos != null && dtDebitos.Rows.Count > 0)
            {
                foreach (DataRow m in dtDebitos.Rows)
                {
                    eAccountDebitAccount AccDb = new eAccountDebitAccount();
                    AccountDebitAccountBll bll = new AccountDebitAccountBll(cdgimnasio);

                    eDebitAccount obj = new eDebitAccount();
                    DebitAccountBll objBll = new DebitAccountBll(cdgimnasio);

                    UsuariosBll objUsuariosBll = new UsuariosBll(cdgimnasio);
                    gim_usuarios beu = new gim_usuarios();
                    gim_clientes objcliente = new gim_clientes();

                    ClientesBll objClientes = new ClientesBll(cdgimnasio);
                    // Same two-step client lookup as the validation pass; validation already
                    // required the client to exist.
                    objcliente = objClientes.GetClienteByIdentificacion(m["Identificación del cliente"].ToString(), cdgimnasio);
                    if (objcliente == null)
                    {
                        objcliente = objClientes.GetClienteByIdentificacionStringYGym(m["Identificación del cliente"].ToString(), cdgimnasio);
                    }

                    if (objcliente != null)
                    {                                          
                        beu = objUsuariosBll.GetUsuarioByIdentificacion(objcliente.cli_identifi);

                        // An existing debit for the client decides between the update path and the
                        // create path.
                        obj = objBll.getByClient(objcliente.cli_identifi, cdgimnasio);

                        if (obj != null)
                        {
                            // Estado was validated as ACTIVO or INACTIVO, so one branch always
                            // runs: ACTIVO gives active/APPROVED, INACTIVO gives inactive/PENDING.
                            if (m["Estado"].ToString().ToUpper() == "ACTIVO")
                            {
                                obj.active = true;
                                obj.state = "APPROVED";
                            }
                            else if (m["Estado"].ToString().ToUpper() == "INACTIVO")
                            {
                                obj.active = false;
                                obj.state = "PENDING";
                            }

                            Update_DebitAccount_DebitosAutomaticos(obj);

                            // The account link is looked up separately by client; when none exists
                            // only the debit is updated.
                            AccDb = bll.getByClient(objcliente.cli_identifi, cdgimnasio);

                            if (AccDb != null)
                            {
                                if (m["Estado"].ToString().ToUpper() == "ACTIVO")
                                {
                                    AccDb.active = true;
                                    AccDb.state = "APPROVED";
                                }
                                else if (m["Estado"].ToString().ToUpper() == "INACTIVO")
                                {
                                    AccDb.active = false;
                                    AccDb.state = "PENDING";
                                }

                                bll.Update_AccountDebitAccount_DebitosAutomaticos(AccDb);
                            }

                            //si el usuario (beu) no existe, es un cliente que esta actualizando un plan, se debe crear el usuario (beu) 
                            if (beu == null)
                            {
                                string TipoUsuario = "Cliente";
                                CryptoMD5 crypto = new CryptoMD5();
                                // The new user gets the client mail as user name, the CryptoMD5
                                // hash of the identification as stored password and profile 2,
                                // since TipoUsuario is always "Cliente". The user is always saved
                                // as "Activo", whatever the row's Estado.
                                gim_usuarios user = new gim_usuarios
                                {
                                    usu_documento = objcliente.cli_identifi,
                                    usu_usuario = objcliente.cli_mail,
                                    usu_contrasena = crypto.GetMD5(objcliente.cli_identifi),
                                    usu_perfil = TipoUsuario == "Cliente" ? 2 : 1,
                                    bits_replica = "111111111111111111111111111111",
                                    usu_modificado = 1,
                                    bool_modificado_replica = true,
                                    nombre = objcliente.cli_nombres + " " + objcliente.cli_primer_apellido + " " + objcliente.cli_segundo_apellido,
                                    email = objcliente.cli_mail,
                                    estado = "Activo"
                                };
                                gim_usuarios eUsuario = user;
                                objUsuariosBll.Insert(eUsuario, cdgimnasio);
                            }
                          
                        }
                        else
                        {
                            //crear la cuenta del cliente y su registro en el debito
                            if (m["Estado"].ToString().ToUpper() == "ACTIVO")
                            {
                                AccDb.active = true;
                                AccDb.state = "APPROVED";
                            }
                            else if (m["Estado"].ToString().ToUpper() == "INACTIVO")
                            {
                                AccDb.active = false;
                                AccDb.state = "PENDING";
                            }
                            // The new account link carries no bank data: empty account number,
                            // type 0, bank 0. Holder type is 1 and the holder is the client, with
                            // a name built from the first name and both surnames.
                            AccDb.accountNumber = "";
                            AccDb.accountType = 0;
                            AccDb.bankID = 0;
                            AccDb.clientID = objcliente.cli_identifi;
                            AccDb.holderIdType = 1;
                            AccDb.holderID = objcliente.cli_identifi;
                            AccDb.holderName = objcliente.cli_nombres + " " + objcliente.cli_primer_apellido + " " + objcliente.cli_segundo_apellido;
                            AccDb.user = objcliente.cli_identifi;
                            AccDb.ClientID_Autoregistro = "";
                            // InsertAccount returns the saved link; its generated id is needed to
                            // attach the new debit.
                            AccDb = bll.InsertAccount(AccDb, cdgimnasio);

                            if (AccDb != null)
                            {
                                // The debit is created only when the link came back with a
                                // positive id. Otherwise the row still falls through to user
                                // creation and the count.
                                if (AccDb.accountDebitAccountID > 0)
                                {
                                    //debito
                                    obj = new eDebitAccount();
                                    if (m["Estado"].ToString().ToUpper() == "ACTIVO")
                                    {
                                        obj.active = true;
                                        obj.state = "APPROVED";
                                    }
                                    else if (m["Estado"].ToString().ToUpper() == "INACTIVO")
                                    {
                                        obj.active = false;
                                        obj.state = "PENDING";
                                    }
                                    obj.branchID = idSucursal;
                                    obj.cdgimnasio = cdgimnasio;
                                    obj.clientID = objcliente.cli_identifi;
                                    obj.creationUser = objcliente.cli_identifi;
                                    obj.accountDebitAccountID = AccDb.accountDebitAccountID;
                                    // Validation already proved the plan code parses as an int, so
                                    // this conversion does not fail for rows that reached here.
                                    obj.planID = Convert.ToInt32(m["Codigo del plan"].ToString());
                                    obj.strCodigoPromoActividad = "";
                                    obj.strCodigoPromoConvenio = "";
                                    obj.strCodigoPromoCampana = "";
                                    // The debit is tied to the branch passed in by the caller, not
                                    // to anything in the sheet.
                                    objBll.Insert(obj);
                                }
                            }

                            //si el usuario (beu) no existe, es un cliente que esta actualizando un plan, se debe crear el usuario (beu) 
                            if (beu == null)
                            {
                                string TipoUsuario = "Cliente";
                                CryptoMD5 crypto = new CryptoMD5();
                                gim_usuarios user = new gim_usuarios
                                {
                                    usu_documento = objcliente.cli_identifi,
                                    usu_usuario = objcliente.cli_mail,
                                    usu_contrasena = crypto.GetMD5(objcliente.cli_identifi),
                                    usu_perfil = TipoUsuario == "Cliente" ? 2 : 1,
                                    bits_replica = "111111111111111111111111111111",
                                    usu_modificado = 1,
                                    bool_modificado_replica = true,
                                    nombre = objcliente.cli_nombres + " " + objcliente.cli_primer_apellido + " " + objcliente.cli_segundo_apellido,
                                    email = objcliente.cli_mail,
                                    estado = "Activo"
                                };
                                gim_usuarios eUsuario = user;
                                objUsuariosBll.Insert(eUsuario, cdgimnasio);
                            }

                        }
                        // cantidad counts rows whose client was found, even when the account link
                        // insert returned no id.
                        rpta = "La carga se realizo exitosamente";
                        cantidad++;

                    }
                }
            }
            // Always returns one row. If no client was found, rpta is empty and cantidad is "0".
            dtResultado.Rows.Add();
            dtResultado.Rows[(dtResultado.Rows.Count - 1)]["rpta"] = rpta;
            dtResultado.Rows[(dtResultado.Rows.Count - 1)]["cantidad"] = cantidad.ToString();
            return dtResultado;
        }

        /// <summary>
        /// Parses a charge sheet from a base64 xlsx, first worksheet only. Index 6 may hold a
        /// three-cell client block, index 7 onward holds four-cell charge rows and two-cell
        /// card/code rows. Returns the charge table, or null when no charge row was found.
        /// </summary>
        public DataTable CargaMasivaCobros(string BaseEncoding, int cdgimnasio, string IdentUsuario, int idSucursal)
        {
            byte[] base64EncodedBytes = Convert.FromBase64String(BaseEncoding);

            DataTable dt = new DataTable();
            dt.Columns.Add("Error");
            using (var stream = new MemoryStream(base64EncodedBytes))
            {
                using (var workbook = new ClosedXML.Excel.XLWorkbook(stream))
                {
                    var worksheet = workbook.Worksheet(1);

                    DataTable dtNew = new DataTable();

                    // x is the zero-based index of the row in the enumeration; rows before index 6
                    // are never read.
                    int x = 0;
                    dtNew = columnasCargaMasivaCobros();
                    var totalrows = worksheet.Rows().Count();

                    string identificacionCliente = "";
                    string tipoIdentificacion = "";
                    string nombreCliente = "";
                    string tarjetaBusqueda = "";
                    string codigoBusqueda = "";

                    foreach (var row in worksheet.Rows())
                    {
                        int total = 0;
                        total = row.CellsUsed().Count();

                        // The client block is read only when the row at index 6 has exactly three
                        // used cells and a non-empty first cell.
                        if ((x) == 6)
                        {
                            if (total == 3)
                            {
                                string dato = String.IsNullOrEmpty(row.Cell(1).Value.ToString()) ? "" : row.Cell(1).Value.ToString().Trim();
                                if (!(dato.Trim() == ""))
                                {
                                    identificacionCliente = String.IsNullOrEmpty(row.Cell(1).Value.ToString()) ? "" : row.Cell(1).Value.ToString().Trim();
                                    tipoIdentificacion = String.IsNullOrEmpty(row.Cell(2).Value.ToString()) ? "" : row.Cell(2).Value.ToString().Trim();
                                    nombreCliente = String.IsNullOrEmpty(row.Cell(3).Value.ToString()) ? "" : row.Cell(3).Value.ToString().Trim();
                                }
                            }
                        }

                        if ((x) >= 7)
                        {
                            // Rows are picked by how many cells are used: 4 for a charge and 2 for
                            // a card/code pair. A charge row with one blank cell counts 3 and is
                            // skipped.
                            if (total == 4 || total == 2)
                            {
                                string dato = String.IsNullOrEmpty(row.Cell(1).Value.ToString()) ? "" : row.Cell(1).Value.ToString().Trim();
                                if (!(dato.Trim() == ""))
                                {
                                    // A two-cell row only overwrites the card and code values; it
                                    // adds nothing to the returned table.
                                    if (total == 2)
                                    {
                                        tarjetaBusqueda = String.IsNullOrEmpty(row.Cell(1).Value.ToString()) ? "" : row.Cell(1).Value.ToString().Trim();
                                        codigoBusqueda = String.IsNullOrEmpty(row.Cell(2).Value.ToString()) ? "" : row.Cell(2).Value.ToString().Trim();
                                    }
                                    else
                                    {
                                        // Cells 1 to 4 map by position to administrative data,
                                        // amount, card number and approval, all as trimmed text.
                                        DataRow newRow = dtNew.NewRow();
                                        newRow["Dato administrativo"] = String.IsNullOrEmpty(row.Cell(1).Value.ToString()) ? "" : row.Cell(1).Value.ToString().Trim();
                                        newRow["Importe"] = String.IsNullOrEmpty(row.Cell(2).Value.ToString()) ? "" : row.Cell(2).Value.ToString().Trim();
                                        newRow["Número de tarjeta"] = String.IsNullOrEmpty(row.Cell(3).Value.ToString()) ? "" : row.Cell(3).Value.ToString().Trim();
                                        newRow["Aprobación"] = String.IsNullOrEmpty(row.Cell(4).Value.ToString()) ? "" : row.Cell(4).Value.ToString().Trim();
                                        // The first cell is already known to be non-empty, so
                                        // validarDataRow always returns true here and every
                                        // four-cell row is kept.
                                        if (validarDataRow(newRow) || dtNew.Rows.Count == 0)
                                        {
                                            dtNew.Rows.Add(newRow);
                                        }
                                    }
                                }
                            }
                        }
                        x++;
                    }

                    if (dtNew.Rows.Count > 0)
                    {
                        // Returns the charge table with no validation; unlike CargaMasiva this
                        // method produces no error table.
                        return dtNew;
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Builds the empty four-column string table that CargaMasivaCobros fills; the names are
        /// the keys it writes by.
        /// </summary>
        private DataTable columnasCargaMasivaCobros()
        {
            DataTable dtcol = new DataTable();
            dtcol.Columns.Add("Dato administrativo", typeof(string));
            dtcol.Columns.Add("Importe", typeof(string));
            dtcol.Columns.Add("Número de tarjeta", typeof(string));
            dtcol.Columns.Add("Aprobación", typeof(string));
            return dtcol;
        }

        /// <summary>
        /// Metodo para obtener un listado de cobros con base a los filtros desde la base de datos.
        /// </summary>
        private List<object> forCollectBBVA(int cdgimnasio, DateTime dateFrom, DateTime dateTo, string code, DateTime dateCollect)
        {
            // The data context is used only to borrow its connection string; the query itself runs
            // through a separate SqlConnection.
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                TimeSpan startTime = new TimeSpan(0, 0, 0);
                TimeSpan endTime = new TimeSpan(23, 59, 59);
                // The range is widened to whole days: dateFrom becomes 00:00:00 and dateTo
                // 23:59:59 of their own days, so a dateTo at 14:30 still covers that whole day.
                dateFrom = dateFrom.Date + startTime;
                dateTo = dateTo.Date + endTime;
                string connectionString = dbContext.Connection.ConnectionString;

                using (SqlConnection sqlConnection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("spDebitAccountCollectBBVA", sqlConnection))
                    {
                        // A CommandTimeout of 0 lets the stored procedure run without a time
                        // limit.
                        command.CommandTimeout = 0;
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        command.Parameters.AddWithValue("@initialDate", dateFrom);
                        command.Parameters.AddWithValue("@endDate", dateTo);
                        using (SqlDataAdapter sqlData = new SqlDataAdapter(command))
                        {
                            DataTable dataTable = new DataTable();
                            // SqlDataAdapter.Fill opens and closes the connection itself, so no
                            // explicit Open is needed.
                            sqlData.Fill(dataTable);

                            List<eInvoiceClient> collectList = new List<eInvoiceClient>();

                            collectList = convertDtToListInvoices(dataTable);

                            // Only the gym and the date range reach the stored procedure. code and
                            // dateCollect are applied afterwards by getListCollect on the
                            // converted invoice list.
                            return getListCollect(collectList, code, cdgimnasio, dateCollect);
                        }
                    }
                }
            }
        }
    }
}
